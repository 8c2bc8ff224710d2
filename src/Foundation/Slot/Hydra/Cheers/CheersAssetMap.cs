/*
 * Declares and fills the graphics, animations, fonts, sounds, screen coordinates and math data for
 * one slot game. The work is split between two overrides of the AssetMap base. InitAssetConfigs
 * queues files under keys in one AssetConfig. InitializeAssets turns those same keys and generated
 * names back into the public fields that other game code reads. The two passes therefore share
 * names: FontOne1, CheersUnity_ScreenCoords, Cheers96MathData and the SND_ keys must read the same
 * in both places. The private helpers at the end build numbered names such as AlphaAssets1 for
 * files and AwardAll_01 for animation frames.
 */
using RENNOTIA.Foundation.Slot.Hydra.Base;

namespace RENNOTIA.Foundation.Slot.Hydra.Cheers
{
    /// <summary>
    /// Every asset is a public field rather than a property, so callers read and can reassign
    /// assets directly. Reference fields stay null until InitializeAssets assigns them. The sample
    /// arrays with initializers exist from construction, but their slots hold null until
    /// InitializeAssets fills them.
    /// </summary>
    public class CheersAssetMap : AssetMap
    {
        /// <summary>
        /// Built from a fixed 13-entry name list in InitializeAssets. Tile index 0 is WildSymbol
        /// and index 12 is FreeSpinsSymbol, and pAnims_StaticSymbols uses the same index for each
        /// symbol. Reordering that list therefore changes which symbol every static-symbol slot
        /// shows.
        /// </summary>
        public PhantomTileMap pTileMap_BaseSymbols;

        /// <summary>
        /// The tile maps from here on are built from frame names made by CreateStringArrayForAsset.
        /// For example, this one gets the 13 names AwardAll_01 through AwardAll_13, and
        /// pAnim_AwardAll plays frames 0 to 12 of it.
        /// </summary>
        public PhantomTileMap pTileMap_AwardAll;

        public PhantomTileMap pTileMap_BaseInfoText;

        /// <summary>
        /// Holds 75 frames, CliffBonusVideoClip_01 to CliffBonusVideoClip_75.
        /// pAnim_CliffBonusVideoClip runs over indices 0 to 74 at fReelVideoFPS.
        /// </summary>
        public PhantomTileMap pTileMap_CliffBonusVideoClip;

        public PhantomTileMap pTileMap_BonusCardSparkles;

        public PhantomTileMap pTileMap_CreditWheelGlow;

        public PhantomTileMap pTileMap_Denom;

        /// <summary>
        /// Has two frames, TouchToSpin_01 and TouchToSpin_02. The same two names are also loaded as
        /// single textures into pTextures_TouchToSpin, so the art is reachable both as a tile map
        /// and as separate textures.
        /// </summary>
        public PhantomTileMap pTileMap_TouchToSpin;

        public PhantomTileMap pTileMap_BluePaytableGlow;

        /// <summary>
        /// Has four frames. Its last one, BookZoom_04, is also loaded on its own as
        /// pTexture_CliffTally, so renaming that frame breaks both lookups.
        /// </summary>
        public PhantomTileMap pTileMap_BookZoom;

        public PhantomTileMap pTileMap_GreenPaytableGlow;

        public PhantomTileMap pTileMap_Lines;

        public PhantomTileMap pTileMap_TouchToStart;

        public PhantomTileMap pTileMap_BookCredits;

        public PhantomTileMap pTileMap_WheelHit;

        /// <summary>
        /// Holds 13 frames. The first, CoasterPick_01, is also loaded as the single texture
        /// pTexture_CoasterButton.
        /// </summary>
        public PhantomTileMap pTileMap_CoasterPick;

        public PhantomTileMap pTileMap_FreeSpinsHit;

        public PhantomTileMap pTileMap_CreditWheelBurst;

        public PhantomTileMap pTileMap_NormMultiplier;

        /// <summary>
        /// Holds 15 frames. BookPick_01 doubles as pTexture_BookButton, and pAnim_BookPick spans
        /// indices 0 to 14.
        /// </summary>
        public PhantomTileMap pTileMap_BookPick;

        /// <summary>
        /// Holds 37 frames, Wild_01 to Wild_37. It feeds pAnims_StaticSymbols[0], which takes 36 as
        /// the last index of its 0-based range.
        /// </summary>
        public PhantomTileMap pTileMap_Wild;

        public PhantomTileMap pTileMap_Wheel;

        public PhantomTileMap pTileMap_BonusCard;

        public PhantomTileMap pTileMap_WheelMultiplier;

        public PhantomTileMap pTileMap_Coaster;

        public PhantomTileMap pTileMap_NormBonusVideoClip;

        /// <summary>
        /// At 171 frames this is the longest frame list built here, so its names run from
        /// CarlaMultiplierVideoClip_01 through CarlaMultiplierVideoClip_171. Padding adds a zero
        /// only below 10, so three-digit names appear past 99.
        /// </summary>
        public PhantomTileMap pTileMap_CarlaMultiplierVideoClip;

        public PhantomTileMap pTileMap_DianeMultiplierVideoClip;

        public PhantomTileMap pTileMap_WoodyMultiplierVideoClip;

        public PhantomTileMap pTileMap_GroupOneMultiplierVideoClip;

        public PhantomTileMap pTileMap_GroupTwoMultiplierVideoClip;

        /// <summary>
        /// Holds 31 frames, FreeSpins_01 to FreeSpins_31. It drives pAnims_StaticSymbols[12], the
        /// slot that the 13-name symbol list gives to FreeSpinsSymbol.
        /// </summary>
        public PhantomTileMap pTileMap_FreeSpins;

        /// <summary>
        /// These six reel clip tile maps are each wrapped by the pAnim_ field with the same suffix.
        /// All six of those animations run at fReelVideoFPS.
        /// </summary>
        public PhantomTileMap pTileMap_SamReelClip;

        public PhantomTileMap pTileMap_NormReelClip;

        public PhantomTileMap pTileMap_DianeReelClip;

        public PhantomTileMap pTileMap_FrasierReelClip;

        public PhantomTileMap pTileMap_CliffReelClip;

        public PhantomTileMap pTileMap_CarlaReelClip;

        /// <summary>
        /// These are single textures looked up by name in InitializeAssets. For most of them the
        /// lookup name matches the field suffix, but several do not; those are noted beside their
        /// fields.
        /// </summary>
        public PhantomTexture pTexture_NormBackground;

        public PhantomTexture pTexture_CoasterButton;

        public PhantomTexture pTexture_CliffBackground;

        public PhantomTexture pTexture_WheelBackground;

        /// <summary>
        /// Filled from the lookup name BonusWheelBaseFrame, not WheelDropShadow.
        /// </summary>
        public PhantomTexture pTexture_WheelDropShadow;

        public PhantomTexture pTexture_BlueWheelBackground;

        /// <summary>
        /// Filled from the lookup name BonusWheelRespinFrame. It pairs with
        /// pTexture_WheelDropShadow, which comes from the matching Base frame.
        /// </summary>
        public PhantomTexture pTexture_BlueWheelDropShadow;

        public PhantomTexture pTexture_BaseReelplate;

        public PhantomTexture pTexture_FSReelplate;

        /// <summary>
        /// InitializeAssets creates each button array here with four entries, indices 0 to 3. The
        /// back, next and return arrays repeat a single texture in all four entries. The help and
        /// touch-to-spin arrays mix two or three textures.
        /// </summary>
        public PhantomTexture[] pTextures_HelpButton;

        /// <summary>
        /// Holds ten pages, filled from Page1 to Page10. These names are built with plain i + 1 and
        /// get no zero padding, unlike the frame names.
        /// </summary>
        public PhantomTexture[] pTextures_PayglassPage;

        public PhantomTexture[] pTextures_BackButton;

        public PhantomTexture[] pTextures_NextButton;

        public PhantomTexture[] pTextures_ReturnButton;

        /// <summary>
        /// Filled in the order TouchToSpin_01, TouchToSpin_01, TouchToSpin_02, TouchToSpin_01. Only
        /// index 2 holds the second image.
        /// </summary>
        public PhantomTexture[] pTextures_TouchToSpin;

        public PhantomTexture pTexture_BaseDenomMeter;

        /// <summary>
        /// The lookup name is FSInfoText with a capital T, while the field spells it FSInfotext. A
        /// search by field name will not find the asset name.
        /// </summary>
        public PhantomTexture pTexture_FSInfotext;

        public PhantomTexture pTexture_WheelArrowRespin;

        public PhantomTexture pTexture_WheelTally;

        public PhantomTexture pTexture_BaseWinMeter;

        public PhantomTexture pTexture_BigWinMeterGlow;

        public PhantomTexture pTexture_FSTotalBetMeter;

        public PhantomTexture pTexture_FSWinMeter;

        public PhantomTexture pTexture_WheelArrowBase;

        public PhantomTexture pTexture_BaseCreditsMeter;

        public PhantomTexture pTexture_BonusWheelBase;

        public PhantomTexture pTexture_FSCreditsMeter;

        public PhantomTexture pTexture_FSRemainingMeter;

        public PhantomTexture pTexture_ReelFrame;

        public PhantomTexture pTexture_BaseTotalBetMeter;

        public PhantomTexture pTexture_BigWinMeter;

        public PhantomTexture pTexture_NormTally;

        public PhantomTexture pTexture_WheelPatchBase;

        public PhantomTexture pTexture_WheelPatchRespin;

        public PhantomTexture pTexture_BonusWheelRespin;

