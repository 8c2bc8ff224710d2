namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The files to load from one asset bundle. The Add*ToAssetConfig helpers are the
	/// AssetMapHelper ones as members, plus one for sounds.
	/// </summary>
	public class AssetConfig
	{
		public string bundleName;
		public PhantomArrayList<AssetData> filesToLoad = new PhantomArrayList<AssetData>();
		/// <summary>
		/// Set while the owning map cancels its load; the loader skips a cancelled config.
		/// </summary>
		public bool isCanceled;

		public AssetConfig(string bundleName)
		{
			this.bundleName = bundleName;
		}

		public void AddFileToLoad(AssetData assetData)
		{
			filesToLoad.Add(assetData);
		}

		/// <summary>
		/// Texture atlases sFileNamePattern1..iNumFiles, each with its JSON description.
		/// </summary>
		public void AddJsonFilesToAssetConfig(string sFileNamePattern, int iNumFiles)
		{
			AssetMapHelper.AddJsonFilesToAssetConfig(this, sFileNamePattern, iNumFiles);
		}

		public void AddAECompositionToAssetConfig(string[] animationFileNames, int width, int height)
		{
			AssetMapHelper.AddAECompositionToAssetConfig(this, animationFileNames, width, height);
		}

		/// <summary>
		/// One audio file per name, stored under its name.
		/// </summary>
		public void AddSoundsToAssetConfig(string[] soundFileNames)
		{
			foreach (string fileName in soundFileNames)
				AddFileToLoad(new AssetData(fileName, AssetType.Audio));
		}
	}
}
