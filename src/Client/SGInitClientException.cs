using System;


namespace RENNOTIA.Client
{
	/// <summary>
	/// Wraps another exception, copying its message and keeping it as InnerException.
	/// </summary>
	public class SGInitClientException : Exception
	{
		public SGInitClientException(Exception inner) : base(inner.Message, inner)
		{}

	}
}
