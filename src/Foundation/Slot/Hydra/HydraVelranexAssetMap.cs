// Stand-in for the Velranex games' shared asset map: loads the shared particles through the
// AssetMap loading states; particles the bundle lacks become empty systems.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The assets the Velranex games share, from the HydraVelranexBase bundle: the coin and the
	/// coins-and-bills particle systems of the big-win celebrations.
	/// </summary>
	public class HydraVelranexAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "HydraVelranexBase.unity3d";

		public NewPhantomParticleSystem pParticle_Coins;
		public NewPhantomParticleSystem pParticle_CoinsAndBills;

		public HydraVelranexAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			AssetMapHelper.AddParticlesToAssetConfig(assetConfig, new string[] { "Coins", "CoinsAndBills" });
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pParticle_Coins = HydraBaseAssetMap.GetParticlesOrEmpty(this, "Coins");
			pParticle_CoinsAndBills = HydraBaseAssetMap.GetParticlesOrEmpty(this, "CoinsAndBills");
		}
	}
}