        public PhantomTexture pTexture_Multiplier;

        public PhantomTexture pTexture_PickABook;

        public PhantomTexture pTexture_BookOneHundred;

        public PhantomTexture pTexture_BookFifty;

        public PhantomTexture pTexture_BookButton;

        public PhantomTexture pTexture_WheelBlinkBonus;

        public PhantomTexture pTexture_BlueWheelPaytable;

        public PhantomTexture pTexture_ReelVideoFrameGrey;

        public PhantomTexture pTexture_Cliff;

        /// <summary>
        /// Filled from BookZoom_04, the last frame of the BookZoom tile map, not from a name
        /// containing CliffTally.
        /// </summary>
        public PhantomTexture pTexture_CliffTally;

        public PhantomTexture pTexture_WheelBlink;

        public PhantomTexture pTexture_WheelTallyVideoFrame;

        public PhantomTexture pTexture_CreditWheelMeter;

        public PhantomTexture pTexture_GreenWheelPaytable;

        public PhantomTexture pTexture_Norm;

        public PhantomTexture pTexture_BonusCardGlow;

        public PhantomTexture pTexture_WoodFrame;

        public PhantomTexture pTexture_FullScreenBonusPay;

        public PhantomTexture pTexture_FSAwardedBackground;

        /// <summary>
        /// The lookup name is FSTally, without the Background suffix.
        /// </summary>
        public PhantomTexture pTexture_FSTallyBackground;

        /// <summary>
        /// The lookup name is Retrigger.
        /// </summary>
        public PhantomTexture pTexture_RetriggerBackground;

        public PhantomTexture pTexture_CreditFrame;

        public PhantomTexture pTexture_SymbolBackground;

        /// <summary>
        /// The first nine fonts, BaseMeter through FSRemaining, are read from the FontOne1 file.
        /// The last four, FSTally through WheelTally, come from FontTwo1. Each font is told apart
        /// by its own glyph-name prefix, such as BaseMeterFont_.
        /// </summary>
        public PhantomFont pFont_BaseMeter;

        public PhantomFont pFont_BaseWinMeter;

        public PhantomFont pFont_BigWinMeter;

        public PhantomFont pFont_BonusMeter;

        public PhantomFont pFont_BonusTally;

        public PhantomFont pFont_CreditFrame;

        public PhantomFont pFont_FSAwarded;

        public PhantomFont pFont_FSMeter;

        public PhantomFont pFont_FSRemaining;

        public PhantomFont pFont_FSTally;

        public PhantomFont pFont_FSWinMeter;

        public PhantomFont pFont_MessageBar;

        public PhantomFont pFont_WheelTally;

        /// <summary>
        /// Holds 13 entries indexed like the 13-name symbol list. Slots 1 to 11 wrap a single tile
        /// of pTileMap_BaseSymbols. Slot 0 is replaced by an animation over pTileMap_Wild, and slot
        /// 12 by one over pTileMap_FreeSpins.
        /// </summary>
        public AnimatingTileMap[] pAnims_StaticSymbols;

        /// <summary>
        /// Each reel clip animation spans its own tile map from index 0 to that map's last frame at
        /// fReelVideoFPS. For this one that is 0 to 81 over SamReelClip_01 to SamReelClip_82.
        /// </summary>
        public AnimatingTileMap pAnim_SamReelClip;

        public AnimatingTileMap pAnim_NormReelClip;

        public AnimatingTileMap pAnim_DianeReelClip;

        public AnimatingTileMap pAnim_FrasierReelClip;

        public AnimatingTileMap pAnim_CliffReelClip;

        public AnimatingTileMap pAnim_CarlaReelClip;

        /// <summary>
        /// Built over two frames at 4 with an extra true argument. pAnim_TouchToSpin is built the
        /// same way at 2.
        /// </summary>
        public AnimatingTileMap pAnim_TouchToStart;

        /// <summary>
        /// The only animation built with fCreditWheelBurstFPS. It spans the six CreditWheelBurst
        /// frames, indices 0 to 5.
        /// </summary>
        public AnimatingTileMap pAnim_CreditWheelBurst;

        public AnimatingTileMap pAnim_TouchToSpin;

        public AnimatingTileMap pAnim_CreditWheelGlow;

        public AnimatingTileMap pAnim_CoasterPick;

        public AnimatingTileMap pAnim_BookPick;

        public AnimatingTileMap pAnim_BookZoom;

        public AnimatingTileMap pAnim_AwardAll;

        public AnimatingTileMap pAnim_NormBonusVideoClip;

        public AnimatingTileMap pAnim_CliffBonusVideoClip;

        public AnimatingTileMap pAnim_DianeMultiplierVideoClip;

        public AnimatingTileMap pAnim_WoodyMultiplierVideoClip;

        public AnimatingTileMap pAnim_GroupOneMultiplierVideoClip;

        public AnimatingTileMap pAnim_GroupTwoMultiplierVideoClip;

        /// <summary>
        /// Each sample field is filled by GetPhantomSample with the key SND_ plus its suffix. For
        /// example, this field uses SND_AwardAll, which InitAssetConfigs queues for the file
        /// AwardAll. A field added here needs its key queued there as well.
        /// </summary>
        public PhantomSample pSample_AnythingThatGoesAround;

        public PhantomSample pSample_AwardAll;

        public PhantomSample pSample_BackInThe1800s;

        public PhantomSample pSample_BackToBusinessAsUsual;

        public PhantomSample pSample_BeforeIWasPayingForIt;

        public PhantomSample pSample_BetterGetGoing;

        /// <summary>
        /// Separate from pSamples_Bonus_Trigger: this one reads the unnumbered SND_Bonus_Trigger
        /// key.
        /// </summary>
        public PhantomSample pSample_Bonus_Trigger;

        /// <summary>
        /// Slots 0, 1 and 2 take SND_Bonus_Trigger_1, _2 and _3. The names are 1-based while the
        /// slots are 0-based.
        /// </summary>
        public PhantomSample[] pSamples_Bonus_Trigger = new PhantomSample[3];

        public PhantomSample pSample_Carla_Clip_04_multiplier;

        public PhantomSample pSample_Carla_Reels_02;

        public PhantomSample pSample_ChaChing;

        public PhantomSample pSample_CHEERS_BANGUP_END;

        public PhantomSample pSample_CHEERS_BANGUP1;

        public PhantomSample pSample_CHEERS_BANGUP2;

        public PhantomSample pSample_CHEERS_BANGUP3;

        public PhantomSample pSample_CHEERS_BANGUP4;

        public PhantomSample pSample_Cheers_Card_Reveal;

        public PhantomSample pSample_Cheers_Coin_In;

        public PhantomSample pSample_Cheers_NEW_Theme_Bangups_Loop;

        /// <summary>
        /// Reads the same key, SND_Cheers_NEW_Theme_Chorus_Start, as
        /// pSample_KeepTheGoddamnBigWinSeparateFromTheFreeSpinsBangups. Each field is looked up
        /// separately, so changing the key on one line does not change the other.
        /// </summary>
        public PhantomSample pSample_Cheers_NEW_Theme_Chorus_Start;

        public PhantomSample pSample_Cheers_NEW_Theme_Chorus_Start_Bangups;

        /// <summary>
        /// Reads the same key as pSample_Cheers_NEW_Theme_Chorus_Start_Bangups,
        /// SND_Cheers_NEW_Theme_Chorus_Start_Bangups, through a separate lookup.
        /// </summary>
        public PhantomSample pSample_Cheers_NEW_Theme_Chorus_Start_Bangups_NotForUseInFreeSpins;

        /// <summary>
        /// Filled from SND_Cheers_Original_Theme_Bangups_End, whose name contains Original where
        /// this field's name does not.
        /// </summary>
        public PhantomSample pSample_Cheers_Theme_Bangups_End;

        public PhantomSample pSample_Cheers_NEW_Theme_End;

        public PhantomSample pSample_Cheers_NEW_Theme_Intro;

        public PhantomSample pSample_Cheers_NEW_Theme_Loop;

        public PhantomSample pSample_CheersIsPlayedBeforeALiveCasinoAudience;

        public PhantomSample pSample_CheersIsPlayedBeforeALiveCasinoAudience2;

        /// <summary>
        /// This has eight slots, filled in InitializeAssets from the eight CHEERS_NORVATIX clips.
        /// Changing the size means changing that fill block too.
        /// </summary>
        public PhantomSample[] pSamples_StoryboardMusic = new PhantomSample[8];

        public PhantomSample pSample_Chorus_Loop;

        public PhantomSample pSample_CLAPPING_6_SEC_AND_FADE;

        public PhantomSample pSample_Click;

        public PhantomSample pSample_Cliff;

        public PhantomSample pSample_Cliff_Bonus_02;

        public PhantomSample pSample_Cliff_Bonus_03;

        public PhantomSample pSample_Cliff_Reels_01;

        public PhantomSample pSample_Cliff_Video;

        public PhantomSample pSample_clink11;

        public PhantomSample pSample_clink15;

        public PhantomSample pSample_clink19;

        public PhantomSample pSample_clink23;

        public PhantomSample pSample_clink27;

        public PhantomSample pSample_clink3;

        public PhantomSample pSample_clink31;

        public PhantomSample pSample_clink35;

        public PhantomSample pSample_clink39;

        public PhantomSample pSample_clink7;

        public PhantomSample pSample_CollectingWheelCredits;

        public PhantomSample pSample_CongratulationsBuyMeABeer;

        public PhantomSample pSample_Crowd_Laughter;

        public PhantomSample pSample_Crowd_Laughter_Short;

