/*
 * Maps one slot game's packaged art, fonts, particle effect, curtain compositions, audio and text
 * data onto typed public fields, so game code can reach each asset through a field. Loading runs
 * in two overridden steps. InitAssetConfigs registers every file to fetch from a single bundle.
 * InitializeAssets runs later, looks each loaded item up by the same key strings and stores it.
 * InitializeAssets also builds frame-name lists, wraps tile maps in AnimatingTileMap players and
 * gathers single samples into arrays. Keys must match across the two methods, and the grouped
 * arrays must be filled only after the single-sample fields they copy from.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MonopolyCoolNights {
	/// <summary>
	/// Game specific class derived from the core AssetMap class. Allows an asset manager to
	/// directly read in data from the game's data files as typed data, rather than looping through
	/// all the irrelevant data in the AssetMap base class.
	/// </summary>
	public class MonopolyCoolNightsAssetMap : AssetMap
	{
		/// <summary>
		/// Every texture field from here down to the cashout buttons is set in InitializeAssets by
		/// a GetPhantomTextureFromJSON lookup on a frame name. Until that method has run they hold
		/// the C# default of null, so any code that reads them earlier gets a
		/// NullReferenceException. Most of these lookups use the overload without a width and
		/// height. Only the paychart navigation arrays further down pass the 1280x720 art size.
		/// </summary>
		public PhantomTexture 		pTexture_ReelPlateDrawable;
		/// <summary>
		/// Holds the "FSReelPlate" frame, while the field above holds "BaseReelPlate". Both plates
		/// are fetched in the same pass, so either one can be drawn without a further lookup at the
		/// moment it is needed.
		/// </summary>
		public PhantomTexture 		pTexture_ReelPlateFSDrawable;
		public PhantomTexture 		pTexture_BigWinBackground;
		public PhantomTexture		pTexture_WheelBonusTransition;
		public PhantomTexture 		pTexture_WheelBonusBG;
		/// <summary>
		/// pTexture_WheelBase and pTexture_WheelTwo come from the frames "Wheel_01" and "Wheel_02".
		/// pTexture_Wheel, further down, is fetched with the same "Wheel_01" name as this field. A
		/// rename of that frame therefore has to be made in both lookups.
		/// </summary>
		public PhantomTexture 		pTexture_WheelBase;
		public PhantomTexture 		pTexture_WheelTwo;
		public PhantomTexture 		pTexture_TouchMrM;
		/// <summary>
		/// The left and right wheel bonus meter textures come from two separately named frames,
		/// "LeftBonusMeter" and "RightBonusMeter". The animated meter itself is
		/// pTileMap_WheelBonusMeter, which is built from the 14-frame WheelBonusMeter list.
		/// </summary>
		public PhantomTexture 		pTexture_LeftWheelBonusMeter;
		public PhantomTexture 		pTexture_RightWheelBonusMeter;
		public PhantomTexture 		pTexture_BonusCredits;
		public PhantomTexture 		pTexture_BonusMeterStars;
		public PhantomTexture 		pTexture_WheelBlink;
		public PhantomTexture		pTexture_WheelShadow;
		public PhantomTexture 		pTexture_SpinMeter;
		public PhantomTexture 		pTexture_TallyBill;
		/// <summary>
		/// Fetched from "ChestPick_17". The ChestPick frame list built in InitializeAssets stops at
		/// ChestPick_16, so this frame sits one past the animated sequence. It is loaded here as a
		/// single still texture, apart from pTileMap_ChestPick.
		/// </summary>
		public PhantomTexture 		pTexture_GrayCommunityCard;
		/// <summary>
		/// These four prize arrays are allocated with 12 slots each inside InitializeAssets, not at
		/// declaration. Slot i of a colored array and slot i of the matching gray array hold
		/// consecutive frame numbers. For example, slot 0 pairs ChestCard_03 with ChestCard_04, and
		/// slot 11 pairs ChestCard_01 with ChestCard_02. The colored and gray arrays therefore have
		/// to keep the same slot order.
		/// </summary>
		public PhantomTexture[] 		pTexture_ColoredPrizesNormal;
		public PhantomTexture[] 		pTexture_GrayPrizesNormal;
		/// <summary>
		/// In both 2X arrays, slots 0 to 5 all load the same pair, ChestCard_13 (colored) and
		/// ChestCard_14 (gray). Slots 6 to 10 then climb by two up to ChestCard_23 and
		/// ChestCard_24, and slot 11 repeats the 01/02 pair used in the last slot of the normal
		/// arrays.
		/// </summary>
		public PhantomTexture[] 		pTexture_ColoredPrizes2X;
		public PhantomTexture[] 		pTexture_GrayPrizes2X;
		public PhantomTexture 		pTexture_PickAChestCard;
		public PhantomTexture 		pTexture_CommunityChestBonusCard;
		public PhantomTexture 		pTexture_BonusCardRay;
		public PhantomTexture 		pTexture_ChanceBG;
		public PhantomTexture 		pTexture_CommunityBG;
		public PhantomTexture 		pTexture_PickAChanceCard;
		/// <summary>
		/// Allocated with eight slots in InitializeAssets and filled in one loop. Slot i holds the
		/// frame "Page" followed by i+1, so slot 0 is Page1 and slot 7 is Page8.
		/// </summary>
		public PhantomTexture[]		pTextures_HelpPages;
		/// <summary>
		/// Allocated with six slots and filled in the same loop as the help pages, behind an i &lt;
		/// 6 guard. The names are CashoutBill_01 to CashoutBill_06. The literal "_0" in that name
		/// only produces correct two-digit suffixes for up to nine bills.
		/// </summary>
		public PhantomTexture[]		pTextures_SpinMeterBill;
		public PhantomTexture		pTexture_FreeSpinsAwarded;
		public PhantomTexture		pTexture_TouchToStart;
		public PhantomTexture		pTexture_RetriggerSpinsAwarded;
		public PhantomTexture		pTexture_TallyScreen;
		public PhantomTexture 		pTexture_StarCardSymbol;
		public PhantomTexture 		pTexture_WheelPointer;
		public PhantomTexture 		pTexture_ArrowInfo;
		public PhantomTexture 		pTexture_Wheel;
		/// <summary>
		/// The enabled and disabled wheel buttons are the single frames WheelPick_01 and
		/// WheelPick_26. Both also belong to the 28-name WheelPick list from which
		/// pTileMap_StartWheelBonus is built. They are fetched a second time here as stand-alone
		/// textures.
		/// </summary>
		public PhantomTexture 		pTexture_WheelButton;
		public PhantomTexture 		pTexture_WheelButtonDisabled;
		public PhantomTexture 		pTexture_Cancel;
		/// <summary>
		/// Each cashout button has two frames: _01 for the plain field and _02 for the field ending
		/// in MO. Every frame is looked up by its own name, so replacing the art for one button
		/// means updating both of its lookups.
		/// </summary>
		public PhantomTexture 		pTexture_CashoutCancel;
		public PhantomTexture 		pTexture_CashoutCancelMO;
		public PhantomTexture 		pTexture_CashoutSpin;
		public PhantomTexture 		pTexture_CashoutSpinMO;
		public PhantomTexture 		pTexture_CashoutTakeWin;
		public PhantomTexture 		pTexture_CashoutTakeWinMO;
		public PhantomTexture 		pTexture_FSRemainingMeter;

		/// <summary>
		/// Tile maps are created in InitializeAssets by GetPhantomTileMap from name lists. A name's
		/// position in its list is the frame index that the later AnimatingTileMap arguments refer
		/// to. Reordering a list, or inserting a name into it, shifts every index that points past
		/// the change.
		/// </summary>
		public PhantomTileMap		pTileMap_MainStaticSymbols;
		public PhantomTileMap		pTileMap_FreeStaticSymbols;
		/// <summary>
		/// Built from just two names. Index 0 is "ReplicatingWildSymbol" and index 1 is
		/// "ReplicatingWildSymbolFS". This is why pAnimTilemap_Main[2] passes 0 and
		/// pAnimTileMap_Free[2] passes 1 as their symbol index.
		/// </summary>
		public PhantomTileMap		pTileMap_ReplicatingWild;
		/// <summary>
		/// Built from the 52-name ReplicatingWild list, ReplicatingWild_01 to ReplicatingWild_52.
		/// That list is large enough that it gets its final 43 names from the second naming loop.
		/// </summary>
		public PhantomTileMap		pTileMap_ReplicatingWildAnimation;
		public PhantomTileMap		pTileMap_BonusAnimation;
		public PhantomTileMap		pTileMap_BonusHit;
		public PhantomTileMap		pTileMap_BonusHitFS;
		public PhantomTileMap		pTileMap_WildAnimation;
		public PhantomTileMap		pTileMap_WildFSAnimation;
		public PhantomTileMap		pTileMap_JackpotAnimation;
		public PhantomTileMap		pTileMap_JackpotFSAnimation;
		/// <summary>
		/// The five highlighter tile maps each come from an 11-frame list. Their frame names are
		/// WinBox, FullReelWinBox, BottomReplicatingWildWinBox, ReplicatingWildWinBox and
		/// TopReplicatingWildWinBox, each numbered _01 to _11. Each is later wrapped with the same
		/// 0 and 10 values, which are the first and last indices of those 11 frames.
		/// </summary>
		public PhantomTileMap		pTileMap_BaseHighlighter;
		public PhantomTileMap		pTileMap_FullReelHighlighter;
		public PhantomTileMap		pTileMap_ReplicatingHighlighterTop;
		public PhantomTileMap		pTileMap_ReplicatingHighlighterMid;
		public PhantomTileMap		pTileMap_ReplicatingHighlighterBot;
		public PhantomTileMap		pTileMap_ExpandingWild;
		public PhantomTileMap		pTileMap_SymbolSplat;
		public PhantomTileMap		pTileMap_WheelBonusMeter;
		public PhantomTileMap		pTileMap_CashTransition;
		public PhantomTileMap		pTileMap_StartWheelBonus;
		public PhantomTileMap		pTileMap_BonusWheelArrow;
		/// <summary>
		/// The right and left marquee tile maps are built from two separate arrays. Both arrays are
		/// filled with the same names, Marquee_01 to Marquee_15. This gives the two
		/// AnimatingTileMap players their own tile map objects built over identical frame names.
		/// </summary>
		public PhantomTileMap		pTileMap_MarqueeRight;
		public PhantomTileMap		pTileMap_MarqueeLeft;
		/// <summary>
		/// pTileMap_MinorJackpot is built from the nine SilverStarDrop frames, and
		/// pTileMap_MajorJackpot from the nine GoldStarDrop frames. Both lists have exactly nine
		/// names, so the first naming loop fills them completely and the second loop never touches
		/// them.
		/// </summary>
		public PhantomTileMap		pTileMap_MinorJackpot;
		public PhantomTileMap		pTileMap_MajorJackpot;
		/// <summary>
		/// The longest frame list, with 66 names. Its length sets the upper bound of the second
		/// naming loop, which writes this list on every pass without a guard.
		/// </summary>
		public PhantomTileMap    	pTileMap_MrMonopoly;
		public PhantomTileMap     	pTileMap_SpinMeterBills;
		public PhantomTileMap     	pTileMap_TallyScreens;
		public PhantomTileMap     	pTileMap_TallyMultipliers;
		public PhantomTileMap     	pTileMap_Dog;
		public PhantomTileMap		pTileMap_ChanceCardBG;
		/// <summary>
		/// Built from ten chance card names in a set order. Indices 0 to 4 are the odd-numbered
		/// frames ChanceCard_01 to _09, and indices 5 to 9 are the even-numbered frames _02 to _10.
		/// An index into this tile map therefore does not equal the frame number minus one.
		/// </summary>
		public PhantomTileMap 		pTileMap_ChanceCardPrizes;
		public PhantomTileMap 		pTileMap_ChanceCardPick;
		public PhantomTileMap 		pTileMap_ChestPick;
		public PhantomTileMap 		pTileMap_CommunityCardBackground;
		public PhantomTileMap 		pTileMap_AwardAll;
		public PhantomTileMap 		pTileMap_BonusCardSparkle;
		public PhantomTileMap 		pTileMap_BonusCards;
		public PhantomTileMap 		pTileMap_CashoutBackground;
		public PhantomTileMap 		pTileMap_MajorProgressive;
		public PhantomTileMap 		pTileMap_MinorProgressive;

		/// <summary>
		/// Each array holds 15 players, one per entry of the 15-name static symbol lists. Symbol n
		/// is element n in either array. The base game uses pAnimTilemap_Main, and the free-side
		/// array mirrors it with the FS art.
		/// </summary>
		public AnimatingTileMap[]	pAnimTilemap_Main;
		public AnimatingTileMap[]	pAnimTileMap_Free;
		public AnimatingTileMap		pAnimTilemap_BaseHighlighter;
		public AnimatingTileMap		pAnimTilemap_FullReelHighlighter;
		public AnimatingTileMap		pAnimTilemap_ReplicatingHighlighterTop;
		public AnimatingTileMap		pAnimTilemap_ReplicatingHighlighterMid;
		public AnimatingTileMap		pAnimTilemap_ReplicatingHighlighterBot;
		public AnimatingTileMap  	pAnimTilemap_JackpotAnimation;
		public AnimatingTileMap  	pAnimTilemap_JackpotFSAnimation;
		public AnimatingTileMap  	pAnimTilemap_BonusHitAnimation;
		public AnimatingTileMap  	pAnimTilemap_BonusHitFSAnimation;
		public AnimatingTileMap		pAnimTilemap_WheelBonusMeter;
		public AnimatingTileMap		pAnimTilemap_BonusWheelArrow;
		public AnimatingTileMap  	pAnimTilemap_MarqueeRight;
		public AnimatingTileMap 	pAnimTilemap_MarqueeLeft;
		public AnimatingTileMap 	pAnimTilemap_ChanceCardBG;
		public AnimatingTileMap 	pAnimTileMap_ChestPick;
		public AnimatingTileMap 	pAnimTileMap_CommunityCardBackground;
		public AnimatingTileMap 	pAnimTileMap_AwardAll;
		public AnimatingTileMap 	pAnimTileMap_BonusCardSparkle;
		public AnimatingTileMap    	pAnimTileMap_Dog;
		/// <summary>
		/// Both curtain compositions are registered as wrapped AnimatingAEComposition assets sized
		/// to the view. They are read back by GetAeComposition under the same names,
		/// "CurtainTransitionOpen" and "CurtainTransitionClose", as the first step of
		/// InitializeAssets.
		/// </summary>
		public AnimatingAEComposition		pComp_CurtainOpen;
		public AnimatingAEComposition		pComp_CurtainClose;
		/// <summary>
		/// Wraps the two-frame CashoutScreen tile map with the values 0 and 1, which are the first
		/// and last of its two frame indices.
		/// </summary>
		public AnimatingTileMap 	pAnimTileMap_CashoutBackground;

		/// <summary>
		/// Each font is read by GetPhantomFont from one of two JSON font files. Those files are
		/// named by sFontsOne and sFontsTwo, and the second argument is a font name ending in an
		/// underscore. Sixteen fonts come from the first file and three come from the second.
		/// </summary>
		public PhantomFont			pFont_BaseMeterFont;
		public PhantomFont			pFont_BigWinFont;
		public PhantomFont			pFont_BonusTallyBillFont;
		public PhantomFont			pFont_BonusTallyFont;
		public PhantomFont			pFont_BonusCreditsFont;
		public PhantomFont			pFont_BonusMajorStarFont;
		public PhantomFont			pFont_BonusMinorStarFont;
		public PhantomFont			pFont_CenterMessageFont;
		public PhantomFont			pFont_FSAwardedFont;
		public PhantomFont			pFont_FSMeterFont;
		public PhantomFont			pFont_SpinMeterTotalFont;
		public PhantomFont			pFont_WheelBonusMeterFont;
		public PhantomFont			pFont_FSTallyFont;
		public PhantomFont			pFont_MajorAwardedFont;
		public PhantomFont			pFont_MinorAwardedFont;
		public PhantomFont			pFont_MonopolyMoneyGoldFont;
		public PhantomFont			pFont_MonopolyMoneySilverFont;
		public PhantomFont			pFont_SpinMeterBillFont;
		public PhantomFont			pFont_TopMessageBarFont;

		/// <summary>
		/// Each navigation button has four texture slots, sized here at declaration.
		/// InitializeAssets fills indices 0 to 3 by fixed index with the 1280x720 overload. Slots 0
		/// and 1 of each button load the same _01 frame.
		/// </summary>
		public PhantomTexture[]		pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
		public PhantomTexture[]		pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
		public PhantomTexture[]		pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];

		/// <summary>
		/// Obtained with GetNewParticleSystem("BigWin"). The same name was registered in
		/// InitAssetConfigs as a WrappedAssetData of type NewPhantomParticleSystem.
		/// </summary>
		public NewPhantomParticleSystem		pParticle_BigWin;

		/// <summary>
		/// These two loaders are the last fields that InitializeAssets sets. They are built from
		/// the two text assets registered near the end of InitAssetConfigs and looked up by the
		/// same names used there.
		/// </summary>
		public CoordLoader			coordLoader_MCN;
		public MathLoader			mathLoader_MCN;

		/// <summary>
		/// Only the twelve paychart navigation lookups pass this width and the height below to
		/// GetPhantomTextureFromJSON. The curtain compositions use the view size instead.
		/// </summary>
		public const int screenWidth = 1280; 			//The screen width  the art is designed for
		public const int screenHeight = 720; 			//The screen height the art is designed for
		/// <summary>
		/// Names a JSON font file. The same string is registered in InitAssetConfigs and passed to
		/// GetPhantomFont, so changing it in one place changes both. C# runs field initializers
		/// before the base constructor runs, so this value is already set even if AssetMap's
		/// constructor calls InitAssetConfigs.
		/// </summary>
		public string sFontsOne = "FontsTwo1";
		/// <summary>
		/// The file named here supplies only three fonts: FSTallyFont_, MajorAwardedFont_ and
		/// MinorAwardedFont_. Every other font is read through sFontsOne.
		/// </summary>
		public string sFontsTwo = "FontsOne1";

		// Storyboard background options
		public PhantomSample[] pSamples_StoryboardMusic = new PhantomSample[8];
		
		// Replicating Wild
		public PhantomSample[] pSamples_REP_WILD_TRIGGERED = new PhantomSample[4];
		/// <summary>
		/// Sample array sizes are fixed at declaration. InitializeAssets fills them by explicit
		/// index, so shrinking an array below the highest index written throws
		/// IndexOutOfRangeException during initialization. A slot that is never written stays null.
		/// This array takes the three "1ST" takes ending in "a"; the 2b and 3b takes are reachable
		/// only through their own fields.
		/// </summary>
		public PhantomSample[] pSamples_REP_WILD_THROWS_1ST_WILD = new PhantomSample[3];
		/// <summary>
		/// Eight slots, filled in order with the MM_THROWS_WILDS_SUBSEQUENT takes 1a to 8a. Slot i
		/// holds take number i+1. For example, slot 6 holds SUBSEQUENT_7a, which has no "b" partner
		/// among the loaded samples.
		/// </summary>
		public PhantomSample[] pSamples_REP_WILD_THROWS_2ND_WILD = new PhantomSample[8];
		/// <summary>
		/// Filled with the four MM_THROWS_WILDS_DURING_FS samples, slot i holding take i+1.
		/// </summary>
		public PhantomSample[] pSamples_REP_WILD_THROWS_FS_WILD = new PhantomSample[4];
		/// <summary>
		/// The low, medium and high reaction arrays have three slots each. Each is filled only with
		/// the "a" takes 1a, 2a and 3a of its tier. The loaded "b" takes stay outside these arrays.
		/// </summary>
		public PhantomSample[] pSamples_REP_WILD_LOW_REACTION = new PhantomSample[3];
		public PhantomSample[] pSamples_REP_WILD_MED_REACTION = new PhantomSample[3];
		public PhantomSample[] pSamples_REP_WILD_HI_REACTION = new PhantomSample[3];
		/// <summary>
		/// Filled with RW_MM_THROWS_WILDS_1 to _4. The companion array below takes WILD_LANDS1 to
		/// WILD_LANDS4, so slot i in either array refers to take number i+1.
		/// </summary>
		public PhantomSample[] pSamples_REP_WILD_THOWS_WILDS = new PhantomSample[4];
		public PhantomSample[] pSamples_REP_WILD_LANDS_WILDS = new PhantomSample[4];


		// Choose your spin
		public PhantomSample[] pSamples_SPIN_THAT_WHEEL = new PhantomSample[5];

		/// <summary>
		/// Only slots 1 to 4 are assigned, from JACKPOT_SYM_REEL_2 to _5, so slot n holds the
		/// sample named for reel n+1. Slot 0 is never assigned by InitializeAssets and stays null.
		/// </summary>
		public PhantomSample[] pSamples_JACKPOT_LANDING = new PhantomSample[5];

		/// <summary>
		/// Slots 0 to 4 receive BONUS_TRIGGER1 to BONUS_TRIGGER5 in order, so slot i holds trigger
		/// i+1. No slot is left empty.
		/// </summary>
		public PhantomSample[] pSamples_BONUS_LANDING = new PhantomSample[5];

		// SMM Happy Talker Effects
		public PhantomSample[] pSamples_SMM_SUBSEQUENT = new PhantomSample[3];

		// Tally Screens
	    public PhantomSample[] pSamples_TallySpeeches = new PhantomSample[5];

		/// <summary>
		/// Three major and, on the next field, two minor progressive speeches. The major slots hold
		/// MAJOR_JACKPOT_AWARDED 1a, 2a and 2b, and the minor slots hold 1a and 2a.
		/// </summary>
		public PhantomSample[] 	pSamples_MajorProgressiveAwarded = new PhantomSample[3];

		public PhantomSample[] 	pSamples_MinorProgressiveAwarded = new PhantomSample[2];

		// Other foreign language requirements
	  	public PhantomSample[] 	pSamples_CancelSpeeches = new PhantomSample[3];

   		/// <summary>
   		/// Three slots, filled with the MM_SPINS takes 1a, 2a and 3a.
   		/// </summary>
   		public PhantomSample[] 	pSamples_MrMonopolySpins = new PhantomSample[3];

    	public PhantomSample[] 	pSamples_WheelTallySpeech = new PhantomSample[3];

    	/// <summary>
    	/// Four slots, filled with SPIN_STARTS_1a to _4a.
    	/// </summary>
    	public PhantomSample[] 	pSamples_WheelSpinStarts = new PhantomSample[4];

    	/// <summary>
    	/// Five slots. They take the CHANCE_200X_REACTION samples 1b, 2b, 3a, 3b and 4a, which is
    	/// every 200X take that gets loaded.
    	/// </summary>
    	public PhantomSample[] 	pSamples_Chance200xAnounce = new PhantomSample[5];

	 	/// <summary>
	 	/// Four slots holding the CC_INSTRUCTION takes 1a, 1b, 2a and 3a, which is all of the
	 	/// instruction takes loaded.
	 	/// </summary>
	 	public PhantomSample[] 	pSamples_Chest_Instructions = new PhantomSample[4];


    	/// <summary>
    	/// The chest award tiers have 6, 5, 5, 4 and 3 slots, from Small up to AwardAll.
    	/// InitializeAssets fills every slot of each tier from the CC reaction samples.
    	/// </summary>
    	public PhantomSample[]	pSamples_ChestAward_Small = new PhantomSample[6];

    	public PhantomSample[]	pSamples_ChestAward_Medium = new PhantomSample[5];

	 	public PhantomSample[]	pSamples_ChestAward_High = new PhantomSample[5];

	 	public PhantomSample[]	pSamples_ChestAward_Higher = new PhantomSample[4];

	 	public PhantomSample[]	pSamples_ChestAward_AwardAll = new PhantomSample[3];

		// Individual loose samples
		public PhantomSample pSample_Alert7 = new PhantomSample();
		/// <summary>
		/// Every single sample starts here as a fresh PhantomSample. InitializeAssets replaces it
		/// with the object returned by GetPhantomSample for its "SND_" key. Before that method
		/// runs, code that reads these fields sees only the placeholder created here.
		/// </summary>
		public PhantomSample pSample_BANGUP1 = new PhantomSample();
		public PhantomSample pSample_BANGUP1_Stinger = new PhantomSample();
		public PhantomSample pSample_BANGUP2 = new PhantomSample();
		/// <summary>
		/// The field, the key and the asset name all spell this take without the underscore that
		/// the other stingers use. A lookup written as SND_BANGUP2_Stinger would not match what
		/// InitAssetConfigs registers.
		/// </summary>
		public PhantomSample pSample_BANGUP2Stinger = new PhantomSample();
		public PhantomSample pSample_BANGUP3 = new PhantomSample();
		public PhantomSample pSample_BANGUP3_Stinger = new PhantomSample();
		public PhantomSample pSample_BANGUP4 = new PhantomSample();
		public PhantomSample pSample_BANGUP4_Stinger = new PhantomSample();
		public PhantomSample pSample_BANGUP5 = new PhantomSample();
		public PhantomSample pSample_BANGUP5_Stinger = new PhantomSample();
		/// <summary>
		/// BEEP_1 to BEEP_8 and BEEP_Wheel_Loop are loaded and kept as single fields only. None of
		/// them is copied into a grouped array.
		/// </summary>
		public PhantomSample pSample_BEEP_1 = new PhantomSample();
		public PhantomSample pSample_BEEP_2 = new PhantomSample();
		public PhantomSample pSample_BEEP_3 = new PhantomSample();
		public PhantomSample pSample_BEEP_4 = new PhantomSample();
		public PhantomSample pSample_BEEP_5 = new PhantomSample();
		public PhantomSample pSample_BEEP_6 = new PhantomSample();
		public PhantomSample pSample_BEEP_7 = new PhantomSample();
		public PhantomSample pSample_BEEP_8 = new PhantomSample();
		public PhantomSample pSample_BEEP_Wheel_Loop = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER1 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER2 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER3 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER4 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGER5 = new PhantomSample();
		public PhantomSample pSample_BONUS_TRIGGERED = new PhantomSample();
		public PhantomSample pSample_CARD_REVEALS_2 = new PhantomSample();
		public PhantomSample pSample_CHANCE_MUSIC_LOOP_LIVE_EQ = new PhantomSample();
		public PhantomSample pSample_CLAPPING_6_SEC_AND_FADE = new PhantomSample();
		public PhantomSample pSample_COMMUNITY_CHEST_MUSIC_LOOP_LIVE_EQ = new PhantomSample();
		public PhantomSample pSample_CROWD_MEDIUM_1 = new PhantomSample();
		public PhantomSample pSample_CURTAINS_v3 = new PhantomSample();
		public PhantomSample pSample_DOG_BARK_1 = new PhantomSample();
		public PhantomSample pSample_DOG_BARK_2 = new PhantomSample();
		/// <summary>
		/// The 2X low, medium and high reaction takes are loaded here, three per tier. Unlike the
		/// replicating-wild reactions, they are not gathered into arrays in InitializeAssets.
		/// </summary>
		public PhantomSample pSample_en_US_2X_HI_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_HI_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_HI_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_LO_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_LO_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_LO_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_MED_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_MED_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_2X_MED_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_ACTIVATE_WHEEL_1aEdit = new PhantomSample();
		public PhantomSample pSample_en_US_ACTIVATE_WHEEL_2a = new PhantomSample();
		public PhantomSample pSample_en_US_ACTIVATE_WHEEL_3a = new PhantomSample();
		public PhantomSample pSample_en_US_ACTIVATE_WHEEL_4a = new PhantomSample();
		public PhantomSample pSample_en_US_ACTIVATE_WHEEL_5a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_1a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_1b = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_2a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_2b = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_3a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_3b = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_4a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_4b = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_5a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_5b = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_6a = new PhantomSample();
		public PhantomSample pSample_en_US_BIG_WIN_6b = new PhantomSample();
		public PhantomSample pSample_en_US_BONUS_TRIGGERED_1a = new PhantomSample();
		public PhantomSample pSample_en_US_BONUS_TRIGGERED_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CANCEL_SPIN_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CANCEL_SPIN_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CANCEL_SPIN_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_AWARD_ALL_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_AWARD_ALL_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_AWARD_ALL_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HI_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HI_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HI_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HI_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HI_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HIGHER_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HIGHER_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HIGHER_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_HIGHER_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_INSTRUCTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_INSTRUCTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_INSTRUCTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_INSTRUCTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_LO_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_MED_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_MED_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_MED_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CC_MED_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CC_MED_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_200X_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_200X_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_200X_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_200X_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_200X_REACTION_4a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_2X_SPIN_AGAIN_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_2X_SPIN_AGAIN_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_2X_SPIN_AGAIN_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_HI_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_INSTRUCTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_INSTRUCTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_INSTRUCTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_INSTRUCTION_PROMPT_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_INSTRUCTION_PROMPT_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_LO_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_LO_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_LO_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_LO_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_LO_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_CHANCE_MED_REACTION_3b = new PhantomSample();
		/// <summary>
		/// Several speech lines exist both as a base take and a "v2" take, such as FIRST_SMM and
		/// FIRST_SMMv2 or MAX_SMM and MAX_SMM_1v2. Each take is a separate key and field, and only
		/// the base SUBSEQUENT_SMM "a" takes are grouped into pSamples_SMM_SUBSEQUENT.
		/// </summary>
		public PhantomSample pSample_en_US_FIRST_SMM = new PhantomSample();
		public PhantomSample pSample_en_US_FIRST_SMMv2 = new PhantomSample();
		public PhantomSample pSample_en_US_FREE_SPINS_AWARDED_1a = new PhantomSample();
		public PhantomSample pSample_en_US_FREE_SPINS_AWARDED_1b = new PhantomSample();
		public PhantomSample pSample_en_US_FS_TALLY_2 = new PhantomSample();
		public PhantomSample pSample_en_US_FS_TALLY_3 = new PhantomSample();
		public PhantomSample pSample_en_US_FS_TALLY_4 = new PhantomSample();
		public PhantomSample pSample_en_US_FS_TALLY_5 = new PhantomSample();
		public PhantomSample pSample_en_US_FS_TALLY_6 = new PhantomSample();
		public PhantomSample pSample_en_US_INCOMPLETE_SPIN_1a = new PhantomSample();
		public PhantomSample pSample_en_US_INCOMPLETE_SPIN_2a = new PhantomSample();
		public PhantomSample pSample_en_US_INCOMPLETE_SPIN_3a = new PhantomSample();
		public PhantomSample pSample_en_US_INITIAL_CREDITS_1 = new PhantomSample();
		public PhantomSample pSample_en_US_INITIAL_CREDITS_2 = new PhantomSample();
		public PhantomSample pSample_en_US_JACKPOT_1a = new PhantomSample();
		public PhantomSample pSample_en_US_JACKPOT_1b = new PhantomSample();
		public PhantomSample pSample_en_US_JACKPOT_1c = new PhantomSample();
		public PhantomSample pSample_en_US_JACKPOT_1d = new PhantomSample();
		public PhantomSample pSample_en_US_MAJOR_JACKPOT_AWARDED_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MAJOR_JACKPOT_AWARDED_2a = new PhantomSample();
		public PhantomSample pSample_en_US_MAJOR_JACKPOT_AWARDED_2b = new PhantomSample();
		public PhantomSample pSample_en_US_MAX_SMM = new PhantomSample();
		public PhantomSample pSample_en_US_MAX_SMM_1v2 = new PhantomSample();
		public PhantomSample pSample_en_US_MINOR_JACKPOT_AWARDED_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MINOR_JACKPOT_AWARDED_2a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_SPINS_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_SPINS_2a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_SPINS_3a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_1ST_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_1ST_2a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_1ST_2b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_1ST_3a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_1ST_3b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_1b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_2a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_2b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_3a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_4a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_4b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_5a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_5b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_6a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_6b = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_7a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_8a = new PhantomSample();
		public PhantomSample pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_8b = new PhantomSample();
		public PhantomSample pSample_en_US_MORE_FREE_SPINS_1a = new PhantomSample();
		public PhantomSample pSample_en_US_MORE_FREE_SPINS_1b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_1a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_1b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_2a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_2b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_3a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_3b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_4a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILD_TRIGGERED_4b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_HI_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_HI_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_HI_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_HI_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_HI_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_LO_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_MED_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_MED_REACTION_1b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_MED_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_MED_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_REP_WILDS_MED_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_SPIN_STARTS_1a = new PhantomSample();
		public PhantomSample pSample_en_US_SPIN_STARTS_2a = new PhantomSample();
		public PhantomSample pSample_en_US_SPIN_STARTS_3a = new PhantomSample();
		public PhantomSample pSample_en_US_SPIN_STARTS_4a = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_1a = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_1av2 = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_1b = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_1bv2 = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_2a = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_2av2 = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_2b = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_2bv2 = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_3a = new PhantomSample();
		public PhantomSample pSample_en_US_SUBSEQUENT_SMM_3av2 = new PhantomSample();
		public PhantomSample pSample_en_US_TALLY_1a = new PhantomSample();
		public PhantomSample pSample_en_US_TALLY_1b = new PhantomSample();
		public PhantomSample pSample_en_US_TALLY_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_2X_SPIN_COMBO_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_2X_SPIN_COMBO_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_2X_SPIN_COMBO_2b = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CC_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CC_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CC_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CC_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CC_REACTION_3b = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CHANCE_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CHANCE_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CHANCE_REACTION_2b = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_CHANCE_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_HI_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_HI_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_HI_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_HI_REACTION_4a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_HI_REACTION_5a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_INSTRUCTION = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_4a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_5a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_LO_REACTION_6a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_MED_REACTION_1a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_MED_REACTION_2a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_MED_REACTION_3a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_MED_REACTION_4a = new PhantomSample();
		public PhantomSample pSample_en_US_WHEEL_MED_REACTION_5a = new PhantomSample();
		public PhantomSample pSample_GO_2X_RESPIN_LOOP_LIVE = new PhantomSample();
		public PhantomSample pSample_HP_RATCHET_EVEN = new PhantomSample();
		public PhantomSample pSample_HP_ROULETTE_WHEEL_EVEN = new PhantomSample();
		public PhantomSample pSample_JACKPOT_SYM_REEL_2 = new PhantomSample();
		public PhantomSample pSample_JACKPOT_SYM_REEL_3 = new PhantomSample();
		public PhantomSample pSample_JACKPOT_SYM_REEL_4 = new PhantomSample();
		public PhantomSample pSample_JACKPOT_SYM_REEL_5 = new PhantomSample();
		public PhantomSample pSample_LIMO_THROTTLE_2 = new PhantomSample();
		public PhantomSample pSample_LITTLE_WHEEL_BANGUPv2_loop = new PhantomSample();
		public PhantomSample pSample_LITTLE_WHEEL_BANGUPv2_start = new PhantomSample();
		public PhantomSample pSample_LITTLE_WHEEL_BANGUPv2_Stinger = new PhantomSample();
		public PhantomSample pSample_MBMW_ACTIVATED_LIVE_Mix2 = new PhantomSample();
		public PhantomSample pSample_MBMW_LARGER_PROG_AWARDED_LIVE_1b = new PhantomSample();
		public PhantomSample pSample_MBMW_SMALLER_PROG_AWARDED_LIVE_1b = new PhantomSample();
		public PhantomSample pSample_MBMW_SPIN_65_SEC_OR_LESS = new PhantomSample();
		public PhantomSample pSample_MBMW_SPIN_END = new PhantomSample();
		public PhantomSample pSample_MBMW_SPIN_LONGER_THAN_65_SEC = new PhantomSample();
		public PhantomSample pSample_MCN_BONUS_TALLY_LIVE = new PhantomSample();
		public PhantomSample pSample_MCN_FS_BANGUP = new PhantomSample();
		public PhantomSample pSample_MCN_FS_BANGUP_Stinger = new PhantomSample();
		public PhantomSample pSample_MCN_FS_INTRO_TEMP = new PhantomSample();
		public PhantomSample pSample_MCN_FS_MUSIC_LIVE = new PhantomSample();
		public PhantomSample pSample_MM_EXPAND_Av2 = new PhantomSample();
		public PhantomSample pSample_MM_SYMBOL_HIT_LO = new PhantomSample();
		public PhantomSample pSample_MM_THROWS_WILDS_DURING_FS_1 = new PhantomSample();
		public PhantomSample pSample_MM_THROWS_WILDS_DURING_FS_2 = new PhantomSample();
		public PhantomSample pSample_MM_THROWS_WILDS_DURING_FS_3 = new PhantomSample();
		public PhantomSample pSample_MM_THROWS_WILDS_DURING_FS_4 = new PhantomSample();
		public PhantomSample pSample_PICK_REVEAL_AND_TALLY_LIVE_EQ = new PhantomSample();
		public PhantomSample pSample_PICK_SOUND_1 = new PhantomSample();
		public PhantomSample pSample_PICK_SOUND_2 = new PhantomSample();
		public PhantomSample pSample_PICK_SOUND_3 = new PhantomSample();
		public PhantomSample pSample_PICK_SOUND_4 = new PhantomSample();
		/// <summary>
		/// The eight NORVATIX samples are copied in order into pSamples_StoryboardMusic, slot i
		/// holding NORVATIX(i+1).
		/// </summary>
		public PhantomSample pSample_NORVATIX1 = new PhantomSample();
		public PhantomSample pSample_NORVATIX2 = new PhantomSample();
		public PhantomSample pSample_NORVATIX3 = new PhantomSample();
		public PhantomSample pSample_NORVATIX4 = new PhantomSample();
		public PhantomSample pSample_NORVATIX5 = new PhantomSample();
		public PhantomSample pSample_NORVATIX6 = new PhantomSample();
		public PhantomSample pSample_NORVATIX7 = new PhantomSample();
		public PhantomSample pSample_NORVATIX8 = new PhantomSample();
		public PhantomSample pSample_reelstop = new PhantomSample();
		public PhantomSample pSample_REPLICATING_WILD_HIT = new PhantomSample();
		public PhantomSample pSample_REPLICATING_WILD_HIT_DURING_FS = new PhantomSample();
		public PhantomSample pSample_REPLICATING_WILD_MUSIC = new PhantomSample();
		public PhantomSample pSample_RW_MM_THROWS_WILDS_1 = new PhantomSample();
		public PhantomSample pSample_RW_MM_THROWS_WILDS_2 = new PhantomSample();
		public PhantomSample pSample_RW_MM_THROWS_WILDS_3 = new PhantomSample();
		public PhantomSample pSample_RW_MM_THROWS_WILDS_4 = new PhantomSample();
		public PhantomSample pSample_SMM_BANGUP = new PhantomSample();
		public PhantomSample pSample_SMM_BANGUP_Stinger = new PhantomSample();
		public PhantomSample pSample_SUNROOF_OPEN = new PhantomSample();
		public PhantomSample pSample_TOUCH_TO_START = new PhantomSample();
		public PhantomSample pSample_WILD_LANDS1 = new PhantomSample();
		public PhantomSample pSample_WILD_LANDS2 = new PhantomSample();
		public PhantomSample pSample_WILD_LANDS3 = new PhantomSample();
		public PhantomSample pSample_WILD_LANDS4 = new PhantomSample();
		/// <summary>
		/// Bangups and Stingers are parallel five-slot arrays. Slot i holds BANGUP(i+1) and its
		/// matching stinger, so the same index picks a bang-up and the stinger that belongs to it.
		/// </summary>
		public PhantomSample[] pSamples_Bangups = new PhantomSample[5];
		public PhantomSample[] pSamples_Stingers = new PhantomSample[5];
		/// <summary>
		/// Unlike the other samples, this one's key and asset name are the same string, with no
		/// SND_ prefix. The GetPhantomSample call near the end of the lookups must use that exact
		/// string.
		/// </summary>
		public PhantomSample pSample_INTRO = new PhantomSample();

		/// <summary>
		/// Passes the atlas straight to AssetMap and does no work of its own. The typed fields are
		/// filled only by the two overrides below.
		/// </summary>
		public MonopolyCoolNightsAssetMap(Atlas atlas): base(atlas)
		{}
		/// <summary>
		/// Assigns the asset config filenames.
		/// </summary>
		protected override void InitAssetConfigs()
		{
			// Everything this map needs is registered on one AssetConfig built for a single
			// .unity3d bundle. Files are added in groups: JSON atlases and fonts, the wrapped
			// particle object, audio, text data and the curtain compositions. The finished config
			// is handed to the base class in the last statement of the method.
			AssetConfig mcnAssetConfig = new AssetConfig("MonopolyCoolNights.unity3d");
			// JSON Files
			for(int m=0; m < 7; m++)
			{
				// Registers AlphaAssets1 to AlphaAssets7. m runs from 0 to 6 and the suffix is
				// m+1, so m=0 gives "AlphaAssets1" and m=6 gives "AlphaAssets7". Changing the loop
				// bound changes how many of these JSON files are requested.
				mcnAssetConfig.AddFileToLoad( new JsonAssetData("AlphaAssets"+(m+1).ToString()));
			}
			for(int m=0; m < 5; m++)
			{
				// Registers NonAlphaAssets1 to NonAlphaAssets5 the same way. m=4 yields
				// "NonAlphaAssets5".
				mcnAssetConfig.AddFileToLoad( new JsonAssetData("NonAlphaAssets"+(m+1).ToString()));
			}
			// The font JSON files are registered by the values of sFontsOne and sFontsTwo.
			// InitializeAssets later passes those same two fields to GetPhantomFont.
			mcnAssetConfig.AddFileToLoad(new JsonAssetData(sFontsOne));
			mcnAssetConfig.AddFileToLoad(new JsonAssetData(sFontsTwo));

			// Wrapped GameObjects
			mcnAssetConfig.AddFileToLoad(new WrappedAssetData("BigWin", typeof(NewPhantomParticleSystem)));
			
			// Audio samples
			mcnAssetConfig.AddFileToLoad(new AssetData("SND_Alert7", "Alert7", AssetType.Audio));
			// Each audio entry pairs a key carrying the SND_ prefix with an asset name without it.
			// InitializeAssets fetches the sample by the key, so a key added here needs a matching
			// field and GetPhantomSample call. A key renamed here must also be renamed there.
			mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP1", "BANGUP1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP1_Stinger", "BANGUP1_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP2", "BANGUP2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP2Stinger", "BANGUP2Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP3", "BANGUP3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP3_Stinger", "BANGUP3_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP4", "BANGUP4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP4_Stinger", "BANGUP4_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP5", "BANGUP5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BANGUP5_Stinger", "BANGUP5_Stinger", AssetType.Audio));
		    // The eight numbered beeps are registered individually, in numeric order, followed by
		    // the wheel loop beep.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_1", "BEEP_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_2", "BEEP_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_3", "BEEP_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_4", "BEEP_4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_5", "BEEP_5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_6", "BEEP_6", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_7", "BEEP_7", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_8", "BEEP_8", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BEEP_Wheel_Loop", "BEEP_Wheel_Loop", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGER1", "BONUS_TRIGGER1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGER2", "BONUS_TRIGGER2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGER3", "BONUS_TRIGGER3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGER4", "BONUS_TRIGGER4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGER5", "BONUS_TRIGGER5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_BONUS_TRIGGERED", "BONUS_TRIGGERED", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_CARD_REVEALS_2", "CARD_REVEALS_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_CHANCE_MUSIC_LOOP_LIVE_EQ", "CHANCE_MUSIC_LOOP_LIVE_EQ", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_CLAPPING_6_SEC_AND_FADE", "CLAPPING_6_SEC_AND_FADE", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_COMMUNITY_CHEST_MUSIC_LOOP_LIVE_EQ", "COMMUNITY_CHEST_MUSIC_LOOP_LIVE_EQ", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_CROWD_MEDIUM_1", "CROWD_MEDIUM_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_CURTAINS_v3", "CURTAINS_v3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_DOG_BARK_1", "DOG_BARK_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_DOG_BARK_2", "DOG_BARK_2", AssetType.Audio));
		    // From here to the wheel reactions, the speech samples are registered in the same
		    // order as their fields and their later GetPhantomSample calls. Keeping that order in
		    // all three places makes a missing or misspelled key easier to spot.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_HI_REACTION_1a", "en_US_2X_HI_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_HI_REACTION_2a", "en_US_2X_HI_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_HI_REACTION_3a", "en_US_2X_HI_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_LO_REACTION_1a", "en_US_2X_LO_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_LO_REACTION_2a", "en_US_2X_LO_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_LO_REACTION_3a", "en_US_2X_LO_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_MED_REACTION_1a", "en_US_2X_MED_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_MED_REACTION_2a", "en_US_2X_MED_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_2X_MED_REACTION_3a", "en_US_2X_MED_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_ACTIVATE_WHEEL_1aEdit", "en_US_ACTIVATE_WHEEL_1aEdit", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_ACTIVATE_WHEEL_2a", "en_US_ACTIVATE_WHEEL_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_ACTIVATE_WHEEL_3a", "en_US_ACTIVATE_WHEEL_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_ACTIVATE_WHEEL_4a", "en_US_ACTIVATE_WHEEL_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_ACTIVATE_WHEEL_5a", "en_US_ACTIVATE_WHEEL_5a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_1a", "en_US_BIG_WIN_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_1b", "en_US_BIG_WIN_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_2a", "en_US_BIG_WIN_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_2b", "en_US_BIG_WIN_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_3a", "en_US_BIG_WIN_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_3b", "en_US_BIG_WIN_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_4a", "en_US_BIG_WIN_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_4b", "en_US_BIG_WIN_4b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_5a", "en_US_BIG_WIN_5a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_5b", "en_US_BIG_WIN_5b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_6a", "en_US_BIG_WIN_6a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BIG_WIN_6b", "en_US_BIG_WIN_6b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BONUS_TRIGGERED_1a", "en_US_BONUS_TRIGGERED_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_BONUS_TRIGGERED_1b", "en_US_BONUS_TRIGGERED_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CANCEL_SPIN_1a", "en_US_CANCEL_SPIN_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CANCEL_SPIN_2a", "en_US_CANCEL_SPIN_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CANCEL_SPIN_3a", "en_US_CANCEL_SPIN_3a", AssetType.Audio));
		    // The three CC_AWARD_ALL takes, 1b, 2a and 3b, are later copied into
		    // pSamples_ChestAward_AwardAll in exactly this order.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_AWARD_ALL_1b", "en_US_CC_AWARD_ALL_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_AWARD_ALL_2a", "en_US_CC_AWARD_ALL_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_AWARD_ALL_3b", "en_US_CC_AWARD_ALL_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HI_REACTION_1a", "en_US_CC_HI_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HI_REACTION_1b", "en_US_CC_HI_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HI_REACTION_2a", "en_US_CC_HI_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HI_REACTION_3a", "en_US_CC_HI_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HI_REACTION_3b", "en_US_CC_HI_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HIGHER_REACTION_1a", "en_US_CC_HIGHER_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HIGHER_REACTION_1b", "en_US_CC_HIGHER_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HIGHER_REACTION_2a", "en_US_CC_HIGHER_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_HIGHER_REACTION_3a", "en_US_CC_HIGHER_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_INSTRUCTION_1a", "en_US_CC_INSTRUCTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_INSTRUCTION_1b", "en_US_CC_INSTRUCTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_INSTRUCTION_2a", "en_US_CC_INSTRUCTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_INSTRUCTION_3a", "en_US_CC_INSTRUCTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_1a", "en_US_CC_LO_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_1b", "en_US_CC_LO_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_2a", "en_US_CC_LO_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_2b", "en_US_CC_LO_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_3a", "en_US_CC_LO_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_LO_REACTION_3b", "en_US_CC_LO_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_MED_REACTION_1a", "en_US_CC_MED_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_MED_REACTION_2a", "en_US_CC_MED_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_MED_REACTION_2b", "en_US_CC_MED_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_MED_REACTION_3a", "en_US_CC_MED_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CC_MED_REACTION_3b", "en_US_CC_MED_REACTION_3b", AssetType.Audio));
		    // The five CHANCE_200X_REACTION takes registered here become the five slots of
		    // pSamples_Chance200xAnounce, in the same order.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_200X_REACTION_1b", "en_US_CHANCE_200X_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_200X_REACTION_2b", "en_US_CHANCE_200X_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_200X_REACTION_3a", "en_US_CHANCE_200X_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_200X_REACTION_3b", "en_US_CHANCE_200X_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_200X_REACTION_4a", "en_US_CHANCE_200X_REACTION_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_2X_SPIN_AGAIN_1a", "en_US_CHANCE_2X_SPIN_AGAIN_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_2X_SPIN_AGAIN_1b", "en_US_CHANCE_2X_SPIN_AGAIN_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_2X_SPIN_AGAIN_2b", "en_US_CHANCE_2X_SPIN_AGAIN_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_1a", "en_US_CHANCE_HI_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_1b", "en_US_CHANCE_HI_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_2a", "en_US_CHANCE_HI_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_2b", "en_US_CHANCE_HI_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_3a", "en_US_CHANCE_HI_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_HI_REACTION_3b", "en_US_CHANCE_HI_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_INSTRUCTION_1a", "en_US_CHANCE_INSTRUCTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_INSTRUCTION_2a", "en_US_CHANCE_INSTRUCTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_INSTRUCTION_3a", "en_US_CHANCE_INSTRUCTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_INSTRUCTION_PROMPT_1a", "en_US_CHANCE_INSTRUCTION_PROMPT_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_INSTRUCTION_PROMPT_2a", "en_US_CHANCE_INSTRUCTION_PROMPT_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_LO_REACTION_1a", "en_US_CHANCE_LO_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_LO_REACTION_2a", "en_US_CHANCE_LO_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_LO_REACTION_2b", "en_US_CHANCE_LO_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_LO_REACTION_3a", "en_US_CHANCE_LO_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_LO_REACTION_3b", "en_US_CHANCE_LO_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_1a", "en_US_CHANCE_MED_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_1b", "en_US_CHANCE_MED_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_2a", "en_US_CHANCE_MED_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_2b", "en_US_CHANCE_MED_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_3a", "en_US_CHANCE_MED_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_CHANCE_MED_REACTION_3b", "en_US_CHANCE_MED_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FIRST_SMM", "en_US_FIRST_SMM", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FIRST_SMMv2", "en_US_FIRST_SMMv2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FREE_SPINS_AWARDED_1a", "en_US_FREE_SPINS_AWARDED_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FREE_SPINS_AWARDED_1b", "en_US_FREE_SPINS_AWARDED_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FS_TALLY_2", "en_US_FS_TALLY_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FS_TALLY_3", "en_US_FS_TALLY_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FS_TALLY_4", "en_US_FS_TALLY_4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FS_TALLY_5", "en_US_FS_TALLY_5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_FS_TALLY_6", "en_US_FS_TALLY_6", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_INCOMPLETE_SPIN_1a", "en_US_INCOMPLETE_SPIN_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_INCOMPLETE_SPIN_2a", "en_US_INCOMPLETE_SPIN_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_INCOMPLETE_SPIN_3a", "en_US_INCOMPLETE_SPIN_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_INITIAL_CREDITS_1", "en_US_INITIAL_CREDITS_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_INITIAL_CREDITS_2", "en_US_INITIAL_CREDITS_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_JACKPOT_1a", "en_US_JACKPOT_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_JACKPOT_1b", "en_US_JACKPOT_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_JACKPOT_1c", "en_US_JACKPOT_1c", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_JACKPOT_1d", "en_US_JACKPOT_1d", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MAJOR_JACKPOT_AWARDED_1a", "en_US_MAJOR_JACKPOT_AWARDED_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MAJOR_JACKPOT_AWARDED_2a", "en_US_MAJOR_JACKPOT_AWARDED_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MAJOR_JACKPOT_AWARDED_2b", "en_US_MAJOR_JACKPOT_AWARDED_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MAX_SMM", "en_US_MAX_SMM", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MAX_SMM_1v2", "en_US_MAX_SMM_1v2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MINOR_JACKPOT_AWARDED_1a", "en_US_MINOR_JACKPOT_AWARDED_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MINOR_JACKPOT_AWARDED_2a", "en_US_MINOR_JACKPOT_AWARDED_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_SPINS_1a", "en_US_MM_SPINS_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_SPINS_2a", "en_US_MM_SPINS_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_SPINS_3a", "en_US_MM_SPINS_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_1ST_1a", "en_US_MM_THROWS_WILDS_1ST_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_1ST_2a", "en_US_MM_THROWS_WILDS_1ST_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_1ST_2b", "en_US_MM_THROWS_WILDS_1ST_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_1ST_3a", "en_US_MM_THROWS_WILDS_1ST_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_1ST_3b", "en_US_MM_THROWS_WILDS_1ST_3b", AssetType.Audio));
		    // The SUBSEQUENT throws-wilds takes run from 1a to 8b with some letters absent. Only
		    // the eight "a" takes reach an array, pSamples_REP_WILD_THROWS_2ND_WILD.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_1a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_1b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_2a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_2b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_3a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_4a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_4b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_4b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_5a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_5a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_5b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_5b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_6a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_6a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_6b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_6b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_7a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_7a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_8a", "en_US_MM_THROWS_WILDS_SUBSEQUENT_8a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_8b", "en_US_MM_THROWS_WILDS_SUBSEQUENT_8b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MORE_FREE_SPINS_1a", "en_US_MORE_FREE_SPINS_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_MORE_FREE_SPINS_1b", "en_US_MORE_FREE_SPINS_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_1a", "en_US_REP_WILD_TRIGGERED_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_1b", "en_US_REP_WILD_TRIGGERED_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_2a", "en_US_REP_WILD_TRIGGERED_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_2b", "en_US_REP_WILD_TRIGGERED_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_3a", "en_US_REP_WILD_TRIGGERED_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_3b", "en_US_REP_WILD_TRIGGERED_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_4a", "en_US_REP_WILD_TRIGGERED_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILD_TRIGGERED_4b", "en_US_REP_WILD_TRIGGERED_4b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_HI_REACTION_1a", "en_US_REP_WILDS_HI_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_HI_REACTION_1b", "en_US_REP_WILDS_HI_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_HI_REACTION_2a", "en_US_REP_WILDS_HI_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_HI_REACTION_2b", "en_US_REP_WILDS_HI_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_HI_REACTION_3a", "en_US_REP_WILDS_HI_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_1a", "en_US_REP_WILDS_LO_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_1b", "en_US_REP_WILDS_LO_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_2a", "en_US_REP_WILDS_LO_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_2b", "en_US_REP_WILDS_LO_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_3a", "en_US_REP_WILDS_LO_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_LO_REACTION_3b", "en_US_REP_WILDS_LO_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_MED_REACTION_1a", "en_US_REP_WILDS_MED_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_MED_REACTION_1b", "en_US_REP_WILDS_MED_REACTION_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_MED_REACTION_2a", "en_US_REP_WILDS_MED_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_MED_REACTION_2b", "en_US_REP_WILDS_MED_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_REP_WILDS_MED_REACTION_3a", "en_US_REP_WILDS_MED_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SPIN_STARTS_1a", "en_US_SPIN_STARTS_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SPIN_STARTS_2a", "en_US_SPIN_STARTS_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SPIN_STARTS_3a", "en_US_SPIN_STARTS_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SPIN_STARTS_4a", "en_US_SPIN_STARTS_4a", AssetType.Audio));
		    // Each SUBSEQUENT_SMM line is registered with a base take and a "v2" take. Only 1a, 2a
		    // and 3a are later grouped into pSamples_SMM_SUBSEQUENT.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_1a", "en_US_SUBSEQUENT_SMM_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_1av2", "en_US_SUBSEQUENT_SMM_1av2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_1b", "en_US_SUBSEQUENT_SMM_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_1bv2", "en_US_SUBSEQUENT_SMM_1bv2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_2a", "en_US_SUBSEQUENT_SMM_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_2av2", "en_US_SUBSEQUENT_SMM_2av2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_2b", "en_US_SUBSEQUENT_SMM_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_2bv2", "en_US_SUBSEQUENT_SMM_2bv2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_3a", "en_US_SUBSEQUENT_SMM_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_SUBSEQUENT_SMM_3av2", "en_US_SUBSEQUENT_SMM_3av2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_TALLY_1a", "en_US_TALLY_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_TALLY_1b", "en_US_TALLY_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_TALLY_2a", "en_US_TALLY_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_2X_SPIN_COMBO_1a", "en_US_WHEEL_2X_SPIN_COMBO_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_2X_SPIN_COMBO_2a", "en_US_WHEEL_2X_SPIN_COMBO_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_2X_SPIN_COMBO_2b", "en_US_WHEEL_2X_SPIN_COMBO_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CC_REACTION_1a", "en_US_WHEEL_CC_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CC_REACTION_2a", "en_US_WHEEL_CC_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CC_REACTION_2b", "en_US_WHEEL_CC_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CC_REACTION_3a", "en_US_WHEEL_CC_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CC_REACTION_3b", "en_US_WHEEL_CC_REACTION_3b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CHANCE_REACTION_1a", "en_US_WHEEL_CHANCE_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CHANCE_REACTION_2a", "en_US_WHEEL_CHANCE_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CHANCE_REACTION_2b", "en_US_WHEEL_CHANCE_REACTION_2b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_CHANCE_REACTION_3a", "en_US_WHEEL_CHANCE_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_HI_REACTION_1a", "en_US_WHEEL_HI_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_HI_REACTION_2a", "en_US_WHEEL_HI_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_HI_REACTION_3a", "en_US_WHEEL_HI_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_HI_REACTION_4a", "en_US_WHEEL_HI_REACTION_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_HI_REACTION_5a", "en_US_WHEEL_HI_REACTION_5a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_INSTRUCTION", "en_US_WHEEL_INSTRUCTION", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_1a", "en_US_WHEEL_LO_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_2a", "en_US_WHEEL_LO_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_3a", "en_US_WHEEL_LO_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_4a", "en_US_WHEEL_LO_REACTION_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_5a", "en_US_WHEEL_LO_REACTION_5a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_LO_REACTION_6a", "en_US_WHEEL_LO_REACTION_6a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_MED_REACTION_1a", "en_US_WHEEL_MED_REACTION_1a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_MED_REACTION_2a", "en_US_WHEEL_MED_REACTION_2a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_MED_REACTION_3a", "en_US_WHEEL_MED_REACTION_3a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_MED_REACTION_4a", "en_US_WHEEL_MED_REACTION_4a", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_en_US_WHEEL_MED_REACTION_5a", "en_US_WHEEL_MED_REACTION_5a", AssetType.Audio));
		    // Music loops and effect sounds follow the speech block. Each still uses the SND_ key
		    // and bare asset-name pattern.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_GO_2X_RESPIN_LOOP_LIVE", "GO_2X_RESPIN_LOOP_LIVE", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_HP_RATCHET_EVEN", "HP_RATCHET_EVEN", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_HP_ROULETTE_WHEEL_EVEN", "HP_ROULETTE_WHEEL_EVEN", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_JACKPOT_SYM_REEL_2", "JACKPOT_SYM_REEL_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_JACKPOT_SYM_REEL_3", "JACKPOT_SYM_REEL_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_JACKPOT_SYM_REEL_4", "JACKPOT_SYM_REEL_4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_JACKPOT_SYM_REEL_5", "JACKPOT_SYM_REEL_5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_LIMO_THROTTLE_2", "LIMO_THROTTLE_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_LITTLE_WHEEL_BANGUPv2_loop", "LITTLE_WHEEL_BANGUPv2_loop", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_LITTLE_WHEEL_BANGUPv2_start", "LITTLE_WHEEL_BANGUPv2_start", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_LITTLE_WHEEL_BANGUPv2_Stinger", "LITTLE_WHEEL_BANGUPv2_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_ACTIVATED_LIVE_Mix2", "MBMW_ACTIVATED_LIVE_Mix2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_LARGER_PROG_AWARDED_LIVE_1b", "MBMW_LARGER_PROG_AWARDED_LIVE_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_SMALLER_PROG_AWARDED_LIVE_1b", "MBMW_SMALLER_PROG_AWARDED_LIVE_1b", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_SPIN_65_SEC_OR_LESS", "MBMW_SPIN_65_SEC_OR_LESS", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_SPIN_END", "MBMW_SPIN_END", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MBMW_SPIN_LONGER_THAN_65_SEC", "MBMW_SPIN_LONGER_THAN_65_SEC", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MCN_BONUS_TALLY_LIVE", "MCN_BONUS_TALLY_LIVE", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MCN_FS_BANGUP", "MCN_FS_BANGUP", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MCN_FS_BANGUP_Stinger", "MCN_FS_BANGUP_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MCN_FS_INTRO_TEMP", "MCN_FS_INTRO_TEMP", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MCN_FS_MUSIC_LIVE", "MCN_FS_MUSIC_LIVE", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_EXPAND_Av2", "MM_EXPAND_Av2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_SYMBOL_HIT_LO", "MM_SYMBOL_HIT_LO", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_THROWS_WILDS_DURING_FS_1", "MM_THROWS_WILDS_DURING_FS_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_THROWS_WILDS_DURING_FS_2", "MM_THROWS_WILDS_DURING_FS_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_THROWS_WILDS_DURING_FS_3", "MM_THROWS_WILDS_DURING_FS_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_MM_THROWS_WILDS_DURING_FS_4", "MM_THROWS_WILDS_DURING_FS_4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_PICK_REVEAL_AND_TALLY_LIVE_EQ", "PICK_REVEAL_AND_TALLY_LIVE_EQ", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_PICK_SOUND_1", "PICK_SOUND_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_PICK_SOUND_2", "PICK_SOUND_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_PICK_SOUND_3", "PICK_SOUND_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_PICK_SOUND_4", "PICK_SOUND_4", AssetType.Audio));
		    // NORVATIX1 to NORVATIX8 are registered here. InitializeAssets fetches them and copies
		    // them into the eight-slot storyboard music array.
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX1", "NORVATIX1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX2", "NORVATIX2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX3", "NORVATIX3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX4", "NORVATIX4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX5", "NORVATIX5", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX6", "NORVATIX6", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX7", "NORVATIX7", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_NORVATIX8", "NORVATIX8", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_reelstop", "reelstop", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_REPLICATING_WILD_HIT", "REPLICATING_WILD_HIT", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_REPLICATING_WILD_HIT_DURING_FS", "REPLICATING_WILD_HIT_DURING_FS", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_REPLICATING_WILD_MUSIC", "REPLICATING_WILD_MUSIC", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_RW_MM_THROWS_WILDS_1", "RW_MM_THROWS_WILDS_1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_RW_MM_THROWS_WILDS_2", "RW_MM_THROWS_WILDS_2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_RW_MM_THROWS_WILDS_3", "RW_MM_THROWS_WILDS_3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_RW_MM_THROWS_WILDS_4", "RW_MM_THROWS_WILDS_4", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_SMM_BANGUP", "SMM_BANGUP", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_SMM_BANGUP_Stinger", "SMM_BANGUP_Stinger", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_SUNROOF_OPEN", "SUNROOF_OPEN", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_TOUCH_TO_START", "TOUCH_TO_START", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_WILD_LANDS1", "WILD_LANDS1", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_WILD_LANDS2", "WILD_LANDS2", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_WILD_LANDS3", "WILD_LANDS3", AssetType.Audio));
		    mcnAssetConfig.AddFileToLoad(new AssetData("SND_WILD_LANDS4", "WILD_LANDS4", AssetType.Audio));
		    // This last audio entry uses the same string as both key and asset name, with no SND_
		    // prefix.
		    mcnAssetConfig.AddFileToLoad(new AssetData("MonopolyCoolNights_INTRO", "MonopolyCoolNights_INTRO", AssetType.Audio));

			//Text
			mcnAssetConfig.AddFileToLoad(new AssetData("CoolNightsMonopolyUnity_ScreenCoords", AssetType.Text));
			// The two text assets, screen coordinates and math data, are registered by name only.
			// GetCoordLoader and GetMathLoader read them back under the same names as the last two
			// steps of InitializeAssets.
			mcnAssetConfig.AddFileToLoad(new AssetData("MonopolyCoolNights96MathData", AssetType.Text));
			
			// AE Compositions
			mcnAssetConfig.AddFileToLoad(new WrappedAssetData("CurtainTransitionOpen", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			// Both curtain compositions are given viewWidth and viewHeight rather than the fixed
			// 1280x720 art constants declared in this class.
			mcnAssetConfig.AddFileToLoad(new WrappedAssetData("CurtainTransitionClose", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			
			// Hands the config, with every file registered above on it, to the base class's
			// assetConfigs list.
			assetConfigs.Add(mcnAssetConfig);
		}

		/// <summary>
		/// Real initialization that must wait until after AssetManager.buildAssetModels
		/// is called to do things like grab animations that have already been loaded.
		/// </summary>
		protected override void InitializeAssets()
		{
			//AEcomps
			pComp_CurtainOpen = GetAeComposition("CurtainTransitionOpen");
			// The curtain compositions are read back first, by the same names used when they were
			// registered as wrapped assets.
			pComp_CurtainClose = GetAeComposition("CurtainTransitionClose");

			//ButtonGraphics
			pTexture_PaychartNavigationButtons_Previous[0] = GetPhantomTextureFromJSON("BackButton_01", screenWidth, screenHeight);
			// Slots 0 and 1 both load BackButton_01, and slots 2 and 3 load _02 and _03. These
			// lookups pass the fixed 1280x720 art size, unlike the texture lookups further down.
			pTexture_PaychartNavigationButtons_Previous[1] = GetPhantomTextureFromJSON("BackButton_01", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_Previous[2] = GetPhantomTextureFromJSON("BackButton_02", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_Previous[3] = GetPhantomTextureFromJSON("BackButton_03", screenWidth, screenHeight);
			
			// Filled with the same four-slot layout as the Previous button, with slots 0 and 1
			// sharing the _01 frame.
			pTexture_PaychartNavigationButtons_ReturnToGame[0] = GetPhantomTextureFromJSON("ReturnToGameButton_01", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[1] = GetPhantomTextureFromJSON("ReturnToGameButton_01", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[2] = GetPhantomTextureFromJSON("ReturnToGameButton_02", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[3] = GetPhantomTextureFromJSON("BackButton_03", screenWidth, screenHeight);
			
			// The Next button follows the same four-slot layout, with _01 repeated in slots 0 and
			// 1.
			pTexture_PaychartNavigationButtons_Next[0] = GetPhantomTextureFromJSON("NextButton_01", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_Next[1] = GetPhantomTextureFromJSON("NextButton_01", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_Next[2] = GetPhantomTextureFromJSON("NextButton_02", screenWidth, screenHeight);
			pTexture_PaychartNavigationButtons_Next[3] = GetPhantomTextureFromJSON("BackButton_03", screenWidth, screenHeight);
						
			// Main game Animated TileMaps
			string[] AnimTileSet_Main = {"WildSymbolSymbol", "WildMoneySymbol", "ReplicatingWildSymbol", "UnclePennybagsSymbol", 
										"WomanSymbol", "DogSymbol", "CameraSymbol", "ClapboardSymbol", "MoneyBagSymbol", "CarSymbol",
										"ShipSymbol", "ShoeSymbol", "HatSymbol", "BonusSymbol", "JackpotSymbol"};
			
			// A name's position is the symbol index, and it is the same in both lists. For
			// example, index 5 is "DogSymbol" in the main list and "DogSymbolFS" here.
			// "WildMoneySymbol" at index 1 is the one name the two lists share unchanged. The
			// pAnimTilemap_Main and pAnimTileMap_Free players pass these indices back in.
			string[] AnimTileSet_Free = {"WildSymbolFS", "WildMoneySymbol", "ReplicatingWildSymbolFS", "UnclePennybagsSymbolFS", 
										"WomanSymbolFS", "DogSymbolFS", "CameraSymbolFS", "ClapboardSymbolFS", "MoneyBagSymbolFS", 
										"CarSymbolFS", "ShipSymbolFS", "ShoeSymbolFS", "HatSymbolFS", "BonusSymbolFS", "JackpotSymbolFS"};
    		
			// Holds the base and FS replicating wild in that order, giving them indices 0 and 1 in
			// pTileMap_ReplicatingWild.
			string[] AnimTileSet_Replicating = {"ReplicatingWildSymbol", "ReplicatingWildSymbolFS"};
    		
    		// A two-name list. It is wrapped later by an AnimatingTileMap whose values 0 and 1
    		// span both frames.
    		string[] TileSet_ChanceCardBG = {"ChanceCardBackground_01", "ChanceCardBckground_02"};
    		
    		// Ten names, with the odd-numbered cards first and the even-numbered cards second.
    		// Index 5 is therefore ChanceCard_02, not ChanceCard_06.
    		string[] TileSet_ChanceCardBGPrizes = {"ChanceCard_01", "ChanceCard_03", "ChanceCard_05", "ChanceCard_07", "ChanceCard_09", "ChanceCard_02", "ChanceCard_04", "ChanceCard_06", "ChanceCard_08", "ChanceCard_10"};
    		// Two cashout screen frames, wrapped later with values 0 and 1.
    		string[] TileSet_CashoutBackground = {"CashoutScreen_01", "CashoutScreen_02"};
		
			// Built by index instead of with an initializer, but the result is the same: a
			// two-name array used for pTileMap_CommunityCardBackground.
			string[] TileSet_CommunityCardBackground = new string[2];
			TileSet_CommunityCardBackground[0] = "CommunityCardBackground_01";
			TileSet_CommunityCardBackground[1] = "CommunityCardbackground_02";
			
			// Each array length here is the frame count of its sequence. Together, the two loops
			// below must write every slot. Any slot that neither loop writes stays null when the
			// array is passed to GetPhantomTileMap.
			string[] TileSet_ReplicatingWildAnimations = new string[52];
			string[] TileSet_MainHighlighters = new string[11];
			string[] TileSet_FSHighlighters = new string[11];
			string[] TileSet_ReplicatingHighlighterBottom = new string[11];
			string[] TileSet_ReplicatingHighlighterMid = new string[11];
			string[] TileSet_ReplicatingHighlighterTop = new string[11];
			string[] TileSet_ExpandingWildAnimations = new string[34];
			string[] TileSet_BonusAnimations = new string[45];
			string[] TileSet_BonusHitAnimations = new string[8];
			string[] TileSet_BonusHitFSAnimations = new string[7];
			string[] TileSet_WildAnimations = new string[17];
			string[] TileSet_WildFSAnimations = new string[17];
			string[] TileSet_JackpotAnimations = new string[8];
			string[] TileSet_JackpotAnimationsFS = new string[8];
			string[] TileSet_SymbolSplats = new string[10];
			string[] TileSet_WheelBonusMeter = new string[14];
			string[] TileSet_WheelBonusTransition = new string[15];
			string[] TileSet_WheelBonusPicks = new string[28];
			string[] TileSet_BonusWheelArrow = new string[11];
			string[] TileSet_Marquee = new string[15];
			string[] TileSet_MarqueeLeft = new string[15];
			// At 66 names, this is the longest list. Its length is also the stop value of the
			// second loop, which writes it on every pass without a guard.
			string[] TileSet_MrMAnimations = new string[66];
			// The silver and gold star lists have exactly nine names. The first loop fills all of
			// them, and the second loop never writes to either.
			string[] TileSet_SilverStars = new string[9];
			string[] TileSet_GoldStars = new string[9];
			string[] TileSet_SpinMeterBill = new string[6];
			string[] TileSet_BonusTallyScreen = new string[3];
			string[] TileSet_BonusTallyMultiplier = new string[15];
			string[] TileSet_DogAnimations = new string[41];
			string[] TileSet_TreasureChestPickAnimations = new string[16];
			string[] TileSet_AwardAllAnimations = new string[16];
			string[] TileSet_MajorAwardedAnimations = new string[7];
			string[] TileSet_MinorAwardedAnimations = new string[7];
			string[] TileSet_ChancePick = new string[18];
			string[] TileSet_BonusCardSparkle = new string[12];
			string[] TileSet_BonusCards = new string[4];
			// Fills frames 1 to 9 with a zero-padded two-digit suffix. i runs from 0 to 8 and each
			// name gets "_0" plus i+1, so i=0 gives "WinBox_01" and i=8 gives "WinBox_09". Lists
			// shorter than nine frames are guarded below. Every list written without a guard has
			// at least nine slots.
			for(int i=0; i < 9; i++)
			{
				// Each guard in this loop equals the length of the arrays it protects. With i < 3,
				// TileSet_BonusTallyScreen receives BonusTallyScreen_01 to _03 and nothing beyond
				// its three slots.
				if(i < 3)
					TileSet_BonusTallyScreen[i] = "BonusTallyScreen_0"+(i+1);
				// The four bonus cards get BonusCard_01 to _04. BonusCard_04 is also fetched on
				// its own as pTexture_CommunityChestBonusCard.
				if(i < 4)
					TileSet_BonusCards[i] = "BonusCard_0"+(i+1);
				// The six spin meter bill frames, SpinMeterBill_01 to _06, fill the whole array.
				if(i < 6)
					TileSet_SpinMeterBill[i] = "SpinMeterBill_0"+(i+1);
				// One guard covers the three seven-frame lists: BonusHitFS and the major and minor
				// awarded animations, each receiving _01 to _07.
				if(i < 7)
				{
					TileSet_BonusHitFSAnimations[i] = "BonusHitFS_0"+(i+1);
					TileSet_MajorAwardedAnimations[i] = "MajorAwarded_0"+(i+1);
					TileSet_MinorAwardedAnimations[i] = "MinorAwarded_0"+(i+1);
				}
				// The three eight-frame lists, Jackpot, JackpotFS and BonusHit, get _01 to _08
				// under this guard.
				if(i < 8)
				{
					TileSet_JackpotAnimations[i] = "Jackpot_0"+(i+1);
					TileSet_JackpotAnimationsFS[i] = "JackpotFS_0"+(i+1);
					TileSet_BonusHitAnimations[i] = "BonusHit_0"+(i+1);
				}
				// Every list written from here to the end of the loop has nine or more slots, so
				// these writes need no guard.
				TileSet_MainHighlighters[i] = "WinBox_0"+(i+1);
				TileSet_FSHighlighters[i] = "FullReelWinBox_0"+(i+1);
				TileSet_ReplicatingHighlighterBottom[i] = "BottomReplicatingWildWinBox_0"+(i+1);
				TileSet_ReplicatingHighlighterMid[i] = "ReplicatingWildWinBox_0"+(i+1);
				TileSet_ReplicatingHighlighterTop[i] = "TopReplicatingWildWinBox_0"+(i+1);
				TileSet_ExpandingWildAnimations[i] = "ExpandingWild_0"+(i+1);
				TileSet_BonusAnimations[i] = "Bonus_0"+(i+1);
				TileSet_WildAnimations[i] = "Wild_0"+(i+1);
				TileSet_WildFSAnimations[i] = "WildFS_0"+(i+1);
				TileSet_ReplicatingWildAnimations[i] = "ReplicatingWild_0"+(i+1);
				TileSet_SymbolSplats[i] = "SymbolSplat_0"+(i+1);
				TileSet_WheelBonusMeter[i] = "WheelBonusMeter_0"+(i+1);
				TileSet_WheelBonusTransition[i] = "MoneyTransition_0"+(i+1);
				TileSet_WheelBonusPicks[i] = "WheelPick_0"+(i+1);
				TileSet_BonusWheelArrow[i] = "BonusWheelArrow_0"+(i+1);
				TileSet_Marquee[i] = "Marquee_0"+(i+1);
				// The left marquee receives exactly the same "Marquee_" names as the right one,
				// here and again in the second loop.
				TileSet_MarqueeLeft[i] = "Marquee_0"+(i+1);
				TileSet_SilverStars[i] = "SilverStarDrop_0"+(i+1);
				TileSet_GoldStars[i] = "GoldStarDrop_0"+(i+1);
				TileSet_DogAnimations[i] = "Dog_0"+(i+1);
				TileSet_BonusTallyMultiplier[i]="BonusTallyMultipliers_0"+(i+1);
				TileSet_MrMAnimations[i]="MrMonopoly_0"+(i+1);
				TileSet_TreasureChestPickAnimations[i]="ChestPick_0"+(i+1);
				TileSet_AwardAllAnimations[i]="AwardAll_0"+(i+1);
				TileSet_ChancePick[i]="ChancePick_0"+(i+1);
				TileSet_BonusCardSparkle[i]="BonusCardSparkles_0"+(i+1);
			}
			
			// Continues at frame 10 without zero padding: "_" plus i+1, so i=9 gives "WinBox_10".
			// Each guard equals the array length, so a list of n frames gets names up to _n. The
			// loop stops at 66 because TileSet_MrMAnimations, written last without a guard, has 66
			// slots.
			for(int i=9; i < 66; i++)
			{
				// Only i=9 passes this guard, adding the tenth and final name, SymbolSplat_10.
				if(i < 10)
					TileSet_SymbolSplats[i] = "SymbolSplat_"+(i+1);
				// i=9 and i=10 pass, which completes the five 11-frame highlighter lists and the
				// arrow list with _10 and _11.
				if(i < 11)
				{
					TileSet_MainHighlighters[i] = "WinBox_"+(i+1);
					TileSet_FSHighlighters[i] = "FullReelWinBox_"+(i+1);
					TileSet_ReplicatingHighlighterBottom[i] = "BottomReplicatingWildWinBox_"+(i+1);
					TileSet_ReplicatingHighlighterMid[i] = "ReplicatingWildWinBox_"+(i+1);
					TileSet_ReplicatingHighlighterTop[i] = "TopReplicatingWildWinBox_"+(i+1);
					TileSet_BonusWheelArrow[i] = "BonusWheelArrow_"+(i+1);
				}
				// Adds BonusCardSparkles_10 to _12, completing the 12-frame sparkle list.
				if(i < 12)
					TileSet_BonusCardSparkle[i]="BonusCardSparkles_"+(i+1);
				// Adds WheelBonusMeter_10 to _14 for the 14-frame meter.
				if(i < 14)
					TileSet_WheelBonusMeter[i] = "WheelBonusMeter_"+(i+1);
				// Completes the four 15-frame lists, the two marquees, the money transition and
				// the tally multipliers, with _10 to _15.
				if(i < 15)
				{
					TileSet_WheelBonusTransition[i] = "MoneyTransition_"+(i+1);
					TileSet_Marquee[i] = "Marquee_"+(i+1);
					TileSet_MarqueeLeft[i] = "Marquee_"+(i+1);
					TileSet_BonusTallyMultiplier[i] = "BonusTallyMultipliers_"+(i+1);
				}
				// Completes the 16-frame chest pick and award-all lists with _10 to _16.
				if(i < 16)
				{
					TileSet_TreasureChestPickAnimations[i] = "ChestPick_"+(i+1);
					TileSet_AwardAllAnimations[i] = "AwardAll_"+(i+1);
				}
				// Adds _10 to _17 to both wild animation lists, giving 17 frames each.
				if(i < 17)
				{
					TileSet_WildAnimations[i] = "Wild_"+(i+1);
					TileSet_WildFSAnimations[i] = "WildFS_"+(i+1);
				}
				// Adds ChancePick_10 to _18.
				if(i < 18)
				{
					TileSet_ChancePick[i] = "ChancePick_"+(i+1);
				}
				// Adds WheelPick_10 to _28. These include WheelPick_26, which is also fetched
				// alone as the disabled wheel button.
				if(i < 28)
					TileSet_WheelBonusPicks[i] = "WheelPick_"+(i+1);
				// Adds ExpandingWild_10 to _34.
				if(i < 34)
					TileSet_ExpandingWildAnimations[i] = "ExpandingWild_"+(i+1);
				// Adds Dog_10 to _41, giving the dog animation 41 frames.
				if(i < 41)
					TileSet_DogAnimations[i] = "Dog_"+(i+1);
				// Adds Bonus_10 to _45. The 45 frames give the last index of 44 that
				// pAnimTilemap_Main[13] passes.
				if(i < 45)
					TileSet_BonusAnimations[i] = "Bonus_"+(i+1);
				// Adds ReplicatingWild_10 to _52.
				if(i < 52)
					TileSet_ReplicatingWildAnimations[i] = "ReplicatingWild_"+(i+1);
				
				// Runs on every pass. The last pass, i=65, writes MrMonopoly_66 into the final
				// slot.
				TileSet_MrMAnimations[i]="MrMonopoly_"+(i+1);
			}
			
			// Single textures are fetched by frame name without a size, unlike the paychart
			// buttons above.
			pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON("BaseReelPlate");
			pTexture_ReelPlateFSDrawable = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");
			pTexture_WheelBonusTransition = GetPhantomTextureFromJSON("BonusTransition");
			pTexture_WheelBonusBG = GetPhantomTextureFromJSON("WheelBackground");
			pTexture_WheelBase = GetPhantomTextureFromJSON("Wheel_01");
			pTexture_WheelTwo = GetPhantomTextureFromJSON("Wheel_02");
			pTexture_TouchMrM = GetPhantomTextureFromJSON("TouchMrM_01");
			pTexture_LeftWheelBonusMeter = GetPhantomTextureFromJSON("LeftBonusMeter");
			pTexture_RightWheelBonusMeter = GetPhantomTextureFromJSON("RightBonusMeter");
			pTexture_BonusCredits = GetPhantomTextureFromJSON("BonusCredits");
			pTexture_BonusMeterStars = GetPhantomTextureFromJSON("BonusMeterStars");
			pTexture_WheelBlink = GetPhantomTextureFromJSON("WheelBlink");
			pTexture_SpinMeter = GetPhantomTextureFromJSON("SpinMeter");
			pTexture_TallyBill = GetPhantomTextureFromJSON("BonusTallyBill");
			// Uses frame 17 of the ChestPick numbering, one past the 16 names in the animated
			// chest pick list.
			pTexture_GrayCommunityCard = GetPhantomTextureFromJSON("ChestPick_17");
			// The four prize arrays are allocated here with 12 slots each, and every slot is then
			// set by an explicit index.
			pTexture_ColoredPrizesNormal = new PhantomTexture[12];
			pTexture_GrayPrizesNormal = new PhantomTexture[12];
			pTexture_ColoredPrizes2X = new PhantomTexture[12];
			pTexture_GrayPrizes2X = new PhantomTexture[12];

			// The colored normal prizes use odd-numbered ChestCard frames. Slots 4 and 5 both load
			// ChestCard_11, and slots 6 and 7 both load ChestCard_13, so the 12 slots use 10
			// distinct frames.
			pTexture_ColoredPrizesNormal[0] = GetPhantomTextureFromJSON("ChestCard_03");
			pTexture_ColoredPrizesNormal[1] = GetPhantomTextureFromJSON("ChestCard_05");
			pTexture_ColoredPrizesNormal[2] = GetPhantomTextureFromJSON("ChestCard_07");
			pTexture_ColoredPrizesNormal[3] = GetPhantomTextureFromJSON("ChestCard_09");
			pTexture_ColoredPrizesNormal[4] = GetPhantomTextureFromJSON("ChestCard_11");
			pTexture_ColoredPrizesNormal[5] = GetPhantomTextureFromJSON("ChestCard_11");
			pTexture_ColoredPrizesNormal[6] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizesNormal[7] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizesNormal[8] = GetPhantomTextureFromJSON("ChestCard_15");
			pTexture_ColoredPrizesNormal[9] = GetPhantomTextureFromJSON("ChestCard_17");
			pTexture_ColoredPrizesNormal[10] = GetPhantomTextureFromJSON("ChestCard_19");
			pTexture_ColoredPrizesNormal[11] = GetPhantomTextureFromJSON("ChestCard_01");

			// The gray normal prizes mirror the colored slots one frame higher, including the
			// repeats at slots 4/5 (ChestCard_12) and 6/7 (ChestCard_14).
			pTexture_GrayPrizesNormal[0] = GetPhantomTextureFromJSON("ChestCard_04");
			pTexture_GrayPrizesNormal[1] = GetPhantomTextureFromJSON("ChestCard_06");
			pTexture_GrayPrizesNormal[2] = GetPhantomTextureFromJSON("ChestCard_08");
			pTexture_GrayPrizesNormal[3] = GetPhantomTextureFromJSON("ChestCard_10");
			pTexture_GrayPrizesNormal[4] = GetPhantomTextureFromJSON("ChestCard_12");
			pTexture_GrayPrizesNormal[5] = GetPhantomTextureFromJSON("ChestCard_12");
			pTexture_GrayPrizesNormal[6] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizesNormal[7] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizesNormal[8] = GetPhantomTextureFromJSON("ChestCard_16");
			pTexture_GrayPrizesNormal[9] = GetPhantomTextureFromJSON("ChestCard_18");
			pTexture_GrayPrizesNormal[10] = GetPhantomTextureFromJSON("ChestCard_20");
			pTexture_GrayPrizesNormal[11] = GetPhantomTextureFromJSON("ChestCard_02");

			// The colored 2X prizes load ChestCard_13 in slots 0 to 5. Slots 6 to 10 then move
			// through ChestCard_15 to _23.
			pTexture_ColoredPrizes2X[0] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[1] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[2] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[3] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[4] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[5] = GetPhantomTextureFromJSON("ChestCard_13");
			pTexture_ColoredPrizes2X[6] = GetPhantomTextureFromJSON("ChestCard_15");
			pTexture_ColoredPrizes2X[7] = GetPhantomTextureFromJSON("ChestCard_17");
			pTexture_ColoredPrizes2X[8] = GetPhantomTextureFromJSON("ChestCard_19");
			pTexture_ColoredPrizes2X[9] = GetPhantomTextureFromJSON("ChestCard_21");
			pTexture_ColoredPrizes2X[10] = GetPhantomTextureFromJSON("ChestCard_23");
			pTexture_ColoredPrizes2X[11] = GetPhantomTextureFromJSON("ChestCard_01");

			// The gray 2X prizes mirror the colored 2X slots one frame higher: ChestCard_14 for
			// slots 0 to 5, then _16 to _24, and _02 at slot 11.
			pTexture_GrayPrizes2X[0] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[1] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[2] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[3] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[4] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[5] = GetPhantomTextureFromJSON("ChestCard_14");
			pTexture_GrayPrizes2X[6] = GetPhantomTextureFromJSON("ChestCard_16");
			pTexture_GrayPrizes2X[7] = GetPhantomTextureFromJSON("ChestCard_18");
			pTexture_GrayPrizes2X[8] = GetPhantomTextureFromJSON("ChestCard_20");
			pTexture_GrayPrizes2X[9] = GetPhantomTextureFromJSON("ChestCard_22");
			pTexture_GrayPrizes2X[10] = GetPhantomTextureFromJSON("ChestCard_24");
			pTexture_GrayPrizes2X[11] = GetPhantomTextureFromJSON("ChestCard_02");

			// Background and "pick a card" prompt textures for the chance and community chest
			// screens, fetched as single frames.
			pTexture_ChanceBG = GetPhantomTextureFromJSON("ChanceBackground");
			pTexture_PickAChanceCard = GetPhantomTextureFromJSON("PickAChance");
			pTexture_CommunityBG = GetPhantomTextureFromJSON("CommunityChestBackground");
			pTexture_PickAChestCard = GetPhantomTextureFromJSON("PickACommunityChest");
			// Loads BonusCard_04, the same frame that ends the four-name TileSet_BonusCards list.
			pTexture_CommunityChestBonusCard = GetPhantomTextureFromJSON("BonusCard_04");
			pTexture_BonusCardRay = GetPhantomTextureFromJSON("BonusCardRays");
			// Both arrays are allocated just before the loop that fills them. Help pages need
			// eight slots and spin meter bills need six.
			pTextures_HelpPages = new PhantomTexture[8];
			pTextures_SpinMeterBill = new PhantomTexture[6];
			// One loop fills both arrays. i runs from 0 to 7, giving Page1 to Page8, and for i < 6
			// it also gives CashoutBill_01 to CashoutBill_06.
			for(int i=0; i < 8; i++)
			{
				if(i < 6)
					pTextures_SpinMeterBill[i] = GetPhantomTextureFromJSON("CashoutBill_0"+(i+1));
				pTextures_HelpPages[i] = GetPhantomTextureFromJSON("Page"+(i+1));
			}
			pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("FSAwarded");
			pTexture_RetriggerSpinsAwarded = GetPhantomTextureFromJSON("FSRetrigger");
			pTexture_TallyScreen = GetPhantomTextureFromJSON("TallyBackground");
			pTexture_TouchToStart = GetPhantomTextureFromJSON("TouchToStartFS");
			pTexture_StarCardSymbol = GetPhantomTextureFromJSON("StarCardSymbol");
			pTexture_ArrowInfo = GetPhantomTextureFromJSON("AarowInfo");
			pTexture_Wheel = GetPhantomTextureFromJSON("Wheel_01");
			pTexture_WheelPointer = GetPhantomTextureFromJSON("WheelPointer");
			pTexture_WheelButton = GetPhantomTextureFromJSON("WheelPick_01");
			// The disabled button uses WheelPick_26 and the enabled one uses WheelPick_01. Both
			// are frames of the 28-name wheel pick list.
			pTexture_WheelButtonDisabled = GetPhantomTextureFromJSON("WheelPick_26");
			pTexture_Cancel = GetPhantomTextureFromJSON("CancelButton");
			pTexture_CashoutCancel = GetPhantomTextureFromJSON("CashoutReturn_01");
			pTexture_CashoutCancelMO = GetPhantomTextureFromJSON("CashoutReturn_02");
			pTexture_CashoutSpin = GetPhantomTextureFromJSON("CashoutSpin_01");
			pTexture_CashoutSpinMO = GetPhantomTextureFromJSON("CashoutSpin_02");
			pTexture_CashoutTakeWin = GetPhantomTextureFromJSON("CashoutWin_01");
			pTexture_CashoutTakeWinMO = GetPhantomTextureFromJSON("CashoutWin_02");
			
			// Each GetPhantomTileMap call takes a name list built above. These tile maps must
			// exist before the AnimatingTileMap players below are created from them.
			pTileMap_MainStaticSymbols = GetPhantomTileMap(AnimTileSet_Main);
			pTileMap_FreeStaticSymbols = GetPhantomTileMap(AnimTileSet_Free);
			pTileMap_ReplicatingWildAnimation = GetPhantomTileMap(TileSet_ReplicatingWildAnimations);
			// Built from the two-name replicating list. Its index 0 and index 1 are the base and
			// FS variants selected by the two symbol player arrays.
			pTileMap_ReplicatingWild = GetPhantomTileMap(AnimTileSet_Replicating);
			pTileMap_BonusAnimation = GetPhantomTileMap(TileSet_BonusAnimations);
			pTileMap_BonusHit = GetPhantomTileMap(TileSet_BonusHitAnimations);
			pTileMap_BonusHitFS = GetPhantomTileMap(TileSet_BonusHitFSAnimations);
			pTileMap_WildAnimation = GetPhantomTileMap(TileSet_WildAnimations);
			pTileMap_WildFSAnimation = GetPhantomTileMap(TileSet_WildFSAnimations);
			pTileMap_JackpotAnimation = GetPhantomTileMap(TileSet_JackpotAnimations);
			pTileMap_JackpotFSAnimation = GetPhantomTileMap(TileSet_JackpotAnimationsFS);
			pTileMap_BaseHighlighter = GetPhantomTileMap(TileSet_MainHighlighters);  
			pTileMap_FullReelHighlighter = GetPhantomTileMap(TileSet_FSHighlighters);
			pTileMap_ReplicatingHighlighterBot = GetPhantomTileMap(TileSet_ReplicatingHighlighterBottom);		      
			pTileMap_ReplicatingHighlighterMid = GetPhantomTileMap(TileSet_ReplicatingHighlighterMid);
			pTileMap_ReplicatingHighlighterTop = GetPhantomTileMap(TileSet_ReplicatingHighlighterTop);
			pTileMap_ExpandingWild = GetPhantomTileMap(TileSet_ExpandingWildAnimations);
			pTileMap_SymbolSplat = GetPhantomTileMap(TileSet_SymbolSplats);
			pTileMap_WheelBonusMeter = GetPhantomTileMap(TileSet_WheelBonusMeter);
			pTileMap_BonusWheelArrow = GetPhantomTileMap(TileSet_BonusWheelArrow);
			// The start wheel bonus tile map uses the 28 WheelPick names.
			pTileMap_StartWheelBonus = GetPhantomTileMap(TileSet_WheelBonusPicks);
			pTileMap_MarqueeRight = GetPhantomTileMap(TileSet_Marquee);
			pTileMap_MarqueeLeft = GetPhantomTileMap(TileSet_MarqueeLeft);
			// Major maps to the gold stars and minor maps to the silver stars, nine frames each.
			pTileMap_MajorJackpot = GetPhantomTileMap(TileSet_GoldStars);
			pTileMap_MinorJackpot = GetPhantomTileMap(TileSet_SilverStars);
			// Built from the MoneyTransition names, stored in the list called
			// TileSet_WheelBonusTransition.
			pTileMap_CashTransition = GetPhantomTileMap(TileSet_WheelBonusTransition);
			pTileMap_MrMonopoly = GetPhantomTileMap(TileSet_MrMAnimations);
			pTileMap_SpinMeterBills = GetPhantomTileMap(TileSet_SpinMeterBill);
			pTileMap_TallyScreens = GetPhantomTileMap(TileSet_BonusTallyScreen);
			pTileMap_TallyMultipliers = GetPhantomTileMap(TileSet_BonusTallyMultiplier);
			pTileMap_Dog = GetPhantomTileMap(TileSet_DogAnimations);
			pTileMap_ChestPick = GetPhantomTileMap(TileSet_TreasureChestPickAnimations);
			pTileMap_CommunityCardBackground = GetPhantomTileMap(TileSet_CommunityCardBackground);
			pTileMap_AwardAll = GetPhantomTileMap(TileSet_AwardAllAnimations);
			pTileMap_BonusCardSparkle = GetPhantomTileMap(TileSet_BonusCardSparkle);
			pTileMap_BonusCards = GetPhantomTileMap(TileSet_BonusCards);
			pTileMap_ChanceCardBG = GetPhantomTileMap(TileSet_ChanceCardBG);
			// Uses the odd-then-even chance card order, so tile index 5 is ChanceCard_02.
			pTileMap_ChanceCardPrizes = GetPhantomTileMap(TileSet_ChanceCardBGPrizes);
			pTileMap_ChanceCardPick = GetPhantomTileMap(TileSet_ChancePick);
			pTileMap_CashoutBackground = GetPhantomTileMap(TileSet_CashoutBackground);
			// The major and minor progressive tile maps come from the seven-frame MajorAwarded and
			// MinorAwarded lists.
			pTileMap_MajorProgressive = GetPhantomTileMap(TileSet_MajorAwardedAnimations);
			pTileMap_MinorProgressive = GetPhantomTileMap(TileSet_MinorAwardedAnimations);
			
			// Fifteen players, one per symbol index. The short constructor form passes null as the
			// second tile map, followed by the symbol's index. The long form, used here only at
			// indices 0 and 13, pairs the static symbol map with a frame tile map.
			pAnimTilemap_Main = new AnimatingTileMap[15];
			// Index 0 pairs the static wild with pTileMap_WildAnimation. The value 16 is the last
			// index of its 17 Wild frames.
			pAnimTilemap_Main[0] = new AnimatingTileMap(pTileMap_MainStaticSymbols, pTileMap_WildAnimation, 0, 0, 16, 16, false, 0, 0, 0);
			pAnimTilemap_Main[1] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16);
			// The replicating wild player draws from its own two-entry tile map. Index 0 selects
			// the base variant.
			pAnimTilemap_Main[2] = new AnimatingTileMap(pTileMap_ReplicatingWild, null, 0, 0, 0, 16);
			pAnimTilemap_Main[3] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 3, 0, 0, 16);
			pAnimTilemap_Main[4] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 4, 0, 0, 16);
			pAnimTilemap_Main[5] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 5, 0, 0, 16);
			pAnimTilemap_Main[6] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 6, 0, 0, 16);
			pAnimTilemap_Main[7] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 7, 0, 0, 16);
			pAnimTilemap_Main[8] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 8, 0, 0, 16);
			pAnimTilemap_Main[9] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 9, 0, 0, 16);
			pAnimTilemap_Main[10] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 10, 0, 0, 16);
			pAnimTilemap_Main[11] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 11, 0, 0, 16);
			pAnimTilemap_Main[12] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 12, 0, 0, 16);
			// Index 13 pairs the static bonus symbol with the 45-frame bonus animation. The value
			// 44 is its last frame index.
			pAnimTilemap_Main[13] = new AnimatingTileMap(pTileMap_MainStaticSymbols, pTileMap_BonusAnimation, 13, 0, 44, 16, false, 0, 0, 0);
			pAnimTilemap_Main[14] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 14, 0, 0, 16);

			// The free-side array repeats the main layout over the FS symbol list, so slot n holds
			// the same symbol as pAnimTilemap_Main[n].
			pAnimTileMap_Free = new AnimatingTileMap[15];
			// Pairs the FS wild with the 17 WildFS frames, whose last index is again 16.
			pAnimTileMap_Free[0] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, pTileMap_WildFSAnimation, 0, 0, 16, 16, false, 0, 0, 0);
			pAnimTileMap_Free[1] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 1, 0, 0, 16);
			// Uses index 1 of the replicating tile map, the FS variant, where the main array uses
			// index 0.
			pAnimTileMap_Free[2] = new AnimatingTileMap(pTileMap_ReplicatingWild, null, 1, 0, 0, 16);
			pAnimTileMap_Free[3] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 3, 0, 0, 16);
			pAnimTileMap_Free[4] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 4, 0, 0, 16);
			pAnimTileMap_Free[5] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 5, 0, 0, 16);
			pAnimTileMap_Free[6] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 6, 0, 0, 16);
			pAnimTileMap_Free[7] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 7, 0, 0, 16);
			pAnimTileMap_Free[8] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 8, 0, 0, 16);
			pAnimTileMap_Free[9] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 9, 0, 0, 16);
			pAnimTileMap_Free[10] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 10, 0, 0, 16);
			pAnimTileMap_Free[11] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 11, 0, 0, 16);
			pAnimTileMap_Free[12] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 12, 0, 0, 16);
			// Uses the short form with no animation tile map, unlike pAnimTilemap_Main[13], which
			// pairs the bonus symbol with the bonus animation.
			pAnimTileMap_Free[13] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 13, 0, 0, 16);
			pAnimTileMap_Free[14] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, 14, 0, 0, 16);

			// The values 0 and 10 are the first and last indices of the 11 frames in each
			// highlighter list, from WinBox_01 at 0 to WinBox_11 at 10.
			pAnimTilemap_BaseHighlighter = new AnimatingTileMap(pTileMap_BaseHighlighter, 0, 10, 11, true, 0, 0, 0); 
			pAnimTilemap_FullReelHighlighter = new AnimatingTileMap(pTileMap_FullReelHighlighter, 0, 10, 11, true, 0, 0, 0);
			pAnimTilemap_ReplicatingHighlighterBot = new AnimatingTileMap(pTileMap_ReplicatingHighlighterBot, 0, 10, 11, true, 0, 0, 0);
			pAnimTilemap_ReplicatingHighlighterMid = new AnimatingTileMap(pTileMap_ReplicatingHighlighterMid, 0, 10, 11, true, 0, 0, 0);
			pAnimTilemap_ReplicatingHighlighterTop = new AnimatingTileMap(pTileMap_ReplicatingHighlighterTop, 0, 10, 11, true, 0, 0, 0);
			pAnimTilemap_WheelBonusMeter = new AnimatingTileMap(pTileMap_WheelBonusMeter, 0, 12, 11, true, 0, 0, 0);
			pAnimTilemap_BonusWheelArrow = new AnimatingTileMap(pTileMap_BonusWheelArrow, 0, 10, 11, true, 500, 0, 9);
			// Both marquee players use 0 and 14, the first and last indices of their 15 frames.
			pAnimTilemap_MarqueeRight = new AnimatingTileMap(pTileMap_MarqueeRight, 0, 14, 11, true, 0, 0, 0);
			pAnimTilemap_MarqueeLeft = new AnimatingTileMap(pTileMap_MarqueeLeft, 0, 14, 11, true, 0, 0, 0);
			pAnimTilemap_ChanceCardBG = new AnimatingTileMap(pTileMap_ChanceCardBG, 0, 1, 2, true, 0, 0, 0);
			// Jackpot and bonus-hit use 0 and 7 for their eight frames. The bonus-hit FS player
			// below uses 0 and 6 for its seven frames.
			pAnimTilemap_JackpotAnimation = new AnimatingTileMap(pTileMap_JackpotAnimation, 0, 7, 16, true, 0, 0, 0);
			pAnimTilemap_BonusHitAnimation = new AnimatingTileMap(pTileMap_BonusHit, 0, 7, 16, true, 0, 0, 0);
			pAnimTilemap_BonusHitFSAnimation = new AnimatingTileMap(pTileMap_BonusHitFS, 0, 6, 16, true, 0, 0, 0);
			pAnimTilemap_ChanceCardBG = new AnimatingTileMap(pTileMap_ChanceCardBG, 0, 1, 6, true, 0, 0, 0);
			// Passes the chest pick tile map as both the first and second tile map. The value 15
			// is the last index of its 16 frames. The award-all and sparkle players below follow
			// the same pattern with 15 and 11.
			pAnimTileMap_ChestPick = new AnimatingTileMap(pTileMap_ChestPick, pTileMap_ChestPick, 0, 0, 15, 16, false, 0, 0, 0);
			// Passes the two-frame community card background twice, with 1 as its last frame
			// index.
			pAnimTileMap_CommunityCardBackground = new AnimatingTileMap(pTileMap_CommunityCardBackground, pTileMap_CommunityCardBackground, 0, 0, 1, 4, true, 0, 1, 0);
			pAnimTileMap_AwardAll = new AnimatingTileMap(pTileMap_AwardAll, pTileMap_AwardAll, 0, 0, 15, 16, false, 0, 0, 0);
			pAnimTileMap_BonusCardSparkle = new AnimatingTileMap(pTileMap_BonusCardSparkle, pTileMap_BonusCardSparkle, 0, 0, 11, 16, false, 0, 0, 0);
			pAnimTileMap_CashoutBackground = new AnimatingTileMap(pTileMap_CashoutBackground, 0, 1, 2, true, 0, 0, 0);
			// In frame-name terms, 14 and 40 are Dog_15 and Dog_41, the last of the 41 dog frames.
			pAnimTileMap_Dog = new AnimatingTileMap(pTileMap_Dog, 14, 40, 16, true, 0, 14, 14);
			
			// Fonts from the first file are read through sFontsOne. Each call's name matches a
			// font entry in that JSON file.
			pFont_BaseMeterFont = GetPhantomFont(sFontsOne, "BaseMeterFont_"); 
			pFont_BigWinFont = GetPhantomFont(sFontsOne, "BigWinFont_");
			pFont_BonusCreditsFont = GetPhantomFont(sFontsOne, "BonusCreditsFont_");
			pFont_BonusMajorStarFont = GetPhantomFont(sFontsOne, "BonusMajorStarFont_");
			pFont_BonusMinorStarFont = GetPhantomFont(sFontsOne, "BonusMinorStarFont_");
			pFont_BonusTallyBillFont = GetPhantomFont(sFontsOne, "BonusTallyBillFont_");
 			pFont_BonusTallyFont = GetPhantomFont(sFontsOne, "BonusTallyFont_");
 			pFont_CenterMessageFont = GetPhantomFont(sFontsOne, "CenterMessageFont_");
			pFont_FSAwardedFont = GetPhantomFont(sFontsOne, "FSAwardedFont_");		
			pFont_FSMeterFont = GetPhantomFont(sFontsOne, "FSMeterFont_");		
			pFont_MonopolyMoneyGoldFont = GetPhantomFont(sFontsOne, "MonopolyMoneyGoldFont_");
			pFont_MonopolyMoneySilverFont = GetPhantomFont(sFontsOne, "MonopolyMoneySilverFont_");
			pFont_SpinMeterBillFont = GetPhantomFont(sFontsOne, "SpinMeterBillFont_");  
			pFont_SpinMeterTotalFont = GetPhantomFont(sFontsOne, "TopMessageBarFont_"); 
			pFont_TopMessageBarFont = GetPhantomFont(sFontsOne, "TopMessageBarFont_"); 
			pFont_WheelBonusMeterFont = GetPhantomFont(sFontsOne, "WheelBonusMeterFont_");  
			// These last three fonts are read through sFontsTwo, the only fonts taken from that
			// file.
			pFont_FSTallyFont = GetPhantomFont(sFontsTwo, "FSTallyFont_");  
			pFont_MajorAwardedFont = GetPhantomFont(sFontsTwo, "MajorAwardedFont_");    
			pFont_MinorAwardedFont = GetPhantomFont(sFontsTwo, "MinorAwardedFont_");
			
			// Reads back the wrapped particle object registered as "BigWin".
			pParticle_BigWin = GetNewParticleSystem("BigWin");
			
			// Each lookup uses the exact SND_ key registered in InitAssetConfigs and replaces the
			// placeholder PhantomSample the field was declared with.
			pSample_Alert7 = GetPhantomSample("SND_Alert7");
			pSample_BANGUP1 = GetPhantomSample("SND_BANGUP1");
		    pSample_BANGUP1_Stinger = GetPhantomSample("SND_BANGUP1_Stinger");
		    pSample_BANGUP2 = GetPhantomSample("SND_BANGUP2");
		    pSample_BANGUP2Stinger = GetPhantomSample("SND_BANGUP2Stinger");
		    pSample_BANGUP3 = GetPhantomSample("SND_BANGUP3");
		    pSample_BANGUP3_Stinger = GetPhantomSample("SND_BANGUP3_Stinger");
		    pSample_BANGUP4 = GetPhantomSample("SND_BANGUP4");
		    pSample_BANGUP4_Stinger = GetPhantomSample("SND_BANGUP4_Stinger");
		    pSample_BANGUP5 = GetPhantomSample("SND_BANGUP5");
		    pSample_BANGUP5_Stinger = GetPhantomSample("SND_BANGUP5_Stinger");
		    pSample_BEEP_1 = GetPhantomSample("SND_BEEP_1");
		    pSample_BEEP_2 = GetPhantomSample("SND_BEEP_2");
		    pSample_BEEP_3 = GetPhantomSample("SND_BEEP_3");
		    pSample_BEEP_4 = GetPhantomSample("SND_BEEP_4");
		    pSample_BEEP_5 = GetPhantomSample("SND_BEEP_5");
		    pSample_BEEP_6 = GetPhantomSample("SND_BEEP_6");
		    pSample_BEEP_7 = GetPhantomSample("SND_BEEP_7");
		    pSample_BEEP_8 = GetPhantomSample("SND_BEEP_8");
		    pSample_BEEP_Wheel_Loop = GetPhantomSample("SND_BEEP_Wheel_Loop");
		    pSample_BONUS_TRIGGER1 = GetPhantomSample("SND_BONUS_TRIGGER1");
		    pSample_BONUS_TRIGGER2 = GetPhantomSample("SND_BONUS_TRIGGER2");
		    pSample_BONUS_TRIGGER3 = GetPhantomSample("SND_BONUS_TRIGGER3");
		    pSample_BONUS_TRIGGER4 = GetPhantomSample("SND_BONUS_TRIGGER4");
		    pSample_BONUS_TRIGGER5 = GetPhantomSample("SND_BONUS_TRIGGER5");
		    pSample_BONUS_TRIGGERED = GetPhantomSample("SND_BONUS_TRIGGERED");
		    pSample_CARD_REVEALS_2 = GetPhantomSample("SND_CARD_REVEALS_2");
		    pSample_CHANCE_MUSIC_LOOP_LIVE_EQ = GetPhantomSample("SND_CHANCE_MUSIC_LOOP_LIVE_EQ");
		    pSample_CLAPPING_6_SEC_AND_FADE = GetPhantomSample("SND_CLAPPING_6_SEC_AND_FADE");
		    pSample_COMMUNITY_CHEST_MUSIC_LOOP_LIVE_EQ = GetPhantomSample("SND_COMMUNITY_CHEST_MUSIC_LOOP_LIVE_EQ");
		    pSample_CROWD_MEDIUM_1 = GetPhantomSample("SND_CROWD_MEDIUM_1");
		    pSample_CURTAINS_v3 = GetPhantomSample("SND_CURTAINS_v3");
		    pSample_DOG_BARK_1 = GetPhantomSample("SND_DOG_BARK_1");
		    pSample_DOG_BARK_2 = GetPhantomSample("SND_DOG_BARK_2");
		    pSample_en_US_2X_HI_REACTION_1a = GetPhantomSample("SND_en_US_2X_HI_REACTION_1a");
		    pSample_en_US_2X_HI_REACTION_2a = GetPhantomSample("SND_en_US_2X_HI_REACTION_2a");
		    pSample_en_US_2X_HI_REACTION_3a = GetPhantomSample("SND_en_US_2X_HI_REACTION_3a");
		    pSample_en_US_2X_LO_REACTION_1a = GetPhantomSample("SND_en_US_2X_LO_REACTION_1a");
		    pSample_en_US_2X_LO_REACTION_2a = GetPhantomSample("SND_en_US_2X_LO_REACTION_2a");
		    pSample_en_US_2X_LO_REACTION_3a = GetPhantomSample("SND_en_US_2X_LO_REACTION_3a");
		    pSample_en_US_2X_MED_REACTION_1a = GetPhantomSample("SND_en_US_2X_MED_REACTION_1a");
		    pSample_en_US_2X_MED_REACTION_2a = GetPhantomSample("SND_en_US_2X_MED_REACTION_2a");
		    pSample_en_US_2X_MED_REACTION_3a = GetPhantomSample("SND_en_US_2X_MED_REACTION_3a");
		    pSample_en_US_ACTIVATE_WHEEL_1aEdit = GetPhantomSample("SND_en_US_ACTIVATE_WHEEL_1aEdit");
		    pSample_en_US_ACTIVATE_WHEEL_2a = GetPhantomSample("SND_en_US_ACTIVATE_WHEEL_2a");
		    pSample_en_US_ACTIVATE_WHEEL_3a = GetPhantomSample("SND_en_US_ACTIVATE_WHEEL_3a");
		    pSample_en_US_ACTIVATE_WHEEL_4a = GetPhantomSample("SND_en_US_ACTIVATE_WHEEL_4a");
		    pSample_en_US_ACTIVATE_WHEEL_5a = GetPhantomSample("SND_en_US_ACTIVATE_WHEEL_5a");
		    pSample_en_US_BIG_WIN_1a = GetPhantomSample("SND_en_US_BIG_WIN_1a");
		    pSample_en_US_BIG_WIN_1b = GetPhantomSample("SND_en_US_BIG_WIN_1b");
		    pSample_en_US_BIG_WIN_2a = GetPhantomSample("SND_en_US_BIG_WIN_2a");
		    pSample_en_US_BIG_WIN_2b = GetPhantomSample("SND_en_US_BIG_WIN_2b");
		    pSample_en_US_BIG_WIN_3a = GetPhantomSample("SND_en_US_BIG_WIN_3a");
		    pSample_en_US_BIG_WIN_3b = GetPhantomSample("SND_en_US_BIG_WIN_3b");
		    pSample_en_US_BIG_WIN_4a = GetPhantomSample("SND_en_US_BIG_WIN_4a");
		    pSample_en_US_BIG_WIN_4b = GetPhantomSample("SND_en_US_BIG_WIN_4b");
		    pSample_en_US_BIG_WIN_5a = GetPhantomSample("SND_en_US_BIG_WIN_5a");
		    pSample_en_US_BIG_WIN_5b = GetPhantomSample("SND_en_US_BIG_WIN_5b");
		    pSample_en_US_BIG_WIN_6a = GetPhantomSample("SND_en_US_BIG_WIN_6a");
		    pSample_en_US_BIG_WIN_6b = GetPhantomSample("SND_en_US_BIG_WIN_6b");
		    pSample_en_US_BONUS_TRIGGERED_1a = GetPhantomSample("SND_en_US_BONUS_TRIGGERED_1a");
		    pSample_en_US_BONUS_TRIGGERED_1b = GetPhantomSample("SND_en_US_BONUS_TRIGGERED_1b");
		    pSample_en_US_CANCEL_SPIN_1a = GetPhantomSample("SND_en_US_CANCEL_SPIN_1a");
		    pSample_en_US_CANCEL_SPIN_2a = GetPhantomSample("SND_en_US_CANCEL_SPIN_2a");
		    pSample_en_US_CANCEL_SPIN_3a = GetPhantomSample("SND_en_US_CANCEL_SPIN_3a");
		    pSample_en_US_CC_AWARD_ALL_1b = GetPhantomSample("SND_en_US_CC_AWARD_ALL_1b");
		    pSample_en_US_CC_AWARD_ALL_2a = GetPhantomSample("SND_en_US_CC_AWARD_ALL_2a");
		    pSample_en_US_CC_AWARD_ALL_3b = GetPhantomSample("SND_en_US_CC_AWARD_ALL_3b");
		    pSample_en_US_CC_HI_REACTION_1a = GetPhantomSample("SND_en_US_CC_HI_REACTION_1a");
		    pSample_en_US_CC_HI_REACTION_1b = GetPhantomSample("SND_en_US_CC_HI_REACTION_1b");
		    pSample_en_US_CC_HI_REACTION_2a = GetPhantomSample("SND_en_US_CC_HI_REACTION_2a");
		    pSample_en_US_CC_HI_REACTION_3a = GetPhantomSample("SND_en_US_CC_HI_REACTION_3a");
		    pSample_en_US_CC_HI_REACTION_3b = GetPhantomSample("SND_en_US_CC_HI_REACTION_3b");
		    pSample_en_US_CC_HIGHER_REACTION_1a = GetPhantomSample("SND_en_US_CC_HIGHER_REACTION_1a");
		    pSample_en_US_CC_HIGHER_REACTION_1b = GetPhantomSample("SND_en_US_CC_HIGHER_REACTION_1b");
		    pSample_en_US_CC_HIGHER_REACTION_2a = GetPhantomSample("SND_en_US_CC_HIGHER_REACTION_2a");
		    pSample_en_US_CC_HIGHER_REACTION_3a = GetPhantomSample("SND_en_US_CC_HIGHER_REACTION_3a");
		    pSample_en_US_CC_INSTRUCTION_1a = GetPhantomSample("SND_en_US_CC_INSTRUCTION_1a");
		    pSample_en_US_CC_INSTRUCTION_1b = GetPhantomSample("SND_en_US_CC_INSTRUCTION_1b");
		    pSample_en_US_CC_INSTRUCTION_2a = GetPhantomSample("SND_en_US_CC_INSTRUCTION_2a");
		    pSample_en_US_CC_INSTRUCTION_3a = GetPhantomSample("SND_en_US_CC_INSTRUCTION_3a");
		    pSample_en_US_CC_LO_REACTION_1a = GetPhantomSample("SND_en_US_CC_LO_REACTION_1a");
		    pSample_en_US_CC_LO_REACTION_1b = GetPhantomSample("SND_en_US_CC_LO_REACTION_1b");
		    pSample_en_US_CC_LO_REACTION_2a = GetPhantomSample("SND_en_US_CC_LO_REACTION_2a");
		    pSample_en_US_CC_LO_REACTION_2b = GetPhantomSample("SND_en_US_CC_LO_REACTION_2b");
		    pSample_en_US_CC_LO_REACTION_3a = GetPhantomSample("SND_en_US_CC_LO_REACTION_3a");
		    pSample_en_US_CC_LO_REACTION_3b = GetPhantomSample("SND_en_US_CC_LO_REACTION_3b");
		    pSample_en_US_CC_MED_REACTION_1a = GetPhantomSample("SND_en_US_CC_MED_REACTION_1a");
		    pSample_en_US_CC_MED_REACTION_2a = GetPhantomSample("SND_en_US_CC_MED_REACTION_2a");
		    pSample_en_US_CC_MED_REACTION_2b = GetPhantomSample("SND_en_US_CC_MED_REACTION_2b");
		    pSample_en_US_CC_MED_REACTION_3a = GetPhantomSample("SND_en_US_CC_MED_REACTION_3a");
		    pSample_en_US_CC_MED_REACTION_3b = GetPhantomSample("SND_en_US_CC_MED_REACTION_3b");
		    pSample_en_US_CHANCE_200X_REACTION_1b = GetPhantomSample("SND_en_US_CHANCE_200X_REACTION_1b");
		    pSample_en_US_CHANCE_200X_REACTION_2b = GetPhantomSample("SND_en_US_CHANCE_200X_REACTION_2b");
		    pSample_en_US_CHANCE_200X_REACTION_3a = GetPhantomSample("SND_en_US_CHANCE_200X_REACTION_3a");
		    pSample_en_US_CHANCE_200X_REACTION_3b = GetPhantomSample("SND_en_US_CHANCE_200X_REACTION_3b");
		    pSample_en_US_CHANCE_200X_REACTION_4a = GetPhantomSample("SND_en_US_CHANCE_200X_REACTION_4a");
		    pSample_en_US_CHANCE_2X_SPIN_AGAIN_1a = GetPhantomSample("SND_en_US_CHANCE_2X_SPIN_AGAIN_1a");
		    pSample_en_US_CHANCE_2X_SPIN_AGAIN_1b = GetPhantomSample("SND_en_US_CHANCE_2X_SPIN_AGAIN_1b");
		    pSample_en_US_CHANCE_2X_SPIN_AGAIN_2b = GetPhantomSample("SND_en_US_CHANCE_2X_SPIN_AGAIN_2b");
		    pSample_en_US_CHANCE_HI_REACTION_1a = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_1a");
		    pSample_en_US_CHANCE_HI_REACTION_1b = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_1b");
		    pSample_en_US_CHANCE_HI_REACTION_2a = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_2a");
		    pSample_en_US_CHANCE_HI_REACTION_2b = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_2b");
		    pSample_en_US_CHANCE_HI_REACTION_3a = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_3a");
		    pSample_en_US_CHANCE_HI_REACTION_3b = GetPhantomSample("SND_en_US_CHANCE_HI_REACTION_3b");
		    pSample_en_US_CHANCE_INSTRUCTION_1a = GetPhantomSample("SND_en_US_CHANCE_INSTRUCTION_1a");
		    pSample_en_US_CHANCE_INSTRUCTION_2a = GetPhantomSample("SND_en_US_CHANCE_INSTRUCTION_2a");
		    pSample_en_US_CHANCE_INSTRUCTION_3a = GetPhantomSample("SND_en_US_CHANCE_INSTRUCTION_3a");
		    pSample_en_US_CHANCE_INSTRUCTION_PROMPT_1a = GetPhantomSample("SND_en_US_CHANCE_INSTRUCTION_PROMPT_1a");
		    pSample_en_US_CHANCE_INSTRUCTION_PROMPT_2a = GetPhantomSample("SND_en_US_CHANCE_INSTRUCTION_PROMPT_2a");
		    pSample_en_US_CHANCE_LO_REACTION_1a = GetPhantomSample("SND_en_US_CHANCE_LO_REACTION_1a");
		    pSample_en_US_CHANCE_LO_REACTION_2a = GetPhantomSample("SND_en_US_CHANCE_LO_REACTION_2a");
		    pSample_en_US_CHANCE_LO_REACTION_2b = GetPhantomSample("SND_en_US_CHANCE_LO_REACTION_2b");
		    pSample_en_US_CHANCE_LO_REACTION_3a = GetPhantomSample("SND_en_US_CHANCE_LO_REACTION_3a");
		    pSample_en_US_CHANCE_LO_REACTION_3b = GetPhantomSample("SND_en_US_CHANCE_LO_REACTION_3b");
		    pSample_en_US_CHANCE_MED_REACTION_1a = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_1a");
		    pSample_en_US_CHANCE_MED_REACTION_1b = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_1b");
		    pSample_en_US_CHANCE_MED_REACTION_2a = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_2a");
		    pSample_en_US_CHANCE_MED_REACTION_2b = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_2b");
		    pSample_en_US_CHANCE_MED_REACTION_3a = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_3a");
		    pSample_en_US_CHANCE_MED_REACTION_3b = GetPhantomSample("SND_en_US_CHANCE_MED_REACTION_3b");
		    pSample_en_US_FIRST_SMM = GetPhantomSample("SND_en_US_FIRST_SMM");
		    pSample_en_US_FIRST_SMMv2 = GetPhantomSample("SND_en_US_FIRST_SMMv2");
		    pSample_en_US_FREE_SPINS_AWARDED_1a = GetPhantomSample("SND_en_US_FREE_SPINS_AWARDED_1a");
		    pSample_en_US_FREE_SPINS_AWARDED_1b = GetPhantomSample("SND_en_US_FREE_SPINS_AWARDED_1b");
		    pSample_en_US_FS_TALLY_2 = GetPhantomSample("SND_en_US_FS_TALLY_2");
		    pSample_en_US_FS_TALLY_3 = GetPhantomSample("SND_en_US_FS_TALLY_3");
		    pSample_en_US_FS_TALLY_4 = GetPhantomSample("SND_en_US_FS_TALLY_4");
		    pSample_en_US_FS_TALLY_5 = GetPhantomSample("SND_en_US_FS_TALLY_5");
		    pSample_en_US_FS_TALLY_6 = GetPhantomSample("SND_en_US_FS_TALLY_6");
		    pSample_en_US_INCOMPLETE_SPIN_1a = GetPhantomSample("SND_en_US_INCOMPLETE_SPIN_1a");
		    pSample_en_US_INCOMPLETE_SPIN_2a = GetPhantomSample("SND_en_US_INCOMPLETE_SPIN_2a");
		    pSample_en_US_INCOMPLETE_SPIN_3a = GetPhantomSample("SND_en_US_INCOMPLETE_SPIN_3a");
		    pSample_en_US_INITIAL_CREDITS_1 = GetPhantomSample("SND_en_US_INITIAL_CREDITS_1");
		    pSample_en_US_INITIAL_CREDITS_2 = GetPhantomSample("SND_en_US_INITIAL_CREDITS_2");
		    pSample_en_US_JACKPOT_1a = GetPhantomSample("SND_en_US_JACKPOT_1a");
		    pSample_en_US_JACKPOT_1b = GetPhantomSample("SND_en_US_JACKPOT_1b");
		    pSample_en_US_JACKPOT_1c = GetPhantomSample("SND_en_US_JACKPOT_1c");
		    pSample_en_US_JACKPOT_1d = GetPhantomSample("SND_en_US_JACKPOT_1d");
		    pSample_en_US_MAJOR_JACKPOT_AWARDED_1a = GetPhantomSample("SND_en_US_MAJOR_JACKPOT_AWARDED_1a");
		    pSample_en_US_MAJOR_JACKPOT_AWARDED_2a = GetPhantomSample("SND_en_US_MAJOR_JACKPOT_AWARDED_2a");
		    pSample_en_US_MAJOR_JACKPOT_AWARDED_2b = GetPhantomSample("SND_en_US_MAJOR_JACKPOT_AWARDED_2b");
		    pSample_en_US_MAX_SMM = GetPhantomSample("SND_en_US_MAX_SMM");
		    pSample_en_US_MAX_SMM_1v2 = GetPhantomSample("SND_en_US_MAX_SMM_1v2");
		    pSample_en_US_MINOR_JACKPOT_AWARDED_1a = GetPhantomSample("SND_en_US_MINOR_JACKPOT_AWARDED_1a");
		    pSample_en_US_MINOR_JACKPOT_AWARDED_2a = GetPhantomSample("SND_en_US_MINOR_JACKPOT_AWARDED_2a");
		    pSample_en_US_MM_SPINS_1a = GetPhantomSample("SND_en_US_MM_SPINS_1a");
		    pSample_en_US_MM_SPINS_2a = GetPhantomSample("SND_en_US_MM_SPINS_2a");
		    pSample_en_US_MM_SPINS_3a = GetPhantomSample("SND_en_US_MM_SPINS_3a");
		    pSample_en_US_MM_THROWS_WILDS_1ST_1a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_1ST_1a");
		    pSample_en_US_MM_THROWS_WILDS_1ST_2a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_1ST_2a");
		    pSample_en_US_MM_THROWS_WILDS_1ST_2b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_1ST_2b");
		    pSample_en_US_MM_THROWS_WILDS_1ST_3a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_1ST_3a");
		    pSample_en_US_MM_THROWS_WILDS_1ST_3b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_1ST_3b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_1a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_1a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_1b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_1b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_2a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_2a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_2b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_2b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_3a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_3a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_4a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_4a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_4b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_4b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_5a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_5a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_5b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_5b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_6a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_6a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_6b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_6b");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_7a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_7a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_8a = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_8a");
		    pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_8b = GetPhantomSample("SND_en_US_MM_THROWS_WILDS_SUBSEQUENT_8b");
		    pSample_en_US_MORE_FREE_SPINS_1a = GetPhantomSample("SND_en_US_MORE_FREE_SPINS_1a");
		    pSample_en_US_MORE_FREE_SPINS_1b = GetPhantomSample("SND_en_US_MORE_FREE_SPINS_1b");
		    pSample_en_US_REP_WILD_TRIGGERED_1a = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_1a");
		    pSample_en_US_REP_WILD_TRIGGERED_1b = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_1b");
		    pSample_en_US_REP_WILD_TRIGGERED_2a = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_2a");
		    pSample_en_US_REP_WILD_TRIGGERED_2b = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_2b");
		    pSample_en_US_REP_WILD_TRIGGERED_3a = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_3a");
		    pSample_en_US_REP_WILD_TRIGGERED_3b = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_3b");
		    pSample_en_US_REP_WILD_TRIGGERED_4a = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_4a");
		    pSample_en_US_REP_WILD_TRIGGERED_4b = GetPhantomSample("SND_en_US_REP_WILD_TRIGGERED_4b");
		    pSample_en_US_REP_WILDS_HI_REACTION_1a = GetPhantomSample("SND_en_US_REP_WILDS_HI_REACTION_1a");
		    pSample_en_US_REP_WILDS_HI_REACTION_1b = GetPhantomSample("SND_en_US_REP_WILDS_HI_REACTION_1b");
		    pSample_en_US_REP_WILDS_HI_REACTION_2a = GetPhantomSample("SND_en_US_REP_WILDS_HI_REACTION_2a");
		    pSample_en_US_REP_WILDS_HI_REACTION_2b = GetPhantomSample("SND_en_US_REP_WILDS_HI_REACTION_2b");
		    pSample_en_US_REP_WILDS_HI_REACTION_3a = GetPhantomSample("SND_en_US_REP_WILDS_HI_REACTION_3a");
		    pSample_en_US_REP_WILDS_LO_REACTION_1a = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_1a");
		    pSample_en_US_REP_WILDS_LO_REACTION_1b = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_1b");
		    pSample_en_US_REP_WILDS_LO_REACTION_2a = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_2a");
		    pSample_en_US_REP_WILDS_LO_REACTION_2b = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_2b");
		    pSample_en_US_REP_WILDS_LO_REACTION_3a = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_3a");
		    pSample_en_US_REP_WILDS_LO_REACTION_3b = GetPhantomSample("SND_en_US_REP_WILDS_LO_REACTION_3b");
		    pSample_en_US_REP_WILDS_MED_REACTION_1a = GetPhantomSample("SND_en_US_REP_WILDS_MED_REACTION_1a");
		    pSample_en_US_REP_WILDS_MED_REACTION_1b = GetPhantomSample("SND_en_US_REP_WILDS_MED_REACTION_1b");
		    pSample_en_US_REP_WILDS_MED_REACTION_2a = GetPhantomSample("SND_en_US_REP_WILDS_MED_REACTION_2a");
		    pSample_en_US_REP_WILDS_MED_REACTION_2b = GetPhantomSample("SND_en_US_REP_WILDS_MED_REACTION_2b");
		    pSample_en_US_REP_WILDS_MED_REACTION_3a = GetPhantomSample("SND_en_US_REP_WILDS_MED_REACTION_3a");
		    pSample_en_US_SPIN_STARTS_1a = GetPhantomSample("SND_en_US_SPIN_STARTS_1a");
		    pSample_en_US_SPIN_STARTS_2a = GetPhantomSample("SND_en_US_SPIN_STARTS_2a");
		    pSample_en_US_SPIN_STARTS_3a = GetPhantomSample("SND_en_US_SPIN_STARTS_3a");
		    pSample_en_US_SPIN_STARTS_4a = GetPhantomSample("SND_en_US_SPIN_STARTS_4a");
		    pSample_en_US_SUBSEQUENT_SMM_1a = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_1a");
		    pSample_en_US_SUBSEQUENT_SMM_1av2 = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_1av2");
		    pSample_en_US_SUBSEQUENT_SMM_1b = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_1b");
		    pSample_en_US_SUBSEQUENT_SMM_1bv2 = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_1bv2");
		    pSample_en_US_SUBSEQUENT_SMM_2a = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_2a");
		    pSample_en_US_SUBSEQUENT_SMM_2av2 = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_2av2");
		    pSample_en_US_SUBSEQUENT_SMM_2b = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_2b");
		    pSample_en_US_SUBSEQUENT_SMM_2bv2 = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_2bv2");
		    pSample_en_US_SUBSEQUENT_SMM_3a = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_3a");
		    pSample_en_US_SUBSEQUENT_SMM_3av2 = GetPhantomSample("SND_en_US_SUBSEQUENT_SMM_3av2");
		    pSample_en_US_TALLY_1a = GetPhantomSample("SND_en_US_TALLY_1a");
		    pSample_en_US_TALLY_1b = GetPhantomSample("SND_en_US_TALLY_1b");
		    pSample_en_US_TALLY_2a = GetPhantomSample("SND_en_US_TALLY_2a");
		    pSample_en_US_WHEEL_2X_SPIN_COMBO_1a = GetPhantomSample("SND_en_US_WHEEL_2X_SPIN_COMBO_1a");
		    pSample_en_US_WHEEL_2X_SPIN_COMBO_2a = GetPhantomSample("SND_en_US_WHEEL_2X_SPIN_COMBO_2a");
		    pSample_en_US_WHEEL_2X_SPIN_COMBO_2b = GetPhantomSample("SND_en_US_WHEEL_2X_SPIN_COMBO_2b");
		    pSample_en_US_WHEEL_CC_REACTION_1a = GetPhantomSample("SND_en_US_WHEEL_CC_REACTION_1a");
		    pSample_en_US_WHEEL_CC_REACTION_2a = GetPhantomSample("SND_en_US_WHEEL_CC_REACTION_2a");
		    pSample_en_US_WHEEL_CC_REACTION_2b = GetPhantomSample("SND_en_US_WHEEL_CC_REACTION_2b");
		    pSample_en_US_WHEEL_CC_REACTION_3a = GetPhantomSample("SND_en_US_WHEEL_CC_REACTION_3a");
		    pSample_en_US_WHEEL_CC_REACTION_3b = GetPhantomSample("SND_en_US_WHEEL_CC_REACTION_3b");
		    pSample_en_US_WHEEL_CHANCE_REACTION_1a = GetPhantomSample("SND_en_US_WHEEL_CHANCE_REACTION_1a");
		    pSample_en_US_WHEEL_CHANCE_REACTION_2a = GetPhantomSample("SND_en_US_WHEEL_CHANCE_REACTION_2a");
		    pSample_en_US_WHEEL_CHANCE_REACTION_2b = GetPhantomSample("SND_en_US_WHEEL_CHANCE_REACTION_2b");
		    pSample_en_US_WHEEL_CHANCE_REACTION_3a = GetPhantomSample("SND_en_US_WHEEL_CHANCE_REACTION_3a");
		    pSample_en_US_WHEEL_HI_REACTION_1a = GetPhantomSample("SND_en_US_WHEEL_HI_REACTION_1a");
		    pSample_en_US_WHEEL_HI_REACTION_2a = GetPhantomSample("SND_en_US_WHEEL_HI_REACTION_2a");
		    pSample_en_US_WHEEL_HI_REACTION_3a = GetPhantomSample("SND_en_US_WHEEL_HI_REACTION_3a");
		    pSample_en_US_WHEEL_HI_REACTION_4a = GetPhantomSample("SND_en_US_WHEEL_HI_REACTION_4a");
		    pSample_en_US_WHEEL_HI_REACTION_5a = GetPhantomSample("SND_en_US_WHEEL_HI_REACTION_5a");
		    pSample_en_US_WHEEL_INSTRUCTION = GetPhantomSample("SND_en_US_WHEEL_INSTRUCTION");
		    pSample_en_US_WHEEL_LO_REACTION_1a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_1a");
		    pSample_en_US_WHEEL_LO_REACTION_2a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_2a");
		    pSample_en_US_WHEEL_LO_REACTION_3a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_3a");
		    pSample_en_US_WHEEL_LO_REACTION_4a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_4a");
		    pSample_en_US_WHEEL_LO_REACTION_5a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_5a");
		    pSample_en_US_WHEEL_LO_REACTION_6a = GetPhantomSample("SND_en_US_WHEEL_LO_REACTION_6a");
		    pSample_en_US_WHEEL_MED_REACTION_1a = GetPhantomSample("SND_en_US_WHEEL_MED_REACTION_1a");
		    pSample_en_US_WHEEL_MED_REACTION_2a = GetPhantomSample("SND_en_US_WHEEL_MED_REACTION_2a");
		    pSample_en_US_WHEEL_MED_REACTION_3a = GetPhantomSample("SND_en_US_WHEEL_MED_REACTION_3a");
		    pSample_en_US_WHEEL_MED_REACTION_4a = GetPhantomSample("SND_en_US_WHEEL_MED_REACTION_4a");
		    pSample_en_US_WHEEL_MED_REACTION_5a = GetPhantomSample("SND_en_US_WHEEL_MED_REACTION_5a");
		    pSample_GO_2X_RESPIN_LOOP_LIVE = GetPhantomSample("SND_GO_2X_RESPIN_LOOP_LIVE");
		    pSample_HP_RATCHET_EVEN = GetPhantomSample("SND_HP_RATCHET_EVEN");
		    pSample_HP_ROULETTE_WHEEL_EVEN = GetPhantomSample("SND_HP_ROULETTE_WHEEL_EVEN");
		    pSample_JACKPOT_SYM_REEL_2 = GetPhantomSample("SND_JACKPOT_SYM_REEL_2");
		    pSample_JACKPOT_SYM_REEL_3 = GetPhantomSample("SND_JACKPOT_SYM_REEL_3");
		    pSample_JACKPOT_SYM_REEL_4 = GetPhantomSample("SND_JACKPOT_SYM_REEL_4");
		    pSample_JACKPOT_SYM_REEL_5 = GetPhantomSample("SND_JACKPOT_SYM_REEL_5");
		    pSample_LIMO_THROTTLE_2 = GetPhantomSample("SND_LIMO_THROTTLE_2");
		    pSample_LITTLE_WHEEL_BANGUPv2_loop = GetPhantomSample("SND_LITTLE_WHEEL_BANGUPv2_loop");
		    pSample_LITTLE_WHEEL_BANGUPv2_start = GetPhantomSample("SND_LITTLE_WHEEL_BANGUPv2_start");
		    pSample_LITTLE_WHEEL_BANGUPv2_Stinger = GetPhantomSample("SND_LITTLE_WHEEL_BANGUPv2_Stinger");
		    pSample_MBMW_ACTIVATED_LIVE_Mix2 = GetPhantomSample("SND_MBMW_ACTIVATED_LIVE_Mix2");
		    pSample_MBMW_LARGER_PROG_AWARDED_LIVE_1b = GetPhantomSample("SND_MBMW_LARGER_PROG_AWARDED_LIVE_1b");
		    pSample_MBMW_SMALLER_PROG_AWARDED_LIVE_1b = GetPhantomSample("SND_MBMW_SMALLER_PROG_AWARDED_LIVE_1b");
		    pSample_MBMW_SPIN_65_SEC_OR_LESS = GetPhantomSample("SND_MBMW_SPIN_65_SEC_OR_LESS");
		    pSample_MBMW_SPIN_END = GetPhantomSample("SND_MBMW_SPIN_END");
		    pSample_MBMW_SPIN_LONGER_THAN_65_SEC = GetPhantomSample("SND_MBMW_SPIN_LONGER_THAN_65_SEC");
		    pSample_MCN_BONUS_TALLY_LIVE = GetPhantomSample("SND_MCN_BONUS_TALLY_LIVE");
		    pSample_MCN_FS_BANGUP = GetPhantomSample("SND_MCN_FS_BANGUP");
		    pSample_MCN_FS_BANGUP_Stinger = GetPhantomSample("SND_MCN_FS_BANGUP_Stinger");
		    pSample_MCN_FS_INTRO_TEMP = GetPhantomSample("SND_MCN_FS_INTRO_TEMP");
		    pSample_MCN_FS_MUSIC_LIVE = GetPhantomSample("SND_MCN_FS_MUSIC_LIVE");
		    pSample_MM_EXPAND_Av2 = GetPhantomSample("SND_MM_EXPAND_Av2");
		    pSample_MM_SYMBOL_HIT_LO = GetPhantomSample("SND_MM_SYMBOL_HIT_LO");
		    pSample_MM_THROWS_WILDS_DURING_FS_1 = GetPhantomSample("SND_MM_THROWS_WILDS_DURING_FS_1");
		    pSample_MM_THROWS_WILDS_DURING_FS_2 = GetPhantomSample("SND_MM_THROWS_WILDS_DURING_FS_2");
		    pSample_MM_THROWS_WILDS_DURING_FS_3 = GetPhantomSample("SND_MM_THROWS_WILDS_DURING_FS_3");
		    pSample_MM_THROWS_WILDS_DURING_FS_4 = GetPhantomSample("SND_MM_THROWS_WILDS_DURING_FS_4");
		    pSample_PICK_REVEAL_AND_TALLY_LIVE_EQ = GetPhantomSample("SND_PICK_REVEAL_AND_TALLY_LIVE_EQ");
		    pSample_PICK_SOUND_1 = GetPhantomSample("SND_PICK_SOUND_1");
		    pSample_PICK_SOUND_2 = GetPhantomSample("SND_PICK_SOUND_2");
		    pSample_PICK_SOUND_3 = GetPhantomSample("SND_PICK_SOUND_3");
		    pSample_PICK_SOUND_4 = GetPhantomSample("SND_PICK_SOUND_4");
		    // The eight NORVATIX samples are fetched here and copied into the storyboard music
		    // array further down.
		    pSample_NORVATIX1 = GetPhantomSample("SND_NORVATIX1");
		    pSample_NORVATIX2 = GetPhantomSample("SND_NORVATIX2");
		    pSample_NORVATIX3 = GetPhantomSample("SND_NORVATIX3");
		    pSample_NORVATIX4 = GetPhantomSample("SND_NORVATIX4");
		    pSample_NORVATIX5 = GetPhantomSample("SND_NORVATIX5");
		    pSample_NORVATIX6 = GetPhantomSample("SND_NORVATIX6");
		    pSample_NORVATIX7 = GetPhantomSample("SND_NORVATIX7");
		    pSample_NORVATIX8 = GetPhantomSample("SND_NORVATIX8");
		    pSample_reelstop = GetPhantomSample("SND_reelstop");
		    pSample_REPLICATING_WILD_HIT = GetPhantomSample("SND_REPLICATING_WILD_HIT");
		    pSample_REPLICATING_WILD_HIT_DURING_FS = GetPhantomSample("SND_REPLICATING_WILD_HIT_DURING_FS");
		    pSample_REPLICATING_WILD_MUSIC = GetPhantomSample("SND_REPLICATING_WILD_MUSIC");
		    pSample_RW_MM_THROWS_WILDS_1 = GetPhantomSample("SND_RW_MM_THROWS_WILDS_1");
		    pSample_RW_MM_THROWS_WILDS_2 = GetPhantomSample("SND_RW_MM_THROWS_WILDS_2");
		    pSample_RW_MM_THROWS_WILDS_3 = GetPhantomSample("SND_RW_MM_THROWS_WILDS_3");
		    pSample_RW_MM_THROWS_WILDS_4 = GetPhantomSample("SND_RW_MM_THROWS_WILDS_4");
		    pSample_SMM_BANGUP = GetPhantomSample("SND_SMM_BANGUP");
		    pSample_SMM_BANGUP_Stinger = GetPhantomSample("SND_SMM_BANGUP_Stinger");
		    pSample_SUNROOF_OPEN = GetPhantomSample("SND_SUNROOF_OPEN");
		    pSample_TOUCH_TO_START = GetPhantomSample("SND_TOUCH_TO_START");
		    pSample_WILD_LANDS1 = GetPhantomSample("SND_WILD_LANDS1");
		    pSample_WILD_LANDS2 = GetPhantomSample("SND_WILD_LANDS2");
		    pSample_WILD_LANDS3 = GetPhantomSample("SND_WILD_LANDS3");
		    pSample_WILD_LANDS4 = GetPhantomSample("SND_WILD_LANDS4");
		    // Uses the intro's shared key and asset name, the one sample key without the SND_
		    // prefix.
		    pSample_INTRO = GetPhantomSample("MonopolyCoolNights_INTRO");
			
			// Chest Bonus - CC_AWARD_ALL Overlay
			pSamples_ChestAward_AwardAll[0] = pSample_en_US_CC_AWARD_ALL_1b;
			// The grouped arrays hold references to samples fetched just above, so every array
			// assignment must stay after the GetPhantomSample calls. If moved earlier, they would
			// capture the placeholder objects from the field initializers instead.
			pSamples_ChestAward_AwardAll[1] = pSample_en_US_CC_AWARD_ALL_2a;
			pSamples_ChestAward_AwardAll[2] = pSample_en_US_CC_AWARD_ALL_3b;
			
			// Chest Bonus - CC_HIGHER Overlay
			pSamples_ChestAward_Higher[0] = pSample_en_US_CC_HIGHER_REACTION_1a;
			// The higher tier holds four takes: 1a, 1b, 2a and 3a.
			pSamples_ChestAward_Higher[1] = pSample_en_US_CC_HIGHER_REACTION_1b;
			pSamples_ChestAward_Higher[2] = pSample_en_US_CC_HIGHER_REACTION_2a;
			pSamples_ChestAward_Higher[3] = pSample_en_US_CC_HIGHER_REACTION_3a;
			
			// Chest Bonus - CC_HI Overlay
			pSamples_ChestAward_High[0] = pSample_en_US_CC_HI_REACTION_1a;
			// The high tier holds all five CC_HI takes that are loaded.
			pSamples_ChestAward_High[1] = pSample_en_US_CC_HI_REACTION_1b;
			pSamples_ChestAward_High[2] = pSample_en_US_CC_HI_REACTION_2a;
			pSamples_ChestAward_High[3] = pSample_en_US_CC_HI_REACTION_3a;
			pSamples_ChestAward_High[4] = pSample_en_US_CC_HI_REACTION_3b;
			
			// Chest Bonus - CC_MED Overlay
			pSamples_ChestAward_Medium[0] = pSample_en_US_CC_MED_REACTION_1a;
			// Five slots. The first four are CC_MED takes; slot 4 holds the CC_LO_REACTION_3b
			// sample.
			pSamples_ChestAward_Medium[1] = pSample_en_US_CC_MED_REACTION_2a;
			pSamples_ChestAward_Medium[2] = pSample_en_US_CC_MED_REACTION_2b;
			pSamples_ChestAward_Medium[3] = pSample_en_US_CC_MED_REACTION_3a;
			pSamples_ChestAward_Medium[4] = pSample_en_US_CC_LO_REACTION_3b;
			
			// Chest Bonus - CC_LO Overlay
			pSamples_ChestAward_Small[0] = pSample_en_US_CC_LO_REACTION_1a;
			// The small tier holds all six CC_LO takes, 1a through 3b, in order.
			pSamples_ChestAward_Small[1] = pSample_en_US_CC_LO_REACTION_1b;
			pSamples_ChestAward_Small[2] = pSample_en_US_CC_LO_REACTION_2a;
			pSamples_ChestAward_Small[3] = pSample_en_US_CC_LO_REACTION_2b;
			pSamples_ChestAward_Small[4] = pSample_en_US_CC_LO_REACTION_3a;
			pSamples_ChestAward_Small[5] = pSample_en_US_CC_LO_REACTION_3b;

			// The four instruction takes fill the array in the same order in which they were
			// registered.
			pSamples_Chest_Instructions[0] = pSample_en_US_CC_INSTRUCTION_1a;
			pSamples_Chest_Instructions[1] = pSample_en_US_CC_INSTRUCTION_1b;
			pSamples_Chest_Instructions[2] = pSample_en_US_CC_INSTRUCTION_2a;
			pSamples_Chest_Instructions[3] = pSample_en_US_CC_INSTRUCTION_3a;
			
			// Chance 200X Speeches
			pSamples_Chance200xAnounce[0] = pSample_en_US_CHANCE_200X_REACTION_1b;
			// The five 200X takes fill their array in registration order.
			pSamples_Chance200xAnounce[1] = pSample_en_US_CHANCE_200X_REACTION_2b;
			pSamples_Chance200xAnounce[2] = pSample_en_US_CHANCE_200X_REACTION_3a;
			pSamples_Chance200xAnounce[3] = pSample_en_US_CHANCE_200X_REACTION_3b;
			pSamples_Chance200xAnounce[4] = pSample_en_US_CHANCE_200X_REACTION_4a;
			
			// Bonus Wheel Spin Starts
			pSamples_WheelSpinStarts[0] = pSample_en_US_SPIN_STARTS_1a;
			// Slot i holds SPIN_STARTS (i+1)a.
			pSamples_WheelSpinStarts[1] = pSample_en_US_SPIN_STARTS_2a;
			pSamples_WheelSpinStarts[2] = pSample_en_US_SPIN_STARTS_3a;
			pSamples_WheelSpinStarts[3] = pSample_en_US_SPIN_STARTS_4a;
			
			// Bonus Wheel Tally
			pSamples_WheelTallySpeech[0] = pSample_en_US_TALLY_1a;
			pSamples_WheelTallySpeech[1] = pSample_en_US_TALLY_1b;
			pSamples_WheelTallySpeech[2] = pSample_en_US_TALLY_2a;
			
			// Mr M Spin Speeches
			pSamples_MrMonopolySpins[0] = pSample_en_US_MM_SPINS_1a;
			// The three spin takes fill their array in order.
			pSamples_MrMonopolySpins[1] = pSample_en_US_MM_SPINS_2a;
			pSamples_MrMonopolySpins[2] = pSample_en_US_MM_SPINS_3a;
			
			// Incomplete Spin Speeches
			pSamples_CancelSpeeches[0] = pSample_en_US_CANCEL_SPIN_1a;
			// The cancel speeches use the three CANCEL_SPIN takes. The INCOMPLETE_SPIN takes are
			// loaded but stay as single fields.
			pSamples_CancelSpeeches[1] = pSample_en_US_CANCEL_SPIN_2a;
			pSamples_CancelSpeeches[2] = pSample_en_US_CANCEL_SPIN_3a;
			
			// Slot i receives BANGUP(i+1), and the stinger assignments below use the same slot
			// numbers.
			pSamples_Bangups[0] = pSample_BANGUP1;
			pSamples_Bangups[1] = pSample_BANGUP2;
			pSamples_Bangups[2] = pSample_BANGUP3;
			pSamples_Bangups[3] = pSample_BANGUP4;
			pSamples_Bangups[4] = pSample_BANGUP5;
			
			// Slot 1 takes the BANGUP2Stinger sample, the one stinger whose name has no
			// underscore.
			pSamples_Stingers[0] = pSample_BANGUP1_Stinger;
			pSamples_Stingers[1] = pSample_BANGUP2Stinger;
			pSamples_Stingers[2] = pSample_BANGUP3_Stinger;
			pSamples_Stingers[3] = pSample_BANGUP4_Stinger;
			pSamples_Stingers[4] = pSample_BANGUP5_Stinger;
			
			// Fills all eight slots, NORVATIX1 in slot 0 through NORVATIX8 in slot 7.
			pSamples_StoryboardMusic[0] = pSample_NORVATIX1;
			pSamples_StoryboardMusic[1] = pSample_NORVATIX2;
			pSamples_StoryboardMusic[2] = pSample_NORVATIX3;
			pSamples_StoryboardMusic[3] = pSample_NORVATIX4;
			pSamples_StoryboardMusic[4] = pSample_NORVATIX5;
			pSamples_StoryboardMusic[5] = pSample_NORVATIX6;
			pSamples_StoryboardMusic[6] = pSample_NORVATIX7;
			pSamples_StoryboardMusic[7] = pSample_NORVATIX8;
			
			// Replicating Wild
			// Trigger-specific Speech SFX
			pSamples_REP_WILD_TRIGGERED[0] = pSample_en_US_REP_WILD_TRIGGERED_1a;
			// Only the four "a" takes of REP_WILD_TRIGGERED go in. The "b" takes remain single
			// fields.
			pSamples_REP_WILD_TRIGGERED[1] = pSample_en_US_REP_WILD_TRIGGERED_2a;
			pSamples_REP_WILD_TRIGGERED[2] = pSample_en_US_REP_WILD_TRIGGERED_3a;
			pSamples_REP_WILD_TRIGGERED[3] = pSample_en_US_REP_WILD_TRIGGERED_4a;
			
			// 2nd Hit Trigger-specific Speech SFX
			pSamples_REP_WILD_THROWS_1ST_WILD[0] = pSample_en_US_MM_THROWS_WILDS_1ST_1a;
			// Three "a" takes fill this three-slot array.
			pSamples_REP_WILD_THROWS_1ST_WILD[1] = pSample_en_US_MM_THROWS_WILDS_1ST_2a;
			pSamples_REP_WILD_THROWS_1ST_WILD[2] = pSample_en_US_MM_THROWS_WILDS_1ST_3a;
			
			// 3rd+ Hit Trigger-specific Speech SFX
			pSamples_REP_WILD_THROWS_2ND_WILD[0] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_1a;
			// Slots 0 to 7 hold SUBSEQUENT takes 1a to 8a, so slot i holds take (i+1)a.
			pSamples_REP_WILD_THROWS_2ND_WILD[1] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_2a;
			pSamples_REP_WILD_THROWS_2ND_WILD[2] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_3a;
			pSamples_REP_WILD_THROWS_2ND_WILD[3] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_4a;
			pSamples_REP_WILD_THROWS_2ND_WILD[4] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_5a;
			pSamples_REP_WILD_THROWS_2ND_WILD[5] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_6a;
			pSamples_REP_WILD_THROWS_2ND_WILD[6] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_7a;
			pSamples_REP_WILD_THROWS_2ND_WILD[7] = pSample_en_US_MM_THROWS_WILDS_SUBSEQUENT_8a;
			
			// Low Win reaction
			pSamples_REP_WILD_LOW_REACTION[0] = pSample_en_US_REP_WILDS_LO_REACTION_1a;
			// Low, medium and high reactions each take their 1a, 2a and 3a samples into three
			// slots.
			pSamples_REP_WILD_LOW_REACTION[1] = pSample_en_US_REP_WILDS_LO_REACTION_2a;
			pSamples_REP_WILD_LOW_REACTION[2] = pSample_en_US_REP_WILDS_LO_REACTION_3a;
		
			
			// Med Win reaction
			pSamples_REP_WILD_MED_REACTION[0] = pSample_en_US_REP_WILDS_MED_REACTION_1a;
			pSamples_REP_WILD_MED_REACTION[1] = pSample_en_US_REP_WILDS_MED_REACTION_2a;
			pSamples_REP_WILD_MED_REACTION[2] = pSample_en_US_REP_WILDS_MED_REACTION_3a;
			
			// High Win reaction
			pSamples_REP_WILD_HI_REACTION[0] = pSample_en_US_REP_WILDS_HI_REACTION_1a;
			pSamples_REP_WILD_HI_REACTION[1] = pSample_en_US_REP_WILDS_HI_REACTION_2a;
			pSamples_REP_WILD_HI_REACTION[2] = pSample_en_US_REP_WILDS_HI_REACTION_3a;
			
			// Throws Stacked wilds
			pSamples_REP_WILD_THOWS_WILDS[0] = pSample_RW_MM_THROWS_WILDS_1;
			// The four RW throws-wilds samples, slot i holding take i+1.
			pSamples_REP_WILD_THOWS_WILDS[1] = pSample_RW_MM_THROWS_WILDS_2;
			pSamples_REP_WILD_THOWS_WILDS[2] = pSample_RW_MM_THROWS_WILDS_3;
			pSamples_REP_WILD_THOWS_WILDS[3] = pSample_RW_MM_THROWS_WILDS_4;
			
			// Throws Stacked wilds during FS
			pSamples_REP_WILD_THROWS_FS_WILD[0] = pSample_MM_THROWS_WILDS_DURING_FS_1;
			// The four DURING_FS throws-wilds samples fill their array in order.
			pSamples_REP_WILD_THROWS_FS_WILD[1] = pSample_MM_THROWS_WILDS_DURING_FS_2;
			pSamples_REP_WILD_THROWS_FS_WILD[2] = pSample_MM_THROWS_WILDS_DURING_FS_3;
			pSamples_REP_WILD_THROWS_FS_WILD[3] = pSample_MM_THROWS_WILDS_DURING_FS_4;
			
			// Wilds Land
			pSamples_REP_WILD_LANDS_WILDS[0] = pSample_WILD_LANDS1;
			// Slot i holds WILD_LANDS(i+1).
			pSamples_REP_WILD_LANDS_WILDS[1] = pSample_WILD_LANDS2;
			pSamples_REP_WILD_LANDS_WILDS[2] = pSample_WILD_LANDS3;
			pSamples_REP_WILD_LANDS_WILDS[3] = pSample_WILD_LANDS4;
			
			
			// Choose your spin
			// Spin that Wheel
			pSamples_SPIN_THAT_WHEEL[0] = pSample_en_US_ACTIVATE_WHEEL_1aEdit;
			// Slot 0 holds the sample ending "1aEdit", and slots 1 to 4 hold ACTIVATE_WHEEL 2a to
			// 5a.
			pSamples_SPIN_THAT_WHEEL[1] = pSample_en_US_ACTIVATE_WHEEL_2a;
			pSamples_SPIN_THAT_WHEEL[2] = pSample_en_US_ACTIVATE_WHEEL_3a;
			pSamples_SPIN_THAT_WHEEL[3] = pSample_en_US_ACTIVATE_WHEEL_4a;
			pSamples_SPIN_THAT_WHEEL[4] = pSample_en_US_ACTIVATE_WHEEL_5a;
			
			// Bonus Landing Sounds
			pSamples_BONUS_LANDING[0] = pSample_BONUS_TRIGGER1;
			// All five slots are filled, slot i holding BONUS_TRIGGER(i+1).
			pSamples_BONUS_LANDING[1] = pSample_BONUS_TRIGGER2;
			pSamples_BONUS_LANDING[2] = pSample_BONUS_TRIGGER3;
			pSamples_BONUS_LANDING[3] = pSample_BONUS_TRIGGER4;
			pSamples_BONUS_LANDING[4] = pSample_BONUS_TRIGGER5;
			
			// Jackpot Landing Sounds
			pSamples_JACKPOT_LANDING[1] = pSample_JACKPOT_SYM_REEL_2;
			// The writes start at slot 1. Slot n holds the reel (n+1) sample, and slot 0 stays
			// null.
			pSamples_JACKPOT_LANDING[2] = pSample_JACKPOT_SYM_REEL_3;
			pSamples_JACKPOT_LANDING[3] = pSample_JACKPOT_SYM_REEL_4;
			pSamples_JACKPOT_LANDING[4] = pSample_JACKPOT_SYM_REEL_5;
		
			// SMM Happy Talker Effects
			// SMM with Subsequent Wilds
			pSamples_SMM_SUBSEQUENT[0] = pSample_en_US_SUBSEQUENT_SMM_1a;
			// Holds SUBSEQUENT_SMM 1a, 2a and 3a. The v2 and "b" takes are left out.
			pSamples_SMM_SUBSEQUENT[1] = pSample_en_US_SUBSEQUENT_SMM_2a;
			pSamples_SMM_SUBSEQUENT[2] = pSample_en_US_SUBSEQUENT_SMM_3a;
			
			// Tally Screens
			pSamples_TallySpeeches[0] = pSample_en_US_FS_TALLY_2;
			// Slot i holds FS_TALLY_(i+2), so slot 0 is FS_TALLY_2 and slot 4 is FS_TALLY_6.
			pSamples_TallySpeeches[1] = pSample_en_US_FS_TALLY_3;
			pSamples_TallySpeeches[2] = pSample_en_US_FS_TALLY_4;
			pSamples_TallySpeeches[3] = pSample_en_US_FS_TALLY_5;
			pSamples_TallySpeeches[4] = pSample_en_US_FS_TALLY_6;
			
			// Major Progressive Awarded
			pSamples_MajorProgressiveAwarded[0] = pSample_en_US_MAJOR_JACKPOT_AWARDED_1a;
			// The major array takes 1a, 2a and 2b. The minor array below takes 1a and 2a.
			pSamples_MajorProgressiveAwarded[1] = pSample_en_US_MAJOR_JACKPOT_AWARDED_2a;
			pSamples_MajorProgressiveAwarded[2] = pSample_en_US_MAJOR_JACKPOT_AWARDED_2b;
			
			// Minor Progressive Awarded
			pSamples_MinorProgressiveAwarded[0] = pSample_en_US_MINOR_JACKPOT_AWARDED_1a;
			pSamples_MinorProgressiveAwarded[1] = pSample_en_US_MINOR_JACKPOT_AWARDED_2a;
			
			// Reads the screen coordinate text asset registered under this same name in
			// InitAssetConfigs.
			coordLoader_MCN = GetCoordLoader("CoolNightsMonopolyUnity_ScreenCoords");
			// Reads the math data text asset under its registered name. The two false arguments
			// are passed to GetMathLoader unchanged.
			mathLoader_MCN = GetMathLoader("MonopolyCoolNights96MathData", false, false);
		}
	}
}
