namespace RENNOTIA.Client
{
	/// <summary>
	/// Broadcast by SGAssetService as it decompresses and loads a bundle, for loading screens.
	/// </summary>
	public class SGAssetLoadingEvent
	{
		public enum eType
		{
			Decompress,
			Load
		}

		public SGAssetLoadingEvent(eType type, string bundleName)
		{
			this.Type = type;
			this.sBundleName = bundleName;
		}

		public eType Type { get; private set; }

		/// <summary>
		/// The bundle's name; for Decompress it carries the version as well ("name.3").
		/// </summary>
		public string sBundleName { get; private set; }
	}
}