        public PhantomSample pSample_CROWD_MEDIUM_1;

        public PhantomSample pSample_Diane_04_multiplier;

        public PhantomSample pSample_Diane_Reels_03;

        public PhantomSample pSample_DidYouKnowThat35Percent;

        public PhantomSample pSample_Frasier_Reels_03;

        public PhantomSample pSample_FreeSpinsAreTheOnlyThingILikeBetter;

        public PhantomSample pSample_FreeSpinsUnstoppable;

        public PhantomSample pSample_Group_multiplier_01;

        public PhantomSample pSample_Group_multiplier_04;

        public PhantomSample pSample_HelloThereGorgeous;

        public PhantomSample pSample_HeyDontMindIfIDo1;

        public PhantomSample pSample_HeyDontMindIfIDo2;

        public PhantomSample pSample_HolyMolyGuacomole;

        public PhantomSample pSample_HP_RATCHET_EVEN;

        public PhantomSample pSample_HP_ROULETTE_WHEEL_EVEN;

        public PhantomSample pSample_IHeardAStudyThatABeerADay;

        public PhantomSample pSample_InsteadOfThoseFreeSpins;

        public PhantomSample pSample_IOnceReadThatWearingSweatpants;

        public PhantomSample pSample_IsThisSeatTaken;

        public PhantomSample pSample_IsThisSeatTaken2;

        public PhantomSample pSample_IsThisSeatTaken3;

        public PhantomSample pSample_ISureDontMindClosingTime;

        public PhantomSample pSample_IThinkThisRoundsOnYou;

        public PhantomSample pSample_ItUsedToBeACommonBelief;

        public PhantomSample pSample_JackPots;

        public PhantomSample pSample_JackpotSetup;

        public PhantomSample pSample_JustGiveThatBabyAQuickSpin;

        public PhantomSample pSample_LastTimeIGaveSomethingThisRound;

        public PhantomSample pSample_LittleWheel;

        public PhantomSample pSample_LongHoursWithAPostalBag;

        public PhantomSample pSample_MapleLeafRag;

        public PhantomSample pSample_NORM;

        public PhantomSample pSample_Norm_Bonus_03;

        public PhantomSample pSample_Norm_Reels_01;

        public PhantomSample pSample_Norm_Video;

        public PhantomSample pSample_OkEasyDoesIt;

        public PhantomSample pSample_PayOutInPints;

        public PhantomSample pSample_PICK_SOUND_1;

        public PhantomSample pSample_PICK_SOUND_2;

        public PhantomSample pSample_PICK_SOUND_3;

        public PhantomSample pSample_PICK_SOUND_4;

        public PhantomSample pSample_PutThatInYourMailbagForLater;

        public PhantomSample pSample_ResearchShows;

        public PhantomSample pSample_Respin;

        public PhantomSample pSample_Sam_Reels_01;

        public PhantomSample pSample_SMM_BANGUP;

        public PhantomSample pSample_TakeThatToTheBank;

        public PhantomSample pSample_TallyEnd;

        public PhantomSample pSample_ThatsALitteSomethingToSaveForLater;

        public PhantomSample pSample_ThatsNotWhatIMeantWhenIAskedForARound;

        public PhantomSample pSample_ThatsWhyPeopleCallMoneyClams;

        public PhantomSample pSample_ThatWheelsGettingFuller;

        public PhantomSample pSample_TheAncientMayans;

        public PhantomSample pSample_TimeForTheFreeSpins;

        public PhantomSample pSample_TimeToGo;

        public PhantomSample pSample_TimeToGoFeelinABitPeckish;

        public PhantomSample pSample_TimeToGoMasWaitingForMeAtTheBuffet;

        public PhantomSample pSample_Wheel_Bonus_Tune;

        public PhantomSample pSample_Wheel_Bonus_Tune_End;

        public PhantomSample pSample_Wheel_Bonus_Tune_End_old;

        public PhantomSample pSample_Wheel_Bonus_Tune_old;

        public PhantomSample pSample_Wheel_Burst;

        /// <summary>
        /// Slots 0 to 2 take SND_Wheel_Trigger_1 to _3. The array size 3 must match that fill block
        /// in InitializeAssets.
        /// </summary>
        public PhantomSample[] pSamples_Wheel_Trigger = new PhantomSample[3];

        public PhantomSample pSample_Wheel_Triggered;

        public PhantomSample pSample_Wheel_WhiteOut;

        public PhantomSample pSample_WheelTriggerGuessItsYourRound;

        public PhantomSample pSample_Woody_01_multiplier;

        /// <summary>
        /// Shares its lookup key with pSample_Cheers_NEW_Theme_Chorus_Start; both are read from
        /// SND_Cheers_NEW_Theme_Chorus_Start.
        /// </summary>
        public PhantomSample pSample_KeepTheGoddamnBigWinSeparateFromTheFreeSpinsBangups;

        /// <summary>
        /// Read from the CheersUnity_ScreenCoords text file, which InitAssetConfigs queues through
        /// AddTextFileToAssetConfig.
        /// </summary>
        public CoordLoader pCoordLoader;

        /// <summary>
        /// Read from the Cheers96MathData text entry, with both boolean options of GetMathLoader
        /// passed as false.
        /// </summary>
        public MathLoader pMathLoader;

        /// <summary>
        /// Passed by value into each reel and bonus video animation when InitializeAssets builds
        /// it. Changing the field afterwards does not alter animations that already exist. Field
        /// initializers run before any base constructor, so the value is already 16 even if
        /// InitializeAssets runs during construction.
        /// </summary>
        public float fReelVideoFPS = 16f;

        /// <summary>
        /// Used only for pAnim_CreditWheelBurst. Like fReelVideoFPS, it is read once when that
        /// animation is built.
        /// </summary>
        public float fCreditWheelBurstFPS = 16f;

        /// <summary>
        /// Hands the atlas to the AssetMap base as its ILoader. Only the cast is done here; the
        /// constructor body adds nothing.
        /// </summary>
        public CheersAssetMap(Atlas atlas)
            : base((ILoader)atlas)
        {
        }

