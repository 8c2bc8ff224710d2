/*
 * Registers the art, animation, particle, text and sound files of one slot game under a single
 * bundle config, then turns the loaded data into public fields that game code reads.
 * InitAssetConfigs lists each file under a string name, and InitializeAssets and its Init helpers
 * later request objects by those same strings, so a name has to match on both sides.
 * InitializeAssets loads the coordinate and math data before the other helpers, because
 * InitSymbolTextures reads clip rectangles from the coordinate loader. Every sound sample is
 * fetched through the GetPhantomSample override, which switches it to the newer sound handling
 * before it is stored.
 */
using System.Xml.Serialization;
using RENNOTIA.Foundation.Json.ImprovedLiveops;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.DataFile;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Reels;
using RENNOTIA.Foundation.Slot.Network;
using RENNOTIA.Foundation.Slot.Animation;
using RENNOTIA.Foundation.Slot.AE;
using RENNOTIA.Foundation.Slot.Logic;
using RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
    /// <summary>
    /// AssetMap subclass whose fields are filled by InitializeAssets and its helpers. Until that
    /// runs, every field below holds null. The symbol arrays share an 18-slot numbering in which
    /// several slots are left null, so callers must check a slot before using it.
    /// </summary>
    public class LoteriaElDiablitoHDAssetMap : AssetMap
    {
        /// <summary>
        /// Coordinate data loaded from LoteriaElDiablito_Coords. InitSymbolTextures reads rect 29
        /// from it, so this field must be assigned before that method runs.
        /// </summary>
        public CoordLoader cl_LED;
        /// <summary>
        /// Math data loaded from LoteriaElDiablito95 in InitializeAssets, right after the
        /// coordinates.
        /// </summary>
        public MathLoader ml_LED;

        /// <summary>
        /// Both fonts come from the same Font1 source and differ only in the name prefix passed in
        /// InitFonts.
        /// </summary>
        public PhantomFont pFont_CrownFont;
        public PhantomFont pFont_FGTallyFont;

        /// <summary>
        /// Each single sample is bound in InitPhantomSamples to one SND_ key registered in
        /// InitAssetConfigs. Renaming either side breaks the lookup.
        /// </summary>
        public PhantomSample pSample_ReelStop;
        public PhantomSample pSample_BonusTriggered;
        public PhantomSample pSample_PickLoop;
        public PhantomSample pSample_Bell;
        public PhantomSample pSample_TriggerBell;
        public PhantomSample pSample_Spch_BuenaSuerte;
        public PhantomSample pSample_FSLoop;
        public PhantomSample pSample_FSBangup;
        public PhantomSample pSample_FSStinger;
        public PhantomSample pSample_FSOutro;
        public PhantomSample pSample_FSIntro;

        /// <summary>
        /// Lock-it feature effects. FXCount15A, B and C are three separate fields, not an array, so
        /// each is loaded by its own explicit name.
        /// </summary>
        public PhantomSample pSample_FSTransIn;
        public PhantomSample pSample_FXBorder;
        public PhantomSample pSample_FXLock;
        public PhantomSample pSample_FXLock15;
        public PhantomSample pSample_FXConnect;
        public PhantomSample pSample_FXNoConnect;
        public PhantomSample pSample_FXCount;
        public PhantomSample pSample_FXSpinStart;
        public PhantomSample pSample_FXSpinReset;
        public PhantomSample pSample_FXCount15A;
        public PhantomSample pSample_FXCount15B;
        public PhantomSample pSample_FXCount15C;
        public PhantomSample pSample_TallyIntro;
        public PhantomSample pSample_TallyOutro;
        public PhantomSample pSample_TallyDrumLoop;

        /// <summary>
        /// Each array's length equals the count used to register its files. For example,
        /// pSamples_Bangups holds 16 entries for SND_win1 to SND_win16, with index 0 being SND_win1
        /// and index 15 being SND_win16.
        /// </summary>
        public PhantomSample[] pSamples_BonusTriggers;
        public PhantomSample[] pSamples_BonusCrownTriggers;
        public PhantomSample[] pSamples_Bangups;
        public PhantomSample[] pSamples_Anticipations;
        /// <summary>
        /// Three trigger speech samples in fixed order: index 0 is spch_corazon, 1 is spch_calavera
        /// and 2 is spch_muerte.
        /// </summary>
        public PhantomSample[] pSamples_Spch_BonusTriggered;
        public PhantomSample[] pSamples_Spch_Loteria;
        /// <summary>
        /// Five layer samples filled from SND_music_feature_layer_1 to _5. For the last two
        /// entries, the index order differs from the number in the file name.
        /// </summary>
        public PhantomSample[] pSamples_MusicFeatureLayers;
        /// <summary>
        /// TallyWhoosh has 4 entries and TallyCount has 15, matching the registration loops for the
        /// whoosh and big count files.
        /// </summary>
        public PhantomSample[] pSamples_TallyWhoosh;
        public PhantomSample[] pSamples_TallyCount;

        /* Symbol AECompositions */
        public AnimatingTileMap[] static_MainSymbols;
        /// <summary>
        /// Tile maps for the lock-it view, using the same 18-slot numbering as static_MainSymbols.
        /// Slot 0 holds Sym_Wild here, and slots 10 to 12 are never assigned, so they stay null.
        /// </summary>
        public AnimatingTileMap[] static_LockItSymbols;

        /// <summary>
        /// AE symbol animations in the same 18-slot numbering. Only slots 0, 10 to 12 and 14 to 17
        /// receive a composition; slots 1 to 9 and 13 stay null.
        /// </summary>
        public AnimatingAEComposition[] ae_MainSymbols;
        /// <summary>
        /// Unclipped versions of the bonus A, B and C animations. The clipped versions live in
        /// ae_MainSymbols slots 10 to 12.
        /// </summary>
        public AnimatingAEComposition ae_SYM_A_NoClip;
        public AnimatingAEComposition ae_SYM_B_NoClip;
        public AnimatingAEComposition ae_SYM_C_NoClip;

        /// <summary>
        /// Five slots, of which InitSymbolTextures fills only 0 and 1. Slots 2 to 4 remain null.
        /// </summary>
        public AnimatingAEComposition[] ae_Sym_CrownBackground;
        public AnimatingAEComposition ae_Sym_Anims_Crown_Hit;
        public AnimatingAEComposition ae_Sym_Anims_Crown_Trigger;

        /* Multiplier symbols */
        public AnimatingAEComposition[] ae_FSMultiplierLoop;
        /// <summary>
        /// Six entries each, where index i belongs to multiplier X(i+3). Index 0 is X3 and index 5
        /// is X8, for both the looping and the intro arrays.
        /// </summary>
        public AnimatingAEComposition[] ae_FSMultiplierIntro;

        /// <summary>
        /// Crown loop animation, set to loop as soon as it is fetched.
        /// </summary>
        public AnimatingAEComposition ae_Sym_Anims_Crown_Loop;
        /* Tally Symbols */
        public AnimatingAEComposition ae_SmallTally;
        /// <summary>
        /// The tally field names differ from their data names: the small-to-big transition comes
        /// from LockIt_CrownTally_In, and the big loop comes from LockIt_CrownLoop.
        /// </summary>
        public AnimatingAEComposition ae_SmallToBigTallyTrans;
        public AnimatingAEComposition ae_BigTallyLoop;
        /// <summary>
        /// Ghost version of the small tally, loaded from LockIt_CrownGhost.
        /// </summary>
        public AnimatingAEComposition ae_SmallTallyGhost;

        /// <summary>
        /// Info text composition; layers 0 and 1 are disabled at load.
        /// </summary>
        public AnimatingAEComposition ae_Infotext;

        /// <summary>
        /// Crown textures read directly from the JSON sprite data. They are separate from the
        /// Sym_Crown tile maps built for the symbol arrays.
        /// </summary>
        public PhantomTexture pTexture_CrownSymbol;
        public PhantomTexture pTexture_CrownSymbolGhost;
        /// <summary>
        /// Four banners in the order Grand, Major, Minor, Mini, all set to loop. The matching
        /// Idle_Out compositions sit in ae_MainSymbols slots 14 to 17 in the same order.
        /// </summary>
        public AnimatingAEComposition[] ae_JackpotBannersIdling;
        /// <summary>
        /// Six help pages, where index 0 is Help_Page1 and index 5 is Help_Page6.
        /// </summary>
        public AnimatingAEComposition[] ae_Paycharts;

        /// <summary>
        /// Of these frames and backgrounds, the sparkle and the five Bkg_Anims compositions are set
        /// to loop at load. The three reel frames and the BG transition are not.
        /// </summary>
        public AnimatingAEComposition ae_BGReelFrame;
        public AnimatingAEComposition ae_BGReelFrame_Sparkle;
        public AnimatingAEComposition ae_Bkg_Anims_BGFire;
        public AnimatingAEComposition ae_Bkg_Anims_BGRays;
        public AnimatingAEComposition ae_Bkg_Anims_FGRays;
        public AnimatingAEComposition ae_Bkg_Anims_FSFire;
        public AnimatingAEComposition ae_Bkg_Anims_LockIt;
        public AnimatingAEComposition ae_FSReelFrame;
        public AnimatingAEComposition ae_LockItLinkReelFrame;
        public AnimatingAEComposition ae_LockIt_BGTrans;

        /// <summary>
        /// Games-remaining display. Its five buttons are loaded by number, with index i coming from
        /// Button(i+1).
        /// </summary>
        public AnimatingAEComposition ae_GamesRemain;
        public AnimatingAEComposition ae_GamesRemain_Stars;
        public AnimatingAEComposition[] ae_GamesRemain_Buttons;

        /// <summary>
        /// Loaded from LockIt_Feature_Lock_AECompData, which is registered as an AE composition
        /// even though it sits among the particle entries.
        /// </summary>
        public AnimatingAEComposition ae_RopeLock;
        /// <summary>
        /// Corner, side and top/bottom pieces loaded as separate textures from JSON names.
        /// </summary>
        public PhantomTexture pTexture_LockCorners;
        public PhantomTexture pTexture_LockSides;
        public PhantomTexture pTexture_LockTopBot;

        public AnimatingAEComposition ae_Pickem;
        public AnimatingAEComposition ae_PickemGlowLeft;
        public AnimatingAEComposition ae_PickemGlowRight;

        /// <summary>
        /// Particle systems; several field names differ from the asset names they load, so check
        /// InitPhantomParticles before renaming.
        /// </summary>
        public NewPhantomParticleSystem pPart_PickemGlowRight;
        public NewPhantomParticleSystem pPart_PickemGlowLeft;

        public NewPhantomParticleSystem pPart_GamesRemainingStarSplash;
        public NewPhantomParticleSystem pPart_BorderOutroStarSplash;

        /// <summary>
        /// The outro loads FiveOfKindStarSplash and the intro loads InitialStarSplash; neither
        /// asset name contains LockIt.
        /// </summary>
        public NewPhantomParticleSystem pPart_LockItTransin_outro;
        public NewPhantomParticleSystem pPart_LockItTransin_intro;

        public NewPhantomParticleSystem pPart_Crowns_EndlessStars;
        public NewPhantomParticleSystem pPart_GamesRemainingStarLoop;
        public NewPhantomParticleSystem pPart_Coins;

        /// <summary>
        /// Only passes the atlas to AssetMap; this constructor loads nothing itself and fills no
        /// field.
        /// </summary>
        public LoteriaElDiablitoHDAssetMap(Atlas atlas) : base(atlas)
        {
        }

        /// <summary>
        /// Builds this game's file list: base registration first, then one new AssetConfig holding
        /// text, JSON, AE compositions, particle systems and audio, appended to the inherited
        /// assetConfigs.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            // Runs the base registration first; this method then appends its own config instead of
            // replacing what the base added.
            base.InitAssetConfigs();

            AssetConfig assetConfig;
            int i;

            // One config collects every file of this game under the LoteriaElDiablitoHD.unity3d
            // bundle name.
            assetConfig = new AssetConfig("LoteriaElDiablitoHD.unity3d");

            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Alpha", 3);
            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "NonAlpha", 3);
            AssetMapHelper.AddJsonFilesToAssetConfig(assetConfig, "Font", 1);

            // The first two names are the exact strings InitializeAssets passes to GetCoordLoader
            // and GetMathLoader.
            assetConfig.AddFileToLoad(new AssetData("LoteriaElDiablito_Coords", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("LoteriaElDiablito95", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("PaylineConfiguration_50_Lines_LoteriaElDiablitoHD", AssetType.Text));

            // AE compositions are registered with the inherited view width and height. Each name
            // is the exact string later passed to GetAeComposition, including the _AECompData
            // suffix.
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Grand_Idle_Out_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Grand_Shine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Major_Idle_Out_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Major_Shine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Minor_Idle_Out_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Minor_Shine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Mini_Idle_Out_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Banner_Anims_Mini_Shine_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // Reel frame and background compositions; InitAEComposition fetches them by these
            // names and sets most of them to loop.
            assetConfig.AddFileToLoad(new WrappedAssetData("BGReelFrame_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("BGReelFrame_Sparkle_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Bkg_Anims_BGFire_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Bkg_Anims_BGRays_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Bkg_Anims_FGRays_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Bkg_Anims_FSFire_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Bkg_Anims_LockIt_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // Button names run 1 to 5 because InitAEComposition builds them from i+1 over a
            // five-slot array.
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Button1_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Button2_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Button3_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Button4_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Button5_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Current_GamesRemain_Stars_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("GamesRemain_In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSReelFrame_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // Each multiplier X3 to X8 has a loop file and an In file. InitSymbolTextures builds
            // both names from i+3, so adding X9 means registering both files here and lengthening
            // both six-slot arrays.
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X3_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X3In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X4_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X4In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X5_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X5In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X6_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X6In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X7_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X7In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X8_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("FSMultiplier_X8In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // Help pages 1 to 6 match the six-slot ae_Paycharts array, whose loop builds these
            // names from i+1.
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page1_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page2_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page3_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page4_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page5_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Help_Page6_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("InfoText_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_BGTrans_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_Crown_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_CrownGhost_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_CrownLoop_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_CrownTally_In_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("LockItLinkReelFrame_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("PickEm_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("PickEm_GlowFlash_Left_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("PickEm_GlowFlash_Right_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Anims_Crown_Back_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Anims_Crown_Hit_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Anims_Crown_Loop_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Anims_Crown_Trigger_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Anims_Wild_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            // Bonus symbols A to C are each registered twice, as a Clip and a NoClip composition.
            // The clipped ones go into ae_MainSymbols, and the unclipped ones go into the
            // ae_SYM_*_NoClip fields.
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_A_Clip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_A_NoClip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_B_Clip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_B_NoClip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_C_Clip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));
            assetConfig.AddFileToLoad(new WrappedAssetData("Sym_Bonus_C_NoClip_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

            // Particle systems are registered without the view size. Their names are the plain
            // strings that InitPhantomParticles passes to GetNewParticleSystem.
            assetConfig.AddFileToLoad(new WrappedAssetData("BorderOutroStarSplash", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("Coins", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("Crowns_EndlessStars", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("FiveOfKindStarSplash", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("GamesRemainingStarLoop", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("GamesRemainingStarSplash", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("InitialStarSplash", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("Pickem_Left", typeof(NewPhantomParticleSystem)));
            assetConfig.AddFileToLoad(new WrappedAssetData("Pickem_Right", typeof(NewPhantomParticleSystem)));
            // Registered as an AE composition with the view size, unlike the particle entries
            // above it; it becomes ae_RopeLock.
            assetConfig.AddFileToLoad(new WrappedAssetData("LockIt_Feature_Lock_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight));

            // Audio entries take a key with the SND_ prefix plus a second name without it.
            // InitPhantomSamples requests the SND_ key.
            assetConfig.AddFileToLoad(new AssetData("SND_ReelStopBB3v2", "ReelStopBB3v2", AssetType.Audio));

            // Registers SND_fx_heart_trig_1 to _5. i+1 makes the numbering start at 1, and the
            // count 5 must equal the length of pSamples_BonusCrownTriggers.
            for (i = 0; i < 5; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_trig_" + (i + 1).ToString(), "fx_heart_trig_" + (i + 1).ToString(), AssetType.Audio));
            }

            // Registers SND_win1 to SND_win16, matching the 16 entries of pSamples_Bangups.
            for (i = 0; i < 16; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_win" + (i + 1).ToString(), "win" + (i + 1).ToString(), AssetType.Audio));
            }

            // Registers SND_fx_hyperspin_1 to _3 for the three-slot anticipation array.
            for (i = 0; i < 3; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_fx_hyperspin_" + (i + 1).ToString(), "fx_hyperspin_" + (i + 1).ToString(), AssetType.Audio));
            }

            // Single audio files, each bound by InitPhantomSamples to one field or fixed array
            // slot.
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_trigger", "fx_heart_trigger", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_corazon", "spch_corazon", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_calavera", "spch_calavera", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_muerte", "spch_muerte", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_music_feature_pick", "music_feature_pick", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_BELL_TREE_4", "BELL_TREE_4", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_BellMedium1", "BellMedium1", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_loteria_1", "spch_loteria_1", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_loteria_2", "spch_loteria_2", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_spch_buena_suerte", "spch_buena_suerte", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_music_freespin", "music_freespin", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_music_freespin_bangup", "music_freespin_bangup", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_FREESPIN_BANGUP_END_HIT", "FREESPIN_BANGUP_END_HIT", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_music_freespin_outro_2", "music_freespin_outro_2", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_feature_intro_burst_short", "fx_heart_feature_intro_burst_short", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_feature_trans_in", "feature_trans_in", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_draw_border", "fx_draw_border", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_lock", "fx_lock", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_lock_15_count", "fx_lock_15_count", AssetType.Audio));

            // Registers feature layers 1 to 5 in file-number order. The order in which they are
            // stored is decided in InitPhantomSamples, not here.
            for (i = 0; i < 5; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_music_feature_layer_" + (i + 1).ToString(), "music_feature_layer_" + (i + 1).ToString(), AssetType.Audio));
            }

            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_connect", "fx_heart_connect", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_no_connect", "fx_heart_no_connect", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_count_C", "fx_heart_count_C", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_start_spin_G", "fx_start_spin_G", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_spins_reset", "fx_spins_reset", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_count_15_A", "fx_heart_count_15_A", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_count_15_B", "fx_heart_count_15_B", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_count_15_C", "fx_heart_count_15_C", AssetType.Audio));

            assetConfig.AddFileToLoad(new AssetData("SND_fx_tally_initiation", "fx_tally_initiation", AssetType.Audio));

            // Registers four whoosh files, numbered 1 to 4, for pSamples_TallyWhoosh.
            for (i = 0; i < 4; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_to_top_box_whoosh_" + (i + 1).ToString(), "fx_heart_to_top_box_whoosh_" + (i + 1).ToString(), AssetType.Audio));
            }

            // Registers fifteen big count files, numbered 1 to 15, for pSamples_TallyCount.
            for (i = 0; i < 15; i++)
            {
                assetConfig.AddFileToLoad(new AssetData("SND_fx_big_heart_count_" + (i + 1).ToString(), "fx_big_heart_count_" + (i + 1).ToString(), AssetType.Audio));
            }

            assetConfig.AddFileToLoad(new AssetData("SND_fx_final_heart_to_top_box", "fx_final_heart_to_top_box", AssetType.Audio));
            // This file is loaded into pSample_TallyDrumLoop, whose field name does not follow the
            // file name.
            assetConfig.AddFileToLoad(new AssetData("SND_fx_heart_14_anticipation_reel_5", "fx_heart_14_anticipation_reel_5", AssetType.Audio));

            // The three bonus trigger files are loaded into pSamples_BonusTriggers in the order
            // 1b, 2b, 3b.
            assetConfig.AddFileToLoad(new AssetData("SND_bonus_trigger_1b", "bonus_trigger_1b", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_bonus_trigger_2b", "bonus_trigger_2b", AssetType.Audio));
            assetConfig.AddFileToLoad(new AssetData("SND_bonus_trigger_3b", "bonus_trigger_3b", AssetType.Audio));

            // The config becomes part of the inherited assetConfigs list only here, after every
            // file has been added to it.
            assetConfigs.Add(assetConfig);
        }

        /// <summary>
        /// Fills the public fields from the registered names. Coordinates and math come first, then
        /// the grouped Init helpers. Only InitSymbolTextures depends on an earlier step, because it
        /// reads cl_LED.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            // Must precede InitSymbolTextures, which calls cl_LED.GetRect(29). Moving that call
            // above this line would dereference a null cl_LED.
            this.cl_LED = base.GetCoordLoader("LoteriaElDiablito_Coords");
            this.ml_LED = base.GetMathLoader("LoteriaElDiablito95", true, false);

            // InitFonts, InitAEComposition, InitPhantomTextures, InitPhantomSamples and
            // InitPhantomParticles use no field set by another helper, so their relative order has
            // no data dependency.
            InitFonts();
            InitAEComposition();
            InitPhantomTextures();
            InitPhantomSamples();

            InitSymbolTextures();

            InitPhantomSamples();
            InitPhantomParticles();
        }

        /// <summary>
        /// Fetches each particle system by its registered plain name, with no _AECompData suffix,
        /// through GetNewParticleSystem.
        /// </summary>
        void InitPhantomParticles()
        {
            pPart_PickemGlowRight = GetNewParticleSystem("Pickem_Right");
            pPart_PickemGlowLeft = GetNewParticleSystem("Pickem_Left");
            pPart_GamesRemainingStarSplash = GetNewParticleSystem("GamesRemainingStarSplash");
            pPart_BorderOutroStarSplash = GetNewParticleSystem("BorderOutroStarSplash");
            // The field names and asset names differ here: LockItTransin_outro and _intro load
            // FiveOfKindStarSplash and InitialStarSplash.
            pPart_LockItTransin_outro = GetNewParticleSystem("FiveOfKindStarSplash");
            pPart_LockItTransin_intro = GetNewParticleSystem("InitialStarSplash");
            pPart_Crowns_EndlessStars = GetNewParticleSystem("Crowns_EndlessStars");
            pPart_GamesRemainingStarLoop = GetNewParticleSystem("GamesRemainingStarLoop");
            pPart_Coins = GetNewParticleSystem("Coins");
        }

        /// <summary>
        /// Both fonts read the same Font1 source. The second argument prefix is what tells them
        /// apart.
        /// </summary>
        void InitFonts()
        {
            pFont_CrownFont = GetPhantomFont("Font1", "SymFont_");
            pFont_FGTallyFont = GetPhantomFont("Font1", "FGTallyFont_");
        }

        /// <summary>
        /// Fetches the non-symbol compositions and sets flags right after each fetch. A composition
        /// not given SetLoopFlag(true) here keeps the loop state that GetAeComposition returned it
        /// with.
        /// </summary>
        void InitAEComposition()
        {
            ae_Infotext = GetAeComposition("InfoText_AECompData");
            // Layers 0 and 1 of the info text start disabled. Code that needs them must re-enable
            // them on this composition.
            ae_Infotext.SetLayerDisabled(0, true);
            ae_Infotext.SetLayerDisabled(1, true);

            ae_BGReelFrame = GetAeComposition("BGReelFrame_AECompData");
            ae_BGReelFrame_Sparkle = GetAeComposition("BGReelFrame_Sparkle_AECompData");
            // The sparkle loops while the reel frame fetched above it is left unlooped.
            ae_BGReelFrame_Sparkle.SetLoopFlag(true);

            ae_Bkg_Anims_BGFire = GetAeComposition("Bkg_Anims_BGFire_AECompData");
            ae_Bkg_Anims_BGFire.SetLoopFlag(true);
            ae_Bkg_Anims_BGRays = GetAeComposition("Bkg_Anims_BGRays_AECompData");
            ae_Bkg_Anims_BGRays.SetLoopFlag(true);
            ae_Bkg_Anims_FGRays = GetAeComposition("Bkg_Anims_FGRays_AECompData");
            ae_Bkg_Anims_FGRays.SetLoopFlag(true);
            ae_Bkg_Anims_FSFire = GetAeComposition("Bkg_Anims_FSFire_AECompData");
            ae_Bkg_Anims_FSFire.SetLoopFlag(true);
            ae_Bkg_Anims_LockIt = GetAeComposition("Bkg_Anims_LockIt_AECompData");
            ae_Bkg_Anims_LockIt.SetLoopFlag(true);

            ae_FSReelFrame = GetAeComposition("FSReelFrame_AECompData");



            // The array length of 6 drives the loop, so names run from Help_Page1 to Help_Page6.
            // Changing the length changes which names are requested, and every requested name must
            // be registered.
            ae_Paycharts = new AnimatingAEComposition[6];
            for (int i = 0; i < ae_Paycharts.Length; i++)
            {
                ae_Paycharts[i] = GetAeComposition("Help_Page" + (i + 1).ToString() + "_AECompData");
            }

            // Index order is Grand, Major, Minor, Mini. The same order is used for the Idle_Out
            // compositions in ae_MainSymbols slots 14 to 17, so index k here and slot 14+k there
            // refer to the same banner.
            ae_JackpotBannersIdling = new AnimatingAEComposition[4];
            ae_JackpotBannersIdling[0] = GetAeComposition("Banner_Anims_Grand_Shine_AECompData");
            ae_JackpotBannersIdling[0].SetLoopFlag(true);
            ae_JackpotBannersIdling[1] = GetAeComposition("Banner_Anims_Major_Shine_AECompData");
            ae_JackpotBannersIdling[1].SetLoopFlag(true);
            ae_JackpotBannersIdling[2] = GetAeComposition("Banner_Anims_Minor_Shine_AECompData");
            ae_JackpotBannersIdling[2].SetLoopFlag(true);
            ae_JackpotBannersIdling[3] = GetAeComposition("Banner_Anims_Mini_Shine_AECompData");
            ae_JackpotBannersIdling[3].SetLoopFlag(true);

            ae_LockIt_BGTrans = GetAeComposition("LockIt_BGTrans_AECompData");
            ae_LockItLinkReelFrame = GetAeComposition("LockItLinkReelFrame_AECompData");

            // The pick screen loops, while its two glow flashes are left unlooped.
            ae_Pickem = GetAeComposition("PickEm_AECompData");
            ae_Pickem.SetLoopFlag(true);
            ae_PickemGlowLeft = GetAeComposition("PickEm_GlowFlash_Left_AECompData");
            ae_PickemGlowRight = GetAeComposition("PickEm_GlowFlash_Right_AECompData");

            ae_GamesRemain = GetAeComposition("GamesRemain_In_AECompData");
            // With five slots, the names run from Current_GamesRemain_Button1 to Button5; index 2,
            // for example, loads Button3.
            ae_GamesRemain_Buttons = new AnimatingAEComposition[5];
            for (int i = 0; i < ae_GamesRemain_Buttons.Length; i++)
            {
                ae_GamesRemain_Buttons[i] = GetAeComposition("Current_GamesRemain_Button" + (i + 1).ToString() + "_AECompData");
            }
            ae_GamesRemain_Stars = GetAeComposition("Current_GamesRemain_Stars_AECompData");



            // The tally names map as: CrownTally_In becomes the small-to-big transition, Crown
            // becomes the small tally, and CrownLoop becomes the looping big tally.
            ae_SmallToBigTallyTrans = GetAeComposition("LockIt_CrownTally_In_AECompData");
            ae_SmallTally = GetAeComposition("LockIt_Crown_AECompData");
            ae_BigTallyLoop = GetAeComposition("LockIt_CrownLoop_AECompData");
            ae_BigTallyLoop.SetLoopFlag(true);

            ae_SmallTallyGhost = GetAeComposition("LockIt_CrownGhost_AECompData");

            // Loaded from the AE composition registered among the particle entries.
            ae_RopeLock = GetAeComposition("LockIt_Feature_Lock_AECompData");
        }

        /// <summary>
        /// Loads the crown and lock-border textures by JSON name; none of them depends on another
        /// field.
        /// </summary>
        void InitPhantomTextures()
        {
            // Sym_Crown is also used for the crown tile maps in the symbol arrays. This texture is
            // a separate object loaded through a different getter.
            this.pTexture_CrownSymbol = GetPhantomTextureFromJSON("Sym_Crown");

            this.pTexture_CrownSymbolGhost = GetPhantomTextureFromJSON("CROWN_glowring");
            pTexture_LockCorners = GetPhantomTextureFromJSON("LockCorners");
            pTexture_LockSides = GetPhantomTextureFromJSON("LockSides");
            pTexture_LockTopBot = GetPhantomTextureFromJSON("LockTopBot");
        }

        /// <summary>
        /// Every sample fetched through this map has bUseNewSoundFunctionality set to true before
        /// it is returned, because the method is an override. This covers each call in
        /// InitPhantomSamples and any later call made through this object.
        /// </summary>
        public override PhantomSample GetPhantomSample(string sSoundName)
        {
            PhantomSample sample;

            // The base lookup supplies the sample; the flag is then set on that returned object.
            sample = base.GetPhantomSample(sSoundName);
            sample.bUseNewSoundFunctionality = true;

            return (sample);
        }

        /// <summary>
        /// Binds every sound field and array to its SND_ key. Array lengths and loop bounds repeat
        /// the counts used in InitAssetConfigs, so changing a count means changing both places.
        /// </summary>
        void InitPhantomSamples()
        {
            int i;

            this.pSample_ReelStop = GetPhantomSample("SND_ReelStopBB3v2");

            // Five heart trigger samples; index i loads SND_fx_heart_trig_(i+1).
            this.pSamples_BonusCrownTriggers = new PhantomSample[5];
            for (i = 0; i < 5; i++)
            {
                this.pSamples_BonusCrownTriggers[i] = GetPhantomSample("SND_fx_heart_trig_" + (i + 1).ToString());
            }

            // Sixteen win samples; index 0 loads SND_win1, and index 15 loads SND_win16.
            this.pSamples_Bangups = new PhantomSample[16];
            for (i = 0; i < 16; i++)
            {
                this.pSamples_Bangups[i] = GetPhantomSample("SND_win" + (i + 1).ToString());
            }

            // Three anticipation samples, indexed 0 to 2, from SND_fx_hyperspin_1 to _3.
            this.pSamples_Anticipations = new PhantomSample[3];
            for (i = 0; i < 3; i++)
            {
                this.pSamples_Anticipations[i] = GetPhantomSample("SND_fx_hyperspin_" + (i + 1).ToString());
            }

            this.pSample_BonusTriggered = GetPhantomSample("SND_fx_heart_trigger");
            this.pSample_PickLoop = GetPhantomSample("SND_music_feature_pick");
            this.pSample_Bell = GetPhantomSample("SND_BELL_TREE_4");
            this.pSample_TriggerBell = GetPhantomSample("SND_BellMedium1");

            // Fixed-order speech slots: 0 is corazon, 1 is calavera, 2 is muerte.
            pSamples_Spch_BonusTriggered = new PhantomSample[3];
            pSamples_Spch_BonusTriggered[0] = GetPhantomSample("SND_spch_corazon");
            pSamples_Spch_BonusTriggered[1] = GetPhantomSample("SND_spch_calavera");
            pSamples_Spch_BonusTriggered[2] = GetPhantomSample("SND_spch_muerte");

            // Two speech samples; index 0 is SND_spch_loteria_1 and index 1 is SND_spch_loteria_2.
            pSamples_Spch_Loteria = new PhantomSample[2];
            for (i = 0; i < 2; i++)
            {
                pSamples_Spch_Loteria[i] = GetPhantomSample("SND_spch_loteria_" + (i + 1).ToString());
            }

            this.pSample_Spch_BuenaSuerte = GetPhantomSample("SND_spch_buena_suerte");

            // The free-spin loop, bang-up, end-hit stinger, outro and intro burst are each kept in
            // their own field.
            this.pSample_FSLoop = GetPhantomSample("SND_music_freespin");
            this.pSample_FSBangup = GetPhantomSample("SND_music_freespin_bangup");
            this.pSample_FSStinger = GetPhantomSample("SND_FREESPIN_BANGUP_END_HIT");
            this.pSample_FSOutro = GetPhantomSample("SND_music_freespin_outro_2");
            this.pSample_FSIntro = GetPhantomSample("SND_fx_heart_feature_intro_burst_short");

            this.pSample_FSTransIn = GetPhantomSample("SND_feature_trans_in");
            this.pSample_FXBorder = GetPhantomSample("SND_fx_draw_border");
            this.pSample_FXLock = GetPhantomSample("SND_fx_lock");
            this.pSample_FXLock15 = GetPhantomSample("SND_fx_lock_15_count");

            this.pSamples_MusicFeatureLayers = new PhantomSample[5];
            this.pSamples_MusicFeatureLayers[0] = GetPhantomSample("SND_music_feature_layer_1");
            this.pSamples_MusicFeatureLayers[1] = GetPhantomSample("SND_music_feature_layer_2");
            this.pSamples_MusicFeatureLayers[2] = GetPhantomSample("SND_music_feature_layer_3");
            // Slot 3 is filled from layer_5 and slot 4 from layer_4. Code that indexes by layer
            // number minus one gets the other file for these two slots.
            this.pSamples_MusicFeatureLayers[3] = GetPhantomSample("SND_music_feature_layer_5");
            this.pSamples_MusicFeatureLayers[4] = GetPhantomSample("SND_music_feature_layer_4");

            // Connect and no-connect samples, plus the single count sample, for the lock-it
            // feature.
            this.pSample_FXConnect = GetPhantomSample("SND_fx_heart_connect");
            this.pSample_FXNoConnect = GetPhantomSample("SND_fx_heart_no_connect");
            this.pSample_FXCount = GetPhantomSample("SND_fx_heart_count_C");

            this.pSample_FXSpinStart = GetPhantomSample("SND_fx_start_spin_G");
            this.pSample_FXSpinReset = GetPhantomSample("SND_fx_spins_reset");
            // The three count-15 variants A, B and C are loaded into separate fields, not into an
            // array.
            this.pSample_FXCount15A = GetPhantomSample("SND_fx_heart_count_15_A");
            this.pSample_FXCount15B = GetPhantomSample("SND_fx_heart_count_15_B");
            this.pSample_FXCount15C = GetPhantomSample("SND_fx_heart_count_15_C");

            // The tally start and finish sounds are loaded into TallyIntro and TallyOutro.
            this.pSample_TallyIntro = GetPhantomSample("SND_fx_tally_initiation");
            this.pSample_TallyOutro = GetPhantomSample("SND_fx_final_heart_to_top_box");

            // Four whoosh samples; index i loads SND_fx_heart_to_top_box_whoosh_(i+1).
            this.pSamples_TallyWhoosh = new PhantomSample[4];
            for (i = 0; i < 4; i++)
            {
                this.pSamples_TallyWhoosh[i] = GetPhantomSample("SND_fx_heart_to_top_box_whoosh_" + (i + 1).ToString());
            }

            // Fifteen count samples; index 0 loads SND_fx_big_heart_count_1, and index 14 loads
            // SND_fx_big_heart_count_15.
            this.pSamples_TallyCount = new PhantomSample[15];
            for (i = 0; i < 15; i++)
            {
                this.pSamples_TallyCount[i] = GetPhantomSample("SND_fx_big_heart_count_" + (i + 1).ToString());
            }

            // The drum loop is read from the reel-5 anticipation file named here.
            this.pSample_TallyDrumLoop = GetPhantomSample("SND_fx_heart_14_anticipation_reel_5");

            // Three bonus trigger samples in order: slot 0 is 1b, slot 1 is 2b, slot 2 is 3b.
            pSamples_BonusTriggers = new PhantomSample[3];
            pSamples_BonusTriggers[0] = GetPhantomSample("SND_bonus_trigger_1b");
            pSamples_BonusTriggers[1] = GetPhantomSample("SND_bonus_trigger_2b");
            pSamples_BonusTriggers[2] = GetPhantomSample("SND_bonus_trigger_3b");
        }

        /// <summary>
        /// Builds the symbol tile-map arrays and the symbol AE compositions in a shared 18-slot
        /// numbering. It reads cl_LED for clip rectangles, so it needs InitializeAssets to have
        /// loaded coordinates first.
        /// </summary>
        void InitSymbolTextures()
        {
            /* MainGame */
            static_MainSymbols = new AnimatingTileMap[18];
            // Slot 0 stays null in the main-game tile maps, while the lock-it array puts Sym_Wild
            // there and ae_MainSymbols puts the wild animation there.
            static_MainSymbols[0] = null;
            static_MainSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");
            static_MainSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");
            static_MainSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");
            static_MainSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");
            static_MainSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");
            static_MainSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");
            static_MainSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");
            static_MainSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");
            static_MainSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");
            // Slots 10 to 12 have no tile map in the main game; ae_MainSymbols fills those slots
            // with the clipped bonus compositions instead.
            static_MainSymbols[10] = null;
            static_MainSymbols[11] = null;
            static_MainSymbols[12] = null;
            // Slots 13 to 17 each get a separate AnimatingTileMap for Sym_Crown, because every
            // helper call creates a new instance.
            static_MainSymbols[13] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_MainSymbols[14] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_MainSymbols[15] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_MainSymbols[16] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_MainSymbols[17] = CreateAnimatingTileMapForSymbol("Sym_Crown");

            static_LockItSymbols = new AnimatingTileMap[18];
            // Unlike the main-game array, slot 0 here holds the Sym_Wild tile map.
            static_LockItSymbols[0] = CreateAnimatingTileMapForSymbol("Sym_Wild");
            static_LockItSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");
            static_LockItSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");
            static_LockItSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");
            static_LockItSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");
            static_LockItSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");
            static_LockItSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");
            static_LockItSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");
            static_LockItSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");
            static_LockItSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");
            // Slots 10 to 12 are never assigned in this array, so they keep the default null.
            static_LockItSymbols[13] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_LockItSymbols[14] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_LockItSymbols[15] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_LockItSymbols[16] = CreateAnimatingTileMapForSymbol("Sym_Crown");
            static_LockItSymbols[17] = CreateAnimatingTileMapForSymbol("Sym_Crown");

            // Same 18-slot numbering. Slots 1 to 9 are never assigned and stay null.
            this.ae_MainSymbols = new AnimatingAEComposition[18];
            this.ae_MainSymbols[0] = GetAeComposition("Sym_Anims_Wild_AECompData");
            // The wild and the three clipped bonus compositions each get a clip rect from
            // coordinate rect 29. The NoClip bonus and banner compositions get none.
            this.ae_MainSymbols[0].CreateRelativeClipRect(cl_LED.GetRect(29));
            this.ae_MainSymbols[10] = GetAeComposition("Sym_Bonus_A_Clip_AECompData");
            this.ae_MainSymbols[10].CreateRelativeClipRect(cl_LED.GetRect(29));
            this.ae_MainSymbols[11] = GetAeComposition("Sym_Bonus_B_Clip_AECompData");
            this.ae_MainSymbols[11].CreateRelativeClipRect(cl_LED.GetRect(29));
            this.ae_MainSymbols[12] = GetAeComposition("Sym_Bonus_C_Clip_AECompData");
            this.ae_MainSymbols[12].CreateRelativeClipRect(cl_LED.GetRect(29));
            // Slot 13 has no AE composition, while slots 13 to 17 all have crown tile maps.
            this.ae_MainSymbols[13] = null;
            // Banner Idle_Out compositions fill slots 14 to 17 in the order Grand, Major, Minor,
            // Mini.
            this.ae_MainSymbols[14] = GetAeComposition("Banner_Anims_Grand_Idle_Out_AECompData");
            this.ae_MainSymbols[15] = GetAeComposition("Banner_Anims_Major_Idle_Out_AECompData");
            this.ae_MainSymbols[16] = GetAeComposition("Banner_Anims_Minor_Idle_Out_AECompData");
            this.ae_MainSymbols[17] = GetAeComposition("Banner_Anims_Mini_Idle_Out_AECompData");
            // The unclipped bonus compositions are stored outside the slot array, without a clip
            // rect.
            this.ae_SYM_A_NoClip = GetAeComposition("Sym_Bonus_A_NoClip_AECompData");
            this.ae_SYM_B_NoClip = GetAeComposition("Sym_Bonus_B_NoClip_AECompData");
            this.ae_SYM_C_NoClip = GetAeComposition("Sym_Bonus_C_NoClip_AECompData");

            // Only slots 0 and 1 are filled below. Slot 1 is derived from slot 0.
            this.ae_Sym_CrownBackground = new AnimatingAEComposition[5];
            this.ae_Sym_CrownBackground[0] = GetAeComposition("Sym_Anims_Crown_Back_AECompData");
            // Slot 0 gets layers 0 and 1 disabled and looping enabled before it is cloned.
            this.ae_Sym_CrownBackground[0].SetLayerDisabled(0, true);
            this.ae_Sym_CrownBackground[0].SetLayerDisabled(1, true);
            this.ae_Sym_CrownBackground[0].SetLoopFlag(true);
            // The clone is taken only after slot 0's layer and loop settings have been applied.
            this.ae_Sym_CrownBackground[1] = this.ae_Sym_CrownBackground[0].Clone() as AnimatingAEComposition;
            // On the clone, layer 2 is disabled and layer 1 is re-enabled.
            this.ae_Sym_CrownBackground[1].SetLayerDisabled(2, true);
            this.ae_Sym_CrownBackground[1].SetLayerDisabled(1, false);

            this.ae_Sym_Anims_Crown_Loop = GetAeComposition("Sym_Anims_Crown_Loop_AECompData");
            this.ae_Sym_Anims_Crown_Loop.SetLoopFlag(true);
            this.ae_Sym_Anims_Crown_Hit = GetAeComposition("Sym_Anims_Crown_Hit_AECompData");
            // The hit animation is given an explicit end frame of 16 and, unlike the crown loop
            // above it, is not set to loop.
            this.ae_Sym_Anims_Crown_Hit.SetEndFrame(16);
            this.ae_Sym_Anims_Crown_Trigger = GetAeComposition("Sym_Anims_Crown_Trigger_AECompData");

            // Names run from X3 upward, because i+3 is used. Index 0 loads FSMultiplier_X3 and
            // index 5 loads FSMultiplier_X8, and every loop variant is set to loop.
            this.ae_FSMultiplierLoop = new AnimatingAEComposition[6];
            for (int i = 0; i < ae_FSMultiplierLoop.Length; i++)
            {
                this.ae_FSMultiplierLoop[i] = GetAeComposition("FSMultiplier_X" + (i + 3).ToString() + "_AECompData");
                this.ae_FSMultiplierLoop[i].SetLoopFlag(true);
            }

            // Intro variants use the same i+3 numbering with an In suffix, so index 2 loads
            // FSMultiplier_X5In. They are not set to loop.
            this.ae_FSMultiplierIntro = new AnimatingAEComposition[6];
            for (int i = 0; i < ae_FSMultiplierIntro.Length; i++)
            {
                this.ae_FSMultiplierIntro[i] = GetAeComposition("FSMultiplier_X" + (i + 3).ToString() + "In_AECompData");
            }
        }

        /// <summary>
        /// Wraps the tile map for one symbol name in a new AnimatingTileMap, using the same fixed
        /// constructor arguments for every symbol.
        /// </summary>
        AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
        {
            PhantomTileMap ptm = base.GetPhantomTileMap(new string[] { symbolName });
            // A new object is created on each call, so repeated names such as Sym_Crown produce
            // separate AnimatingTileMap instances.
            return new AnimatingTileMap(ptm, null, 0, 0, 0, 16f, false, 0f, 0, 0);
        }
    }
}
