namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A cached slot game bundle could not be loaded.
	/// </summary>
	public class SGSlotCachedAssetBundleException : SGException
	{
		public SGSlotCachedAssetBundleException(string message) : base(message)
		{
		}
	}
}
