/*
 * Loads and exposes the art, animation, sound, coordinate and math assets for one slot game, all
 * taken from a single asset bundle. InitAssetConfigs registers every file the game needs under a
 * lookup key. InitializeAssets later resolves those same keys into the public fields, so the two
 * methods must name the same assets. Several arrays are filled by index and must line up with
 * other arrays. Symbol index i, for example, means the same symbol in the static reel arrays and
 * in the paying-animation arrays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.QuickHitPlatinumHD
{
	/// <summary>
	/// Holds public references for other game code to read once InitializeAssets has run. Before
	/// that, every field is null.
	/// </summary>
	public class QuickHitPlatinumHDAssetMap : AssetMap
	{
		public PhantomTexture pTexture_BonusLogoInfo;
		public PhantomTexture pTexture_HelpDesign;
		public PhantomTexture pTexture_LogoInfo;
		public PhantomTexture pTexture_ThirtyPayLines;
		public PhantomTexture pTexture_BasePaylineHit;
		public PhantomTexture pTexture_HelpGraphic;
		public PhantomTexture pTexture_HelpScreenBG;
		public PhantomTexture pTexture_PickBackground;
		public PhantomTexture pTexture_FGPaylineHit;
		public PhantomTexture pTexture_FeatureText;
		public PhantomTexture pTexture_Glow;
		public PhantomTexture pTexture_HugeWin;
		public PhantomTexture pTexture_LeftTrans;
		public PhantomTexture pTexture_LuckyYou;
		public PhantomTexture pTexture_Match;
		public PhantomTexture pTexture_Pick;
		public PhantomTexture pTexture_QuickHitsPurple;
		public PhantomTexture pTexture_RedCircle;
		public PhantomTexture pTexture_RedGlow;
		public PhantomTexture pTexture_RightTrans;
		public PhantomTexture pTexture_ScatterText;
		public PhantomTexture pTexture_Three;
		public PhantomTexture pTexture_Until;
		public PhantomTexture pTexture_You;
		public PhantomTexture pTexture_QuestionMarkSymbol;
		/// <summary>
		/// Sized from the name list built in InitializeAssets, so its length is whatever count the
		/// helper call produces, not a fixed constant.
		/// </summary>
		public PhantomTexture[] pTextures_HelpText;
		public PhantomTexture[] pTextures_HelpSymbol;
		public PhantomTexture[] pTextures_HelpPayLine;
		/// <summary>
		/// Seven prize slots. Index 0 holds the twenty prize and index 6 the wild pick, and the
		/// same index in pAnims_BonusPickemPrizes holds the matching animation.
		/// </summary>
		public PhantomTexture[] pTextures_BonusPickemPrizes;

		/// <summary>
		/// Built from three meter tile names, in the order given in InitializeAssets (Five, Seven,
		/// Nine meters on the left).
		/// </summary>
		public PhantomTileMap pTileMap_LeftMeters;
		public PhantomTileMap pTileMap_RightMeters;

		/// <summary>
		/// One static reel entry per base symbol. Index i matches entry i of the base symbol name
		/// list, from WildSymbol at 0 to PlatinumSymbol at 10.
		/// </summary>
		public AnimatingTileMap[] pAnims_BaseSymbols;
		/// <summary>
		/// Same indexing as pAnims_BaseSymbols, but each slot holds a composition animation.
		/// AnimatingAEComposition values can be stored here because they are assigned into this
		/// AnimatingTileMap array.
		/// </summary>
		public AnimatingTileMap[] pAnims_BaseSymbolsPaying;
		/// <summary>
		/// Ten free-game reel entries, indexed like the free-game symbol name list, with no
		/// platinum slot.
		/// </summary>
		public AnimatingTileMap[] pAnims_FGSymbols;
		public AnimatingTileMap[] pAnims_FGSymbolsPaying;
		public AnimatingTileMap[] pAnims_BonusPickemPrizes;

		public PhantomFont pFont_Pay;
		public PhantomFont pFont_Progressive;

		/// <summary>
		/// Three particle systems, all loaded from the same RedChaser file under keys RedChaser_0
		/// to RedChaser_2.
		/// </summary>
		public NewPhantomParticleSystem[] pParticles_RedChaser;

		/// <summary>
		/// Slot 0 is the base-game reel frame and slot 1 the one loaded from FSReelFrameAECompData.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_ReelFrames;
		public AnimatingAEComposition pAEComp_ReelPlate;
		public AnimatingAEComposition pAEComp_BonusTransition;
		public AnimatingAEComposition pAEComp_Champion;
		public AnimatingAEComposition pAEComp_HugeWin;
		public AnimatingAEComposition pAEComp_LuckyYou;
		public AnimatingAEComposition pAEComp_CherrySymbol;
		public AnimatingAEComposition pAEComp_WildSymbol;
		public AnimatingAEComposition pAEComp_FiveBarSymbol;
		public AnimatingAEComposition pAEComp_BarSymbol;
		public AnimatingAEComposition pAEComp_BellSymbol;
		public AnimatingAEComposition pAEComp_SevenSymbol;
		public AnimatingAEComposition pAEComp_FGBarSymbol;
		public AnimatingAEComposition pAEComp_FGBellSymbol;
		public AnimatingAEComposition pAEComp_FGCherrySymbol;
		public AnimatingAEComposition pAEComp_FGFiveBarSymbol;
		public AnimatingAEComposition pAEComp_FGWildSymbols;
		public AnimatingAEComposition pAEComp_TwentySymbol;
		public AnimatingAEComposition pAEComp_FifteenSymbol;
		public AnimatingAEComposition pAEComp_ElevenSymbol;
		public AnimatingAEComposition pAEComp_TenSymbol;
		public AnimatingAEComposition pAEComp_FiveSymbol;
		public AnimatingAEComposition pAEComp_WildPickSymbol;
		public AnimatingAEComposition pAEComp_Transition;
		public AnimatingAEComposition pAEComp_BonusSymbol;
		public AnimatingAEComposition pAEComp_DoubleSevenSymbol;
		public AnimatingAEComposition pAEComp_FGBonusSymbol;
		public AnimatingAEComposition pAEComp_FGLogoSymbol;
		public AnimatingAEComposition pAEComp_FGSevenSymbol;
		public AnimatingAEComposition pAEComp_TripleSevenSymbol;
		public AnimatingAEComposition pAEComp_LogoSymbol;
		public AnimatingAEComposition pAEComp_PlatinumSymbol;
		public AnimatingAEComposition pAEComp_SevenTwoXSymbol;
		public AnimatingAEComposition pAEComp_FGTripleSevenSymbol;
		public AnimatingAEComposition pAEComp_FGDoubleSevenSymbol;

		public PhantomSample pSample_AnticipationSpin;
		public PhantomSample pSample_AnticipationSpin_2;
		public PhantomSample pSample_BeatTheDealer_ButtonPress;
		public PhantomSample pSample_BeatTheDealer_CardFlip;
		public PhantomSample pSample_BeatTheDealer_NoWin;
		public PhantomSample pSample_BeatTheDealer_Push;
		public PhantomSample pSample_BeatTheDealer_Wait;
		public PhantomSample pSample_BeatTheDealer_Win;
		public PhantomSample pSample_Blazing7;
		public PhantomSample pSample_bonus_times_short;
		public PhantomSample pSample_bt_short_fadein;
		public PhantomSample pSample_bt_short_fadeout;
		public PhantomSample pSample_button_boit;
		public PhantomSample pSample_Button_Click;
		public PhantomSample pSample_coinin;
		public PhantomSample pSample_credit;
		public PhantomSample pSample_credit_rack_2500_ms;
		public PhantomSample pSample_credit_short;
		public PhantomSample pSample_credit_end;
		public PhantomSample pSample_DrumFill;
		public PhantomSample pSample_FreeGameAdder;
		public PhantomSample pSample_FreeGameIntro;
		public PhantomSample pSample_GTW_Spin;
		public PhantomSample pSample_hit8;
		public PhantomSample pSample_jackpot_celebration;
		public PhantomSample pSample_Line_01;
		public PhantomSample pSample_Line_02;
		public PhantomSample pSample_Line_03;
		public PhantomSample pSample_Line_04;
		public PhantomSample pSample_Line_05;
		public PhantomSample pSample_Line_06;
		public PhantomSample pSample_Line_07;
		public PhantomSample pSample_Line_08;
		public PhantomSample pSample_Line_09;
		public PhantomSample pSample_Line_10;
		public PhantomSample pSample_Match_20FreeGames;
		public PhantomSample pSample_MatchThree;
		public PhantomSample pSample_maxcoin;
		public PhantomSample pSample_PickIntro;
		public PhantomSample pSample_ProgressiveAlarm;
		public PhantomSample pSample_ProgressiveAlarmLong;
		/// <summary>
		/// Filled from sound list indices 41 to 43, the three QH_FG_Anticipation clips, in order.
		/// </summary>
		public PhantomSample[] pSamples_BonusHits;
		public PhantomSample pSample_QH_FullGroove;
		public PhantomSample pSample_QH_Tag;
		public PhantomSample pSample_QH3_TB7_End;
		public PhantomSample pSample_QH3_TB7_FreeGameLoop;
		public PhantomSample pSample_QH3_TB7_Intro;
		public PhantomSample pSample_QH3_TB7_WaitLoop;
		public PhantomSample pSample_QH5_BonusCreditRack;
		public PhantomSample pSample_QH5_BonusLoop;
		public PhantomSample pSample_QH5_Outro;
		public PhantomSample pSample_QHBW_PickLoop;
		public PhantomSample pSample_QHBW_Select;
		public PhantomSample pSample_QHTB7_Select;
		public PhantomSample pSample_QuickHits3Blazing7sMaster;
		public PhantomSample pSample_reelcrank;
		/// <summary>
		/// Filled from sound list indices 58 to 61.
		/// </summary>
		public PhantomSample[] pSamples_NorvaTix;
		public PhantomSample pSample_reelstop;
		public PhantomSample pSample_select;
		public PhantomSample pSample_Select_4;
		public PhantomSample pSample_QH_SLOT_INTRO;

		/// <summary>
		/// Parsed from the QuickHitHDCoords text asset registered in InitAssetConfigs.
		/// </summary>
		public CoordLoader pCoords;
		/// <summary>
		/// Parsed from the QuickHitPlatinum96Percent text asset registered in InitAssetConfigs.
		/// </summary>
		public MathLoader pMaths;

		/// <summary>
		/// QuickHitPlatinumHDAssetMap Constructor.
		/// </summary>
		/// <param name="atlas">The Atlas.</param>
		public QuickHitPlatinumHDAssetMap(Atlas atlas) : base(atlas)
		{
		}

		/// <summary>
		/// Initialize the assets for the asset map
		/// </summary>
		protected override void InitAssetConfigs()
		{
			// Runs the base class setup before this game's own bundle config is built.
			base.InitAssetConfigs();

			// Every file registered below goes into this one config. It only joins assetConfigs at
			// the end of the method, so nothing added here counts until that final Add.
			AssetConfig assetConfig = new AssetConfig("QuickHitPlatinumHD_Opt.unity3d");
         
			//Texture2D textures
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "NonAlpha", 2);

			//Alpha Texture2D Textures
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Alpha", 1);

			//Fonts
			AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Font", 1);

			// Registers three keys, RedChaser_0, RedChaser_1 and RedChaser_2. All three point at
			// the single RedChaser file, and InitializeAssets fetches the same three keys into
			// pParticles_RedChaser.
			for(int i = 0; i < 3; i++)
			{
				assetConfig.AddFileToLoad(new WrappedAssetData("RedChaser_" + i, "RedChaser", typeof(NewPhantomParticleSystem)));
			}
				//AnimatingAECompositions
			assetConfig.AddFileToLoad(new WrappedAssetData("ReelPlateAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// Every composition gets the inherited viewWidth and viewHeight. The two reel frame
			// entries here are not stored in single fields; InitializeAssets puts them in
			// pAEComp_ReelFrames at index 0 and 1.
			assetConfig.AddFileToLoad(new WrappedAssetData("ReelFrameAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FSReelFrameAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BarSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BellSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BonusSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("BonusTransitionAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("ChampionAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("CherrySymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("DoubleSevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("ElevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGBarSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGBellSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGBonusSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGCherrySymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGDoubleSevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGFiveBarSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// This key is spelled with a doubled AE. InitializeAssets fetches it with the same
			// spelling, so both strings must change together.
			assetConfig.AddFileToLoad(new WrappedAssetData("FGLogoSymbolAEAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGSevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGTripleSevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FGWildSymbolsAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FifteenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FiveBarSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("FiveSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("HugeWinAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("LogoSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("LuckyYouAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("PlatinumSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("SevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// The Five, SevenTwoX, Ten, Eleven, Fifteen, Twenty and WildPick compositions
			// registered in this block are read back into pAnims_BonusPickemPrizes rather than
			// into their single fields.
			assetConfig.AddFileToLoad(new WrappedAssetData("SevenTwoXSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TransitionAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TripleSevenSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("TwentySymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("WildPickSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			assetConfig.AddFileToLoad(new WrappedAssetData("WildSymbolAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

			// This list is repeated word for word in InitializeAssets. There, each sample is read
			// by its position in the list, so any insertion, removal or reorder must be made in
			// both copies. Otherwise every later sample would shift to the wrong field.
			string[] lSoundData = {"AnticipationSpin","AnticipationSpin_2","BeatTheDealer_ButtonPress","BeatTheDealer_CardFlip","BeatTheDealer_NoWin","BeatTheDealer_Push","BeatTheDealer_Wait","BeatTheDealer_Win","Blazing 7","bonus_times_short","bt_short_fadein","bt_short_fadeout","button_boit","Button_Click","coinin","credit","credit_rack_2500_ms","credit_short","credit-end","DrumFill","FreeGameAdder","FreeGameIntro","GTW_Spin","hit8","jackpot-celebration","Line_01","Line_02","Line_03","Line_04","Line_05","Line_06","Line_07","Line_08","Line_09","Line_10","Match_20FreeGames","MatchThree","maxcoin","PickIntro","ProgressiveAlarm","ProgressiveAlarmLong","QH_FG_Anticipation_1b","QH_FG_Anticipation_2b","QH_FG_Anticipation_3b","QH_FullGroove","QH_Tag","QH3_TB7_End","QH3_TB7_FreeGameLoop","QH3_TB7_Intro","QH3_TB7_WaitLoop","QH5_BonusCreditRack","QH5_BonusLoop","QH5_Outro","QHBW_PickLoop","QHBW_Select","QHTB7_Select","Quick Hits 3 (Blazing 7's) (master)","reelcrank","norvatix1","norvatix2","norvatix3","norvatix4","reelstop","select","Select_4","QH_SLOT_INTRO"};
            // Loops over all 66 names, so every clip is registered even where InitializeAssets
            // reads it into an array instead of a single field.
            for (int i = 0; i < lSoundData.Length; ++i)
            {
                // The key is the file name with SND_ in front, and the file name is kept as
                // written, including spaces and hyphens. For example, credit-end is loaded from
                // file credit-end under key SND_credit-end, which InitializeAssets stores in
                // pSample_credit_end.
                assetConfig.AddFileToLoad(new AssetData("SND_" + lSoundData[i], lSoundData[i], AssetType.Audio));
            }
            
            // Plain text assets. The first becomes pCoords and the second pMaths at the end of
            // InitializeAssets.
            assetConfig.AddFileToLoad(new AssetData("QuickHitHDCoords", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("QuickHitPlatinum96Percent", AssetType.Text));

			// Adds the finished config, which makes all of the registrations above part of the
			// load.
			assetConfigs.Add(assetConfig);
		}

		/// <summary>
		/// Initialize the loaded assets
		/// </summary>
		protected override void InitializeAssets()
		{
			// Base initialization runs first, before any of this game's assets are looked up.
			base.InitializeAssets();

			// The lengths of these three generated name arrays set how many help textures are
			// fetched below, because each texture array is sized from its name array.
			string[] lHelpTextData = AssetMapHelper.CreateStringArrayForAsset("HelpText_", 10);
			string[] lHelpSymbolData = AssetMapHelper.CreateStringArrayForAsset("HelpSymbol_", 13);
			string[] lHelpPayLineData = AssetMapHelper.CreateStringArrayForAsset("HelpPayLine_", 5);
			// The order of names sets the layout of each meter tile map. The left map takes the
			// five, seven and nine meters, and the right takes six, eight and platinum.
			string[] lLeftMeterNameData = {"FiveMeter","SevenMeter","NineMeter"};
			string[] lRightMeterNameData = {"SixMeter","EightMeter","PlatinumMeter"};
			// Positions here are the symbol indices used by every base symbol array below. For
			// example, index 3 is SevenSymbol: its static tile comes from lBaseReelMap and its
			// paying animation is pAEComp_SevenSymbol.
			string[] lSymbolData = {"WildSymbol","TripleSevenSymbol","DoubleSevenSymbol","SevenSymbol","FiveBarSymbol","BarSymbol","BellSymbol","CherrySymbol","BonusSymbol","LogoSymbol","PlatinumSymbol"};
			// Ten free-game names in the same order as the first ten base names. The cherry entry
			// is spelled FGCherry, and that string is passed on as written.
			string[] lFGSymbolData = { "FGWildSymbol", "FGTripleSevenSymbol", "FGDoubleSevenSymbol", "FGSevenSymbol", "FGFiveBarSymbol", "FGBarSymbol", "FGBellSymbol", "FGCherry", "FGBonusSymbol", "FGLogoSymbol" };
			
			pAEComp_ReelPlate = GetAeComposition("ReelPlateAECompData");

			pTexture_BonusLogoInfo = GetPhantomTextureFromJSON("BonusLogoInfo");
			pTexture_HelpDesign = GetPhantomTextureFromJSON("HelpDesign");
			pTexture_LogoInfo = GetPhantomTextureFromJSON("LogoInfo");
			pTexture_ThirtyPayLines = GetPhantomTextureFromJSON("ThirtyPayLines");
			pTexture_BasePaylineHit = GetPhantomTextureFromJSON("BasePayLineHit");
			pTexture_HelpGraphic = GetPhantomTextureFromJSON("HelpGraphic");
			pTexture_HelpScreenBG = GetPhantomTextureFromJSON("HelpScreenBG");
			pTexture_PickBackground = GetPhantomTextureFromJSON("PickBackground");
			pTexture_FGPaylineHit = GetPhantomTextureFromJSON("FGPayLineHit");
			pTexture_FeatureText = GetPhantomTextureFromJSON("FeatureText");
			pTexture_Glow = GetPhantomTextureFromJSON("Glow");
			pTexture_HugeWin = GetPhantomTextureFromJSON("HugeWin");
			pTexture_LeftTrans = GetPhantomTextureFromJSON("LeftTrans");
			pTexture_LuckyYou = GetPhantomTextureFromJSON("LuckyYou");
			pTexture_Match = GetPhantomTextureFromJSON("Match");
			pTexture_Pick = GetPhantomTextureFromJSON("Pick");
			pTexture_QuickHitsPurple = GetPhantomTextureFromJSON("QuickHitsPurple");
			pTexture_RedCircle = GetPhantomTextureFromJSON("RedCircle");
			pTexture_RedGlow = GetPhantomTextureFromJSON("RedGlow");
			pTexture_RightTrans = GetPhantomTextureFromJSON("RightTrans");
			pTexture_ScatterText = GetPhantomTextureFromJSON("ScatterText");
			pTexture_Three = GetPhantomTextureFromJSON("Three");
			pTexture_Until = GetPhantomTextureFromJSON("Until");
			pTexture_You = GetPhantomTextureFromJSON("You");
			pTexture_QuestionMarkSymbol = GetPhantomTextureFromJSON("QuestionMarkSymbol");

			// Each help texture array is allocated to the length of its name array and filled in
			// name order, so texture i is the one named by entry i.
			pTextures_HelpPayLine = new PhantomTexture[lHelpPayLineData.Length];
			for (int i = 0; i < pTextures_HelpPayLine.Length; i++)
			{
				pTextures_HelpPayLine[i] = GetPhantomTextureFromJSON(lHelpPayLineData[i]);
			}
			
			pTextures_HelpSymbol = new PhantomTexture[lHelpSymbolData.Length];
			for (int i = 0; i < pTextures_HelpSymbol.Length; i++)
			{
				pTextures_HelpSymbol[i] = GetPhantomTextureFromJSON(lHelpSymbolData[i]);
			}
			
			pTextures_HelpText = new PhantomTexture[lHelpTextData.Length];
			for (int i = 0; i < pTextures_HelpText.Length; i++)
			{
				pTextures_HelpText[i] = GetPhantomTextureFromJSON(lHelpTextData[i]);
			}

			// Fixed at two entries: the base reel frame at index 0 and the FSReelFrameAECompData
			// frame at index 1.
			pAEComp_ReelFrames = new AnimatingAEComposition[2];
			pAEComp_ReelFrames[0] = GetAeComposition("ReelFrameAECompData");
			pAEComp_ReelFrames[1] = GetAeComposition("FSReelFrameAECompData");

			pTileMap_LeftMeters = GetPhantomTileMap(lLeftMeterNameData);
			pTileMap_RightMeters = GetPhantomTileMap(lRightMeterNameData);

			// These two maps are local. They exist only to build the static symbol entries in the
			// loops below and are not stored in a field.
			PhantomTileMap lBaseReelMap = GetPhantomTileMap(lSymbolData);
			PhantomTileMap lFGReelMap = GetPhantomTileMap(lFGSymbolData);
			
			pAEComp_BonusTransition = GetAeComposition("BonusTransitionAECompData");
			pAEComp_Champion = GetAeComposition("ChampionAECompData");
			pAEComp_HugeWin = GetAeComposition("HugeWinAECompData");
			pAEComp_LuckyYou = GetAeComposition("LuckyYouAECompData");
			pAEComp_CherrySymbol = GetAeComposition("CherrySymbolAECompData");
			pAEComp_WildSymbol = GetAeComposition("WildSymbolAECompData");
			pAEComp_FiveBarSymbol = GetAeComposition("FiveBarSymbolAECompData");
			pAEComp_BarSymbol = GetAeComposition("BarSymbolAECompData");
			pAEComp_BellSymbol = GetAeComposition("BellSymbolAECompData");
			pAEComp_SevenSymbol = GetAeComposition("SevenSymbolAECompData");
			pAEComp_FGBarSymbol = GetAeComposition("FGBarSymbolAECompData");
			pAEComp_FGBellSymbol = GetAeComposition("FGBellSymbolAECompData");
			pAEComp_FGCherrySymbol = GetAeComposition("FGCherrySymbolAECompData");
			pAEComp_FGFiveBarSymbol = GetAeComposition("FGFiveBarSymbolAECompData");
			pAEComp_FGWildSymbols = GetAeComposition("FGWildSymbolsAECompData");
			pAEComp_BonusSymbol = GetAeComposition("BonusSymbolAECompData");
			pAEComp_DoubleSevenSymbol = GetAeComposition("DoubleSevenSymbolAECompData");
			pAEComp_FGBonusSymbol = GetAeComposition("FGBonusSymbolAECompData");
			// Uses the doubled AE key exactly as it was registered in InitAssetConfigs.
			pAEComp_FGLogoSymbol = GetAeComposition("FGLogoSymbolAEAECompData");
			pAEComp_FGSevenSymbol = GetAeComposition("FGSevenSymbolAECompData");
			pAEComp_TripleSevenSymbol = GetAeComposition("TripleSevenSymbolAECompData");
			pAEComp_LogoSymbol = GetAeComposition("LogoSymbolAECompData");
			pAEComp_PlatinumSymbol = GetAeComposition("PlatinumSymbolAECompData");
			pAEComp_SevenTwoXSymbol = GetAeComposition("SevenTwoXSymbolAECompData");
			pAEComp_FGTripleSevenSymbol = GetAeComposition("FGTripleSevenSymbolAECompData");
			pAEComp_FGDoubleSevenSymbol = GetAeComposition("FGDoubleSevenSymbolAECompData");

			// Slots are assigned out of order, but each index is fixed. 0 Twenty, 1 Fifteen, 2
			// Eleven, 3 Ten, 4 SevenTwoX, 5 Five, 6 WildPick. These textures come from the JSON
			// texture sheets, not from the compositions.
			pTextures_BonusPickemPrizes = new PhantomTexture[7];
			pTextures_BonusPickemPrizes[5] = GetPhantomTextureFromJSON("FiveSymbol");
			pTextures_BonusPickemPrizes[4] = GetPhantomTextureFromJSON("SevenTwoXSymbol");
			pTextures_BonusPickemPrizes[3] = GetPhantomTextureFromJSON("TenSymbol");
			pTextures_BonusPickemPrizes[2] = GetPhantomTextureFromJSON("ElevenSymbol");
			pTextures_BonusPickemPrizes[1] = GetPhantomTextureFromJSON("FifteenSymbol");
			pTextures_BonusPickemPrizes[0] = GetPhantomTextureFromJSON("TwentySymbol");
			pTextures_BonusPickemPrizes[6] = GetPhantomTextureFromJSON("WildPickSymbol");
			
			// Mirrors the texture array slot for slot, so index 2 in both arrays is the eleven
			// prize. Changing one array's order without the other would pair a prize image with
			// the wrong animation.
			pAnims_BonusPickemPrizes = new AnimatingTileMap[7];
			pAnims_BonusPickemPrizes[5] = GetAeComposition("FiveSymbolAECompData");
			pAnims_BonusPickemPrizes[4] = GetAeComposition("SevenTwoXSymbolAECompData");
			pAnims_BonusPickemPrizes[3] = GetAeComposition("TenSymbolAECompData");
			pAnims_BonusPickemPrizes[2] = GetAeComposition("ElevenSymbolAECompData");
			pAnims_BonusPickemPrizes[1] = GetAeComposition("FifteenSymbolAECompData");
			pAnims_BonusPickemPrizes[0] = GetAeComposition("TwentySymbolAECompData");
			pAnims_BonusPickemPrizes[6] = GetAeComposition("WildPickSymbolAECompData");
			
			pAEComp_Transition = GetAeComposition("TransitionAECompData");
			
			// The array is sized from lSymbolData (11 names), but the loop bound is the literal
			// 11. The two must stay equal when symbols are added or removed.
			pAnims_BaseSymbols = new AnimatingTileMap[lSymbolData.Length];
			for (int i = 0; i < 11; i++)
			{
				// Each entry passes the same base map twice and the symbol index three times,
				// together with fixed values. Symbol i therefore takes its tiles from position i
				// of lBaseReelMap.
				SetAnimationForSymbol(pAnims_BaseSymbols, i, new AnimatingTileMap(lBaseReelMap, lBaseReelMap, i, i, i, 16f, false, 0,0,0));
			}
			
			// Filled by hand in symbol-index order, so each slot must follow the order of
			// lSymbolData. For example, slot 8 is BonusSymbol and gets pAEComp_BonusSymbol.
			pAnims_BaseSymbolsPaying = new AnimatingTileMap[lSymbolData.Length];
			pAnims_BaseSymbolsPaying[0] = pAEComp_WildSymbol;
			pAnims_BaseSymbolsPaying[1] = pAEComp_TripleSevenSymbol;
			pAnims_BaseSymbolsPaying[2] = pAEComp_DoubleSevenSymbol;
			pAnims_BaseSymbolsPaying[3] = pAEComp_SevenSymbol;
			pAnims_BaseSymbolsPaying[4] = pAEComp_FiveBarSymbol;
			pAnims_BaseSymbolsPaying[5] = pAEComp_BarSymbol;
			pAnims_BaseSymbolsPaying[6] = pAEComp_BellSymbol;
			pAnims_BaseSymbolsPaying[7] = pAEComp_CherrySymbol;
			pAnims_BaseSymbolsPaying[8] = pAEComp_BonusSymbol;
			pAnims_BaseSymbolsPaying[9] = pAEComp_LogoSymbol;
			pAnims_BaseSymbolsPaying[10] = pAEComp_PlatinumSymbol;

			// Sized from lFGSymbolData (10 names), with the literal 10 as the loop bound. Keep the
			// two counts equal.
			pAnims_FGSymbols = new AnimatingTileMap[lFGSymbolData.Length];
			for (int i = 0; i < 10; i++)
			{
				// Same construction as the base symbols, but reading tiles from the free-game map.
				SetAnimationForSymbol(pAnims_FGSymbols, i, new AnimatingTileMap(lFGReelMap, lFGReelMap, i, i, i, 16f, false, 0, 0, 0));
			}
			
			// Slot order follows lFGSymbolData. Slot 0 takes the composition loaded as
			// FGWildSymbolsAECompData, and slot 9 takes the doubled-AE logo composition.
			pAnims_FGSymbolsPaying = new AnimatingTileMap[lFGSymbolData.Length];
			pAnims_FGSymbolsPaying[0] = pAEComp_FGWildSymbols;
			pAnims_FGSymbolsPaying[1] = pAEComp_FGTripleSevenSymbol;
			pAnims_FGSymbolsPaying[2] = pAEComp_FGDoubleSevenSymbol;
			pAnims_FGSymbolsPaying[3] = pAEComp_FGSevenSymbol;
			pAnims_FGSymbolsPaying[4] = pAEComp_FGFiveBarSymbol;
			pAnims_FGSymbolsPaying[5] = pAEComp_FGBarSymbol;
			pAnims_FGSymbolsPaying[6] = pAEComp_FGBellSymbol;
			pAnims_FGSymbolsPaying[7] = pAEComp_FGCherrySymbol;
			pAnims_FGSymbolsPaying[8] = pAEComp_FGBonusSymbol;
			pAnims_FGSymbolsPaying[9] = pAEComp_FGLogoSymbol;
			
			// Allocated before the list is declared. It is filled near the end of the method.
			pSamples_NorvaTix = new PhantomSample[4];
			
			// Must match the registration list in InitAssetConfigs exactly, because every field
			// below is read by its index here. Index 8 ("Blazing 7") gives key SND_Blazing 7,
			// which becomes pSample_Blazing7.
			string[] lSoundData = {"AnticipationSpin","AnticipationSpin_2","BeatTheDealer_ButtonPress","BeatTheDealer_CardFlip","BeatTheDealer_NoWin","BeatTheDealer_Push","BeatTheDealer_Wait","BeatTheDealer_Win","Blazing 7","bonus_times_short","bt_short_fadein","bt_short_fadeout","button_boit","Button_Click","coinin","credit","credit_rack_2500_ms","credit_short","credit-end","DrumFill","FreeGameAdder","FreeGameIntro","GTW_Spin","hit8","jackpot-celebration","Line_01","Line_02","Line_03","Line_04","Line_05","Line_06","Line_07","Line_08","Line_09","Line_10","Match_20FreeGames","MatchThree","maxcoin","PickIntro","ProgressiveAlarm","ProgressiveAlarmLong","QH_FG_Anticipation_1b","QH_FG_Anticipation_2b","QH_FG_Anticipation_3b","QH_FullGroove","QH_Tag","QH3_TB7_End","QH3_TB7_FreeGameLoop","QH3_TB7_Intro","QH3_TB7_WaitLoop","QH5_BonusCreditRack","QH5_BonusLoop","QH5_Outro","QHBW_PickLoop","QHBW_Select","QHTB7_Select","Quick Hits 3 (Blazing 7's) (master)","reelcrank","norvatix1","norvatix2","norvatix3","norvatix4","reelstop","select","Select_4","QH_SLOT_INTRO"};
			pSample_AnticipationSpin = GetPhantomSample("SND_" + lSoundData[0]);
			pSample_AnticipationSpin_2 = GetPhantomSample("SND_" + lSoundData[1]);
			pSample_BeatTheDealer_ButtonPress = GetPhantomSample("SND_" + lSoundData[2]);
			pSample_BeatTheDealer_CardFlip = GetPhantomSample("SND_" + lSoundData[3]);
			pSample_BeatTheDealer_NoWin = GetPhantomSample("SND_" + lSoundData[4]);
			pSample_BeatTheDealer_Push = GetPhantomSample("SND_" + lSoundData[5]);
			pSample_BeatTheDealer_Wait = GetPhantomSample("SND_" + lSoundData[6]);
			pSample_BeatTheDealer_Win = GetPhantomSample("SND_" + lSoundData[7]);
			pSample_Blazing7 = GetPhantomSample("SND_" + lSoundData[8]);
			pSample_bonus_times_short = GetPhantomSample("SND_" + lSoundData[9]);
			pSample_bt_short_fadein = GetPhantomSample("SND_" + lSoundData[10]);
			pSample_bt_short_fadeout = GetPhantomSample("SND_" + lSoundData[11]);
			pSample_button_boit = GetPhantomSample("SND_" + lSoundData[12]);
			pSample_Button_Click = GetPhantomSample("SND_" + lSoundData[13]);
			pSample_coinin = GetPhantomSample("SND_" + lSoundData[14]);
			pSample_credit = GetPhantomSample("SND_" + lSoundData[15]);
			pSample_credit_rack_2500_ms = GetPhantomSample("SND_" + lSoundData[16]);
			pSample_credit_short = GetPhantomSample("SND_" + lSoundData[17]);
			pSample_credit_end = GetPhantomSample("SND_" + lSoundData[18]);
			pSample_DrumFill = GetPhantomSample("SND_" + lSoundData[19]);
			pSample_FreeGameAdder = GetPhantomSample("SND_" + lSoundData[20]);
			pSample_FreeGameIntro = GetPhantomSample("SND_" + lSoundData[21]);
			pSample_GTW_Spin = GetPhantomSample("SND_" + lSoundData[22]);
			pSample_hit8 = GetPhantomSample("SND_" + lSoundData[23]);
			pSample_jackpot_celebration = GetPhantomSample("SND_" + lSoundData[24]);
			pSample_Line_01 = GetPhantomSample("SND_" + lSoundData[25]);
			pSample_Line_02 = GetPhantomSample("SND_" + lSoundData[26]);
			pSample_Line_03 = GetPhantomSample("SND_" + lSoundData[27]);
			pSample_Line_04 = GetPhantomSample("SND_" + lSoundData[28]);
			pSample_Line_05 = GetPhantomSample("SND_" + lSoundData[29]);
			pSample_Line_06 = GetPhantomSample("SND_" + lSoundData[30]);
			pSample_Line_07 = GetPhantomSample("SND_" + lSoundData[31]);
			pSample_Line_08 = GetPhantomSample("SND_" + lSoundData[32]);
			pSample_Line_09 = GetPhantomSample("SND_" + lSoundData[33]);
			pSample_Line_10 = GetPhantomSample("SND_" + lSoundData[34]);
			pSample_Match_20FreeGames = GetPhantomSample("SND_" + lSoundData[35]);
			pSample_MatchThree = GetPhantomSample("SND_" + lSoundData[36]);
			pSample_maxcoin = GetPhantomSample("SND_" + lSoundData[37]);
			pSample_PickIntro = GetPhantomSample("SND_" + lSoundData[38]);
			pSample_ProgressiveAlarm = GetPhantomSample("SND_" + lSoundData[39]);
			pSample_ProgressiveAlarmLong = GetPhantomSample("SND_" + lSoundData[40]);
			// Three slots filled from consecutive list entries 41 to 43, so the array order
			// follows the list order.
			pSamples_BonusHits = new PhantomSample[3];
			pSamples_BonusHits[0] = GetPhantomSample("SND_" + lSoundData[41]);
			pSamples_BonusHits[1] = GetPhantomSample("SND_" + lSoundData[42]);
			pSamples_BonusHits[2] = GetPhantomSample("SND_" + lSoundData[43]);
			pSample_QH_FullGroove = GetPhantomSample("SND_" + lSoundData[44]);
			pSample_QH_Tag = GetPhantomSample("SND_" + lSoundData[45]);
			pSample_QH3_TB7_End = GetPhantomSample("SND_" + lSoundData[46]);
			pSample_QH3_TB7_FreeGameLoop = GetPhantomSample("SND_" + lSoundData[47]);
			pSample_QH3_TB7_Intro = GetPhantomSample("SND_" + lSoundData[48]);
			pSample_QH3_TB7_WaitLoop = GetPhantomSample("SND_" + lSoundData[49]);
			pSample_QH5_BonusCreditRack = GetPhantomSample("SND_" + lSoundData[50]);
			pSample_QH5_BonusLoop = GetPhantomSample("SND_" + lSoundData[51]);
			pSample_QH5_Outro = GetPhantomSample("SND_" + lSoundData[52]);
			pSample_QHBW_PickLoop = GetPhantomSample("SND_" + lSoundData[53]);
			pSample_QHBW_Select = GetPhantomSample("SND_" + lSoundData[54]);
			pSample_QHTB7_Select = GetPhantomSample("SND_" + lSoundData[55]);
			// Index 56 is the name containing spaces, apostrophes and parentheses. The key is
			// built by plain concatenation, so it matches the registered key as long as both lists
			// stay identical.
			pSample_QuickHits3Blazing7sMaster = GetPhantomSample("SND_" + lSoundData[56]);
			pSample_reelcrank = GetPhantomSample("SND_" + lSoundData[57]);
			// Indices 58 to 61 are norvatix1 to norvatix4. The array was sized to 4 above, so it
			// has exactly one slot per clip.
			pSamples_NorvaTix[0] = GetPhantomSample("SND_" + lSoundData[58]);
			pSamples_NorvaTix[1] = GetPhantomSample("SND_" + lSoundData[59]);
			pSamples_NorvaTix[2] = GetPhantomSample("SND_" + lSoundData[60]);
			pSamples_NorvaTix[3] = GetPhantomSample("SND_" + lSoundData[61]);
			// Indices 62 to 65 finish the list. The last one used, 65, is the final entry of the
			// 66-name list.
			pSample_reelstop = GetPhantomSample("SND_" + lSoundData[62]);
			pSample_select = GetPhantomSample("SND_" + lSoundData[63]);
			pSample_Select_4 = GetPhantomSample("SND_" + lSoundData[64]);
			pSample_QH_SLOT_INTRO = GetPhantomSample("SND_" + lSoundData[65]);

			// Both fonts come from the same Font1 source, told apart only by the second argument.
			pFont_Progressive = GetPhantomFont("Font1", "ProgressiveFont_");
			pFont_Pay = GetPhantomFont("Font1", "PayFont");

			// Three entries, matching the three RedChaser keys registered in InitAssetConfigs. Key
			// RedChaser_2 goes into slot 2.
			pParticles_RedChaser = new NewPhantomParticleSystem[3];
			for (int i = 0; i < 3; i++)
			{
				pParticles_RedChaser[i] = GetNewParticleSystem("RedChaser_" + i);
			}

			// Both text lookups use the exact names registered as Text assets in InitAssetConfigs.
			pCoords = GetCoordLoader("QuickHitHDCoords");
			// Built from the QuickHitPlatinum96Percent text with both flag arguments set to false.
			pMaths = GetMathLoader("QuickHitPlatinum96Percent", false, false);
		}

		/// <summary>
		/// Store the animation for a symbol.
		/// </summary>
		private void SetAnimationForSymbol(AnimatingTileMap[] tileMap, int symbolIndex, AnimatingTileMap anim)
		{
			// Stores the animation at the given index, replacing any earlier entry there. An index
			// at or beyond the array length throws IndexOutOfRangeException, and a null array
			// throws NullReferenceException. Both symbol loops stay inside their arrays only
			// because their literal bounds equal the name list lengths.
			tileMap[symbolIndex] = anim;
		}
	}
}
