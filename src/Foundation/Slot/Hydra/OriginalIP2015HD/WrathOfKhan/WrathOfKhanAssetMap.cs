namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WrathOfKhan
{
  /// <summary>
  /// The game's own bundle as far as the game uses it: its screen coordinates (indexed by
  /// WrathOfKhanSlotEnums.COORDS_*) and its math data (the Main, Free and Warp strips, the pays
  /// and the free spins awarded by bonus symbol count).
  /// </summary>
  public class WrathOfKhanAssetMap : AssetMap
  {
    public const string BUNDLE_NAME = "WrathOfKhan.unity3d";
    public const string COORDS_FILE = "WrathOfKhanCoords";
    public const string MATH_FILE = "WrathOfKhan96";

    public CoordLoader pCoordLoader;
    public MathLoader pMathLoader;

    public WrathOfKhanAssetMap(Atlas atlas) : base(atlas)
    {
    }

    protected override void InitAssetConfigs()
    {
      base.InitAssetConfigs();
      AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
      assetConfig.AddFileToLoad(new AssetData(COORDS_FILE, AssetType.Text));
      assetConfig.AddFileToLoad(new AssetData(MATH_FILE, AssetType.Text));
      assetConfigs.Add(assetConfig);
    }

    protected override void InitializeAssets()
    {
      base.InitializeAssets();
      pCoordLoader = GetCoordLoader(COORDS_FILE);
      pMathLoader = GetMathLoader(MATH_FILE, false, false);
    }
  }
}
