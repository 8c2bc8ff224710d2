/*
 * Declares and loads every texture, tile map, font, sound and data file the Goldmine Gulch game
 * uses. InitAssetConfigs lists the files for the "GoldmineGulch.unity3d" config, and
 * InitializeAssets looks each one up by name and stores it in a public field. A name added in one
 * method must therefore be added in the other with the same spelling. Numbered frame sets are
 * expanded into names such as "Bullet_01" by the private string helpers. Static symbol animations
 * are indexed by each symbol's position in a fixed 17-entry name list.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
public class GoldmineGulchAssetMap : AssetMap
{		
	public PhantomTexture			pTexture_Continue;	
	public PhantomTexture			pTexture_GunBullet;	
	public PhantomTexture			pTexture_LeftDoor;
	public PhantomTexture			pTexture_TransitionText;
	public PhantomTexture			pTexture_ReelFrame;
	public PhantomTexture			pTexture_ReelFrameFS;
	public PhantomTexture			pTexture_BountyPopup;
	public PhantomTexture			pTexture_Logo;
	public PhantomTexture			pTexture_TallyPopup;
	public PhantomTexture			pTexture_WarningPopup;
	public PhantomTexture			pTexture_WantedPoster;
	/// <summary>
	/// The three pay-glass pages are loaded from the HelpScreen_01 to HelpScreen_03 images.
	/// </summary>
	public PhantomTexture			pTexture_PayglassPage1;
	public PhantomTexture			pTexture_PayglassPage2;
	public PhantomTexture			pTexture_PayglassPage3;
	public PhantomTexture			pTexture_Reelplate;

	/// <summary>
	/// The StaticSymbols and FSStaticSymbols maps hold one tile per symbol in the order of the name
	/// lists in InitializeAssets. TwoHighSymbols holds eight tiles: main-game Girl and Guy A/B
	/// first, then their free-spin versions.
	/// </summary>
	public PhantomTileMap			pTileMap_Anticipations;	
	public PhantomTileMap			pTileMap_BulletAdded;	
	public PhantomTileMap			pTileMap_BulletSymbolLanding;
	public PhantomTileMap			pTileMap_Bullet;
	public PhantomTileMap			pTileMap_GunFull;
	public PhantomTileMap			pTileMap_WantedPosterFaces;
	public PhantomTileMap			pTileMap_WhiskeyBottle;
	public PhantomTileMap			pTileMap_GuyFS;
	public PhantomTileMap			pTileMap_WhiskeyWildLanding;
	public PhantomTileMap			pTileMap_BackButton;
	public PhantomTileMap			pTileMap_GunFiring;
	public PhantomTileMap			pTileMap_ReturnButton;
	public PhantomTileMap			pTileMap_BonusLanding;
	public PhantomTileMap			pTileMap_GirlFS;
	public PhantomTileMap			pTileMap_NextButton;
	public PhantomTileMap			pTileMap_WildFS;
	public PhantomTileMap			pTileMap_Girl;
	public PhantomTileMap			pTileMap_WhiskeySymbolLanding;
	public PhantomTileMap			pTileMap_Guy;
	public PhantomTileMap			pTileMap_StaticSymbols;
	public PhantomTileMap			pTileMap_FSStaticSymbols;
	public PhantomTileMap			pTileMaps_TwoHighSymbols;

	/// <summary>
	/// Each array has four slots but only three images; slot 3 reuses the _03 texture, so indices 2
	/// and 3 show the same image.
	/// </summary>
	public PhantomTexture[]			pTextures_BackButton = new PhantomTexture[4];
	public PhantomTexture[]			pTextures_NextButton = new PhantomTexture[4];
	public PhantomTexture[]			pTextures_ReturnButton = new PhantomTexture[4];
	public PhantomTexture[]			pTextures_ChangeButton = new PhantomTexture[4];
	public PhantomTexture[]			pTextures_DoNotChangeButton = new PhantomTexture[4];

	/// <summary>
	/// Each array has 17 entries, one per name in the static symbol lists, so the index matches the
	/// tile index in the matching static map. The exception is entries 1 to 4, which are taken from
	/// pTileMaps_TwoHighSymbols.
	/// </summary>
	public AnimatingTileMap[]		pAnim_StaticSymbols;
	public AnimatingTileMap[]		pAnim_FSStaticSymbols;
	public AnimatingTileMap			pAnim_Bullet;
	public AnimatingTileMap			pAnim_PaychartSymbolGirl;
	public AnimatingTileMap			pAnim_PaychartSymbolGuy;

	/// <summary>
	/// Every font comes from the "Fonts" JSON file and is picked by a name prefix such as
	/// "BountyFont_".
	/// </summary>
	public PhantomFont				pFont_Bounty;
	public PhantomFont				pFont_FSWin;
	public PhantomFont				pFont_Message;
	public PhantomFont				pFont_Meter;
	public PhantomFont				pFont_Poster;
	public PhantomFont				pFont_SpinsRemaining;
	public PhantomFont				pFont_WinMeter;

	/// <summary>
	/// Each sample is loaded from a file named "GG" plus the field suffix, except
	/// pSample_OldWestAmbiance and pSample_StoryboardAmbiance, whose files end in "Amb".
	/// </summary>
	public PhantomSample			pSample_Anticipation;
	public PhantomSample			pSample_Bonus;
	public PhantomSample			pSample_BonusMusic;
	public PhantomSample			pSample_BonusMusicCounter;
	public PhantomSample			pSample_BonusMusicCounterStinger;
	public PhantomSample			pSample_BonusMusicIntro;
	public PhantomSample			pSample_BonusMusicOutro;
	public PhantomSample			pSample_BottleGrow;
	public PhantomSample			pSample_BottleSpin;

	public PhantomSample			pSample_CollectBounty;	
	public PhantomSample			pSample_Dude;
	public PhantomSample			pSample_EmptyChamber;
	public PhantomSample			pSample_FireGun;
	public PhantomSample			pSample_FreeSpinsMusicCounter;
	public PhantomSample			pSample_FreeSpinsMusicStinger;
	public PhantomSample			pSample_HolsterGun;
	public PhantomSample			pSample_Intro;
	public PhantomSample			pSample_Lady;
	public PhantomSample			pSample_LargeJackLoop;
	public PhantomSample			pSample_LargeJackStinger;
	public PhantomSample			pSample_LeverPull;
	public PhantomSample			pSample_LoadBullet;
	public PhantomSample			pSample_LoadGun;
	public PhantomSample			pSample_MicroPay;
	public PhantomSample			pSample_OldWestAmbiance;
	public PhantomSample			pSample_ReelStop;
	public PhantomSample			pSample_Scatter;
	public PhantomSample			pSample_SmallJackLoop;
	public PhantomSample			pSample_SmallJackStinger;
	public PhantomSample			pSample_SpinMusic;
	public PhantomSample			pSample_Stinger;
	public PhantomSample			pSample_Storyboard;
	public PhantomSample			pSample_StoryboardAmbiance;
	public PhantomSample			pSample_TransitionClose;
	public PhantomSample			pSample_TransitionOpen;
	public PhantomSample			pSample_WildsAppear;
	/// <summary>
	/// Array lengths match the numbered files registered in InitAssetConfigs: BonusTrig 1-3,
	/// BottleTrig 1-2, CounterLoop 1-3, Ricochet 1-5, ScatterTrig 1-5, SmallPay 1-3. Index ii holds
	/// file ii+1.
	/// </summary>
	public PhantomSample[]			pSamples_BonusTrig = new PhantomSample[3];
	public PhantomSample[]			pSamples_BottleTrig = new PhantomSample[2];
	public PhantomSample[]			pSamples_CounterLoop = new PhantomSample[3];
	public PhantomSample[]			pSamples_Ricochet = new PhantomSample[5];
	public PhantomSample[]			pSamples_ScatterTrig = new PhantomSample[5];
	public PhantomSample[]			pSamples_SmallPay = new PhantomSample[3];

	/// <summary>
	/// Filled at the end of InitializeAssets from the text assets "GG_UNITY" and
	/// "GoldmineGulchMathData96Percent".
	/// </summary>
	public CoordLoader				pCoordLoader;
	public MathLoader				pMathLoader;

	#region Init

	/// <summary>
	/// The atlas is handed to the base as its ILoader. No asset field is filled here; they stay
	/// null until InitializeAssets runs.
	/// </summary>
	public GoldmineGulchAssetMap(Atlas atlas) : base((ILoader)atlas) 
	{
	}

	override protected void InitAssetConfigs() 
	{		
		// The base configs are registered first, and this game's single config is appended to
		// assetConfigs after them.
		base.InitAssetConfigs();
		AssetConfig assconfigThis;
	  
		assconfigThis = new AssetConfig("GoldmineGulch.unity3d");

		// Upper bounds are exclusive, so this registers Alpha1 through Alpha11, and the next loop
		// registers NonAlpha1 through NonAlpha4.
		for(int n=1; n<12; n++) 
		{
			assconfigThis.AddFileToLoad(new JsonAssetData("Alpha"+n));
		}
		for(int n=1; n<5; n++) 
		{
			assconfigThis.AddFileToLoad(new JsonAssetData("NonAlpha"+n));
		}
		assconfigThis.AddFileToLoad(new JsonAssetData("Fonts"));

		assconfigThis.AddFileToLoad(new AssetData("GGAnticipation", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonus", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonusMusic", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonusMusicCounter", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonusMusicCounterStinger", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonusMusicIntro", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBonusMusicOutro", AssetType.Audio));
		// Registers GGBonusTrig1 to GGBonusTrig3, which fill the three slots of
		// pSamples_BonusTrig. The other numbered audio loops follow the same exclusive-bound rule.
		for(int n=1; n<4; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGBonusTrig"+n, AssetType.Audio));
		}
		assconfigThis.AddFileToLoad(new AssetData("GGBottleGrow", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGBottleSpin", AssetType.Audio));
		for(int n=1; n<3; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGBottleTrig"+n, AssetType.Audio));
		}		
		assconfigThis.AddFileToLoad(new AssetData("GGCollectBounty", AssetType.Audio));
		for(int n=1; n<4; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGCounterLoop"+n, AssetType.Audio));
		}
		assconfigThis.AddFileToLoad(new AssetData("GGDude", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGEmptyChamber", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGFireGun", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGFreeSpinsMusicCounter", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGFreeSpinsMusicStinger", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGHolsterGun", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGIntro", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLady", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLargeJackLoop", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLargeJackStinger", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLeverPull", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLoadBullet", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGLoadGun", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGMicroPay", AssetType.Audio));
		// The file name is shortened to GGOldWestAmb. InitializeAssets must use this exact name to
		// fill pSample_OldWestAmbiance.
		assconfigThis.AddFileToLoad(new AssetData("GGOldWestAmb", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGReelStop", AssetType.Audio));
		for(int n=1; n<6; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGRicochet"+n, AssetType.Audio));
		}
		assconfigThis.AddFileToLoad(new AssetData("GGScatter", AssetType.Audio));
		for(int n=1; n<6; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGScatterTrig"+n, AssetType.Audio));
		}
		assconfigThis.AddFileToLoad(new AssetData("GGSmallJackLoop", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGSmallJackStinger", AssetType.Audio));
		for(int n=1; n<4; n++) 
		{
			assconfigThis.AddFileToLoad(new AssetData("GGSmallPay"+n, AssetType.Audio));
		}
		assconfigThis.AddFileToLoad(new AssetData("GGSpinMusic", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGStinger", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGStoryboard", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGStoryboardAmb", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGTransitionClose", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGTransitionOpen", AssetType.Audio));
		assconfigThis.AddFileToLoad(new AssetData("GGWildsAppear", AssetType.Audio));

		// These two are text assets rather than audio; InitializeAssets reads them into
		// pCoordLoader and pMathLoader.
		assconfigThis.AddFileToLoad(new AssetData("GG_UNITY", AssetType.Text));
		assconfigThis.AddFileToLoad(new AssetData("GoldmineGulchMathData96Percent", AssetType.Text));

		assetConfigs.Add(assconfigThis);
	}

	override protected void InitializeAssets() 
	{
		base.InitializeAssets();

		pTexture_Continue = GetPhantomTextureFromJSON("Continue");
		pTexture_GunBullet = GetPhantomTextureFromJSON("GunBullet");
		pTexture_LeftDoor = GetPhantomTextureFromJSON("LeftDoor");
		pTexture_TransitionText = GetPhantomTextureFromJSON("TransitionText");
		pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
		pTexture_ReelFrameFS = GetPhantomTextureFromJSON("ReelFrameFS");
		pTexture_BountyPopup = GetPhantomTextureFromJSON("BountyPopup");
		pTexture_Logo = GetPhantomTextureFromJSON("Logo");
		pTexture_TallyPopup = GetPhantomTextureFromJSON("TallyPopup");
		pTexture_WarningPopup = GetPhantomTextureFromJSON("WarningPopup");
		pTexture_WantedPoster = GetPhantomTextureFromJSON("WantedPoster");
		pTexture_PayglassPage1 = GetPhantomTextureFromJSON("HelpScreen_01");
		pTexture_PayglassPage2 = GetPhantomTextureFromJSON("HelpScreen_02");
		pTexture_PayglassPage3 = GetPhantomTextureFromJSON("HelpScreen_03");
		pTexture_Reelplate = GetPhantomTextureFromJSON("Reelplate");

		pFont_Bounty = GetPhantomFont("Fonts", "BountyFont_");
		pFont_FSWin = GetPhantomFont("Fonts", "FSWinFont_");
		pFont_Message = GetPhantomFont("Fonts", "MessageFont_");
		pFont_Meter = GetPhantomFont("Fonts", "MeterFont_");
		pFont_Poster = GetPhantomFont("Fonts", "PosterFont_");
		pFont_SpinsRemaining = GetPhantomFont("Fonts", "SpinsRemainingFont_");
		pFont_WinMeter = GetPhantomFont("Fonts", "WinMeterFont_");

		// Only three images exist per button, so slot 3 repeats _03. This keeps all four slots
		// non-null and makes index 3 draw the same image as index 2.
		pTextures_BackButton[0] = GetPhantomTextureFromJSON("BackButton_01");
		pTextures_BackButton[1] = GetPhantomTextureFromJSON("BackButton_02");
		pTextures_BackButton[2] = GetPhantomTextureFromJSON("BackButton_03");
		pTextures_BackButton[3] = GetPhantomTextureFromJSON("BackButton_03");
		pTextures_ReturnButton[0] = GetPhantomTextureFromJSON("ReturnButton_01");
		pTextures_ReturnButton[1] = GetPhantomTextureFromJSON("ReturnButton_02");
		pTextures_ReturnButton[2] = GetPhantomTextureFromJSON("ReturnButton_03");
		pTextures_ReturnButton[3] = GetPhantomTextureFromJSON("ReturnButton_03");
		pTextures_NextButton[0] = GetPhantomTextureFromJSON("NextButton_01");
		pTextures_NextButton[1] = GetPhantomTextureFromJSON("NextButton_02");
		pTextures_NextButton[2] = GetPhantomTextureFromJSON("NextButton_03");
		pTextures_NextButton[3] = GetPhantomTextureFromJSON("NextButton_03");
		pTextures_DoNotChangeButton[0] = GetPhantomTextureFromJSON("DoNotChangeButton_01");
		pTextures_DoNotChangeButton[1] = GetPhantomTextureFromJSON("DoNotChangeButton_02");
		pTextures_DoNotChangeButton[2] = GetPhantomTextureFromJSON("DoNotChangeButton_03");
		pTextures_DoNotChangeButton[3] = GetPhantomTextureFromJSON("DoNotChangeButton_03");
		pTextures_ChangeButton[0] = GetPhantomTextureFromJSON("ChangeButton_01");
		pTextures_ChangeButton[1] = GetPhantomTextureFromJSON("ChangeButton_02");
		pTextures_ChangeButton[2] = GetPhantomTextureFromJSON("ChangeButton_03");
		pTextures_ChangeButton[3] = GetPhantomTextureFromJSON("ChangeButton_03");

		string[] asStrings;
		// For example, "Anticipation_" with 16 gives the names Anticipation_01 through
		// Anticipation_16. The count alone decides how many frame names are requested.
		asStrings = CreateStringArrayForAsset("Anticipation_", 16);	
		pTileMap_Anticipations = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("BulletAdded_", 15);	
		pTileMap_BulletAdded = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("BulletSymbolLanding_", 22);	
		pTileMap_BulletSymbolLanding = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("Bullet_", 16);	
		pTileMap_Bullet = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("GunFull_", 36);	
		pTileMap_GunFull = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("WantedPosterFaces_", 5);	
		pTileMap_WantedPosterFaces = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("WhiskeyBottle_", 24);	
		pTileMap_WhiskeyBottle = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("GuyFS_", 26);	
		pTileMap_GuyFS = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("WhiskeyWILDLanding_", 24);	
		pTileMap_WhiskeyWildLanding = GetPhantomTileMap(asStrings);

		// The button frame maps reuse the same _01 to _03 names as the button texture arrays
		// above, so each button's images are loaded in both forms.
		asStrings = CreateStringArrayForAsset("BackButton_", 3);	
		pTileMap_BackButton = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("GunFiring_", 11);	
		pTileMap_GunFiring = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("ReturnButton_", 3);	
		pTileMap_ReturnButton = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("BonusLanding_", 18);	
		pTileMap_BonusLanding = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("GirlFS_", 32);	
		pTileMap_GirlFS = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("NextButton_", 3);	
		pTileMap_NextButton = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("WildFS_", 24);	
		pTileMap_WildFS = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("Girl_", 32);
		pTileMap_Girl = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("WhiskeySymbolLanding_", 15);
		pTileMap_WhiskeySymbolLanding = GetPhantomTileMap(asStrings);

		asStrings = CreateStringArrayForAsset("Guy_", 26);
		pTileMap_Guy = GetPhantomTileMap(asStrings);

		// Builds an eight-tile map of the taller Girl and Guy symbols whose order slots 1 to 4 of
		// both static animation arrays rely on below.
		asStrings = CreateStringArrayForTwoHighSymbol();
		pTileMaps_TwoHighSymbols = GetPhantomTileMap(asStrings);

		string[] asStaticStrings;
		// Position in this list is the symbol index used by pAnim_StaticSymbols: entry 0 is
		// WhiskeyWILDSymbol and entry 16 is WildSymbolFS. Keeping 17 entries matches the arrays
		// and the loop below.
		asStaticStrings = new string[]
		{
		"WhiskeyWILDSymbol",
		"GirlSymbolA",
		"GirlSymbolB",
		"GuySymbolA",
		"GuySymbolB",
		"BadgeSymbol",
		"TrainSymbol",
		"LizardSymbol",
		"RattlesnakeSymbol",
		"MoneySymbol",
		"CactusSymbol",
		"HorseshoeSymbol",
		"DynamiteSymbol",
		"BonusSymbol",
		"BulletSymbol",
		"WhiskeySymbol",
		"WildSymbolFS"
		};

		string[] asFSStaticStrings;
		// The order follows the main list with free-spin art. Positions 0, 14, 15 and 16 reuse the
		// main-game names, so those symbols look the same in both modes.
		asFSStaticStrings = new string[]
		{
		"WhiskeyWILDSymbol",
		"GirlSymbolFSA",
		"GirlSymbolFSB",
		"GuySymbolFSA",
		"GuySymbolFSB",
		"BadgeSymbolFS",
		"TrainSymbolFS",
		"LizardSymbolFS",
		"RattlesnakeSymbolFS",
		"MoneySymbolFS",
		"CactusSymbolFS",
		"HorseshoeSymbolFS",
		"DynamiteSymbolFS",
		"BonusSymbolFS",
		"BulletSymbol",
		"WhiskeySymbol",
		"WildSymbolFS"
		};

		pTileMap_StaticSymbols = GetPhantomTileMap(asStaticStrings);
		pTileMap_FSStaticSymbols = GetPhantomTileMap(asFSStaticStrings);

		// Both arrays are sized 17 to match the two name lists, and the loop below fills every
		// slot before any entry is overwritten.
		pAnim_StaticSymbols = new AnimatingTileMap[17];
		pAnim_FSStaticSymbols = new AnimatingTileMap[17];

		// Frames 0 to 15 cover all 16 Bullet_ frames built above, which is the same span
		// GetNumFrames()-1 gives for Girl and Guy.
		pAnim_Bullet = new AnimatingTileMap(pTileMap_Bullet, 0, 15, 24f);
		// The end frame is taken from the map itself, so it follows the 32 Girl and 26 Guy frame
		// names without a hard-coded count.
		pAnim_PaychartSymbolGirl = new AnimatingTileMap(pTileMap_Girl, 0, pTileMap_Girl.GetNumFrames()-1, 16f, true, 0f, 0, 15);
		pAnim_PaychartSymbolGuy = new AnimatingTileMap(pTileMap_Guy, 0, pTileMap_Guy.GetNumFrames()-1, 16f, true, 0f, 0, 10);

		for(int ii=0; ii<17; ii++)
		{
			// Each symbol first gets an animation on tile ii of its own static map.
			pAnim_StaticSymbols[ii] = new AnimatingTileMap(pTileMap_StaticSymbols, null, ii, 0, 0, 16f);
			pAnim_FSStaticSymbols[ii] = new AnimatingTileMap(pTileMap_FSStaticSymbols, null, ii, 0, 0, 16f);
		}

		// Slots 1 to 4 are then replaced. The main-game Girl A/B and Guy A/B use two-high tiles 0
		// to 3, and the free-spin ones use tiles 4 to 7. This relies on both static lists and
		// CreateStringArrayForTwoHighSymbol keeping the same Girl A, Girl B, Guy A, Guy B order.
		pAnim_StaticSymbols[1] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 0, 0, 0, 16f);
		pAnim_StaticSymbols[2] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 1, 0, 0, 16f);
		pAnim_StaticSymbols[3] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 2, 0, 0, 16f);
		pAnim_StaticSymbols[4] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 3, 0, 0, 16f);
		pAnim_FSStaticSymbols[1] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 4, 0, 0, 16f);
		pAnim_FSStaticSymbols[2] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 5, 0, 0, 16f);
		pAnim_FSStaticSymbols[3] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 6, 0, 0, 16f);
		pAnim_FSStaticSymbols[4] = new AnimatingTileMap(pTileMaps_TwoHighSymbols, null, 7, 0, 0, 16f);

		pSample_Anticipation = GetPhantomSample("GGAnticipation");
		pSample_Bonus = GetPhantomSample("GGBonus");
		pSample_BonusMusic = GetPhantomSample("GGBonusMusic");
		pSample_BonusMusicCounter = GetPhantomSample("GGBonusMusicCounter");
		pSample_BonusMusicCounterStinger = GetPhantomSample("GGBonusMusicCounterStinger");
		pSample_BonusMusicIntro = GetPhantomSample("GGBonusMusicIntro");
		pSample_BonusMusicOutro = GetPhantomSample("GGBonusMusicOutro");
		for(int ii=0; ii<3; ii++)
		{
			// ii starts at 0 while the file numbers start at 1, so pSamples_BonusTrig[0] holds
			// GGBonusTrig1.
			pSamples_BonusTrig[ii] = GetPhantomSample("GGBonusTrig"+(ii+1));
		}
		pSample_BottleGrow = GetPhantomSample("GGBottleGrow");
		pSample_BottleSpin = GetPhantomSample("GGBottleSpin");
		for(int ii=0; ii<2; ii++)
		{
			pSamples_BottleTrig[ii] = GetPhantomSample("GGBottleTrig"+(ii+1));
		}		
		pSample_CollectBounty = GetPhantomSample("GGCollectBounty");
		for(int ii=0; ii<3; ii++)
		{
			pSamples_CounterLoop[ii] = GetPhantomSample("GGCounterLoop"+(ii+1));
		}
		pSample_Dude = GetPhantomSample("GGDude");
		pSample_EmptyChamber = GetPhantomSample("GGEmptyChamber");
		pSample_FireGun = GetPhantomSample("GGFireGun");
		pSample_FreeSpinsMusicCounter = GetPhantomSample("GGFreeSpinsMusicCounter");
		pSample_FreeSpinsMusicStinger = GetPhantomSample("GGFreeSpinsMusicStinger");
		pSample_HolsterGun = GetPhantomSample("GGHolsterGun");
		pSample_Intro = GetPhantomSample("GGIntro");
		pSample_Lady = GetPhantomSample("GGLady");
		pSample_LargeJackLoop = GetPhantomSample("GGLargeJackLoop");
		pSample_LargeJackStinger = GetPhantomSample("GGLargeJackStinger");
		pSample_LeverPull = GetPhantomSample("GGLeverPull");
		pSample_LoadBullet = GetPhantomSample("GGLoadBullet");
		pSample_LoadGun = GetPhantomSample("GGLoadGun");
		pSample_MicroPay = GetPhantomSample("GGMicroPay");
		pSample_OldWestAmbiance = GetPhantomSample("GGOldWestAmb");
		pSample_ReelStop = GetPhantomSample("GGReelStop");
		for(int ii=0; ii<5; ii++)
		{
			pSamples_Ricochet[ii] = GetPhantomSample("GGRicochet"+(ii+1));
		}
		pSample_Scatter = GetPhantomSample("GGScatter");
		for(int ii=0; ii<5; ii++)
		{
			pSamples_ScatterTrig[ii] = GetPhantomSample("GGScatterTrig"+(ii+1));
		}
		pSample_SmallJackLoop = GetPhantomSample("GGSmallJackLoop");
		pSample_SmallJackStinger = GetPhantomSample("GGSmallJackStinger");
		for(int ii=0; ii<3; ii++)
		{
			pSamples_SmallPay[ii] = GetPhantomSample("GGSmallPay"+(ii+1));
		}
		pSample_SpinMusic = GetPhantomSample("GGSpinMusic");
		pSample_Stinger = GetPhantomSample("GGStinger");
		pSample_Storyboard = GetPhantomSample("GGStoryboard");
		pSample_StoryboardAmbiance = GetPhantomSample("GGStoryboardAmb");
		pSample_TransitionClose = GetPhantomSample("GGTransitionClose");
		pSample_TransitionOpen = GetPhantomSample("GGTransitionOpen");
		pSample_WildsAppear = GetPhantomSample("GGWildsAppear");

		// Both names must match the text assets registered at the end of InitAssetConfigs, or the
		// lookups get no data.
		pCoordLoader = GetCoordLoader("GG_UNITY");
		pMathLoader = GetMathLoader("GoldmineGulchMathData96Percent", false, false);
	}

	/// <summary>
	/// Builds iArrayCount names by appending the 1-based, zero-padded index to sBaseAssetName. A
	/// count of 0 returns an empty array.
	/// </summary>
	private string[] CreateStringArrayForAsset(string sBaseAssetName, int iArrayCount)
	{
	  string[] asNames = new string[iArrayCount];
	  for (int ii = 0; ii < iArrayCount; ++ii)
	  {
		asNames[ii] = CreateAssetString(sBaseAssetName, ii);
	  }
	  return asNames;
	}

	private string[] CreateStringArrayForTwoHighSymbol()
	{
		// The first four entries feed pAnim_StaticSymbols slots 1 to 4 and the last four feed
		// pAnim_FSStaticSymbols slots 1 to 4, so reordering them swaps symbol art.
		string[] asStrings = new string[8];

		asStrings[0] = "GirlSymbolA";
		asStrings[1] = "GirlSymbolB";
		asStrings[2] = "GuySymbolA";
		asStrings[3] = "GuySymbolB";
		asStrings[4] = "GirlSymbolFSA";
		asStrings[5] = "GirlSymbolFSB";
		asStrings[6] = "GuySymbolFSA";
		asStrings[7] = "GuySymbolFSB";

		return asStrings;
	}

	private string CreateAssetString(string sBase, int iIterator)
	{
	  // Converts the 0-based loop index to the 1-based number used in file names; for example,
	  // iterator 0 with "Guy_" gives "Guy_01".
	  int iNumber = iIterator + 1;
	  return sBase + GetStringForNumber(iNumber);
	}

	private string GetStringForNumber(int iNumber)
	{
	  // Numbers 1 to 9 get a leading zero ("07"). Numbers from 10 up are used as they are ("16",
	  // or "100" for a hundredth frame).
	  return iNumber < 10 ? "0" + iNumber : iNumber.ToString();
	}
	#endregion
}
}
