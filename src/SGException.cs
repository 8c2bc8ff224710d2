using System;

namespace RENNOTIA
{
	/// <summary>
	/// Base of the project's own exceptions.
	/// </summary>
	public class SGException : Exception
	{
		public SGException(string message) : base(message)
		{
		}

		public SGException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
