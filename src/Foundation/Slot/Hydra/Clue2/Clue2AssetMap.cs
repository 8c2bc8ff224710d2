/*
 * Registers, then loads, every texture, tile map, animation composition, particle system, font,
 * sound and data text that the Clue2 game uses, and keeps each one in a public field for other
 * code to read. InitAssetConfigs lists the files of one bundle by name and type. InitializeAssets
 * later fetches those same names through the inherited Get helpers, so a renamed asset has to be
 * changed in both methods. InitializeAssets also builds derived structures: help pages as paired
 * texture and rectangle lists, per-symbol tile-map animations, and sound arrays whose indexes line
 * up with each other. The constructor only creates dictionaries that InitializeAssets fills with
 * Add, so a second InitializeAssets run on the same instance would throw on the first duplicate
 * key.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Clue2 {
	public class Clue2AssetMap : AssetMap {
		public static string sCheatFileLocation = "C:\\Cheats\\ClueTwoCheats.txt";
		/// <summary>
		/// Single textures such as this one are reference fields, so they stay null until
		/// InitializeAssets assigns them; reading them earlier yields null.
		/// </summary>
		public PhantomTexture pTexture_BlkBkg;
		public PhantomTexture pTexture_BnsBkg;
		public PhantomTexture pTexture_BSBkg;
		public PhantomTexture pTexture_FSBnsBkg;
		public PhantomTexture pTexture_FSFngPrntBkg;
		public PhantomTexture pTexture_HelpPageBkg;
		public PhantomTexture pTexture_ClueLogo;
		public PhantomTexture pTexture_QuestionMark;
		public PhantomTexture pTexture_Glow;
		public PhantomTexture pTexture_SmallSymbol;
		public PhantomTexture pTexture_ProgressiveWonInfotext;
		/// <summary>
		/// Allocated with five slots in InitializeAssets. Index 0 holds ConservatoryBase, 1
		/// BilliardRoomBase, 2 LibraryBase, 3 KitchenBase and 4 DiningRoomBase. This is the same
		/// room order as keys 1 to 5 of pDict_LandingInverted and pDict_RoomInfotextTileMaps, so
		/// dictionary key k names the same room as array index k - 1; for example, key 3 and index
		/// 2 are both Library.
		/// </summary>
		public PhantomTexture[] pTextures_RoomBackgrounds;
		public PhantomTexture pTexture_LibraryBookWipe;
		public PhantomTexture pTexture_LibraryFullWildSymbol;
		/// <summary>
		/// Allocated with five slots in InitializeAssets, in the order red, yellow, orange, blue,
		/// purple.
		/// </summary>
		public PhantomTexture[] pTexture_BilliardBallTextures;
		public PhantomTexture pTexture_DiningRoomBottle;
		public PhantomTexture pTexture_FreeSpinsAwardedMag;
		public PhantomTexture pTexture_TallyMag;
		public PhantomTexture pTexture_CaseSolvedText;
		public PhantomTexture pTexture_PickemBackground;
		public PhantomTexture pTexture_PickemCard;
		public PhantomTexture pTexture_CardReg;
		public PhantomTexture pTexture_DimOverlay;
		public PhantomTexture pTexture_CaseSolvedCongrats;
		public PhantomTexture pTexture_PickCardLit;
		public PhantomTexture pTexture_CardPickRemainingInfoText;
		public PhantomTexture pTexture_ExtraPicksInfoText;
		/// <summary>
		/// Unlike most arrays here, this one is sized in its initializer, before any load runs.
		/// InitializeAssets fills all five slots with the same "FolderBlank" texture.
		/// </summary>
		public PhantomTexture[] pTextures_Folders = new PhantomTexture[5];
		/// <summary>
		/// Holds 15 slots: five colour groups of three, in the same slot layout as
		/// pTextures_PickemTitles slots 0 to 14. It has no counterpart for title slots 15 to 17, so
		/// indexing it with those values would go out of range.
		/// </summary>
		public PhantomTexture[] pTextures_PickemSolvedImages = new PhantomTexture[15];
		/// <summary>
		/// Holds 18 slots. Slots 0 to 14 are five colour groups of three: yellow, blue, purple,
		/// green and red. Within a group starting at base b, file _01 goes to b, _03 to b + 1 and
		/// _02 to b + 2. For green (b = 9), _01 lands at 9, _03 at 10 and _02 at 11. Slots 15 and
		/// 16 both hold the SuperSleuth texture and slot 17 holds MysteryDetective.
		/// </summary>
		public PhantomTexture[] pTextures_PickemTitles = new PhantomTexture[18];
		/// <summary>
		/// Uses the same 18-slot layout as pTextures_PickemTitles, so one index picks the matching
		/// plain and blued-out title.
		/// </summary>
		public PhantomTexture[] pTextures_PickemBluedOutTitles = new PhantomTexture[18];
		/// <summary>
		/// Uses the same 18-slot layout as the title arrays, so the image at index n belongs with
		/// the title at index n.
		/// </summary>
		public PhantomTexture[] pTextures_PickemImages = new PhantomTexture[18];
		/// <summary>
		/// Uses the same 18-slot layout again; slots 15 and 16 hold the same SuperSleuth blued-out
		/// image.
		/// </summary>
		public PhantomTexture[] pTextures_PickemBluedOutImages = new PhantomTexture[18];

		/// <summary>
		/// Keyed by help page number 1 to 9. Element n of a page's texture list pairs with element
		/// n of that page's list in pDict_HelpPageCoords. Both lists are filled in step, so adding,
		/// removing or reordering an entry in one needs the same change in the other.
		/// </summary>
		public Dictionary<int, PhantomArrayList<PhantomTexture>> pDict_HelpPageTextures;
		/// <summary>
		/// Holds rectangles fetched from pCoords by numeric id. The lists are filled in the same
		/// order as the matching pDict_HelpPageTextures lists.
		/// </summary>
		public Dictionary<int, PhantomArrayList<PhantomRect>> pDict_HelpPageCoords;
		/// <summary>
		/// Keys 1 to 5 hold the inverted Conservatory, Billiard, Library, Kitchen and Dining symbol
		/// textures, in that order. There is no key 0.
		/// </summary>
		public Dictionary<int, PhantomTexture> pDict_LandingInverted;
		/// <summary>
		/// Allocated in InitializeAssets with five slots: Yellow, Blue, Purple, BilliardRoom and
		/// Conservatory folder names, in that order.
		/// </summary>
		public PhantomTexture[] pTextures_FolderNames;
		/// <summary>
		/// Unlike the other dictionaries, this one is created inside InitializeAssets rather than
		/// the constructor. Keys 1 to 5 each map to a tile map built from two names: the shared
		/// "FGCommonInfotext_01" first, then the text for that key's room.
		/// </summary>
		public Dictionary<int, PhantomTileMap> pDict_RoomInfotextTileMaps;

		/// <summary>
		/// Both tile maps are built from five-name lists, listed in the order BilliardRoom,
		/// Library, Kitchen, DiningRoom, DiningRoomCredits; this one uses the "Advance" names and
		/// the next one uses the "PickedWildCardsEnd" names.
		/// </summary>
		public PhantomTileMap pTileMap_FSRoomCards;
		public PhantomTileMap pTileMap_FSUnpickedRoomCards;
		/// <summary>
		/// Both arrays get 28 slots, matching the 28 names in the full-size and small symbol name
		/// lists. Slots 20 to 27 are overwritten after the first fill, and small slot 19 is
		/// replaced by a composition clone.
		/// </summary>
		public AnimatingTileMap[] pAnims_Symbols;
		public AnimatingTileMap[] pAnims_SymbolsSmall;

		/// <summary>
		/// All four fonts come from the "Fonts1" source, each selected by its own name prefix.
		/// </summary>
		public PhantomFont pFont_CommonMeter;
		public PhantomFont pFont_Jackpot;
		public PhantomFont pFont_PicksRemaining;
		public PhantomFont pFont_WinMeter;

		/// <summary>
		/// One field per composition registered in InitAssetConfigs. pAEComp_MagHitAnimFullFirst
		/// and pAEComp_MagHitAnimFullLatter are the only pair taken from one registered file.
		/// InitializeAssets sets five of these compositions to loop.
		/// </summary>
		public AnimatingAEComposition pAEComp_BigWinChasingAnim;
		public AnimatingAEComposition pAEComp_BilliardsWildLandingAnim;
		public AnimatingAEComposition pAEComp_CardGraphicPlacement;
		public AnimatingAEComposition pAEComp_CaseSolvedIntro;
		public AnimatingAEComposition pAEComp_CaseSolvedPlacement;
		public AnimatingAEComposition pAEComp_DiningWildAnim;
		public AnimatingAEComposition pAEComp_FGWildAnim;
		public AnimatingAEComposition pAEComp_FGLandingAnim;
		public AnimatingAEComposition pAEComp_FGWildPickOpeningAnim;
		public AnimatingAEComposition pAEComp_FreeGamesBonusAnim;
		public AnimatingAEComposition pAEComp_FreeGamesWildPickEmIntro;
		public AnimatingAEComposition pAEComp_FreeGamesWildPickEmPlacement;
		public AnimatingAEComposition pAEComp_JackpotTransIn;
		public AnimatingAEComposition pAEComp_KitchenKnifeHitLeftAnim;
		public AnimatingAEComposition pAEComp_KitchenKnifeHitRightAnim;
		public AnimatingAEComposition pAEComp_KitchenKnifeTransAnim;
		public AnimatingAEComposition pAEComp_LastChanceMagGlass;
		public AnimatingAEComposition pAEComp_MagGlassIntroBigWin;
		public AnimatingAEComposition pAEComp_MagGlassIntroWin;
		public AnimatingAEComposition pAEComp_MagGlassIntroBonusAwarded;
		public AnimatingAEComposition pAEComp_MagHitAnimFullFirst;
		public AnimatingAEComposition pAEComp_MagHitAnimFullLatter;
		public AnimatingAEComposition pAEComp_MagHitLooping;
		public AnimatingAEComposition pAEComp_MeterMagGlassGlow;
		public AnimatingAEComposition pAEComp_PickBonusSymbolAnim;
		public AnimatingAEComposition pAEComp_PickCardGlow;
		public AnimatingAEComposition pAEComp_PickCardRevealAnim;
		public AnimatingAEComposition pAEComp_PicksAwardedMagGlass;
		public AnimatingAEComposition pAEComp_SmallCaseFolders;
		public AnimatingAEComposition pAEComp_Sap_Hit;
		public AnimatingAEComposition pAEComp_SmallCaseFoldersMovement;
		public AnimatingAEComposition pAEComp_SmallCaseFoldersPlacement;
		public AnimatingAEComposition pAEComp_WinBoxAnim;

		/// <summary>
		/// Filled by name from the four particle systems registered in InitAssetConfigs.
		/// LiquidPouring and BigWinCoins get extra setup after loading.
		/// </summary>
		public NewPhantomParticleSystem pParticle_BigWinAnim;
		public NewPhantomParticleSystem pParticle_BigWinCoinsAnim;
		public NewPhantomParticleSystem pParticle_LiquidPouring;
		public NewPhantomParticleSystem pParticle_MidBigWinAnim;

		/// <summary>
		/// Sized to five here; a loop in InitializeAssets fills slot i with "SND_PICK_CASESOLVED_"
		/// followed by i + 1.
		/// </summary>
		public PhantomSample[] pSamples_PICK_CASESOLVED = new PhantomSample[5];
		/// <summary>
		/// Intros, Bangups, Stingers and CelebrationBackground each get three slots in
		/// InitializeAssets. Intros slot 0 is set to null, and no CelebrationBackground slot is
		/// ever assigned, so every entry there stays null.
		/// </summary>
		public PhantomSample[] pSamples_Intros;
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample[] pSamples_Stingers;
		public PhantomSample[] pSamples_CelebrationBackground;
		/// <summary>
		/// Slot i holds "SND_PICK_TOPBOX_FOLDERS_ENTER_" with suffix i + 1, for suffixes 1 to 5.
		/// </summary>
		public PhantomSample[] pSamples_PICK_TOPBOX_FOLDERS_ENTER = new PhantomSample[5];
		/// <summary>
		/// Slot i holds "SND_PICK_TOPBOX_TIER_" with suffix i + 1, for suffixes 1 to 5.
		/// </summary>
		public PhantomSample[] pSamples_PICK_TOPBOX_TIER = new PhantomSample[5];
		/// <summary>
		/// Holds the same three "SND_TRIGGER_" samples as pSamples_Trigger, in the same order,
		/// fetched through separate lookups.
		/// </summary>
		public PhantomSample[] pSamples_PICK_TRIGGER = new PhantomSample[3];

		public PhantomSample pSample_bangup_sparkle;
		public PhantomSample pSample_BIGWIN_medium;
		public PhantomSample pSample_BIGWIN_super;
		public PhantomSample pSample_BILLIARD_WILD_2;
		public PhantomSample pSample_BILLIARD_WILD_HIT;
		public PhantomSample pSample_CLUE_AMBIENCE;
		public PhantomSample pSample_CLUE_FREESPINS;
		public PhantomSample pSample_DINING_pour;
		public PhantomSample pSample_DINING_slide;
		public PhantomSample pSample_DINING_tip_down;
		public PhantomSample pSample_DINING_tip_down_2;
		public PhantomSample pSample_DINING_tip_down_3;
		public PhantomSample pSample_DINING_tip_down_4;
		public PhantomSample pSample_DINING_tip_up;
		public PhantomSample pSample_DINING_tip_up_2;
		public PhantomSample pSample_DINING_tip_up_3;
		public PhantomSample pSample_DINING_tip_up_4;
		public PhantomSample pSample_FREESPINS_END;
		public PhantomSample pSample_FREESPINS_TRIGGERED;
		public PhantomSample pSample_FS_magnifying_glass;
		public PhantomSample pSample_FS_PICK_SHUFFLE;
		public PhantomSample pSample_FS_remaining_arrow;
		public PhantomSample pSample_FS_room_transition_next;
		public PhantomSample pSample_FS_wild_folder_hit;
		public PhantomSample pSample_FS_wild_folder_hit_extrasparkle;
		public PhantomSample pSample_KITCHEN_knives;
		/// <summary>
		/// Five slots, holding "SND_LIBRARY_SPARKLE_01" to "_05" in order.
		/// </summary>
		public PhantomSample[] pSamples_LibrarySparkles;
		public PhantomSample pSample_LIBRARY_wild;
		public PhantomSample pSample_PICK_CARD_SELECT;
		public PhantomSample pSample_PICK_CARD_NOMOVE;
		public PhantomSample pSample_C2_SLOT_INTRO;
		public PhantomSample pSample_PICK_END;
		public PhantomSample pSample_PICK_GRID_REVEAL;
		public PhantomSample pSample_PICK_INTRO;
		public PhantomSample pSample_PICK_LOOP;
		public PhantomSample pSample_PICK_MAG_IN;
		public PhantomSample pSample_PICK_MAG_OUT;
		public PhantomSample pSample_PROG_TRIGGER_5_extra2;
		public PhantomSample pSample_reelstop;
		/// <summary>
		/// Five slots, holding "SND_NORVATIX_1" to "_5" in order.
		/// </summary>
		public PhantomSample[] pSamples_NorvaTix;
		public PhantomSample pSample_ROOM_BONUS_TRIGGERED;
		public PhantomSample pSample_TRANSITION_OUT_OF_ROOMS;
		public PhantomSample pSample_TRANSITION_TO_PICK;
		public PhantomSample pSample_TRANSITION_TO_ROOMS;
		public PhantomSample pSample_TRANSITION_TO_RT;
		/// <summary>
		/// Three slots, holding "SND_TRIGGER_1" to "_3"; pSamples_PICK_TRIGGER is loaded from the
		/// same names.
		/// </summary>
		public PhantomSample[] pSamples_Trigger;
		/// <summary>
		/// Keys 1 to 4 hold the L2 to L5 intro samples, so key k lines up with index k of
		/// pSamples_RoomSpinLoops. Loop index 0 (L1) has no intro key.
		/// </summary>
		public Dictionary<int, PhantomSample> pDict_RoomSpinIntros;
		/// <summary>
		/// Index 0 holds "SND_L1", which has no LOOP suffix; indexes 1 to 4 hold the L2 to L5 loop
		/// samples.
		/// </summary>
		public PhantomSample[] pSamples_RoomSpinLoops;
		/// <summary>
		/// Index 0 holds "SND_L1_bangup"; indexes 1 to 4 hold the L2 to L5 BANGUP_LOOP samples.
		/// This gives the same 0 to 4 levels as pSamples_RoomSpinLoops.
		/// </summary>
		public PhantomSample[] pSamples_RoomBangups;

		/// <summary>
		/// Read from the "Clue2HDUnityScreenCoords" text asset. It has to be assigned before the
		/// help-page code calls GetRect on it.
		/// </summary>
		public CoordLoader pCoords;
		/// <summary>
		/// Read from the "ClueTwo96" text asset registered in InitAssetConfigs.
		/// </summary>
		public MathLoader pMaths;

		/// <summary>
		/// Creates four of the five dictionaries up front so InitializeAssets can Add to them
		/// directly. pDict_RoomInfotextTileMaps is the exception and is created in
		/// InitializeAssets.
		/// </summary>
		public Clue2AssetMap(Atlas atlas) : base(atlas) {
			pDict_HelpPageTextures = new Dictionary<int, PhantomArrayList<PhantomTexture>>();
			pDict_HelpPageCoords = new Dictionary<int, PhantomArrayList<PhantomRect>>();
			pDict_LandingInverted = new Dictionary<int, PhantomTexture>();
			pDict_RoomSpinIntros = new Dictionary<int, PhantomSample>();
		}

		/// <summary>
		/// Builds one AssetConfig for the game bundle, registers every file by name and type, and
		/// only then adds the config to assetConfigs, after the base class has added its own
		/// configs. Each name registered here is the key that InitializeAssets uses to look the
		/// asset up.
		/// </summary>
		protected override void InitAssetConfigs() {
			base.InitAssetConfigs();

			// Every file below is registered on this single config for the "Clue2.unity3d" bundle.
			AssetConfig clue2 = new AssetConfig("Clue2.unity3d");

			// Adds JSON file groups by prefix, with the counts 3, 5 and 1 passed as given to the
			// helper.
			AssetMapHelper.AddJsonFilesToAssetConfig(clue2, "Alpha", 3);
			AssetMapHelper.AddJsonFilesToAssetConfig(clue2, "NonAlpha", 5);
			AssetMapHelper.AddJsonFilesToAssetConfig(clue2, "Fonts", 1);

			// Particle systems are registered by bare name with their type; GetNewParticleSystem
			// later uses these same names.
			clue2.AddFileToLoad(new WrappedAssetData("BigWinAnim", typeof(NewPhantomParticleSystem)));
			clue2.AddFileToLoad(new WrappedAssetData("BigWinCoins", typeof(NewPhantomParticleSystem)));
			clue2.AddFileToLoad(new WrappedAssetData("LiquidPouring", typeof(NewPhantomParticleSystem)));
			clue2.AddFileToLoad(new WrappedAssetData("MidBigWinAnim", typeof(NewPhantomParticleSystem)));

			// Each composition is registered with the inherited viewWidth and viewHeight.
			// "MagHitAnimFullAECompData" is registered once but looked up twice in
			// InitializeAssets. "FGLandingAnim_AECompData" is the only name with an underscore
			// before "AECompData", and the lookup has to match it exactly.
			clue2.AddFileToLoad(new WrappedAssetData("BigWinChasingAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("BilliardsWildLandingAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("CardGraphicPlacementAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("CaseSolvedIntroAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("CaseSolvedPlacementAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("DiningWildAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FGWildAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FGLandingAnim_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FGWildPickOpeningAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FreeGamesBonusAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FreeGamesWildPickEmIntroAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("FreeGamesWildPickEmPlacementAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("JackpotTransInAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("KitchenKnifeHitLeftAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("KitchenKnifeHitRightAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("KitchenKnifeTransAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("LastChanceMagGlassAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MagGlassIntroBigWinAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MagGlassIntroWinAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MagGlassIntroBonusAwardedAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MagHitAnimFullAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MagHitLoopingAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("MeterMagGlassGlowAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("PickBonusSymbolAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("PickCardGlowAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("PickCardRevealAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("PicksAwardedMagGlassAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("Sap_HitAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("SmallCaseFoldersAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("SmallCaseFoldersMovementAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("SmallCaseFoldersPlacementAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
			clue2.AddFileToLoad(new WrappedAssetData("WinBoxAnimAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

			// For each audio entry, the first argument is the "SND_" key that GetPhantomSample
			// looks up, and the second is the bare file name. Several of these, such as BANGUP_1,
			// BIGWIN_end and BIGWIN_medium_pick, are read only into the three-slot intro, bangup
			// and stinger arrays.
			clue2.AddFileToLoad(new AssetData("SND_BANGUP_1", "BANGUP_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BANGUP_END", "BANGUP_END", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_bangup_sparkle", "bangup_sparkle", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_end", "BIGWIN_end", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_medium", "BIGWIN_medium", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_medium_LOOP", "BIGWIN_medium_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_medium_pick", "BIGWIN_medium_pick", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_super", "BIGWIN_super", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BIGWIN_super_bangup_LOOP", "BIGWIN_super_bangup_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BILLIARD_WILD_2", "BILLIARD_WILD_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_BILLIARD_WILD_HIT", "BILLIARD_WILD_HIT", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_CLUE_AMBIENCE", "CLUE_AMBIENCE", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_CLUE_FREESPINS", "CLUE_FREESPINS", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_pour", "DINING_pour", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_slide", "DINING_slide", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_down", "DINING_tip_down", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_down_2", "DINING_tip_down_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_down_3", "DINING_tip_down_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_down_4", "DINING_tip_down_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_up", "DINING_tip_up", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_up_2", "DINING_tip_up_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_up_3", "DINING_tip_up_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_DINING_tip_up_4", "DINING_tip_up_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FREESPINS_END", "FREESPINS_END", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FREESPINS_TRIGGERED", "FREESPINS_TRIGGERED", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_magnifying_glass", "FS_magnifying_glass", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_PICK_SHUFFLE", "FS_PICK_SHUFFLE", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_remaining_arrow", "FS_remaining_arrow", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_room_transition_next", "FS_room_transition_next", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_wild_folder_hit", "FS_wild_folder_hit", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_FS_wild_folder_hit_extrasparkle", "FS_wild_folder_hit_extrasparkle", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_KITCHEN_knives", "KITCHEN_knives", AssetType.Audio));
			// The sparkle names use two-digit suffixes and are looked up one by one, not built in
			// a loop.
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_SPARKLE_01", "LIBRARY_SPARKLE_01", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_SPARKLE_02", "LIBRARY_SPARKLE_02", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_SPARKLE_03", "LIBRARY_SPARKLE_03", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_SPARKLE_04", "LIBRARY_SPARKLE_04", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_SPARKLE_05", "LIBRARY_SPARKLE_05", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_LIBRARY_wild", "LIBRARY_wild", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_CARD_SELECT", "PICK_CARD_SELECT", AssetType.Audio));
			// The "_EDIT" variant is read into the field pSample_PICK_CARD_NOMOVE, not a field
			// named after it.
			clue2.AddFileToLoad(new AssetData("SND_PICK_CARD_SELECT_EDIT", "PICK_CARD_SELECT_EDIT", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_C2_SLOT_INTRO", "C2_SLOT_INTRO", AssetType.Audio));
			// These five names must keep the exact suffixes 1 to 5, because InitializeAssets
			// builds them as "SND_PICK_CASESOLVED_" + (i + 1) for i = 0 to 4.
			clue2.AddFileToLoad(new AssetData("SND_PICK_CASESOLVED_1", "PICK_CASESOLVED_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_CASESOLVED_2", "PICK_CASESOLVED_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_CASESOLVED_3", "PICK_CASESOLVED_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_CASESOLVED_4", "PICK_CASESOLVED_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_CASESOLVED_5", "PICK_CASESOLVED_5", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_END", "PICK_END", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_GRID_REVEAL", "PICK_GRID_REVEAL", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_INTRO", "PICK_INTRO", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_LOOP", "PICK_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_MAG_IN", "PICK_MAG_IN", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_MAG_OUT", "PICK_MAG_OUT", AssetType.Audio));
			// These names are also built in a loop, from suffix i + 1, so their numbering must
			// stay 1 to 5 without gaps.
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_FOLDERS_ENTER_1", "PICK_TOPBOX_FOLDERS_ENTER_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_FOLDERS_ENTER_2", "PICK_TOPBOX_FOLDERS_ENTER_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_FOLDERS_ENTER_3", "PICK_TOPBOX_FOLDERS_ENTER_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_FOLDERS_ENTER_4", "PICK_TOPBOX_FOLDERS_ENTER_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_FOLDERS_ENTER_5", "PICK_TOPBOX_FOLDERS_ENTER_5", AssetType.Audio));
			// These are likewise built in a loop from suffix i + 1, numbered 1 to 5.
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_TIER_1", "PICK_TOPBOX_TIER_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_TIER_2", "PICK_TOPBOX_TIER_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_TIER_3", "PICK_TOPBOX_TIER_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_TIER_4", "PICK_TOPBOX_TIER_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PICK_TOPBOX_TIER_5", "PICK_TOPBOX_TIER_5", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_PROG_TRIGGER_5_extra2", "PROG_TRIGGER_5_extra2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_reelstop", "reelstop", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_NORVATIX_1", "NORVATIX_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_NORVATIX_2", "NORVATIX_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_NORVATIX_3", "NORVATIX_3", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_NORVATIX_4", "NORVATIX_4", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_NORVATIX_5", "NORVATIX_5", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_ROOM_BONUS_TRIGGERED", "ROOM_BONUS_TRIGGERED", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRANSITION_OUT_OF_ROOMS", "TRANSITION_OUT_OF_ROOMS", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRANSITION_TO_PICK", "TRANSITION_TO_PICK", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRANSITION_TO_ROOMS", "TRANSITION_TO_ROOMS", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRANSITION_TO_RT", "TRANSITION_TO_RT", AssetType.Audio));
			// These three are looked up twice, once into pSamples_PICK_TRIGGER by a built name and
			// once into pSamples_Trigger by literal names.
			clue2.AddFileToLoad(new AssetData("SND_TRIGGER_1", "TRIGGER_1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRIGGER_2", "TRIGGER_2", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_TRIGGER_3", "TRIGGER_3", AssetType.Audio));
			// L1 is registered with no INTRO or LOOP variant, which is why pDict_RoomSpinIntros
			// starts at L2. Its bangup name is the lowercase "L1_bangup", while L2 to L5 use
			// "BANGUP_LOOP".
			clue2.AddFileToLoad(new AssetData("SND_L1", "L1", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L2_INTRO", "L2_INTRO", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L2_LOOP", "L2_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L3_INTRO", "L3_INTRO", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L3_LOOP", "L3_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L4_INTRO", "L4_INTRO", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L4_LOOP", "L4_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L5_INTRO", "L5_INTRO", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L5_LOOP", "L5_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L1_bangup", "L1_bangup", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L2_BANGUP_LOOP", "L2_BANGUP_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L3_BANGUP_LOOP", "L3_BANGUP_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L4_BANGUP_LOOP", "L4_BANGUP_LOOP", AssetType.Audio));
			clue2.AddFileToLoad(new AssetData("SND_L5_BANGUP_LOOP", "L5_BANGUP_LOOP", AssetType.Audio));
			// Two text assets, read by GetCoordLoader and GetMathLoader under these same names.
			clue2.AddFileToLoad(new AssetData("Clue2HDUnityScreenCoords", AssetType.Text));
			clue2.AddFileToLoad(new AssetData("ClueTwo96", AssetType.Text));

			// The config joins assetConfigs only after all its files are listed, so nothing is
			// registered onto a config already in the list.
			assetConfigs.Add(clue2);
		}

		/// <summary>
		/// Runs the base initialization first, then loads the coordinate and math data, then every
		/// texture, composition, particle system, font, tile map and sample registered above. Along
		/// the way it assembles the nine help pages, the symbol animation arrays and the indexed
		/// sound arrays.
		/// </summary>
		protected override void InitializeAssets() {
			base.InitializeAssets();

			// The coordinate loader must be set before the help-page section, whose GetRect calls
			// would otherwise run on a null pCoords.
			pCoords = GetCoordLoader("Clue2HDUnityScreenCoords");
			// Passes false for both flags, as given.
			pMaths = GetMathLoader("ClueTwo96", false, false);

			// Only the logo texture lookup reads this name.
			string cTextLogo = "ClueLogo";

			// Holds 40 names, in order. Their positions are the fixed indexes used by the
			// iTextIndex constants below. Inserting or removing a name shifts every later index,
			// so the constants would need to change too.
			string[] cTnames_HPage = new string[] {
				"Pg01Headline",	"Pg01Line01" , "Pg01Line02", "Pg01Paylines",
				"Pg02Line02", "Pg02Paylines",
				"Pg03Headline", "Pg03Line01" , "Pg03Line02", "Pg03Line03", "Pg03Line04",
				"Pg04Line01", "Pg04Line02", "Pg04Line03", "Pg04Line04", "Pg04Line05", "Pg04Paylines",
				"Pg05Line01" , "Pg05Line02",
				"Pg06Headline", "Pg06Line01" , "Pg06Line02", "Pg06Line03", "Pg06Line04",
				"Pg07Headline", "Pg07Line01" , "Pg07Line02", "Pg07Line03", "Pg07Line04", "Pg07Line05",
				"Pg08Line01" , "Pg08Line02", "Pg08Line03", "Pg08Line04", "Pg08Line05", "Pg08Line06",
				"Pg09Headline", "Pg09Line01" , "Pg09Line02", "Pg09WinLines"
			};

			// Holds 28 full-size symbol names; slot i of pAnims_Symbols first shows tile i of this
			// map. "DiningSymbol" appears at positions 16, 19 and 20, and positions 20 to 27 are
			// overwritten later with other maps.
			string[] cTnames_HPageFix = new string[] {
				"JackpotSymbol", "ClueSymbol", "YellowSuspectSymbol", "BlueSuspectSymbol", "GreenSuspectSymbol",
				"KnifeSymbol", "WrenchSymbol", "PipeSymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", 
				"ConservatorySymbol", "BilliardSymbol", "LibrarySymbol", "KitchenSymbol", "DiningSymbol",
				"PickBonusSymbol", "FSBonusSymbol", "DiningSymbol", "DiningSymbol",
				"YellowSuspectSymbol", "BlueSuspectSymbol", "GreenSuspectSymbol",
				"AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", 
			};

			// Holds 28 small names in the same slot order as the full-size list; many slots reuse
			// "SmallClueSymbol". Position 19, "FeaturesWild", is replaced later by a composition
			// clone.
			string[] cTnames_HPageFixSmall = new string[] {
				"SmallClueSymbol", "SmallClueSymbol", "SmallYellowSuspectSymbol", "SmallBlueSuspectSymbol", "SmallGreenSuspectSymbol",
				"SmallKnifeSymbol", "SmallWrenchSymbol", "SmallPipeSymbol", "SmallSmallAceSymbol", "SmallKingSymbol", "SmallQueenSymbol", "SmallJackSymbol", 
				"SmallClueSymbol", "SmallClueSymbol",
				"SmallClueSymbol", "SmallClueSymbol", "SmallClueSymbol",
				"SmallClueSymbol", "SmallClueSymbol", "FeaturesWild", "SmallClueSymbol",
				"SmallClueSymbol", "SmallClueSymbol", "SmallClueSymbol",
				"SmallClueSymbol", "SmallClueSymbol", "SmallClueSymbol", "SmallClueSymbol", 
			};

			// Tiles 0 to 3 of this map become symbol slots 24 to 27 in both animation arrays.
			string[] cTnames_HPageFix2 = new string[] {
				"FeaturesAceSymbol", "FeaturesKingSymbol", "FeaturesQueenSymbol", "FeaturesJackSymbol", 
			};

			// Tiles 0 to 2 of this map become symbol slots 21 to 23 in both animation arrays.
			string[] cTnames_HPageFix3 = new string[] {
				"ConsYellowSuspectSymbol", "ConsBlueSuspectSymbol", "ConsGreenSuspectSymbol",
			};

			// Its only tile becomes symbol slot 20 in both animation arrays.
			string[] cTnames_HPageFix4 = new string[] {
				"BilliardWhitePassingSymbol",
			};

			// Each room list starts with the same common text and ends with that room's own text.
			// These five lists are stored under keys 1 to 5 in Conservatory, Billiard, Library,
			// Kitchen, Dining order.
			string[] cTnames_HPageRoomInfotexts = new string[] {"FGCommonInfotext_01", "ConservatoryInfotext"};
			string[] cTnames_HPageRoomInfotexts2 = new string[] {"FGCommonInfotext_01", "BilliardInfotext"};
			string[] cTnames_HPageRoomInfotexts3 = new string[] {"FGCommonInfotext_01", "LibraryInfotext"};
			string[] cTnames_HPageRoomInfotexts4 = new string[] {"FGCommonInfotext_01", "KitchenInfoText"};
			string[] cTnames_HPageRoomInfotexts5 = new string[] {"FGCommonInfotext_01", "DiningRoomInfotext"};

			// Builds pTileMap_FSRoomCards.
			string[] cTnames_HPageMore = new string[] {
				"AdvanceBilliardRoom", "AdvanceLibrary", "AdvanceKitchen", "AdvanceDiningRoom", "AdvanceDiningRoomCredits"
			};
			// Builds pTileMap_FSUnpickedRoomCards.
			string[] cTnames_HPageMore2 = new string[] {
				"PickedWildCardsEndBilliard", "PickedWildCardsEndLibrary", "PickedWildCardsEndKitchen", "PickedWildCardsEndDining", "PickedWildCardsEndDiningCredits"
			};

			pTexture_QuestionMark = GetPhantomTextureFromJSON("QuestionMark");
			pTexture_BlkBkg = GetPhantomTextureFromJSON("BlkBkg");
			pTexture_BnsBkg = GetPhantomTextureFromJSON("BnsBkg");
			pTexture_BSBkg = GetPhantomTextureFromJSON("BSBkg");
			pTexture_FSBnsBkg = GetPhantomTextureFromJSON("FSBnsBkg");
			pTexture_FSFngPrntBkg = GetPhantomTextureFromJSON("FSFngPrntBkg");
			pTexture_HelpPageBkg = GetPhantomTextureFromJSON("HelpPageBkg");
			pTexture_ClueLogo = GetPhantomTextureFromJSON(cTextLogo);
			// The field is filled from "FGCommonInfotext_02", the second common infotext, not from
			// a name matching the field.
			pTexture_ProgressiveWonInfotext = GetPhantomTextureFromJSON("FGCommonInfotext_02");
			pTexture_SmallSymbol = GetPhantomTextureFromJSON("SmallClueSymbol");
			pTexture_FreeSpinsAwardedMag = GetPhantomTextureFromJSON("FreeSpinsAwardedMag");

			//pTextureArray_RoomBkgs
			pTextures_RoomBackgrounds = new PhantomTexture[5];
			// The slot order here sets the room order that the dictionaries keyed 1 to 5 follow.
			pTextures_RoomBackgrounds[0] = GetPhantomTextureFromJSON("ConservatoryBase");
			pTextures_RoomBackgrounds[1] = GetPhantomTextureFromJSON("BilliardRoomBase");
			pTextures_RoomBackgrounds[2] = GetPhantomTextureFromJSON("LibraryBase");
			pTextures_RoomBackgrounds[3] = GetPhantomTextureFromJSON("KitchenBase");
			pTextures_RoomBackgrounds[4] = GetPhantomTextureFromJSON("DiningRoomBase");
			pTexture_LibraryBookWipe = GetPhantomTextureFromJSON("LibraryBookWipe");
			pTexture_LibraryFullWildSymbol = GetPhantomTextureFromJSON("LibraryFullWildSymbol");

			//Ball Textures
			pTexture_BilliardBallTextures = new PhantomTexture[5];
			// Five ball colours in a fixed order: red, yellow, orange, blue, purple.
			pTexture_BilliardBallTextures[0] = GetPhantomTextureFromJSON("BilliardBallRed");
			pTexture_BilliardBallTextures[1] = GetPhantomTextureFromJSON("BilliardBallYellow");
			pTexture_BilliardBallTextures[2] = GetPhantomTextureFromJSON("BilliardBallOrange");
			pTexture_BilliardBallTextures[3] = GetPhantomTextureFromJSON("BilliardBallBlue");
			pTexture_BilliardBallTextures[4] = GetPhantomTextureFromJSON("BilliardBallPurple");

			pTexture_DiningRoomBottle = GetPhantomTextureFromJSON("DiningRoomBottle");

			pTexture_CaseSolvedText = GetPhantomTextureFromJSON("CaseSolvedText");

			// Loads the same "FSFngPrntBkg" name already read into pTexture_FSFngPrntBkg.
			pTexture_PickemBackground = GetPhantomTextureFromJSON("FSFngPrntBkg");

			// The pick card comes from the "WhiteCardBlank" image.
			pTexture_PickemCard = GetPhantomTextureFromJSON("WhiteCardBlank");

			pTexture_CardReg = GetPhantomTextureFromJSON("CardReg");

			pTexture_CaseSolvedCongrats = GetPhantomTextureFromJSON("CaseSolvedCongrats");

			pTexture_DimOverlay = GetPhantomTextureFromJSON("DimOverlay");

			pTexture_PickCardLit = GetPhantomTextureFromJSON("PickCardLit");

			// The field is filled from the "CardsRemaining" name.
			pTexture_CardPickRemainingInfoText = GetPhantomTextureFromJSON("CardsRemaining");

			pTexture_ExtraPicksInfoText = GetPhantomTextureFromJSON("ExtraPicksInfotext");

			// All five folder slots look up the same "FolderBlank" name.
			pTextures_Folders[0] = GetPhantomTextureFromJSON("FolderBlank");
			pTextures_Folders[1] = GetPhantomTextureFromJSON("FolderBlank");
			pTextures_Folders[2] = GetPhantomTextureFromJSON("FolderBlank");
			pTextures_Folders[3] = GetPhantomTextureFromJSON("FolderBlank");
			pTextures_Folders[4] = GetPhantomTextureFromJSON("FolderBlank");

			// Within each colour the assignment order is _01, _02, _03, but the slots are b, b +
			// 2, b + 1. So _02 always sits last in its group of three. For yellow (b = 0),
			// YellowCardTitle_03 ends up at slot 1.
			pTextures_PickemTitles[0] = GetPhantomTextureFromJSON("YellowCardTitle_01");
			pTextures_PickemTitles[2] = GetPhantomTextureFromJSON("YellowCardTitle_02");
			pTextures_PickemTitles[1] = GetPhantomTextureFromJSON("YellowCardTitle_03");
			pTextures_PickemTitles[3] = GetPhantomTextureFromJSON("BlueCardTitle_01");
			pTextures_PickemTitles[5] = GetPhantomTextureFromJSON("BlueCardTitle_02");
			pTextures_PickemTitles[4] = GetPhantomTextureFromJSON("BlueCardTitle_03");
			pTextures_PickemTitles[6] = GetPhantomTextureFromJSON("PurpleCardTitle_01");
			pTextures_PickemTitles[8] = GetPhantomTextureFromJSON("PurpleCardTitle_02");
			pTextures_PickemTitles[7] = GetPhantomTextureFromJSON("PurpleCardTitle_03");
			pTextures_PickemTitles[9] = GetPhantomTextureFromJSON("GreenCardTitle_01");
			pTextures_PickemTitles[11] = GetPhantomTextureFromJSON("GreenCardTitle_02");
			pTextures_PickemTitles[10] = GetPhantomTextureFromJSON("GreenCardTitle_03");
			pTextures_PickemTitles[12] = GetPhantomTextureFromJSON("RedCardTitle_01");
			pTextures_PickemTitles[14] = GetPhantomTextureFromJSON("RedCardTitle_02");
			pTextures_PickemTitles[13] = GetPhantomTextureFromJSON("RedCardTitle_03");
			pTextures_PickemTitles[15] = GetPhantomTextureFromJSON("SuperSleuthTitle");
			pTextures_PickemTitles[16] = GetPhantomTextureFromJSON("SuperSleuthTitle");
			pTextures_PickemTitles[17] = GetPhantomTextureFromJSON("MysteryDetectiveTitle");

			// Same slot pattern as the titles, so blued-out title n replaces plain title n.
			pTextures_PickemBluedOutTitles[0] = GetPhantomTextureFromJSON("YellowCardTitleBluedOut_01");
			pTextures_PickemBluedOutTitles[2] = GetPhantomTextureFromJSON("YellowCardTitleBluedOut_02");
			pTextures_PickemBluedOutTitles[1] = GetPhantomTextureFromJSON("YellowCardTitleBluedOut_03");
			pTextures_PickemBluedOutTitles[3] = GetPhantomTextureFromJSON("BlueCardTitleBluedOut_01");
			pTextures_PickemBluedOutTitles[5] = GetPhantomTextureFromJSON("BlueCardTitleBluedOut_02");
			pTextures_PickemBluedOutTitles[4] = GetPhantomTextureFromJSON("BlueCardTitleBluedOut_03");
			pTextures_PickemBluedOutTitles[6] = GetPhantomTextureFromJSON("PurpleCardTitleBluedOut_01");
			pTextures_PickemBluedOutTitles[8] = GetPhantomTextureFromJSON("PurpleCardTitleBluedOut_02");
			pTextures_PickemBluedOutTitles[7] = GetPhantomTextureFromJSON("PurpleCardTitleBluedOut_03");
			pTextures_PickemBluedOutTitles[9] = GetPhantomTextureFromJSON("GreenCardTitleBluedOut_01");
			pTextures_PickemBluedOutTitles[11] = GetPhantomTextureFromJSON("GreenCardTitleBluedOut_02");
			pTextures_PickemBluedOutTitles[10] = GetPhantomTextureFromJSON("GreenCardTitleBluedOut_03");
			pTextures_PickemBluedOutTitles[12] = GetPhantomTextureFromJSON("RedCardTitleBluedOut_01");
			pTextures_PickemBluedOutTitles[14] = GetPhantomTextureFromJSON("RedCardTitleBluedOut_02");
			pTextures_PickemBluedOutTitles[13] = GetPhantomTextureFromJSON("RedCardTitleBluedOut_03");
			pTextures_PickemBluedOutTitles[15] = GetPhantomTextureFromJSON("SuperSleuthTitleBluedOut");
			pTextures_PickemBluedOutTitles[16] = GetPhantomTextureFromJSON("SuperSleuthTitleBluedOut");
			pTextures_PickemBluedOutTitles[17] = GetPhantomTextureFromJSON("MysteryDetectiveTitleBluedOut");

			// Same slot pattern again. Slot 17 uses the name "MysterDetectiveIMG", which differs
			// from the title's spelling and has to match the asset as it stands.
			pTextures_PickemImages[0] = GetPhantomTextureFromJSON("YellowCardIMG_01");
			pTextures_PickemImages[2] = GetPhantomTextureFromJSON("YellowCardIMG_02");
			pTextures_PickemImages[1] = GetPhantomTextureFromJSON("YellowCardIMG_03");
			pTextures_PickemImages[3] = GetPhantomTextureFromJSON("BlueCardIMG_01");
			pTextures_PickemImages[5] = GetPhantomTextureFromJSON("BlueCardIMG_02");
			pTextures_PickemImages[4] = GetPhantomTextureFromJSON("BlueCardIMG_03");
			pTextures_PickemImages[6] = GetPhantomTextureFromJSON("PurpleCardIMG_01");
			pTextures_PickemImages[8] = GetPhantomTextureFromJSON("PurpleCardIMG_02");
			pTextures_PickemImages[7] = GetPhantomTextureFromJSON("PurpleCardIMG_03");
			pTextures_PickemImages[9] = GetPhantomTextureFromJSON("GreenCardIMG_01");
			pTextures_PickemImages[11] = GetPhantomTextureFromJSON("GreenCardIMG_02");
			pTextures_PickemImages[10] = GetPhantomTextureFromJSON("GreenCardIMG_03");
			pTextures_PickemImages[12] = GetPhantomTextureFromJSON("RedCardIMG_01");
			pTextures_PickemImages[14] = GetPhantomTextureFromJSON("RedCardIMG_02");
			pTextures_PickemImages[13] = GetPhantomTextureFromJSON("RedCardIMG_03");
			pTextures_PickemImages[15] = GetPhantomTextureFromJSON("SuperSleuthIMG");
			pTextures_PickemImages[16] = GetPhantomTextureFromJSON("SuperSleuthIMG");
			pTextures_PickemImages[17] = GetPhantomTextureFromJSON("MysterDetectiveIMG");

			// Blued-out images follow the same slot pattern, with slot 17 named
			// "MysterDetectiveIMGBluedOut".
			pTextures_PickemBluedOutImages[0] = GetPhantomTextureFromJSON("YellowCardIMGBluedOut_01");
			pTextures_PickemBluedOutImages[2] = GetPhantomTextureFromJSON("YellowCardIMGBluedOut_02");
			pTextures_PickemBluedOutImages[1] = GetPhantomTextureFromJSON("YellowCardIMGBluedOut_03");
			pTextures_PickemBluedOutImages[3] = GetPhantomTextureFromJSON("BlueCardIMGBluedOut_01");
			pTextures_PickemBluedOutImages[5] = GetPhantomTextureFromJSON("BlueCardIMGBluedOut_02");
			pTextures_PickemBluedOutImages[4] = GetPhantomTextureFromJSON("BlueCardIMGBluedOut_03");
			pTextures_PickemBluedOutImages[6] = GetPhantomTextureFromJSON("PurpleCardIMGBluedOut_01");
			pTextures_PickemBluedOutImages[8] = GetPhantomTextureFromJSON("PurpleCardIMGBluedOut_02");
			pTextures_PickemBluedOutImages[7] = GetPhantomTextureFromJSON("PurpleCardIMGBluedOut_03");
			pTextures_PickemBluedOutImages[9] = GetPhantomTextureFromJSON("GreenCardIMGBluedOut_01");
			pTextures_PickemBluedOutImages[11] = GetPhantomTextureFromJSON("GreenCardIMGBluedOut_02");
			pTextures_PickemBluedOutImages[10] = GetPhantomTextureFromJSON("GreenCardIMGBluedOut_03");
			pTextures_PickemBluedOutImages[12] = GetPhantomTextureFromJSON("RedCardIMGBluedOut_01");
			pTextures_PickemBluedOutImages[14] = GetPhantomTextureFromJSON("RedCardIMGBluedOut_02");
			pTextures_PickemBluedOutImages[13] = GetPhantomTextureFromJSON("RedCardIMGBluedOut_03");
			pTextures_PickemBluedOutImages[15] = GetPhantomTextureFromJSON("SuperSleuthIMGBluedOut");
			pTextures_PickemBluedOutImages[16] = GetPhantomTextureFromJSON("SuperSleuthIMGBluedOut");
			pTextures_PickemBluedOutImages[17] = GetPhantomTextureFromJSON("MysterDetectiveIMGBluedOut");

			// Only the 15 colour slots exist here, laid out in the same b, b + 2, b + 1 pattern;
			// for blue (b = 3), SolvedBlue_02 goes to 5 and SolvedBlue_03 to 4.
			pTextures_PickemSolvedImages[0] = GetPhantomTextureFromJSON("SolvedYellow_01");
			pTextures_PickemSolvedImages[2] = GetPhantomTextureFromJSON("SolvedYellow_02");
			pTextures_PickemSolvedImages[1] = GetPhantomTextureFromJSON("SolvedYellow_03");
			pTextures_PickemSolvedImages[3] = GetPhantomTextureFromJSON("SolvedBlue_01");
			pTextures_PickemSolvedImages[5] = GetPhantomTextureFromJSON("SolvedBlue_02");
			pTextures_PickemSolvedImages[4] = GetPhantomTextureFromJSON("SolvedBlue_03");
			pTextures_PickemSolvedImages[6] = GetPhantomTextureFromJSON("SolvedPurple_01");
			pTextures_PickemSolvedImages[8] = GetPhantomTextureFromJSON("SolvedPurple_02");
			pTextures_PickemSolvedImages[7] = GetPhantomTextureFromJSON("SolvedPurple_03");
			pTextures_PickemSolvedImages[9] = GetPhantomTextureFromJSON("SolvedGreen_01");
			pTextures_PickemSolvedImages[11] = GetPhantomTextureFromJSON("SolvedGreen_02");
			pTextures_PickemSolvedImages[10] = GetPhantomTextureFromJSON("SolvedGreen_03");
			pTextures_PickemSolvedImages[12] = GetPhantomTextureFromJSON("SolvedRed_01");
			pTextures_PickemSolvedImages[14] = GetPhantomTextureFromJSON("SolvedRed_02");
			pTextures_PickemSolvedImages[13] = GetPhantomTextureFromJSON("SolvedRed_03");

			//Alpha Assets
			PhantomTexture[] pTextureArray_HPage1 = new PhantomTexture[cTnames_HPage.Length];
			// Loads all 40 help-text textures into a local array, position for position with the
			// name list. The help pages below index into it through the constants.
			for (int i = 0; i < pTextureArray_HPage1.Length; i++) {
				pTextureArray_HPage1[i] = GetPhantomTextureFromJSON(cTnames_HPage[i]);
			}
			// Each constant is a position in the help-text name list, and the constant names do
			// not track the page prefixes. H12Line2 = 4 is "Pg02Line02", H2Headline = 6 is
			// "Pg03Headline", H213Line1 = 17 is "Pg05Line01", and H3111WinLines = 39 is
			// "Pg09WinLines".
			int iTextIndex_H1Headline = 0;
			int iTextIndex_H1Line1 = 1;
			int iTextIndex_H1Line2 = 2;
			int iTextIndex_H1Paylines = 3;
			int iTextIndex_H12Line2 = 4;
			int iTextIndex_H12Paylines = 5;
			int iTextIndex_H2Headline = 6;
			int iTextIndex_H2Line1 = 7;
			int iTextIndex_H2Line2 = 8;
			int iTextIndex_H2Line3 = 9;
			int iTextIndex_H2Line4 = 10;
			int iTextIndex_H21Line1 = 11;
			int iTextIndex_H21Line2 = 12;
			int iTextIndex_H21Line3 = 13;
			int iTextIndex_H21Line4 = 14;
			int iTextIndex_H21Line5 = 15;
			int iTextIndex_H21Paylines = 16;
			int iTextIndex_H213Line1 = 17;
			int iTextIndex_H213Line2 = 18;
			int iTextIndex_H3Headline = 19;
			int iTextIndex_H3Line1 = 20;
			int iTextIndex_H3Line2 = 21;
			int iTextIndex_H3Line3 = 22;
			int iTextIndex_H3Line4 = 23;
			int iTextIndex_H31Headline = 24;
			int iTextIndex_H31Line1 = 25;
			int iTextIndex_H31Line2 = 26;
			int iTextIndex_H31Line3 = 27;
			int iTextIndex_H31Line4 = 28;
			int iTextIndex_H31Line5 = 29;
			int iTextIndex_H311Line1 = 30;
			int iTextIndex_H311Line2 = 31;
			int iTextIndex_H311Line3 = 32;
			int iTextIndex_H311Line4 = 33;
			int iTextIndex_H311Line5 = 34;
			int iTextIndex_H311Line6 = 35;
			int iTextIndex_H3111Headline = 36;
			int iTextIndex_H3111Line1 = 37;
			int iTextIndex_H3111Line2 = 38;
			int iTextIndex_H3111WinLines = 39;

			// Keys 1 to 5 follow the room order of pTextures_RoomBackgrounds indexes 0 to 4.
			pDict_LandingInverted.Add(1, GetPhantomTextureFromJSON("ConservatorySymbolInverted"));
			pDict_LandingInverted.Add(2, GetPhantomTextureFromJSON("BilliardSymbolInverted"));
			pDict_LandingInverted.Add(3, GetPhantomTextureFromJSON("LibrarySymbolInverted"));
			pDict_LandingInverted.Add(4, GetPhantomTextureFromJSON("KitchenSymbolInverted"));
			pDict_LandingInverted.Add(5, GetPhantomTextureFromJSON("DiningSymbolInverted"));
			pTexture_Glow = GetPhantomTextureFromJSON("Glow");

			// Page 1 pairs five textures with five rects in order: the logo with rect 48,
			// Pg01Headline with 47, Pg01Line01 with 10, Pg01Paylines with 9 and Pg01Line02 with 8.
			// The list capacity 5 equals the number of entries.
			pDict_HelpPageTextures.Add(1, new PhantomArrayList<PhantomTexture>(5));
			pDict_HelpPageTextures[1].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[1].Add(pTextureArray_HPage1[iTextIndex_H1Headline]);
			pDict_HelpPageTextures[1].Add(pTextureArray_HPage1[iTextIndex_H1Line1]);
			pDict_HelpPageTextures[1].Add(pTextureArray_HPage1[iTextIndex_H1Paylines]);
			pDict_HelpPageTextures[1].Add(pTextureArray_HPage1[iTextIndex_H1Line2]);
			pDict_HelpPageCoords.Add(1, new PhantomArrayList<PhantomRect>(5));
			pDict_HelpPageCoords[1].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[1].Add(pCoords.GetRect(47));
			pDict_HelpPageCoords[1].Add(pCoords.GetRect(10));
			pDict_HelpPageCoords[1].Add(pCoords.GetRect(9));
			pDict_HelpPageCoords[1].Add(pCoords.GetRect(8));

			// Page 2 reuses page 1's headline and first line at the same rects 47 and 10. It swaps
			// in Pg02Paylines at rect 12 and Pg02Line02 at rect 11.
			pDict_HelpPageTextures.Add(2, new PhantomArrayList<PhantomTexture>(5));
			pDict_HelpPageTextures[2].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[2].Add(pTextureArray_HPage1[iTextIndex_H1Headline]);
			pDict_HelpPageTextures[2].Add(pTextureArray_HPage1[iTextIndex_H1Line1]);
			pDict_HelpPageTextures[2].Add(pTextureArray_HPage1[iTextIndex_H12Paylines]);
			pDict_HelpPageTextures[2].Add(pTextureArray_HPage1[iTextIndex_H12Line2]);
			pDict_HelpPageCoords.Add(2, new PhantomArrayList<PhantomRect>(5));
			pDict_HelpPageCoords[2].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[2].Add(pCoords.GetRect(47));
			pDict_HelpPageCoords[2].Add(pCoords.GetRect(10));
			pDict_HelpPageCoords[2].Add(pCoords.GetRect(12));
			pDict_HelpPageCoords[2].Add(pCoords.GetRect(11));

			// Page 3 adds the logo twice, both times at rect 48, so it has seven texture entries
			// and seven rects. It uses Pg03Headline at 17 and its four lines at rects 16 down to
			// 13.
			pDict_HelpPageTextures.Add(3, new PhantomArrayList<PhantomTexture>(7));
			pDict_HelpPageTextures[3].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[3].Add(pTextureArray_HPage1[iTextIndex_H2Headline]);
			pDict_HelpPageTextures[3].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[3].Add(pTextureArray_HPage1[iTextIndex_H2Line1]);
			pDict_HelpPageTextures[3].Add(pTextureArray_HPage1[iTextIndex_H2Line2]);
			pDict_HelpPageTextures[3].Add(pTextureArray_HPage1[iTextIndex_H2Line3]);
			pDict_HelpPageTextures[3].Add(pTextureArray_HPage1[iTextIndex_H2Line4]);
			pDict_HelpPageCoords.Add(3, new PhantomArrayList<PhantomRect>(7));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(17));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(16));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(15));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(14));
			pDict_HelpPageCoords[3].Add(pCoords.GetRect(13));

			// Page 4 reuses Pg03Headline at rect 17, then places Pg04 lines and paylines at rects
			// 23 down to 18. Paylines is third in that run, between Line02 and Line03.
			pDict_HelpPageTextures.Add(4, new PhantomArrayList<PhantomTexture>(8));
			pDict_HelpPageTextures[4].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H2Headline]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Line1]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Line2]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Paylines]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Line3]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Line4]);
			pDict_HelpPageTextures[4].Add(pTextureArray_HPage1[iTextIndex_H21Line5]);
			pDict_HelpPageCoords.Add(4, new PhantomArrayList<PhantomRect>(8));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(17));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(23));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(22));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(21));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(20));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(19));
			pDict_HelpPageCoords[4].Add(pCoords.GetRect(18));

			// Page 5 has four entries: logo, Pg03Headline again at 17, and Pg05Line01 and
			// Pg05Line02 at rects 25 and 24.
			pDict_HelpPageTextures.Add(5, new PhantomArrayList<PhantomTexture>(4));
			pDict_HelpPageTextures[5].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[5].Add(pTextureArray_HPage1[iTextIndex_H2Headline]);
			pDict_HelpPageTextures[5].Add(pTextureArray_HPage1[iTextIndex_H213Line1]);
			pDict_HelpPageTextures[5].Add(pTextureArray_HPage1[iTextIndex_H213Line2]);
			pDict_HelpPageCoords.Add(5, new PhantomArrayList<PhantomRect>(4));
			pDict_HelpPageCoords[5].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[5].Add(pCoords.GetRect(17));
			pDict_HelpPageCoords[5].Add(pCoords.GetRect(25));
			pDict_HelpPageCoords[5].Add(pCoords.GetRect(24));

			// Page 6 has its own headline at rect 30 and four lines at rects 29 down to 26.
			pDict_HelpPageTextures.Add(6, new PhantomArrayList<PhantomTexture>(6));
			pDict_HelpPageTextures[6].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[6].Add(pTextureArray_HPage1[iTextIndex_H3Headline]);
			pDict_HelpPageTextures[6].Add(pTextureArray_HPage1[iTextIndex_H3Line1]);
			pDict_HelpPageTextures[6].Add(pTextureArray_HPage1[iTextIndex_H3Line2]);
			pDict_HelpPageTextures[6].Add(pTextureArray_HPage1[iTextIndex_H3Line3]);
			pDict_HelpPageTextures[6].Add(pTextureArray_HPage1[iTextIndex_H3Line4]);
			pDict_HelpPageCoords.Add(6, new PhantomArrayList<PhantomRect>(6));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(30));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(29));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(28));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(27));
			pDict_HelpPageCoords[6].Add(pCoords.GetRect(26));

			// Page 7 places Pg07Headline at rect 36 and its five lines at rects 35 down to 31.
			pDict_HelpPageTextures.Add(7, new PhantomArrayList<PhantomTexture>(7));
			pDict_HelpPageTextures[7].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Headline]);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Line1]);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Line2]);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Line3]);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Line4]);
			pDict_HelpPageTextures[7].Add(pTextureArray_HPage1[iTextIndex_H31Line5]);
			pDict_HelpPageCoords.Add(7, new PhantomArrayList<PhantomRect>(7));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(36));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(35));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(34));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(33));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(32));
			pDict_HelpPageCoords[7].Add(pCoords.GetRect(31));

			// Page 8 reuses Pg07Headline at rect 36 and places six Pg08 lines at rects 42 down to
			// 37. That makes eight entries, matching the capacity.
			pDict_HelpPageTextures.Add(8, new PhantomArrayList<PhantomTexture>(8));
			pDict_HelpPageTextures[8].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H31Headline]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line1]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line2]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line3]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line4]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line5]);
			pDict_HelpPageTextures[8].Add(pTextureArray_HPage1[iTextIndex_H311Line6]);
			pDict_HelpPageCoords.Add(8, new PhantomArrayList<PhantomRect>(8));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(36));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(42));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(41));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(40));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(39));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(38));
			pDict_HelpPageCoords[8].Add(pCoords.GetRect(37));

			// Page 9 places Pg09WinLines third at rect 44, before Pg09Line02 at rect 43.
			pDict_HelpPageTextures.Add(9, new PhantomArrayList<PhantomTexture>(5));
			pDict_HelpPageTextures[9].Add(pTexture_ClueLogo);
			pDict_HelpPageTextures[9].Add(pTextureArray_HPage1[iTextIndex_H3111Headline]);
			pDict_HelpPageTextures[9].Add(pTextureArray_HPage1[iTextIndex_H3111Line1]);
			pDict_HelpPageTextures[9].Add(pTextureArray_HPage1[iTextIndex_H3111WinLines]);
			pDict_HelpPageTextures[9].Add(pTextureArray_HPage1[iTextIndex_H3111Line2]);
			pDict_HelpPageCoords.Add(9, new PhantomArrayList<PhantomRect>(5));
			pDict_HelpPageCoords[9].Add(pCoords.GetRect(48));
			pDict_HelpPageCoords[9].Add(pCoords.GetRect(46));
			pDict_HelpPageCoords[9].Add(pCoords.GetRect(45));
			pDict_HelpPageCoords[9].Add(pCoords.GetRect(44));
			pDict_HelpPageCoords[9].Add(pCoords.GetRect(43));

			// Each lookup name matches a WrappedAssetData name registered in InitAssetConfigs.
			pAEComp_BigWinChasingAnim = GetAeComposition("BigWinChasingAnimAECompData");
			pAEComp_BilliardsWildLandingAnim = GetAeComposition("BilliardsWildLandingAnimAECompData");
			pAEComp_CardGraphicPlacement = GetAeComposition("CardGraphicPlacementAECompData");
			pAEComp_CaseSolvedIntro = GetAeComposition("CaseSolvedIntroAECompData");
			pAEComp_CaseSolvedPlacement = GetAeComposition("CaseSolvedPlacementAECompData");
			pAEComp_DiningWildAnim = GetAeComposition("DiningWildAnimAECompData");
			// One of five compositions set to loop.
			pAEComp_DiningWildAnim.SetLoopFlag(true);
			pAEComp_FGWildAnim = GetAeComposition("FGWildAnimAECompData");
			pAEComp_FGWildPickOpeningAnim = GetAeComposition("FGWildPickOpeningAnimAECompData");
			pAEComp_FreeGamesBonusAnim = GetAeComposition("FreeGamesBonusAnimAECompData");
			pAEComp_FreeGamesWildPickEmIntro = GetAeComposition("FreeGamesWildPickEmIntroAECompData");
			pAEComp_FreeGamesWildPickEmPlacement = GetAeComposition("FreeGamesWildPickEmPlacementAECompData");
			pAEComp_JackpotTransIn = GetAeComposition("JackpotTransInAECompData");
			pAEComp_KitchenKnifeHitLeftAnim = GetAeComposition("KitchenKnifeHitLeftAnimAECompData");
			pAEComp_KitchenKnifeHitRightAnim = GetAeComposition("KitchenKnifeHitRightAnimAECompData");
			pAEComp_KitchenKnifeTransAnim = GetAeComposition("KitchenKnifeTransAnimAECompData");
			pAEComp_LastChanceMagGlass = GetAeComposition("LastChanceMagGlassAECompData");
			pAEComp_MagGlassIntroBigWin = GetAeComposition("MagGlassIntroBigWinAECompData");
			pAEComp_MagGlassIntroWin = GetAeComposition("MagGlassIntroWinAECompData");
			pAEComp_MagGlassIntroBonusAwarded = GetAeComposition("MagGlassIntroBonusAwardedAECompData");
			// Both fields come from one registered composition. The second is a Clone taken before
			// either frame limit is set. The first then ends at frame 51 and the second starts at
			// frame 52, so together they cover the composition split at that boundary.
			pAEComp_MagHitAnimFullFirst = GetAeComposition("MagHitAnimFullAECompData");
			pAEComp_MagHitAnimFullLatter = GetAeComposition("MagHitAnimFullAECompData").Clone() as AnimatingAEComposition;
			pAEComp_MagHitAnimFullFirst.SetEndFrame(51);
			pAEComp_MagHitAnimFullLatter.SetStartFrame(52);
			// The loop flag is set after the FGWildAnim lookup. The clone stored in
			// pAnims_SymbolsSmall slot 19 is taken later, after this call.
			pAEComp_FGWildAnim.SetLoopFlag(true);
			// FGLandingAnim is loaded without a loop flag.
			pAEComp_FGLandingAnim = GetAeComposition("FGLandingAnim_AECompData");
			pAEComp_MagHitLooping = GetAeComposition("MagHitLoopingAECompData");
			// Looping is switched on for MagHitLooping.
			pAEComp_MagHitLooping.SetLoopFlag(true);
			pAEComp_MeterMagGlassGlow = GetAeComposition("MeterMagGlassGlowAECompData");
			// Looping is switched on for MeterMagGlassGlow.
			pAEComp_MeterMagGlassGlow.SetLoopFlag(true);
			pAEComp_PickBonusSymbolAnim = GetAeComposition("PickBonusSymbolAnimAECompData");
			pAEComp_PickCardGlow = GetAeComposition("PickCardGlowAECompData");
			pAEComp_PickCardRevealAnim = GetAeComposition("PickCardRevealAnimAECompData");
			pAEComp_PicksAwardedMagGlass = GetAeComposition("PicksAwardedMagGlassAECompData");
			pAEComp_SmallCaseFolders = GetAeComposition("SmallCaseFoldersAECompData");
			pAEComp_SmallCaseFoldersMovement = GetAeComposition("SmallCaseFoldersMovementAECompData");
			pAEComp_SmallCaseFoldersPlacement = GetAeComposition("SmallCaseFoldersPlacementAECompData");
			pAEComp_WinBoxAnim = GetAeComposition("WinBoxAnimAECompData");
			pAEComp_Sap_Hit = GetAeComposition("Sap_HitAECompData");
			// Sap_Hit is the fifth composition set to loop.
			pAEComp_Sap_Hit.SetLoopFlag(true);

			//Particle Systems
			pParticle_BigWinAnim = GetNewParticleSystem("BigWinAnim");
			pParticle_BigWinCoinsAnim = GetNewParticleSystem("BigWinCoins");
			pParticle_LiquidPouring = GetNewParticleSystem("LiquidPouring");
			// LiquidPouring is the only particle system given these two extra setup calls.
			pParticle_LiquidPouring.ActivateFullOffset();
			pParticle_LiquidPouring.ActivateNewStyleClipping();
			pParticle_MidBigWinAnim = GetNewParticleSystem("MidBigWinAnim");

			//Font
			pFont_CommonMeter = GetPhantomFont("Fonts1", "CommonMeterFont_");
			// JackpotFont is the only one of the four names without a trailing underscore.
			pFont_Jackpot = GetPhantomFont("Fonts1", "JackpotFont");
			pFont_PicksRemaining = GetPhantomFont("Fonts1", "PicksRemainingFont_");
			pFont_WinMeter = GetPhantomFont("Fonts1", "WinMeterFont_");

			// Sets emissionDuration to 0 on every emitter of BigWinCoins, walking the list by Size
			// and At. No other particle system gets this.
			for (int i = 0; i < pParticle_BigWinCoinsAnim.emitters.Size(); i++) {
				pParticle_BigWinCoinsAnim.emitters.At(i).emissionDuration = 0;
			}

			// Each of these maps is built from its five-name list.
			pTileMap_FSUnpickedRoomCards = GetPhantomTileMap(cTnames_HPageMore2);
			pTileMap_FSRoomCards = GetPhantomTileMap(cTnames_HPageMore);

			// Created here, not in the constructor, so it exists only after this method runs.
			pDict_RoomInfotextTileMaps = new Dictionary<int, PhantomTileMap>();

			// These five maps are local. They survive only through the AnimatingTileMap objects
			// built from them below.
			PhantomTileMap phntmDataContainer_pMap2 = GetPhantomTileMap(cTnames_HPageFix);
			PhantomTileMap phntmDataContainer_pMap2S = GetPhantomTileMap(cTnames_HPageFixSmall);
			PhantomTileMap phntmDataContainer_pMap3 = GetPhantomTileMap(cTnames_HPageFix4);
			PhantomTileMap phntmDataContainer_pMap4 = GetPhantomTileMap(cTnames_HPageFix2);
			PhantomTileMap phntmDataContainer_pMap5 = GetPhantomTileMap(cTnames_HPageFix3);

			// Key k gets the two-name list for room k, from 1 Conservatory to 5 Dining.
			pDict_RoomInfotextTileMaps.Add(1, GetPhantomTileMap(cTnames_HPageRoomInfotexts));
			pDict_RoomInfotextTileMaps.Add(2, GetPhantomTileMap(cTnames_HPageRoomInfotexts2));
			pDict_RoomInfotextTileMaps.Add(3, GetPhantomTileMap(cTnames_HPageRoomInfotexts3));
			pDict_RoomInfotextTileMaps.Add(4, GetPhantomTileMap(cTnames_HPageRoomInfotexts4));
			pDict_RoomInfotextTileMaps.Add(5, GetPhantomTileMap(cTnames_HPageRoomInfotexts5));

			// The 28 slots match the length of both symbol name lists. The loops below index by
			// name position, so a longer list would run past the array.
			pAnims_Symbols = new AnimatingTileMap[28];
			pAnims_SymbolsSmall = new AnimatingTileMap[28];

			// Every slot i starts with tile i of the full-size map, passing i for all three index
			// arguments and the same constant values for the rest.
			for (int i = 0; i < cTnames_HPageFix.Length; i++) {
				pAnims_Symbols[i] = new AnimatingTileMap(
					phntmDataContainer_pMap2, 
					phntmDataContainer_pMap2, 
					i, i, i, 16.0f, false, 0.0f, 0, 0
				);
			}

			// The small array is built the same way from the small-name map.
			for (int i = 0; i < cTnames_HPageFixSmall.Length; i++) {
				pAnims_SymbolsSmall[i] = new AnimatingTileMap(
					phntmDataContainer_pMap2S, 
					phntmDataContainer_pMap2S, 
					i, i, i, 16.0f, false, 0.0f, 0, 0
				);
			}

			// Overwrites slots 20 to 27, so the loop's objects there are discarded. Slot 20 takes
			// the single billiard tile, 21 to 23 take tiles 0 to 2 of the Cons map, and 24 to 27
			// take tiles 0 to 3 of the Features map. For example, slot 25 becomes
			// FeaturesKingSymbol. Slot 19 keeps its DiningSymbol tile.
			pAnims_Symbols[20] = new AnimatingTileMap(phntmDataContainer_pMap3, phntmDataContainer_pMap3, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[24] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[25] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 1, 1, 1, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[26] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 2, 2, 2, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[27] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 3, 3, 3, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[21] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[22] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 1, 1, 1, 16.0f, false, 0.0f, 0, 0);
			pAnims_Symbols[23] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 2, 2, 2, 16.0f, false, 0.0f, 0, 0);

			// The small array gets the same full-size sources for slots 20 to 27 as
			// pAnims_Symbols, not small variants, so those slots match between the two arrays.
			pAnims_SymbolsSmall[20] = new AnimatingTileMap(phntmDataContainer_pMap3, phntmDataContainer_pMap3, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[24] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[25] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 1, 1, 1, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[26] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 2, 2, 2, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[27] = new AnimatingTileMap(phntmDataContainer_pMap4, phntmDataContainer_pMap4, 3, 3, 3, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[21] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[22] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 1, 1, 1, 16.0f, false, 0.0f, 0, 0);
			pAnims_SymbolsSmall[23] = new AnimatingTileMap(phntmDataContainer_pMap5, phntmDataContainer_pMap5, 2, 2, 2, 16.0f, false, 0.0f, 0, 0);

			// Small slot 19 ("FeaturesWild" in the name list) is replaced by a clone of FGWildAnim
			// taken after its loop flag was set. The full-size slot 19 is left as the tile map.
			pAnims_SymbolsSmall[19] = pAEComp_FGWildAnim.Clone();

			//pSourceArray_Intro
			pSamples_Intros = new PhantomSample[3];
			// Slot 0 is explicitly null and slots 1 and 2 share one sample name, so code indexing
			// this array by slot gets no intro for slot 0.
			pSamples_Intros[0] = null;
			pSamples_Intros[1] = GetPhantomSample("SND_BIGWIN_medium_pick");
			pSamples_Intros[2] = GetPhantomSample("SND_BIGWIN_medium_pick");

			//pSourceArray_Bangup
			pSamples_Bangups = new PhantomSample[3];
			// Three bangup slots: BANGUP_1, the medium loop, and the super bangup loop.
			pSamples_Bangups[0] = GetPhantomSample("SND_BANGUP_1");
			pSamples_Bangups[1] = GetPhantomSample("SND_BIGWIN_medium_LOOP");
			pSamples_Bangups[2] = GetPhantomSample("SND_BIGWIN_super_bangup_LOOP");

			//pSourceArray_Stinger
			pSamples_Stingers = new PhantomSample[3];
			// Slots 1 and 2 both use "SND_BIGWIN_end"; the three-slot celebration array allocated
			// after this gets no entries.
			pSamples_Stingers[0] = GetPhantomSample("SND_BANGUP_END");
			pSamples_Stingers[1] = GetPhantomSample("SND_BIGWIN_end");
			pSamples_Stingers[2] = GetPhantomSample("SND_BIGWIN_end");

			//pSourceArray_Celebrate
			pSamples_CelebrationBackground = new PhantomSample[3];

			//Audio
			pSample_bangup_sparkle = GetPhantomSample("SND_bangup_sparkle");
			pSample_BIGWIN_medium = GetPhantomSample("SND_BIGWIN_medium");
			pSample_BIGWIN_super = GetPhantomSample("SND_BIGWIN_super");
			pSample_BILLIARD_WILD_2 = GetPhantomSample("SND_BILLIARD_WILD_2");
			pSample_BILLIARD_WILD_HIT = GetPhantomSample("SND_BILLIARD_WILD_HIT");
			pSample_CLUE_AMBIENCE = GetPhantomSample("SND_CLUE_AMBIENCE");
			pSample_CLUE_FREESPINS = GetPhantomSample("SND_CLUE_FREESPINS");
			pSample_DINING_pour = GetPhantomSample("SND_DINING_pour");
			pSample_DINING_slide = GetPhantomSample("SND_DINING_slide");
			pSample_DINING_tip_down = GetPhantomSample("SND_DINING_tip_down");
			pSample_DINING_tip_down_2 = GetPhantomSample("SND_DINING_tip_down_2");
			pSample_DINING_tip_down_3 = GetPhantomSample("SND_DINING_tip_down_3");
			pSample_DINING_tip_down_4 = GetPhantomSample("SND_DINING_tip_down_4");
			pSample_DINING_tip_up = GetPhantomSample("SND_DINING_tip_up");
			pSample_DINING_tip_up_2 = GetPhantomSample("SND_DINING_tip_up_2");
			pSample_DINING_tip_up_3 = GetPhantomSample("SND_DINING_tip_up_3");
			pSample_DINING_tip_up_4 = GetPhantomSample("SND_DINING_tip_up_4");
			pSample_FREESPINS_END = GetPhantomSample("SND_FREESPINS_END");
			pSample_FREESPINS_TRIGGERED = GetPhantomSample("SND_FREESPINS_TRIGGERED");
			pSample_FS_magnifying_glass = GetPhantomSample("SND_FS_magnifying_glass");
			pSample_FS_PICK_SHUFFLE = GetPhantomSample("SND_FS_PICK_SHUFFLE");
			pSample_FS_remaining_arrow = GetPhantomSample("SND_FS_remaining_arrow");
			pSample_FS_room_transition_next = GetPhantomSample("SND_FS_room_transition_next");
			pSample_FS_wild_folder_hit = GetPhantomSample("SND_FS_wild_folder_hit");
			pSample_FS_wild_folder_hit_extrasparkle = GetPhantomSample("SND_FS_wild_folder_hit_extrasparkle");
			pSample_KITCHEN_knives = GetPhantomSample("SND_KITCHEN_knives");
			// Allocated with five slots and filled from the two-digit sparkle names.
			pSamples_LibrarySparkles = new PhantomSample[5];
			pSamples_LibrarySparkles[0] = GetPhantomSample("SND_LIBRARY_SPARKLE_01");
			pSamples_LibrarySparkles[1] = GetPhantomSample("SND_LIBRARY_SPARKLE_02");
			pSamples_LibrarySparkles[2] = GetPhantomSample("SND_LIBRARY_SPARKLE_03");
			pSamples_LibrarySparkles[3] = GetPhantomSample("SND_LIBRARY_SPARKLE_04");
			pSamples_LibrarySparkles[4] = GetPhantomSample("SND_LIBRARY_SPARKLE_05");
			pSample_LIBRARY_wild = GetPhantomSample("SND_LIBRARY_wild");
			pSample_PICK_CARD_SELECT = GetPhantomSample("SND_PICK_CARD_SELECT");
			// This field is filled from the "_EDIT" sample, not a sample named NOMOVE.
			pSample_PICK_CARD_NOMOVE = GetPhantomSample("SND_PICK_CARD_SELECT_EDIT");
			pSample_C2_SLOT_INTRO = GetPhantomSample("SND_C2_SLOT_INTRO");
			// Builds each name from i + 1; for i = 0 the key is "SND_PICK_CASESOLVED_1" and for i
			// = 4 it is "_5". The bound 5 matches the array's initializer length.
			for (int i = 0; i < 5; i++) {
				pSamples_PICK_CASESOLVED[i] = GetPhantomSample("SND_PICK_CASESOLVED_" + (i + 1));
			}
			pSample_PICK_END = GetPhantomSample("SND_PICK_END");
			pSample_PICK_GRID_REVEAL = GetPhantomSample("SND_PICK_GRID_REVEAL");
			pSample_PICK_INTRO = GetPhantomSample("SND_PICK_INTRO");
			pSample_PICK_LOOP = GetPhantomSample("SND_PICK_LOOP");
			pSample_PICK_MAG_IN = GetPhantomSample("SND_PICK_MAG_IN");
			pSample_PICK_MAG_OUT = GetPhantomSample("SND_PICK_MAG_OUT");
			// Fills the five folder-enter slots by suffix 1 to 5, matching the initializer length
			// 5.
			for (int i = 0; i < 5; i++) {
				pSamples_PICK_TOPBOX_FOLDERS_ENTER[i] = GetPhantomSample("SND_PICK_TOPBOX_FOLDERS_ENTER_" + (i + 1));
			}
			// Fills the five tier slots by suffix 1 to 5.
			for (int i = 0; i < 5; i++) {
				pSamples_PICK_TOPBOX_TIER[i] = GetPhantomSample("SND_PICK_TOPBOX_TIER_" + (i + 1));
			}
			// The bound 3 matches the three-slot initializer and the three registered TRIGGER
			// names.
			for (int i = 0; i < 3; i++) {
				pSamples_PICK_TRIGGER[i] = GetPhantomSample("SND_TRIGGER_" + (i + 1));
			}
			pSample_PROG_TRIGGER_5_extra2 = GetPhantomSample("SND_PROG_TRIGGER_5_extra2");
			pSample_reelstop = GetPhantomSample("SND_reelstop");
			// Allocated with five slots, one per registered NORVATIX sample, in order.
			pSamples_NorvaTix = new PhantomSample[5];
			pSamples_NorvaTix[0] = GetPhantomSample("SND_NORVATIX_1");
			pSamples_NorvaTix[1] = GetPhantomSample("SND_NORVATIX_2");
			pSamples_NorvaTix[2] = GetPhantomSample("SND_NORVATIX_3");
			pSamples_NorvaTix[3] = GetPhantomSample("SND_NORVATIX_4");
			pSamples_NorvaTix[4] = GetPhantomSample("SND_NORVATIX_5");
			pSample_ROOM_BONUS_TRIGGERED = GetPhantomSample("SND_ROOM_BONUS_TRIGGERED");
			pSample_TRANSITION_OUT_OF_ROOMS = GetPhantomSample("SND_TRANSITION_OUT_OF_ROOMS");
			pSample_TRANSITION_TO_PICK = GetPhantomSample("SND_TRANSITION_TO_PICK");
			pSample_TRANSITION_TO_ROOMS = GetPhantomSample("SND_TRANSITION_TO_ROOMS");
			pSample_TRANSITION_TO_RT = GetPhantomSample("SND_TRANSITION_TO_RT");
			// Loads the same three trigger names as the earlier loop, into this separate array.
			pSamples_Trigger = new PhantomSample[3];
			pSamples_Trigger[0] = GetPhantomSample("SND_TRIGGER_1");
			pSamples_Trigger[1] = GetPhantomSample("SND_TRIGGER_2");
			pSamples_Trigger[2] = GetPhantomSample("SND_TRIGGER_3");
			// Level n + 1 sits at index n. L1 uses its single sample at index 0, while L2 to L5
			// use their LOOP samples at 1 to 4.
			pSamples_RoomSpinLoops = new PhantomSample[5];
			pSamples_RoomSpinLoops[0] = GetPhantomSample("SND_L1");
			pSamples_RoomSpinLoops[1] = GetPhantomSample("SND_L2_LOOP");
			pSamples_RoomSpinLoops[2] = GetPhantomSample("SND_L3_LOOP");
			pSamples_RoomSpinLoops[3] = GetPhantomSample("SND_L4_LOOP");
			pSamples_RoomSpinLoops[4] = GetPhantomSample("SND_L5_LOOP");
			// Key k holds the intro for loop index k; for example, key 2 is SND_L3_INTRO, which
			// pairs with SND_L3_LOOP at index 2.
			pDict_RoomSpinIntros.Add(1, GetPhantomSample("SND_L2_INTRO"));
			pDict_RoomSpinIntros.Add(2, GetPhantomSample("SND_L3_INTRO"));
			pDict_RoomSpinIntros.Add(3, GetPhantomSample("SND_L4_INTRO"));
			pDict_RoomSpinIntros.Add(4, GetPhantomSample("SND_L5_INTRO"));
			// Same 0 to 4 level order as pSamples_RoomSpinLoops, with the lowercase L1 bangup at
			// index 0.
			pSamples_RoomBangups = new PhantomSample[5];
			pSamples_RoomBangups[0] = GetPhantomSample("SND_L1_bangup");
			pSamples_RoomBangups[1] = GetPhantomSample("SND_L2_BANGUP_LOOP");
			pSamples_RoomBangups[2] = GetPhantomSample("SND_L3_BANGUP_LOOP");
			pSamples_RoomBangups[3] = GetPhantomSample("SND_L4_BANGUP_LOOP");
			pSamples_RoomBangups[4] = GetPhantomSample("SND_L5_BANGUP_LOOP");

			//Additional Textures
			pTextures_FolderNames = new PhantomTexture[5];
			// Five folder names in a fixed slot order: Yellow, Blue, Purple, BilliardRoom,
			// Conservatory.
			pTextures_FolderNames[0] = GetPhantomTextureFromJSON("FolderName_Yellow");
			pTextures_FolderNames[1] = GetPhantomTextureFromJSON("FolderName_Blue");
			pTextures_FolderNames[2] = GetPhantomTextureFromJSON("FolderName_Purple");
			pTextures_FolderNames[3] = GetPhantomTextureFromJSON("FolderName_BilliardRoom");
			pTextures_FolderNames[4] = GetPhantomTextureFromJSON("FolderName_Conservatory");
		}
	}
}
