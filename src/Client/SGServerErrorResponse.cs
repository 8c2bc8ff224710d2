/*
 * A failure payload read from the server's "reason" and "message" fields, or built locally for
 * transport, parse and status errors.
 */
using System;
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerErrorResponse : ISGServerResponse
	{
		protected SGServerErrorResponse()
		{
			this.ErrorMessage = string.Empty;
		}
		public SGServerErrorResponse(string error)
		{
			this.Error = error;
			this.ErrorMessage = string.Empty;
		}
		public SGServerErrorResponse(string error, string message)
		{
			this.Error = error;
			this.ErrorMessage = message;
		}
		/// <summary>
		/// Error stays null here, so SGServerErrorException falls back to the exception text in
		/// ErrorMessage.
		/// </summary>
		public SGServerErrorResponse(Exception ex)
		{
			this.ErrorMessage = ex.ToString();
		}
		[JsonProperty("reason")]
		public string Error
		{
			get;
			protected set;
		}
		[JsonProperty("message")]
		public string ErrorMessage
		{
			get;
			protected set;
		}
		[JsonIgnore]
		public SGKeyObjects Feature
		{
			get
			{
				return null;
			}
		}
		/// <summary>
		/// Always false, and Feature is always null, so an error response never counts as success.
		/// </summary>
		public bool IsOk
		{
			get
			{
				return false;
			}
		}
	}
}
