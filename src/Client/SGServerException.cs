/*
 * The base exception for server calls; it records the URL the request went to.
 */
using System;
namespace RENNOTIA.Client
{
	public class SGServerException : SGException
	{
		public SGServerException(string url, string message) : base(message)
		{
			this.Url = url;
		}
		public SGServerException(string url, string message, Exception inner) : base(message, inner)
		{
			this.Url = url;
		}
		public string Url
		{
			get;
			private set;
		}
	}
}
