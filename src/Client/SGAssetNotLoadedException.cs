namespace RENNOTIA.Client
{
	/// <summary>
	/// The asset is in the manifest but has not been loaded yet.
	/// </summary>
	public class SGAssetNotLoadedException : SGAssetException
	{
		public SGAssetNotLoadedException(string asset) : base(asset, "Asset \"" + asset + "\" is not loaded.")
		{
		}
	}
}
