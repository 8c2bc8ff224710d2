// Stand-in for the Yahtzee game's asset map: the math data and the layout are read from the
// Yahtzee bundle; the art (textures, animations, fonts) and the sounds are blank placeholders,
// as missing art would be.
using System.Reflection;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The assets of the Yahtzee game, from Yahtzee.unity3d: "YahtzeeMathData" (the math data,
	/// MathLoader form) and "YahtzeeCoords" (the layout, CoordLoader form, one rectangle per
	/// YahtzeeSlotGameEnums.COORDS_* ID). Arrays are sized to what the game indexes.
	/// </summary>
	public class YahtzeeAssetMap : AssetMap
	{
		/// <summary>
		/// The bundle registered in InitAssetConfigs, which holds both text files read in
		/// InitializeAssets.
		/// </summary>
		public const string BUNDLE_NAME = "Yahtzee.unity3d";

		/// <summary>
		/// The layout by name: "Reel2" is the rectangle of YahtzeeSlotGameEnums.COORDS_Reel2.
		/// </summary>
		public class YahtzeeCoords
		{
			/// <summary>
			/// Holds the loader given at construction; GetRect only reads from it.
			/// </summary>
			private readonly CoordLoader m_Loader;

			public YahtzeeCoords(CoordLoader loader)
			{
				m_Loader = loader;
			}

			/// <summary>
			/// Looks the constant up on YahtzeeSlotGameEnums by reflection and passes its int value
			/// to the loader as the rectangle ID.
			/// </summary>
			public PhantomRect GetRect(string sName)
			{
				// GetField with no binding flags finds public fields only, so a non-public COORDS_
				// constant is treated as missing.
				FieldInfo field = typeof(YahtzeeSlotGameEnums).GetField("COORDS_" + sName);
				if (field == null)
				{
					// Throws instead of returning a default rectangle, so a misspelt name fails at
					// the lookup.
					throw new System.ArgumentException("The Yahtzee layout has no coordinate named " + sName + ".", "sName");
				}
				// A const is static, so GetValue takes null; the (int) unboxing cast needs the
				// constant to be an int.
				return m_Loader.GetRect((int)field.GetValue(null));
			}
		}

		public MathLoader pMathLoader;
		/// <summary>
		/// pCoordLoader answers by numeric ID, and pCoords wraps the same loader for lookups by
		/// name.
		/// </summary>
		public CoordLoader pCoordLoader;
		public YahtzeeCoords pCoords;

		/// <summary>
		/// Each of these fields is set by its own assignment in InitializeAssets because this class
		/// has no reflection loop, so a new field left out there stays null.
		/// </summary>
		public PhantomTexture pTexture_BaseReelPlate, pTexture_BonusReelPlate, pTexture_ReelFrame, pTexture_Logo, pTexture_LogoBonus, pTexture_Warning;
		public PhantomTexture pTexture_PlayBonus, pTexture_BonusInfoOne, pTexture_PartyBonusTransition, pTexture_ButtonCase, pTexture_TableFrame, pTexture_Tally;
		public PhantomTexture pTexture_PadA, pTexture_PadB, pTexture_PadC, pTexture_PadD, pTexture_GreenSquare, pTexture_ChanceyLogo, pTexture_FourOfAKind;
		public PhantomTexture pTexture_FreeRoll, pTexture_FreeRollPanel, pTexture_FreeRollSmallDiceGlow, pTexture_4ToAYahtzeeFreeRoll, pTexture_BigWin;
		public PhantomTexture pTexture_Equals, pTexture_MultiplyAndPlus, pTexture_WildMultiplierMeter, pTexture_WildMultiplierBurst, pTexture_WildMultiplierActive;
		public PhantomTexture[] pTexture_BonusIconsActive, pTexture_BonusIconsNonActive, pTexture_PlayBonusTexts, pTexture_PlayBonusButtons, pTexture_BonusMessages;
		public PhantomTexture[] pTextures_Paycharts, pTextures_NextButton, pTextures_BackButton, pTextures_ReturnButton, pTextures_YesButtons, pTextures_NoButtons;
		public PhantomTexture[] pTextures_BonusDiceDisplay, pTextures_BonusDiceNumber, pTextures_ClickToStartBonus, pTextures_Chancey, pTextures_FreeRollSmallDice;
		public PhantomTexture[] pTextures_PadHands, pTextures_PadMessages, pTextures_PadTexts_PadC, pTextures_PadTexts_PadD;
		public PhantomTexture[] pTextures_DiceLandedLeft, pTextures_DiceLandedCenter, pTextures_DiceLandedRight, pTextures_DiceLockedLeft, pTextures_DiceLockedCenter, pTextures_DiceLockedRight;

		/// <summary>
		/// The reel symbols, by YahtzeeSlotGameEnums.SYMBOL_BASE_* ID.
		/// </summary>
		public AnimatingTileMap[] pAnims_Symbols;
		/// <summary>
		/// The frame count of each of these is set per field in InitializeAssets, and most have 16.
		/// </summary>
		public AnimatingTileMap pAnims_LandingDice, pAnims_CupShake, pAnims_CupShakeChanceFeature, pAnims_BurstAnim, pAnims_BonusDiceNumber, pAnims_CharacterCelebration;
		public AnimatingTileMap pAnims_BonusSymbolAnim, pAnims_BonusGlowAnim, pAnims_RollSymbolAnim, pAnims_WildSymbolAnim, pAnims_Rainbow, pAnims_CornerTumbler, pAnims_TumblerSwoosh;
		public AnimatingTileMap pAnims_Chancey, pAnims_ChanceyFromCup, pAnims_ChanceyBigWin, pAnims_BigWinLoop, pTileMap_BigDiceBlueGreen, pTileMap_FreeRollSmallDice;

		public PhantomFont pFont_PadFont, pFont_WhiteTallyFont, pFont_YellowTallyFont, pFont_WildMultFont, pFont_WildMultTally;

		public PhantomSample pSample_Y_SLOT_INTRO, pSample_PianoAnticipationLong, pSample_BangupYahzeeLOOP, pSample_BangupYahtzeeEnd1, pSample_BigWin;
		public PhantomSample pSample_YahtzeeBonusIntro, pSample_YahtzeeBonusBackgroundMusicIntro, pSample_YahtzeeBonusBackgroundMusicLoop, pSample_Hold, pSample_TallyAppear, pSample_ChanceySFX;
		public PhantomSample pSample_FreeRollMusicIntro, pSample_FreeRollMusicLoop, pSample_Swoop, pSample_WildShout, pSample_WildMusicLoop, pSample_WildDiceShake, pSample_XSpin;
		public PhantomSample pSample_en_US_Crowd_Yahtzee, pSample_en_US_Crowd_FourOfAKind, pSample_en_US_Crowd_ThreeOfAKind, pSample_en_US_Crowd_WinBackToBack, pSample_en_US_Crowd_FreeRoll1, pSample_en_US_BeforeBackToBack;
		/// <summary>
		/// Sizes come from the Sounds counts in InitializeAssets, for example five DiceLand samples
		/// and three DiceShake samples.
		/// </summary>
		public PhantomSample[] pSample_DiceLand, pSample_DiceShake, pSamples_BonusSymbols, pSample_en_US_Crowd_CheerSmall, pSample_en_US_Crowd_CheerMedium, pSample_en_US_Crowd_CheerLarge;
		public PhantomSample[] pSample_en_US_Crowd_ReactionNoMatch, pSample_en_US_Crowd_RootForA, pSample_en_US_Crowd_RootForB, pSample_en_US_Crowd_FreeRollNeed;
		/// <summary>
		/// The reel-spin tracks, played in turn.
		/// </summary>
		public PhantomArrayList<PhantomSample> pSamples_Norvatix = new PhantomArrayList<PhantomSample>();

		public YahtzeeAssetMap(ILoader loader) : base(loader)
		{
		}

		/// <summary>
		/// The two file names here must match the names InitializeAssets passes to GetMathLoader
		/// and GetCoordLoader.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			base.InitAssetConfigs();
			AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
			assetConfig.AddFileToLoad(new AssetData("YahtzeeMathData", AssetType.Text));
			assetConfig.AddFileToLoad(new AssetData("YahtzeeCoords", AssetType.Text));
			assetConfigs.Add(assetConfig);
		}

		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			pMathLoader = GetMathLoader("YahtzeeMathData");
			pCoordLoader = GetCoordLoader("YahtzeeCoords");
			// The name-based wrapper is built only after the loader is read, and it wraps that
			// same instance.
			pCoords = new YahtzeeCoords(pCoordLoader);

			// Each single texture field gets its own new 2x2 texture from Blank.
			pTexture_BaseReelPlate = Blank(); pTexture_BonusReelPlate = Blank(); pTexture_ReelFrame = Blank(); pTexture_Logo = Blank(); pTexture_LogoBonus = Blank(); pTexture_Warning = Blank();
			pTexture_PlayBonus = Blank(); pTexture_BonusInfoOne = Blank(); pTexture_PartyBonusTransition = Blank(); pTexture_ButtonCase = Blank(); pTexture_TableFrame = Blank(); pTexture_Tally = Blank();
			pTexture_PadA = Blank(); pTexture_PadB = Blank(); pTexture_PadC = Blank(); pTexture_PadD = Blank(); pTexture_GreenSquare = Blank(); pTexture_ChanceyLogo = Blank(); pTexture_FourOfAKind = Blank();
			pTexture_FreeRoll = Blank(); pTexture_FreeRollPanel = Blank(); pTexture_FreeRollSmallDiceGlow = Blank(); pTexture_4ToAYahtzeeFreeRoll = Blank(); pTexture_BigWin = Blank();
			pTexture_Equals = Blank(); pTexture_MultiplyAndPlus = Blank(); pTexture_WildMultiplierMeter = Blank(); pTexture_WildMultiplierBurst = Blank(); pTexture_WildMultiplierActive = Blank();
			// Each array is filled with new textures from Blanks, sized by the count passed, so
			// Blanks(5) gives indices 0 to 4.
			pTexture_BonusIconsActive = Blanks(5); pTexture_BonusIconsNonActive = Blanks(5); pTexture_PlayBonusTexts = Blanks(5); pTexture_PlayBonusButtons = Blanks(4); pTexture_BonusMessages = Blanks(4);
			pTextures_Paycharts = Blanks(3); pTextures_NextButton = Blanks(4); pTextures_BackButton = Blanks(4); pTextures_ReturnButton = Blanks(4); pTextures_YesButtons = Blanks(4); pTextures_NoButtons = Blanks(4);
			pTextures_BonusDiceDisplay = Blanks(2); pTextures_BonusDiceNumber = Blanks(6); pTextures_ClickToStartBonus = Blanks(2); pTextures_Chancey = Blanks(6); pTextures_FreeRollSmallDice = Blanks(6);
			pTextures_PadHands = Blanks(2); pTextures_PadMessages = Blanks(4); pTextures_PadTexts_PadC = Blanks(3); pTextures_PadTexts_PadD = Blanks(5);
			pTextures_DiceLandedLeft = Blanks(6); pTextures_DiceLandedCenter = Blanks(6); pTextures_DiceLandedRight = Blanks(6);
			pTextures_DiceLockedLeft = Blanks(6); pTextures_DiceLockedCenter = Blanks(6); pTextures_DiceLockedRight = Blanks(6);

			// One single-frame animation for each base symbol ID from 0 to SYMBOL_BASE_COUNT - 1.
			pAnims_Symbols = new AnimatingTileMap[YahtzeeSlotGameEnums.SYMBOL_BASE_COUNT];
			for (int i = 0; i < pAnims_Symbols.Length; i++)
			{
				pAnims_Symbols[i] = Anim(1);
			}
			// Frame counts cover the frames the game shows: the landing dice's tumbling, small,
			// big and highlighted faces run to frame 41, the cup's shake to 15, the tumbler to 28.
			pAnims_LandingDice = Anim(42); pAnims_CupShake = Anim(16); pAnims_CupShakeChanceFeature = Anim(16); pAnims_BurstAnim = Anim(16); pAnims_BonusDiceNumber = Anim(6);
			pAnims_CharacterCelebration = Anim(16); pAnims_BonusSymbolAnim = Anim(16); pAnims_BonusGlowAnim = Anim(16); pAnims_RollSymbolAnim = Anim(16); pAnims_WildSymbolAnim = Anim(16);
			pAnims_Rainbow = Anim(16); pAnims_CornerTumbler = Anim(29); pAnims_TumblerSwoosh = Anim(16); pAnims_Chancey = Anim(16); pAnims_ChanceyFromCup = Anim(16);
			// The two tile maps use the same helper: two frames (0 to 1) and six frames (0 to 5).
			pAnims_ChanceyBigWin = Anim(16); pAnims_BigWinLoop = Anim(16); pTileMap_BigDiceBlueGreen = Anim(2); pTileMap_FreeRollSmallDice = Anim(6);

			// Each font sits on its own new 2x2 texture.
			pFont_PadFont = Font(); pFont_WhiteTallyFont = Font(); pFont_YellowTallyFont = Font(); pFont_WildMultFont = Font(); pFont_WildMultTally = Font();

			// Each sample is named after its field name without "pSample_", so
			// pSample_Y_SLOT_INTRO is named "Y_SLOT_INTRO".
			pSample_Y_SLOT_INTRO = Sound("Y_SLOT_INTRO"); pSample_PianoAnticipationLong = Sound("PianoAnticipationLong"); pSample_BangupYahzeeLOOP = Sound("BangupYahzeeLOOP");
			pSample_BangupYahtzeeEnd1 = Sound("BangupYahtzeeEnd1"); pSample_BigWin = Sound("BigWin"); pSample_YahtzeeBonusIntro = Sound("YahtzeeBonusIntro");
			pSample_YahtzeeBonusBackgroundMusicIntro = Sound("YahtzeeBonusBackgroundMusicIntro"); pSample_YahtzeeBonusBackgroundMusicLoop = Sound("YahtzeeBonusBackgroundMusicLoop");
			pSample_Hold = Sound("Hold"); pSample_TallyAppear = Sound("TallyAppear"); pSample_ChanceySFX = Sound("ChanceySFX"); pSample_FreeRollMusicIntro = Sound("FreeRollMusicIntro");
			pSample_FreeRollMusicLoop = Sound("FreeRollMusicLoop"); pSample_Swoop = Sound("Swoop"); pSample_WildShout = Sound("WildShout"); pSample_WildMusicLoop = Sound("WildMusicLoop");
			pSample_WildDiceShake = Sound("WildDiceShake"); pSample_XSpin = Sound("XSpin"); pSample_en_US_Crowd_Yahtzee = Sound("en_US_Crowd_Yahtzee");
			pSample_en_US_Crowd_FourOfAKind = Sound("en_US_Crowd_FourOfAKind"); pSample_en_US_Crowd_ThreeOfAKind = Sound("en_US_Crowd_ThreeOfAKind");
			pSample_en_US_Crowd_WinBackToBack = Sound("en_US_Crowd_WinBackToBack"); pSample_en_US_Crowd_FreeRoll1 = Sound("en_US_Crowd_FreeRoll1"); pSample_en_US_BeforeBackToBack = Sound("en_US_BeforeBackToBack");
			// The numbered sets follow the same scheme, so Sounds("DiceShake", 3) puts DiceShake1,
			// DiceShake2 and DiceShake3 at indices 0 to 2.
			pSample_DiceLand = Sounds("DiceLand", 5); pSample_DiceShake = Sounds("DiceShake", 3); pSamples_BonusSymbols = Sounds("BonusSymbol", 5);
			pSample_en_US_Crowd_CheerSmall = Sounds("en_US_Crowd_CheerSmall", 2); pSample_en_US_Crowd_CheerMedium = Sounds("en_US_Crowd_CheerMedium", 2); pSample_en_US_Crowd_CheerLarge = Sounds("en_US_Crowd_CheerLarge", 2);
			pSample_en_US_Crowd_ReactionNoMatch = Sounds("en_US_Crowd_ReactionNoMatch", 5); pSample_en_US_Crowd_RootForA = Sounds("en_US_Crowd_RootForA", 6);
			pSample_en_US_Crowd_RootForB = Sounds("en_US_Crowd_RootForB", 6); pSample_en_US_Crowd_FreeRollNeed = Sounds("en_US_Crowd_FreeRollNeed", 6);
			// The list created with the instance is cleared and refilled in place, so references
			// held elsewhere see the new tracks and a second call leaves three tracks, not six.
			pSamples_Norvatix.Clear();
			pSamples_Norvatix.AddRange(Sounds("Norvatix", 3));
		}

		private static PhantomTexture Blank()
		{
			// Makes a new 2x2 texture on every call, so fields never share one.
			return new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
		}

		private static PhantomTexture[] Blanks(int iCount)
		{
			// A count of 0 gives an empty array.
			PhantomTexture[] textures = new PhantomTexture[iCount];
			for (int i = 0; i < iCount; i++)
			{
				textures[i] = Blank();
			}
			return textures;
		}

		/// <summary>
		/// A blank animation of iFrames frames at 16 fps.
		/// </summary>
		private static AnimatingTileMap Anim(int iFrames)
		{
			// Frames run from 0 to iFrames - 1 over a tile map of iFrames tiles, so Anim(16) plays
			// 0 to 15 and Anim(1) shows only frame 0.
			return new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), iFrames), 0, iFrames - 1, 16f);
		}

		private static PhantomFont Font()
		{
			return new PhantomFont(new Texture2D(2, 2), 1f, 1f);
		}

		private static PhantomSample Sound(string sName)
		{
			// Makes a new AudioClip on every call and names the sample sName.
			return new PhantomSample(new AudioClip(), sName);
		}

		/// <summary>
		/// sName1 to sNameN.
		/// </summary>
		private static PhantomSample[] Sounds(string sName, int iCount)
		{
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < iCount; i++)
			{
				// Index i gets the suffix i + 1, so the numbering starts at 1.
				samples[i] = Sound(sName + (i + 1));
			}
			return samples;
		}
	}
}