        /// <summary>
        /// Builds the load list. It queues 92 numbered JSON files, one coordinate file, 128 audio
        /// clips and one math file in a single AssetConfig. That config is then added to
        /// assetConfigs. Nothing is read from the files here; InitializeAssets looks them up later
        /// by the same keys.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            // Runs the base set-up before this override adds its own config, so anything the base
            // prepares comes first.
            base.InitAssetConfigs();
            // Every file this game queues goes into this one config, named after the bundle file
            // Cheers.unity3d.
            AssetConfig config = new AssetConfig("Cheers.unity3d");
            // Queues AlphaAssets1 through AlphaAssets21. The numbering starts at 1 with no
            // padding, as AddJsonFilesToAssetConfig builds it. Texture and tile lookups such as
            // GetPhantomTextureFromJSON take names of images, not of these files.
            AddJsonFilesToAssetConfig(config, "AlphaAssets", 21);
            AddJsonFilesToAssetConfig(config, "NonAlphaAssets", 67);
            AddJsonFilesToAssetConfig(config, "ReelPlates", 2);
            // Queues the single file FontOne1, which the first nine GetPhantomFont calls name. The
            // next line does the same for FontTwo1, used by the last four.
            AddJsonFilesToAssetConfig(config, "FontOne", 1);
            AddJsonFilesToAssetConfig(config, "FontTwo", 1);
            // Queues the screen coordinate text under the same name that GetCoordLoader reads in
            // InitializeAssets.
            AddTextFileToAssetConfig(config, "CheersUnity_ScreenCoords");
            // In each audio entry, the first argument is the key that GetPhantomSample later asks
            // for, and the second is the file name without the SND_ prefix.
            config.AddFileToLoad(new AssetData("SND_AnythingThatGoesAround", "AnythingThatGoesAround", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_AwardAll", "AwardAll", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_BackInThe1800s", "BackInThe1800s", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_BackToBusinessAsUsual", "BackToBusinessAsUsual", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_BeforeIWasPayingForIt", "BeforeIWasPayingForIt", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_BetterGetGoing", "BetterGetGoing", AssetType.Audio));
            // The unnumbered Bonus_Trigger and the three numbered variants after it are separate
            // clips. The numbered ones fill pSamples_Bonus_Trigger.
            config.AddFileToLoad(new AssetData("SND_Bonus_Trigger", "Bonus_Trigger", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Bonus_Trigger_1", "Bonus_Trigger_1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Bonus_Trigger_2", "Bonus_Trigger_2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Bonus_Trigger_3", "Bonus_Trigger_3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Carla_Clip_04_multiplier", "Carla_Clip_04_multiplier", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Carla_Reels_02", "Carla_Reels_02", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ChaChing", "ChaChing", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_BANGUP_END", "CHEERS_BANGUP_END", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_BANGUP1", "CHEERS_BANGUP1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_BANGUP2", "CHEERS_BANGUP2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_BANGUP3", "CHEERS_BANGUP3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_BANGUP4", "CHEERS_BANGUP4", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_Card_Reveal", "Cheers_Card_Reveal", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_Coin_In", "Cheers_Coin_In", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_Bangups_Loop", "Cheers_NEW_Theme_Bangups_Loop", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_Chorus_Start", "Cheers_NEW_Theme_Chorus_Start", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_Chorus_Start_Bangups", "Cheers_NEW_Theme_Chorus_Start_Bangups", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_End", "Cheers_NEW_Theme_End", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_Intro", "Cheers_NEW_Theme_Intro", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cheers_NEW_Theme_Loop", "Cheers_NEW_Theme_Loop", AssetType.Audio));
            // The NORVATIX clips are queued here but read only into pSamples_StoryboardMusic.
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX1", "CHEERS_NORVATIX1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX12", "CHEERS_NORVATIX12", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX13", "CHEERS_NORVATIX13", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX14", "CHEERS_NORVATIX14", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX15", "CHEERS_NORVATIX15", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX2", "CHEERS_NORVATIX2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX4", "CHEERS_NORVATIX4", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CHEERS_NORVATIX7", "CHEERS_NORVATIX7", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CheersIsPlayedBeforeALiveCasinoAudience", "CheersIsPlayedBeforeALiveCasinoAudience", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CheersIsPlayedBeforeALiveCasinoAudience2", "CheersIsPlayedBeforeALiveCasinoAudience2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Chorus_Loop", "Chorus_Loop", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CLAPPING_6_SEC_AND_FADE", "CLAPPING_6_SEC_AND_FADE", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Click", "Click", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cliff", "Cliff", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cliff_Bonus_02", "Cliff_Bonus_02", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cliff_Bonus_03", "Cliff_Bonus_03", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cliff_Reels_01", "Cliff_Reels_01", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Cliff_Video", "Cliff_Video", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink11", "clink11", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink15", "clink15", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink19", "clink19", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink23", "clink23", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink27", "clink27", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink3", "clink3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink31", "clink31", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink35", "clink35", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink39", "clink39", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_clink7", "clink7", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CollectingWheelCredits", "CollectingWheelCredits", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CongratulationsBuyMeABeer", "CongratulationsBuyMeABeer", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Crowd_Laughter", "Crowd_Laughter", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Crowd_Laughter_Short", "Crowd_Laughter_Short", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_CROWD_MEDIUM_1", "CROWD_MEDIUM_1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Diane_04_multiplier", "Diane_04_multiplier", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Diane_Reels_03", "Diane_Reels_03", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_DidYouKnowThat35Percent", "DidYouKnowThat35Percent", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Frasier_Reels_03", "Frasier_Reels_03", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_FreeSpinsAreTheOnlyThingILikeBetter", "FreeSpinsAreTheOnlyThingILikeBetter", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_FreeSpinsUnstoppable", "FreeSpinsUnstoppable", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Group_multiplier_01", "Group_multiplier_01", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Group_multiplier_04", "Group_multiplier_04", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HelloThereGorgeous", "HelloThereGorgeous", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HeyDontMindIfIDo1", "HeyDontMindIfIDo1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HeyDontMindIfIDo2", "HeyDontMindIfIDo2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HolyMolyGuacomole", "HolyMolyGuacomole", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HP_RATCHET_EVEN", "HP_RATCHET_EVEN", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_HP_ROULETTE_WHEEL_EVEN", "HP_ROULETTE_WHEEL_EVEN", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IHeardAStudyThatABeerADay", "IHeardAStudyThatABeerADay", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_InsteadOfThoseFreeSpins", "InsteadOfThoseFreeSpins", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IOnceReadThatWearingSweatpants", "IOnceReadThatWearingSweatpants", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IsThisSeatTaken", "IsThisSeatTaken", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IsThisSeatTaken2", "IsThisSeatTaken2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IsThisSeatTaken3", "IsThisSeatTaken3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ISureDontMindClosingTime", "ISureDontMindClosingTime", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_IThinkThisRoundsOnYou", "IThinkThisRoundsOnYou", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ItUsedToBeACommonBelief", "ItUsedToBeACommonBelief", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_JackPots", "JackPots", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_JackpotSetup", "JackpotSetup", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_JustGiveThatBabyAQuickSpin", "JustGiveThatBabyAQuickSpin", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_LastTimeIGaveSomethingThisRound", "LastTimeIGaveSomethingThisRound", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_LittleWheel", "LittleWheel", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_LongHoursWithAPostalBag", "LongHoursWithAPostalBag", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_MapleLeafRag", "MapleLeafRag", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_NORM", "NORM", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Norm_Bonus_03", "Norm_Bonus_03", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Norm_Reels_01", "Norm_Reels_01", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Norm_Video", "Norm_Video", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_OkEasyDoesIt", "OkEasyDoesIt", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PayOutInPints", "PayOutInPints", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PICK_SOUND_1", "PICK_SOUND_1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PICK_SOUND_2", "PICK_SOUND_2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PICK_SOUND_3", "PICK_SOUND_3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PICK_SOUND_4", "PICK_SOUND_4", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_PutThatInYourMailbagForLater", "PutThatInYourMailbagForLater", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ResearchShows", "ResearchShows", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Respin", "Respin", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Sam_Reels_01", "Sam_Reels_01", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_SMM_BANGUP", "SMM_BANGUP", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TakeThatToTheBank", "TakeThatToTheBank", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TallyEnd", "TallyEnd", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ThatsALitteSomethingToSaveForLater", "ThatsALitteSomethingToSaveForLater", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ThatsNotWhatIMeantWhenIAskedForARound", "ThatsNotWhatIMeantWhenIAskedForARound", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ThatsWhyPeopleCallMoneyClams", "ThatsWhyPeopleCallMoneyClams", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_ThatWheelsGettingFuller", "ThatWheelsGettingFuller", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TheAncientMayans", "TheAncientMayans", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TimeForTheFreeSpins", "TimeForTheFreeSpins", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TimeToGo", "TimeToGo", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TimeToGoFeelinABitPeckish", "TimeToGoFeelinABitPeckish", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_TimeToGoMasWaitingForMeAtTheBuffet", "TimeToGoMasWaitingForMeAtTheBuffet", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Bonus_Tune", "Wheel_Bonus_Tune", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Bonus_Tune_End", "Wheel_Bonus_Tune_End", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Bonus_Tune_End_old", "Wheel_Bonus_Tune_End_old", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Bonus_Tune_old", "Wheel_Bonus_Tune_old", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Burst", "Wheel_Burst", AssetType.Audio));
            // These three clips fill pSamples_Wheel_Trigger in InitializeAssets, in order 1, 2, 3
            // into slots 0, 1, 2.
            config.AddFileToLoad(new AssetData("SND_Wheel_Trigger_1", "Wheel_Trigger_1", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Trigger_2", "Wheel_Trigger_2", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Trigger_3", "Wheel_Trigger_3", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_Triggered", "Wheel_Triggered", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Wheel_WhiteOut", "Wheel_WhiteOut", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_WheelTriggerGuessItsYourRound", "WheelTriggerGuessItsYourRound", AssetType.Audio));
            config.AddFileToLoad(new AssetData("SND_Woody_01_multiplier", "Woody_01_multiplier", AssetType.Audio));
            // Queued last among the audio but read into pSample_Cheers_Theme_Bangups_End, a field
            // whose name lacks Original.
            config.AddFileToLoad(new AssetData("SND_Cheers_Original_Theme_Bangups_End", "Cheers_Original_Theme_Bangups_End", AssetType.Audio));
            // This two-argument form gives only a name and a type, and GetMathLoader later uses
            // that name to find the math data.
            config.AddFileToLoad(new AssetData("Cheers96MathData", AssetType.Text));
            // The config is added only after every file has been queued into it.
            assetConfigs.Add(config);
        }

        /// <summary>
        /// Resolves the queued files into fields. It builds the frame-name lists first, then single
        /// textures, the button arrays, tile maps, coordinates, animations, fonts and samples, and
        /// finally the math loader. Tile maps must exist before the animations that wrap them.
        /// pTileMap_BaseSymbols must exist before pAnims_StaticSymbols is filled.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Lets the base resolve its own assets before this game's fields are set.
            base.InitializeAssets();
            // Each call lists the frame names for one tile map, with the count as the second
            // argument. For example, CreateStringArrayForAsset("AwardAll_", 13) gives AwardAll_01
            // up to AwardAll_13. A count larger than the frames the JSON files hold produces names
            // with nothing behind them.
            string[] awardAllFrames = CreateStringArrayForAsset("AwardAll_", 13);
            string[] baseInfoTextFrames = CreateStringArrayForAsset("BaseInfoText_", 4);
            string[] cliffBonusVideoClipFrames = CreateStringArrayForAsset("CliffBonusVideoClip_", 75);
            string[] bonusCardSparklesFrames = CreateStringArrayForAsset("BonusCardSparkles_", 9);
            string[] creditWheelGlowFrames = CreateStringArrayForAsset("CreditWheelGlow_", 16);
            string[] denomFrames = CreateStringArrayForAsset("Denom_", 9);
            string[] touchToSpinFrames = CreateStringArrayForAsset("TouchToSpin_", 2);
            string[] bluePaytableGlowFrames = CreateStringArrayForAsset("BluePaytableGlow_", 7);
            string[] bookZoomFrames = CreateStringArrayForAsset("BookZoom_", 4);
            string[] greenPaytableGlowFrames = CreateStringArrayForAsset("GreenPaytableGlow_", 5);
            string[] linesFrames = CreateStringArrayForAsset("Lines_", 25);
            string[] normBonusVideoClipFrames = CreateStringArrayForAsset("NormBonusVideoClip_", 53);
            string[] touchToStartFrames = CreateStringArrayForAsset("TouchToStart_", 2);
            string[] bookCreditsFrames = CreateStringArrayForAsset("BookCredits_", 16);
            string[] wheelHitFrames = CreateStringArrayForAsset("WheelHit_", 10);
            string[] coasterPickFrames = CreateStringArrayForAsset("CoasterPick_", 13);
            string[] freeSpinsHitFrames = CreateStringArrayForAsset("FreeSpinsHit_", 13);
            string[] creditWheelBurstFrames = CreateStringArrayForAsset("CreditWheelBurst_", 6);
            string[] normMultiplierFrames = CreateStringArrayForAsset("NormMultiplier_", 13);
            string[] bookPickFrames = CreateStringArrayForAsset("BookPick_", 15);
            string[] wildFrames = CreateStringArrayForAsset("Wild_", 37);
            string[] wheelFrames = CreateStringArrayForAsset("Wheel_", 11);
            string[] bonusCardFrames = CreateStringArrayForAsset("BonusCard_", 4);
            string[] wheelMultiplierFrames = CreateStringArrayForAsset("WheelMultiplier_", 16);
            string[] coasterFrames = CreateStringArrayForAsset("Coaster_", 10);
            // With 171 frames, the names pass 99 and GetStringForNumber leaves them unpadded. The
            // list runs CarlaMultiplierVideoClip_01 to _09, then _10 to _99, then _100 to _171.
            string[] carlaMultiplierVideoClipFrames = CreateStringArrayForAsset("CarlaMultiplierVideoClip_", 171);
            string[] dianeMultiplierVideoClipFrames = CreateStringArrayForAsset("DianeMultiplierVideoClip_", 59);
            string[] freeSpinsFrames = CreateStringArrayForAsset("FreeSpins_", 31);
            string[] samReelClipFrames = CreateStringArrayForAsset("SamReelClip_", 82);
            string[] normReelClipFrames = CreateStringArrayForAsset("NormReelClip_", 62);
            string[] dianeReelClipFrames = CreateStringArrayForAsset("DianeReelClip_", 63);
            string[] frasierReelClipFrames = CreateStringArrayForAsset("FrasierReelClip_", 40);
            string[] cliffReelClipFrames = CreateStringArrayForAsset("CliffReelClip_", 63);
            string[] carlaReelClipFrames = CreateStringArrayForAsset("CarlaReelClip_", 135);
            string[] woodyMultiplierVideoClipFrames = CreateStringArrayForAsset("WoodyMultiplierVideoClip_", 57);
            string[] groupTwoMultiplierVideoClipFrames = CreateStringArrayForAsset("GroupTwoMultiplierVideoClip_", 97);
            string[] groupOneMultiplierVideoClipFrames = CreateStringArrayForAsset("GroupOneMultiplierVideoClip_", 72);
            // Each texture is fetched by its name within the queued JSON data. The name need not
            // match the field, as FSInfoText, FSTally and Retrigger below show.
            pTexture_FullScreenBonusPay = GetPhantomTextureFromJSON("FullScreenBonusPay");
            pTexture_BaseDenomMeter = GetPhantomTextureFromJSON("BaseDenomMeter");
            pTexture_FSInfotext = GetPhantomTextureFromJSON("FSInfoText");
            pTexture_WheelArrowRespin = GetPhantomTextureFromJSON("WheelArrowRespin");
            pTexture_WheelTally = GetPhantomTextureFromJSON("WheelTally");
            pTexture_BaseWinMeter = GetPhantomTextureFromJSON("BaseWinMeter");
            pTexture_BigWinMeterGlow = GetPhantomTextureFromJSON("BigWinMeterGlow");
            pTexture_FSTotalBetMeter = GetPhantomTextureFromJSON("FSTotalBetMeter");
            pTexture_FSWinMeter = GetPhantomTextureFromJSON("FSWinMeter");
            pTexture_WheelArrowBase = GetPhantomTextureFromJSON("WheelArrowBase");
            pTexture_BaseCreditsMeter = GetPhantomTextureFromJSON("BaseCreditsMeter");
            pTexture_BonusWheelBase = GetPhantomTextureFromJSON("BonusWheelBase");
            pTexture_FSCreditsMeter = GetPhantomTextureFromJSON("FSCreditsMeter");
            pTexture_FSRemainingMeter = GetPhantomTextureFromJSON("FSRemainingMeter");
            pTexture_ReelFrame = GetPhantomTextureFromJSON("ReelFrame");
            pTexture_BaseTotalBetMeter = GetPhantomTextureFromJSON("BaseTotalBetMeter");
            pTexture_BigWinMeter = GetPhantomTextureFromJSON("BigWinMeter");
            pTexture_NormTally = GetPhantomTextureFromJSON("NormTally");
            pTexture_WheelPatchBase = GetPhantomTextureFromJSON("WheelPatchBase");
            pTexture_WheelPatchRespin = GetPhantomTextureFromJSON("WheelPatchRespin");
            pTexture_BonusWheelRespin = GetPhantomTextureFromJSON("BonusWheelRespin");
            pTexture_Multiplier = GetPhantomTextureFromJSON("Multiplier");
            pTexture_PickABook = GetPhantomTextureFromJSON("PickABook");
            pTexture_BookOneHundred = GetPhantomTextureFromJSON("BookOneHundred");
            pTexture_BookFifty = GetPhantomTextureFromJSON("BookFifty");
            pTexture_WheelBlinkBonus = GetPhantomTextureFromJSON("WheelBlinkBonus");
            pTexture_BlueWheelPaytable = GetPhantomTextureFromJSON("BlueWheelPaytable");
            pTexture_WoodFrame = GetPhantomTextureFromJSON("WoodFrame");
            pTexture_ReelVideoFrameGrey = GetPhantomTextureFromJSON("ReelVideoFrameGrey");
            pTexture_Cliff = GetPhantomTextureFromJSON("Cliff");
            pTexture_WheelBlink = GetPhantomTextureFromJSON("WheelBlink");
            pTexture_WheelTallyVideoFrame = GetPhantomTextureFromJSON("WheelTallyVideoFrame");
            pTexture_CreditWheelMeter = GetPhantomTextureFromJSON("CreditWheelMeter");
            pTexture_GreenWheelPaytable = GetPhantomTextureFromJSON("GreenWheelPaytable");
            pTexture_Norm = GetPhantomTextureFromJSON("Norm");
            pTexture_BonusCardGlow = GetPhantomTextureFromJSON("BonusCardGlow");
            pTexture_FSAwardedBackground = GetPhantomTextureFromJSON("FSAwardedBackground");
            pTexture_FSTallyBackground = GetPhantomTextureFromJSON("FSTally");
            pTexture_RetriggerBackground = GetPhantomTextureFromJSON("Retrigger");
            pTexture_CreditFrame = GetPhantomTextureFromJSON("CreditFrame");
            pTexture_SymbolBackground = GetPhantomTextureFromJSON("SymbolBackground");
            // Buttons reuse the first frame of their animation, CoasterPick_01 and BookPick_01, as
            // a still image.
            pTexture_CoasterButton = GetPhantomTextureFromJSON("CoasterPick_01");
            pTexture_BookButton = GetPhantomTextureFromJSON("BookPick_01");
            // The cliff tally still is the last zoom frame. BookZoom_04 is the fourth of the four
            // names built for pTileMap_BookZoom.
            pTexture_CliffTally = GetPhantomTextureFromJSON("BookZoom_04");
            // The order of this list fixes the tile indices. WildSymbol is index 0 and
            // FreeSpinsSymbol is index 12, and those two slots are later replaced with animations.
            // Moving an entry shifts every static symbol from that point on.
            string[] names = new string[13]
            {
            "WildSymbol",
            "SamSymbol",
            "DianeSymbol",
            "FrasierSymbol",
            "CarlaSymbol",
            "CliffSymbol",
            "NormSymbol",
            "AceSymbol",
            "KingSymbol",
            "QueenSymbol",
            "JackSymbol",
            "WheelSymbol",
            "FreeSpinsSymbol"
            };
            pTexture_NormBackground = GetPhantomTextureFromJSON("NormBackground");
            pTexture_CliffBackground = GetPhantomTextureFromJSON("CliffBackground");
            pTexture_WheelBackground = GetPhantomTextureFromJSON("WheelBackground");
            // Both drop shadows are read from frame images, BonusWheelBaseFrame and
            // BonusWheelRespinFrame, not from names containing DropShadow.
            pTexture_WheelDropShadow = GetPhantomTextureFromJSON("BonusWheelBaseFrame");
            pTexture_BlueWheelBackground = GetPhantomTextureFromJSON("BlueWheelBackground");
            pTexture_BlueWheelDropShadow = GetPhantomTextureFromJSON("BonusWheelRespinFrame");
            pTexture_BaseReelplate = GetPhantomTextureFromJSON("BaseReelPlate");
            pTexture_FSReelplate = GetPhantomTextureFromJSON("FSReelPlate");
            // The array has ten slots for Page1 to Page10. Changing the page count means changing
            // both the array size and the loop bound.
            pTextures_PayglassPage = new PhantomTexture[10];
            for (int i = 0; i < 10; i++)
            {
                // Adds 1 to the 0-based index with no padding, so slot 0 gets Page1 and slot 9
                // gets Page10.
                pTextures_PayglassPage[i] = GetPhantomTextureFromJSON("Page" + (i + 1));
            }
            // Every slot of the back button array holds the same BackButton image. The next and
            // return arrays below are filled the same way.
            pTextures_BackButton = new PhantomTexture[4];
            for (int j = 0; j < 4; j++)
            {
                pTextures_BackButton[j] = GetPhantomTextureFromJSON("BackButton");
            }
            pTextures_HelpButton = new PhantomTexture[4];
            // Slots 0 and 1 both use HelpButton_01. Slots 2 and 3 use _02 and _03, so code
            // indexing slot 1 sees the same image as slot 0.
            pTextures_HelpButton[0] = GetPhantomTextureFromJSON("HelpButton_01");
            pTextures_HelpButton[1] = GetPhantomTextureFromJSON("HelpButton_01");
            pTextures_HelpButton[2] = GetPhantomTextureFromJSON("HelpButton_02");
            pTextures_HelpButton[3] = GetPhantomTextureFromJSON("HelpButton_03");
            pTextures_NextButton = new PhantomTexture[4];
            for (int k = 0; k < 4; k++)
            {
                pTextures_NextButton[k] = GetPhantomTextureFromJSON("NextButton");
            }
            pTextures_ReturnButton = new PhantomTexture[4];
            for (int l = 0; l < 4; l++)
            {
                pTextures_ReturnButton[l] = GetPhantomTextureFromJSON("ReturnToGameButton");
            }
            pTextures_TouchToSpin = new PhantomTexture[4];
            // Only slot 2 uses TouchToSpin_02. The other three slots repeat TouchToSpin_01.
            pTextures_TouchToSpin[0] = GetPhantomTextureFromJSON("TouchToSpin_01");
            pTextures_TouchToSpin[1] = GetPhantomTextureFromJSON("TouchToSpin_01");
            pTextures_TouchToSpin[2] = GetPhantomTextureFromJSON("TouchToSpin_02");
            pTextures_TouchToSpin[3] = GetPhantomTextureFromJSON("TouchToSpin_01");
            // The symbol tile map is built from the 13 literal names rather than from a generated
            // frame list. Every other tile map here comes from a frame array made above.
            pTileMap_BaseSymbols = GetPhantomTileMap(names);
            pTileMap_AwardAll = GetPhantomTileMap(awardAllFrames);
            pTileMap_BaseInfoText = GetPhantomTileMap(baseInfoTextFrames);
            pTileMap_CliffBonusVideoClip = GetPhantomTileMap(cliffBonusVideoClipFrames);
            pTileMap_BonusCardSparkles = GetPhantomTileMap(bonusCardSparklesFrames);
            pTileMap_CreditWheelGlow = GetPhantomTileMap(creditWheelGlowFrames);
            pTileMap_Denom = GetPhantomTileMap(denomFrames);
            pTileMap_TouchToSpin = GetPhantomTileMap(touchToSpinFrames);
            pTileMap_BluePaytableGlow = GetPhantomTileMap(bluePaytableGlowFrames);
            pTileMap_BookZoom = GetPhantomTileMap(bookZoomFrames);
            pTileMap_GreenPaytableGlow = GetPhantomTileMap(greenPaytableGlowFrames);
            pTileMap_Lines = GetPhantomTileMap(linesFrames);
            pTileMap_NormBonusVideoClip = GetPhantomTileMap(normBonusVideoClipFrames);
            pTileMap_TouchToStart = GetPhantomTileMap(touchToStartFrames);
            pTileMap_BookCredits = GetPhantomTileMap(bookCreditsFrames);
            pTileMap_WheelHit = GetPhantomTileMap(wheelHitFrames);
            pTileMap_CoasterPick = GetPhantomTileMap(coasterPickFrames);
            pTileMap_FreeSpinsHit = GetPhantomTileMap(freeSpinsHitFrames);
            pTileMap_CreditWheelBurst = GetPhantomTileMap(creditWheelBurstFrames);
            pTileMap_NormMultiplier = GetPhantomTileMap(normMultiplierFrames);
            pTileMap_BookPick = GetPhantomTileMap(bookPickFrames);
            pTileMap_Wild = GetPhantomTileMap(wildFrames);
            pTileMap_Wheel = GetPhantomTileMap(wheelFrames);
            pTileMap_BonusCard = GetPhantomTileMap(bonusCardFrames);
            pTileMap_WheelMultiplier = GetPhantomTileMap(wheelMultiplierFrames);
            pTileMap_Coaster = GetPhantomTileMap(coasterFrames);
            pTileMap_CarlaMultiplierVideoClip = GetPhantomTileMap(carlaMultiplierVideoClipFrames);
            pTileMap_DianeMultiplierVideoClip = GetPhantomTileMap(dianeMultiplierVideoClipFrames);
            pTileMap_FreeSpins = GetPhantomTileMap(freeSpinsFrames);
            pTileMap_SamReelClip = GetPhantomTileMap(samReelClipFrames);
            pTileMap_NormReelClip = GetPhantomTileMap(normReelClipFrames);
            pTileMap_DianeReelClip = GetPhantomTileMap(dianeReelClipFrames);
            pTileMap_FrasierReelClip = GetPhantomTileMap(frasierReelClipFrames);
            pTileMap_CliffReelClip = GetPhantomTileMap(cliffReelClipFrames);
            pTileMap_CarlaReelClip = GetPhantomTileMap(carlaReelClipFrames);
            pTileMap_WoodyMultiplierVideoClip = GetPhantomTileMap(woodyMultiplierVideoClipFrames);
            pTileMap_GroupOneMultiplierVideoClip = GetPhantomTileMap(groupOneMultiplierVideoClipFrames);
            pTileMap_GroupTwoMultiplierVideoClip = GetPhantomTileMap(groupTwoMultiplierVideoClipFrames);
            // Reads the coordinate text queued in InitAssetConfigs under the same name.
            pCoordLoader = GetCoordLoader("CheersUnity_ScreenCoords");
            // The loop gives all 13 slots a single-tile entry first, with tile index m and a null
            // second tile map. The two lines after it then overwrite slots 12 and 0. They must run
            // after the loop, or the loop would replace them with still tiles.
            pAnims_StaticSymbols = new AnimatingTileMap[13];
            for (int m = 0; m < 13; m++)
            {
                pAnims_StaticSymbols[m] = new AnimatingTileMap(pTileMap_BaseSymbols, (PhantomTileMap)null, m, 0, 0, 16f);
            }
            // Slot 12 animates pTileMap_FreeSpins, and 30 is the last 0-based index of its 31
            // frames.
            pAnims_StaticSymbols[12] = new AnimatingTileMap(pTileMap_FreeSpins, pTileMap_FreeSpins, 0, 0, 30, 16f);
            // Slot 0 animates pTileMap_Wild, and 36 is the last 0-based index of its 37 frames.
            pAnims_StaticSymbols[0] = new AnimatingTileMap(pTileMap_Wild, pTileMap_Wild, 0, 0, 36, 16f);
            // The range 0 to 81 covers the 82 names built for this tile map: index 0 is
            // SamReelClip_01 and index 81 is SamReelClip_82. The reel clip lines below pair each
            // tile map with a range of the same kind.
            pAnim_SamReelClip = new AnimatingTileMap(pTileMap_SamReelClip, 0, 81, fReelVideoFPS);
            pAnim_NormReelClip = new AnimatingTileMap(pTileMap_NormReelClip, 0, 61, fReelVideoFPS);
            pAnim_DianeReelClip = new AnimatingTileMap(pTileMap_DianeReelClip, 0, 62, fReelVideoFPS);
            pAnim_FrasierReelClip = new AnimatingTileMap(pTileMap_FrasierReelClip, 0, 39, fReelVideoFPS);
            pAnim_CliffReelClip = new AnimatingTileMap(pTileMap_CliffReelClip, 0, 62, fReelVideoFPS);
            pAnim_CarlaReelClip = new AnimatingTileMap(pTileMap_CarlaReelClip, 0, 134, fReelVideoFPS);
            pAnim_NormBonusVideoClip = new AnimatingTileMap(pTileMap_NormBonusVideoClip, 0, 52, fReelVideoFPS);
            pAnim_CliffBonusVideoClip = new AnimatingTileMap(pTileMap_CliffBonusVideoClip, 0, 74, fReelVideoFPS);
            pAnim_DianeMultiplierVideoClip = new AnimatingTileMap(pTileMap_DianeMultiplierVideoClip, 0, 58, fReelVideoFPS);
            pAnim_WoodyMultiplierVideoClip = new AnimatingTileMap(pTileMap_WoodyMultiplierVideoClip, 0, 55, fReelVideoFPS);
            pAnim_GroupOneMultiplierVideoClip = new AnimatingTileMap(pTileMap_GroupOneMultiplierVideoClip, 0, 71, fReelVideoFPS);
            pAnim_GroupTwoMultiplierVideoClip = new AnimatingTileMap(pTileMap_GroupTwoMultiplierVideoClip, 0, 96, fReelVideoFPS);
            // The two-frame prompt spans indices 0 to 1 at 4 and passes true as a final argument.
            // The touch-to-spin line below is built the same way at 2.
            pAnim_TouchToStart = new AnimatingTileMap(pTileMap_TouchToStart, 0, 1, 4f, true);
            // Spans the six burst frames at fCreditWheelBurstFPS rather than the reel video rate.
            pAnim_CreditWheelBurst = new AnimatingTileMap(pTileMap_CreditWheelBurst, 0, 5, fCreditWheelBurstFPS);
            pAnim_TouchToSpin = new AnimatingTileMap(pTileMap_TouchToSpin, 0, 1, 2f, true);
            pAnim_CreditWheelGlow = new AnimatingTileMap(pTileMap_CreditWheelGlow, 0, 15, 16f);
            pAnim_CoasterPick = new AnimatingTileMap(pTileMap_CoasterPick, 0, 12, 16f);
            pAnim_BookPick = new AnimatingTileMap(pTileMap_BookPick, 0, 14, 16f);
            // Runs the four zoom frames, indices 0 to 3, at 8. That is half the 16 used by the
            // pick and award animations around it.
            pAnim_BookZoom = new AnimatingTileMap(pTileMap_BookZoom, 0, 3, 8f);
            pAnim_AwardAll = new AnimatingTileMap(pTileMap_AwardAll, 0, 12, 16f);
            // The first argument names the font JSON file queued in InitAssetConfigs, and the
            // second is the glyph-name prefix for one font within it. FontOne1 holds these nine
            // fonts.
            pFont_BaseMeter = GetPhantomFont("FontOne1", "BaseMeterFont_");
            pFont_BaseWinMeter = GetPhantomFont("FontOne1", "BaseWinMeterFont_");
            pFont_BigWinMeter = GetPhantomFont("FontOne1", "BigWinMeterFont_");
            pFont_BonusMeter = GetPhantomFont("FontOne1", "BonusMeterFont_");
            pFont_BonusTally = GetPhantomFont("FontOne1", "BonusTallyFont_");
            pFont_CreditFrame = GetPhantomFont("FontOne1", "CreditFrameFont_");
            pFont_FSAwarded = GetPhantomFont("FontOne1", "FSAwardedFont_");
            pFont_FSMeter = GetPhantomFont("FontOne1", "FSMeterFont_");
            pFont_FSRemaining = GetPhantomFont("FontOne1", "FSRemainingFont_");
            // From here the fonts come from FontTwo1, the second file queued with a count of 1.
            pFont_FSTally = GetPhantomFont("FontTwo1", "FSTallyFont_");
            pFont_FSWinMeter = GetPhantomFont("FontTwo1", "FSWinMeterFont_");
            pFont_MessageBar = GetPhantomFont("FontTwo1", "MessageBarFont_");
            pFont_WheelTally = GetPhantomFont("FontTwo1", "WheelTallyFont_");
            // Each key passed here is the first argument of an audio entry in InitAssetConfigs.
            pSample_AnythingThatGoesAround = GetPhantomSample("SND_AnythingThatGoesAround");
            pSample_AwardAll = GetPhantomSample("SND_AwardAll");
            pSample_BackInThe1800s = GetPhantomSample("SND_BackInThe1800s");
            pSample_BackToBusinessAsUsual = GetPhantomSample("SND_BackToBusinessAsUsual");
            pSample_BeforeIWasPayingForIt = GetPhantomSample("SND_BeforeIWasPayingForIt");
            pSample_BetterGetGoing = GetPhantomSample("SND_BetterGetGoing");
            pSample_Bonus_Trigger = GetPhantomSample("SND_Bonus_Trigger");
            // Numbered clips 1 to 3 go into slots 0 to 2 of the array that the field initializer
            // created with size 3.
            pSamples_Bonus_Trigger[0] = GetPhantomSample("SND_Bonus_Trigger_1");
            pSamples_Bonus_Trigger[1] = GetPhantomSample("SND_Bonus_Trigger_2");
            pSamples_Bonus_Trigger[2] = GetPhantomSample("SND_Bonus_Trigger_3");
            pSample_Carla_Clip_04_multiplier = GetPhantomSample("SND_Carla_Clip_04_multiplier");
            pSample_Carla_Reels_02 = GetPhantomSample("SND_Carla_Reels_02");
            pSample_ChaChing = GetPhantomSample("SND_ChaChing");
            pSample_CHEERS_BANGUP_END = GetPhantomSample("SND_CHEERS_BANGUP_END");
            pSample_CHEERS_BANGUP1 = GetPhantomSample("SND_CHEERS_BANGUP1");
            pSample_CHEERS_BANGUP2 = GetPhantomSample("SND_CHEERS_BANGUP2");
            pSample_CHEERS_BANGUP3 = GetPhantomSample("SND_CHEERS_BANGUP3");
            pSample_CHEERS_BANGUP4 = GetPhantomSample("SND_CHEERS_BANGUP4");
            pSample_Cheers_Card_Reveal = GetPhantomSample("SND_Cheers_Card_Reveal");
            pSample_Cheers_Coin_In = GetPhantomSample("SND_Cheers_Coin_In");
            pSample_Cheers_NEW_Theme_Bangups_Loop = GetPhantomSample("SND_Cheers_NEW_Theme_Bangups_Loop");
            pSample_Cheers_NEW_Theme_Chorus_Start = GetPhantomSample("SND_Cheers_NEW_Theme_Chorus_Start");
            // Fetches the same key as the line above into a second field. Callers that use this
            // field get that chorus-start clip rather than one of their own.
            pSample_KeepTheGoddamnBigWinSeparateFromTheFreeSpinsBangups = GetPhantomSample("SND_Cheers_NEW_Theme_Chorus_Start");
            pSample_Cheers_NEW_Theme_Chorus_Start_Bangups = GetPhantomSample("SND_Cheers_NEW_Theme_Chorus_Start_Bangups");
            // Also reads SND_Cheers_NEW_Theme_Chorus_Start_Bangups, the key used on the line
            // above.
            pSample_Cheers_NEW_Theme_Chorus_Start_Bangups_NotForUseInFreeSpins = GetPhantomSample("SND_Cheers_NEW_Theme_Chorus_Start_Bangups");
            pSample_Cheers_NEW_Theme_End = GetPhantomSample("SND_Cheers_NEW_Theme_End");
            pSample_Cheers_NEW_Theme_Intro = GetPhantomSample("SND_Cheers_NEW_Theme_Intro");
            pSample_Cheers_NEW_Theme_Loop = GetPhantomSample("SND_Cheers_NEW_Theme_Loop");
            // Reads the Original_Theme key queued last among the audio entries.
            pSample_Cheers_Theme_Bangups_End = GetPhantomSample("SND_Cheers_Original_Theme_Bangups_End");
            // The storyboard slots follow the order listed here, not the numeric order of the clip
            // names. Slot 1 is NORVATIX12, and NORVATIX2 is slot 5. Code that picks music by slot
            // index depends on this mapping.
            pSamples_StoryboardMusic[0] = GetPhantomSample("SND_CHEERS_NORVATIX1");
            pSamples_StoryboardMusic[1] = GetPhantomSample("SND_CHEERS_NORVATIX12");
            pSamples_StoryboardMusic[2] = GetPhantomSample("SND_CHEERS_NORVATIX13");
            pSamples_StoryboardMusic[3] = GetPhantomSample("SND_CHEERS_NORVATIX14");
            pSamples_StoryboardMusic[4] = GetPhantomSample("SND_CHEERS_NORVATIX15");
            pSamples_StoryboardMusic[5] = GetPhantomSample("SND_CHEERS_NORVATIX2");
            pSamples_StoryboardMusic[6] = GetPhantomSample("SND_CHEERS_NORVATIX4");
            pSamples_StoryboardMusic[7] = GetPhantomSample("SND_CHEERS_NORVATIX7");
            pSample_CheersIsPlayedBeforeALiveCasinoAudience = GetPhantomSample("SND_CheersIsPlayedBeforeALiveCasinoAudience");
            pSample_CheersIsPlayedBeforeALiveCasinoAudience2 = GetPhantomSample("SND_CheersIsPlayedBeforeALiveCasinoAudience2");
            pSample_Chorus_Loop = GetPhantomSample("SND_Chorus_Loop");
            pSample_CLAPPING_6_SEC_AND_FADE = GetPhantomSample("SND_CLAPPING_6_SEC_AND_FADE");
            pSample_Click = GetPhantomSample("SND_Click");
            pSample_Cliff = GetPhantomSample("SND_Cliff");
            pSample_Cliff_Bonus_02 = GetPhantomSample("SND_Cliff_Bonus_02");
            pSample_Cliff_Bonus_03 = GetPhantomSample("SND_Cliff_Bonus_03");
            pSample_Cliff_Reels_01 = GetPhantomSample("SND_Cliff_Reels_01");
            pSample_Cliff_Video = GetPhantomSample("SND_Cliff_Video");
            pSample_clink11 = GetPhantomSample("SND_clink11");
            pSample_clink15 = GetPhantomSample("SND_clink15");
            pSample_clink19 = GetPhantomSample("SND_clink19");
            pSample_clink23 = GetPhantomSample("SND_clink23");
            pSample_clink27 = GetPhantomSample("SND_clink27");
            pSample_clink3 = GetPhantomSample("SND_clink3");
            pSample_clink31 = GetPhantomSample("SND_clink31");
            pSample_clink35 = GetPhantomSample("SND_clink35");
            pSample_clink39 = GetPhantomSample("SND_clink39");
            pSample_clink7 = GetPhantomSample("SND_clink7");
            pSample_CollectingWheelCredits = GetPhantomSample("SND_CollectingWheelCredits");
            pSample_CongratulationsBuyMeABeer = GetPhantomSample("SND_CongratulationsBuyMeABeer");
            pSample_Crowd_Laughter = GetPhantomSample("SND_Crowd_Laughter");
            pSample_Crowd_Laughter_Short = GetPhantomSample("SND_Crowd_Laughter_Short");
            pSample_CROWD_MEDIUM_1 = GetPhantomSample("SND_CROWD_MEDIUM_1");
            pSample_Diane_04_multiplier = GetPhantomSample("SND_Diane_04_multiplier");
            pSample_Diane_Reels_03 = GetPhantomSample("SND_Diane_Reels_03");
            pSample_DidYouKnowThat35Percent = GetPhantomSample("SND_DidYouKnowThat35Percent");
            pSample_Frasier_Reels_03 = GetPhantomSample("SND_Frasier_Reels_03");
            pSample_FreeSpinsAreTheOnlyThingILikeBetter = GetPhantomSample("SND_FreeSpinsAreTheOnlyThingILikeBetter");
            pSample_FreeSpinsUnstoppable = GetPhantomSample("SND_FreeSpinsUnstoppable");
            pSample_Group_multiplier_01 = GetPhantomSample("SND_Group_multiplier_01");
            pSample_Group_multiplier_04 = GetPhantomSample("SND_Group_multiplier_04");
            pSample_HelloThereGorgeous = GetPhantomSample("SND_HelloThereGorgeous");
            pSample_HeyDontMindIfIDo1 = GetPhantomSample("SND_HeyDontMindIfIDo1");
            pSample_HeyDontMindIfIDo2 = GetPhantomSample("SND_HeyDontMindIfIDo2");
            pSample_HolyMolyGuacomole = GetPhantomSample("SND_HolyMolyGuacomole");
            pSample_HP_RATCHET_EVEN = GetPhantomSample("SND_HP_RATCHET_EVEN");
            pSample_HP_ROULETTE_WHEEL_EVEN = GetPhantomSample("SND_HP_ROULETTE_WHEEL_EVEN");
            pSample_IHeardAStudyThatABeerADay = GetPhantomSample("SND_IHeardAStudyThatABeerADay");
            pSample_InsteadOfThoseFreeSpins = GetPhantomSample("SND_InsteadOfThoseFreeSpins");
            pSample_IOnceReadThatWearingSweatpants = GetPhantomSample("SND_IOnceReadThatWearingSweatpants");
            pSample_IsThisSeatTaken = GetPhantomSample("SND_IsThisSeatTaken");
            pSample_IsThisSeatTaken2 = GetPhantomSample("SND_IsThisSeatTaken2");
            pSample_IsThisSeatTaken3 = GetPhantomSample("SND_IsThisSeatTaken3");
            pSample_ISureDontMindClosingTime = GetPhantomSample("SND_ISureDontMindClosingTime");
            pSample_IThinkThisRoundsOnYou = GetPhantomSample("SND_IThinkThisRoundsOnYou");
            pSample_ItUsedToBeACommonBelief = GetPhantomSample("SND_ItUsedToBeACommonBelief");
            pSample_JackPots = GetPhantomSample("SND_JackPots");
            pSample_JackpotSetup = GetPhantomSample("SND_JackpotSetup");
            pSample_JustGiveThatBabyAQuickSpin = GetPhantomSample("SND_JustGiveThatBabyAQuickSpin");
            pSample_LastTimeIGaveSomethingThisRound = GetPhantomSample("SND_LastTimeIGaveSomethingThisRound");
            pSample_LittleWheel = GetPhantomSample("SND_LittleWheel");
            pSample_LongHoursWithAPostalBag = GetPhantomSample("SND_LongHoursWithAPostalBag");
            pSample_MapleLeafRag = GetPhantomSample("SND_MapleLeafRag");
            pSample_NORM = GetPhantomSample("SND_NORM");
            pSample_Norm_Bonus_03 = GetPhantomSample("SND_Norm_Bonus_03");
            pSample_Norm_Reels_01 = GetPhantomSample("SND_Norm_Reels_01");
            pSample_Norm_Video = GetPhantomSample("SND_Norm_Video");
            pSample_OkEasyDoesIt = GetPhantomSample("SND_OkEasyDoesIt");
            pSample_PayOutInPints = GetPhantomSample("SND_PayOutInPints");
            pSample_PICK_SOUND_1 = GetPhantomSample("SND_PICK_SOUND_1");
            pSample_PICK_SOUND_2 = GetPhantomSample("SND_PICK_SOUND_2");
            pSample_PICK_SOUND_3 = GetPhantomSample("SND_PICK_SOUND_3");
            pSample_PICK_SOUND_4 = GetPhantomSample("SND_PICK_SOUND_4");
            pSample_PutThatInYourMailbagForLater = GetPhantomSample("SND_PutThatInYourMailbagForLater");
            pSample_ResearchShows = GetPhantomSample("SND_ResearchShows");
            pSample_Respin = GetPhantomSample("SND_Respin");
            pSample_Sam_Reels_01 = GetPhantomSample("SND_Sam_Reels_01");
            pSample_SMM_BANGUP = GetPhantomSample("SND_SMM_BANGUP");
            pSample_TakeThatToTheBank = GetPhantomSample("SND_TakeThatToTheBank");
            pSample_TallyEnd = GetPhantomSample("SND_TallyEnd");
            pSample_ThatsALitteSomethingToSaveForLater = GetPhantomSample("SND_ThatsALitteSomethingToSaveForLater");
            pSample_ThatsNotWhatIMeantWhenIAskedForARound = GetPhantomSample("SND_ThatsNotWhatIMeantWhenIAskedForARound");
            pSample_ThatsWhyPeopleCallMoneyClams = GetPhantomSample("SND_ThatsWhyPeopleCallMoneyClams");
            pSample_ThatWheelsGettingFuller = GetPhantomSample("SND_ThatWheelsGettingFuller");
            pSample_TheAncientMayans = GetPhantomSample("SND_TheAncientMayans");
            pSample_TimeForTheFreeSpins = GetPhantomSample("SND_TimeForTheFreeSpins");
            pSample_TimeToGo = GetPhantomSample("SND_TimeToGo");
            pSample_TimeToGoFeelinABitPeckish = GetPhantomSample("SND_TimeToGoFeelinABitPeckish");
            pSample_TimeToGoMasWaitingForMeAtTheBuffet = GetPhantomSample("SND_TimeToGoMasWaitingForMeAtTheBuffet");
            pSample_Wheel_Bonus_Tune = GetPhantomSample("SND_Wheel_Bonus_Tune");
            pSample_Wheel_Bonus_Tune_End = GetPhantomSample("SND_Wheel_Bonus_Tune_End");
            pSample_Wheel_Bonus_Tune_End_old = GetPhantomSample("SND_Wheel_Bonus_Tune_End_old");
            pSample_Wheel_Bonus_Tune_old = GetPhantomSample("SND_Wheel_Bonus_Tune_old");
            pSample_Wheel_Burst = GetPhantomSample("SND_Wheel_Burst");
            // Fills slots 0 to 2 of the wheel trigger array from the clips numbered 1 to 3.
            pSamples_Wheel_Trigger[0] = GetPhantomSample("SND_Wheel_Trigger_1");
            pSamples_Wheel_Trigger[1] = GetPhantomSample("SND_Wheel_Trigger_2");
            pSamples_Wheel_Trigger[2] = GetPhantomSample("SND_Wheel_Trigger_3");
            pSample_Wheel_Triggered = GetPhantomSample("SND_Wheel_Triggered");
            pSample_Wheel_WhiteOut = GetPhantomSample("SND_Wheel_WhiteOut");
            pSample_WheelTriggerGuessItsYourRound = GetPhantomSample("SND_WheelTriggerGuessItsYourRound");
            pSample_Woody_01_multiplier = GetPhantomSample("SND_Woody_01_multiplier");
            // Runs last and reads the math text queued under Cheers96MathData, with both boolean
            // options false.
            pMathLoader = GetMathLoader("Cheers96MathData", false, false);
        }

        /// <summary>
        /// Queues iNumFiles JSON entries named by appending 1, 2 and so on to the pattern. For
        /// example, ("ReelPlates", 2) queues ReelPlates1 and ReelPlates2. A count of zero or less
        /// queues nothing.
        /// </summary>
        private void AddJsonFilesToAssetConfig(AssetConfig config, string sFileNamePattern, int iNumFiles)
        {
            // Numbering starts at 1 and is not zero-padded, unlike the frame names.
            for (int i = 1; i <= iNumFiles; i++)
            {
                config.AddFileToLoad(new JsonAssetData(sFileNamePattern + i));
            }
        }

        /// <summary>
        /// Queues one text file under its own name, using the two-argument AssetData form. Later
        /// loaders find it by that same name.
        /// </summary>
        private void AddTextFileToAssetConfig(AssetConfig config, string sFileName)
        {
            config.AddFileToLoad(new AssetData(sFileName, AssetType.Text));
        }

        /// <summary>
        /// Returns one name per frame, so the argument is both the frame count and the last number
        /// used. For example, ("Denom_", 9) gives Denom_01 to Denom_09. A count of zero returns an
        /// empty array. A negative count makes the array allocation throw OverflowException.
        /// </summary>
        private string[] CreateStringArrayForAsset(string sBaseAssetName, int iLastFrameNumber)
        {
            // The array length equals the count, and the loop fills every slot.
            string[] frameNames = new string[iLastFrameNumber];
            for (int i = 0; i < iLastFrameNumber; i++)
            {
                frameNames[i] = CreateAssetString(sBaseAssetName, i);
            }
            return frameNames;
        }

        /// <summary>
        /// Turns a 0-based slot index into the 1-based suffix used in asset names. Index 0 becomes
        /// base plus 01, and index 9 becomes base plus 10.
        /// </summary>
        private string CreateAssetString(string sBase, int iArrayIndex)
        {
            return sBase + GetStringForNumber(iArrayIndex + 1);
        }

        /// <summary>
        /// Pads to two digits only below 10: 7 gives 07, 25 gives 25, and 171 gives 171. Its only
        /// caller passes index + 1 with index starting at 0, so the value received is at least 1.
        /// </summary>
        private string GetStringForNumber(int iNumber)
        {
            // Single digits get a leading 0. Values of 10 and up are printed as they are.
            return (iNumber < 10) ? ("0" + iNumber) : iNumber.ToString();
        }
    }
}
