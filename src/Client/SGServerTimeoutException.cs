/*
 * Reports a request whose last attempt timed out. The message includes the URL, the timeout in
 * seconds and the retry count, for example url "u", 10 and 3.
 */
using System;
namespace RENNOTIA.Client
{
	public class SGServerTimeoutException : SGServerException
	{
		public SGServerTimeoutException(string url, float timeout, int retries) : base(url, "Server Request to \"" + url + " timed out (" + timeout + ") after " + retries + ".")
		{
		}
		public SGServerTimeoutException(string url, float timeout, int retries, Exception inner) : base(url, "Server Request to \"" + url + " timed out (" + timeout + ") after " + retries + ".", inner)
		{
		}
	}
}
