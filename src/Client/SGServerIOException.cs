/*
 * Marks a server request whose response handling threw an IO exception.
 */
using System;
namespace RENNOTIA.Client
{
	public class SGServerIoException : SGServerException
	{
		public SGServerIoException(string url) : base(url, "Server Request to \"" + url + " caused an IO error.")
		{
		}
		public SGServerIoException(string url, Exception inner) : base(url, "Server Request to \"" + url + " caused an IO error.", inner)
		{
		}
	}
}
