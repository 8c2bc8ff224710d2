using System;
namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset bundle download failed.
	/// </summary>
	public class SGAssetBundleDownloadException : SGException
	{
		public SGAssetBundleDownloadException(string message) : base(message)
		{
		}
		public SGAssetBundleDownloadException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
