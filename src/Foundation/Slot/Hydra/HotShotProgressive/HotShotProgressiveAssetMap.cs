// Hot Shot Progressive's asset map. The bundle's art is not in the source: the paybox animation
// stands in as a blank frame. The math and the paylines are real data
// (src/Resources/HotShotProgressive).
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
	/// <summary>
	/// What the game reads from the HotShotProgressive bundle: the math (pMaths: the main strips,
	/// the five mini-game strips, each reel's weighted stops and the main game's pays), the main
	/// game's paylines and the animated paybox of its payline renderer.
	/// </summary>
	public class HotShotProgressiveAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "HotShotProgressive.unity3d";
		public const string MATH_FILE = "HotShotProgressive96";
		public const string PAYLINES_FILE = "PaylineConfiguration_HotShotProgressive";

		public MathLoader pMaths;
		public PaylineConfigData pPaylineConfigData;
		public AnimatingTileMap pAnim_Paybox;

		public HotShotProgressiveAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			assetConfig.AddFileToLoad(new AssetData(MATH_FILE, AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData(PAYLINES_FILE, AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pMaths = GetMathLoader(MATH_FILE);
			pPaylineConfigData = new PaylineConfigData(GetTextAssetData(PAYLINES_FILE));
			pAnim_Paybox = new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), 1), 0, 0, 16f);
		}
	}
}
