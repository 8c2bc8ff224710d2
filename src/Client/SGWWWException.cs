using System;
namespace RENNOTIA.Client
{
	/// <summary>
	/// An HTTP transfer failed: no connection, or an error status.
	/// </summary>
	public class SGWWWException : SGException
	{
		public SGWWWException(string message) : base(message)
		{
		}
		public SGWWWException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
