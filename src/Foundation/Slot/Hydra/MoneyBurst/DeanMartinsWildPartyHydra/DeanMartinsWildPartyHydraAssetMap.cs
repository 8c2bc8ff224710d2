// Dean Martin's Wild Party's asset map. The bundle's art and sounds are not in the source: they
// stand in as blank placeholders (textures, frames, font, silent samples). The math, paylines and
// layout are real data (src/Resources/DeanMartinsWildPartyHydra).
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
	/// <summary>
	/// What the game and its transition read from the DeanMartinsWildPartyHydra bundle: the math
	/// (pMaths), the paylines (pPaylineConfigData), the layout (cl_DeanMartinsWildPartyHydra: 0 the
	/// curtains, 44 the "bonus won" banner, 45 the amount, 46 the pick screen, 47 Dean, 48 the pick
	/// logo, 60-70 the eleven pick items), the symbol animations, the curtain and pick art (one
	/// reveal and one grey texture per prize ID 0-12) and the sounds.
	/// </summary>
	public class DeanMartinsWildPartyHydraAssetMap : AssetMap
	{
		public const string BUNDLE_NAME = "DeanMartinsWildPartyHydra.unity3d";
		public const string MATH_FILE = "DeanMartinsWildPartyHydra96";
		public const string PAYLINES_FILE = "PaylineConfiguration_DeanMartinsWildPartyHydra";
		public const string COORDS_FILE = "DeanMartinsWildPartyHydra_Coords";
		public const int SYMBOL_COUNT = 13;
		private const int PICKEM_PRIZE_COUNT = 13;
		private const int CURTAIN_FRAMES = 12;
		private const float CURTAIN_FPS = 12f;

		public MathLoader pMaths;
		public PaylineConfigData pPaylineConfigData;
		public CoordLoader cl_DeanMartinsWildPartyHydra = new CoordLoader();

		public AnimatingTileMap[] pAnims_Symbols;
		public AnimatingTileMap pAnimTileMap_CurtainsOpen;
		public AnimatingTileMap pAnimTileMap_CurtainsClose;
		public AnimatingTileMap pAnimTileMap_PickemDean;
		public AnimatingTileMap pAnimTileMap_PickemReveal;
		public AnimatingTileMap[] pAnimTileMap_PickemRevealSpecific;
		public PhantomTexture pTexture_CurtainsClosed;
		public PhantomTexture pTexture_BonusWon;
		public PhantomTexture pTexture_PickScreen;
		public PhantomTexture pTexture_PickemGraphic;
		public PhantomTexture[] pTexture_PickemGlow;
		public PhantomTexture[] pTexture_GrayPickems;
		public PhantomFont pFont_Talley;

		public PhantomSample pSamplePickemSparkle;
		public PhantomSample pSample_Intro;

		public DeanMartinsWildPartyHydraAssetMap(ILoader loader) : base(loader)
		{
		}

		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			foreach (string sText in new string[] { MATH_FILE, PAYLINES_FILE, COORDS_FILE })
				assetConfig.AddFileToLoad(new AssetData(sText, AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pMaths = GetMathLoader(MATH_FILE);
			pPaylineConfigData = new PaylineConfigData(GetTextAssetData(PAYLINES_FILE));
			cl_DeanMartinsWildPartyHydra = GetCoordLoader(COORDS_FILE);

			pAnims_Symbols = new AnimatingTileMap[SYMBOL_COUNT];
			for (int i = 0; i < SYMBOL_COUNT; i++)
				pAnims_Symbols[i] = BlankAnimation(1, 16f);
			pAnimTileMap_CurtainsOpen = BlankAnimation(CURTAIN_FRAMES, CURTAIN_FPS);
			pAnimTileMap_CurtainsClose = BlankAnimation(CURTAIN_FRAMES, CURTAIN_FPS);
			pAnimTileMap_PickemDean = BlankAnimation(1, 16f);
			pAnimTileMap_PickemReveal = BlankAnimation(1, 16f);
			pAnimTileMap_PickemRevealSpecific = new AnimatingTileMap[PICKEM_PRIZE_COUNT];
			pTexture_GrayPickems = new PhantomTexture[PICKEM_PRIZE_COUNT];
			for (int i = 0; i < PICKEM_PRIZE_COUNT; i++)
			{
				pAnimTileMap_PickemRevealSpecific[i] = BlankAnimation(1, 16f);
				pTexture_GrayPickems[i] = BlankTexture();
			}
			pTexture_CurtainsClosed = BlankTexture();
			pTexture_BonusWon = BlankTexture();
			pTexture_PickScreen = BlankTexture();
			pTexture_PickemGraphic = BlankTexture();
			pTexture_PickemGlow = new PhantomTexture[] { BlankTexture(), BlankTexture() };
			pFont_Talley = new PhantomFont(new Texture2D(2, 2), 1f, 1f);

			pSamplePickemSparkle = new PhantomSample(new AudioClip(), "PickemSparkle");
			pSample_Intro = new PhantomSample(new AudioClip(), "Intro");
		}

		private static PhantomTexture BlankTexture()
		{
			return new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
		}

		/// <summary>
		/// iFrames blank frames played at fFps.
		/// </summary>
		private static AnimatingTileMap BlankAnimation(int iFrames, float fFps)
		{
			return new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), iFrames), 0, iFrames - 1, fFps);
		}
	}
}
