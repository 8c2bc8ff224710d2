namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoost.ZeusIII
{
    /// <summary>
    /// What Zeus III reads from its bundle: the math text ("ZeusIII96", src/Resources/ZeusIII).
    /// The game's art is not in the source; its symbols draw nothing.
    /// </summary>
    public class ZeusIIIAssetMap : AssetMap
    {
        public const string BUNDLE_NAME = "ZeusIII.unity3d";
        public const string MATH_FILE = "ZeusIII96";

        public MathLoader pMaths;

        public ZeusIIIAssetMap(ILoader loader) : base(loader)
        {
        }

        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();
            AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
            assetConfig.AddFileToLoad(new AssetData(MATH_FILE, AssetType.Text));
            assetConfigs.Add(assetConfig);
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            pMaths = GetMathLoader(MATH_FILE);
        }
    }
}
