// Stand-in for the Reel Boost games' shared asset map: loads the shared layout through the
// AssetMap loading states; without the layout file the layout is empty.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// What the Reel Boost HD games share: the layout of the reel area (coordLoader_ReelBoost) and
	/// the paylines (paylineConfigData, null without the file), from the ReelBoostHD bundle.
	/// </summary>
	public class HydraReelBoostAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "ReelBoostHD.unity3d";
		public const string COORDS_FILE = "ReelBoost_Coords_Data";
		public const string PAYLINES_FILE = "PaylineConfiguration_ReelBoostHD";

		public CoordLoader coordLoader_ReelBoost = new CoordLoader();
		public PaylineConfigData paylineConfigData;

		public HydraReelBoostAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			assetConfig.AddFileToLoad(new AssetData(COORDS_FILE, AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData(PAYLINES_FILE, AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			if (resourceHolder.textAssetHolder.ContainsKey(COORDS_FILE))
			{
				coordLoader_ReelBoost = GetCoordLoader(COORDS_FILE);
			}
			if (resourceHolder.textAssetHolder.ContainsKey(PAYLINES_FILE))
			{
				paylineConfigData = new PaylineConfigData(GetTextAssetData(PAYLINES_FILE));
			}
		}
	}
}
