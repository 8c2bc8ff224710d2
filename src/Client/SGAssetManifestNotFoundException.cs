namespace RENNOTIA.Client
{
	/// <summary>
	/// The asset manifest has no entry for the asset.
	/// </summary>
	public class SGAssetManifestNotFoundException : SGAssetException
	{
		public SGAssetManifestNotFoundException(string asset) : base(asset, "Asset \"" + asset + "\" is not in the asset manifest.")
		{
		}
	}
}
