/*
 * Wraps a parsed or generated SGServerErrorResponse in a server exception whose message names the
 * URL and an error code.
 */
using System;
namespace RENNOTIA.Client
{
	public class SGServerErrorException : SGServerException
	{
		/// <summary>
		/// The message uses Error, then ErrorMessage, then "unknown"; only null falls through, so
		/// an empty Error string is used as it is.
		/// </summary>
		public SGServerErrorException(string url, SGServerErrorResponse error) : base(url, $"Server responded to {url} with an error code {error.Error ?? error.ErrorMessage ?? "unknown"}")
		{
			this.Error = error;
		}
		public SGServerErrorException(string url, SGServerErrorResponse error, System.Exception inner) : base(url, $"Server responded to {url} with an error code {error.Error ?? error.ErrorMessage ?? "unknown"}", inner)
		{
			this.Error = error;
		}
		public SGServerErrorResponse Error
		{
			get;
			private set;
		}
		private const string SERVER_ERROR_LOG = "Server responded to {0} with an error code {1}";
	}
}
