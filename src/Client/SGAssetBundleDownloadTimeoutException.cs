namespace RENNOTIA.Client
{
	/// <summary>
	/// An asset bundle download made no progress within its timeout. Not an
	/// SGAssetBundleDownloadException, so its error code stays its own.
	/// </summary>
	public class SGAssetBundleDownloadTimeoutException : SGException
	{
		public SGAssetBundleDownloadTimeoutException(string message) : base(message)
		{
		}
	}
}
