namespace RENNOTIA.Client
{
	/// <summary>
	/// A cached bundle file could not be loaded. Not an SGAssetException, so its error code stays
	/// apart from other asset failures.
	/// </summary>
	public class SGCachedAssetBundleLoadException : SGException
	{
		public SGCachedAssetBundleLoadException(string message, string bundleName) : base(message)
		{
			this.BundleName = bundleName;
		}
		public string BundleName
		{
			get;
			private set;
		}
	}
}
