/*
 * Declares and loads every asset the Thunderhorn HD game uses. InitAssetConfigs registers what to
 * load from the ThunderhornHD.unity3d bundle, with each item under a key: JSON texture groups, the
 * math and coordinate text files, the animated compositions and the sounds. InitializeAssets reads
 * them back into the public fields by those same keys, so a key renamed in one place must be
 * renamed in the other. The math and coordinate loaders are fetched first because InitAEComps
 * reads a clip rect from the coordinate loader.
 */
using RENNOTIA.Foundation.Slot.Hydra.Dynasty.RabbitsOfRiches;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
    public class ThunderhornHDAssetMap : AssetMap
    {
        public MathLoader ml_Thunderhorn;
        public CoordLoader cl_Thunderhorn;

        public PhantomTexture pTexture_ReelPlate;

        public PhantomTexture pTexture_FSReelPlate;

        public PhantomTexture pTexture_FiveOfAKind;

        public PhantomTexture pTexture_SymbolBackground;

        public PhantomTexture[] pTextures_InfoTexts;

        /// <summary>
        /// Both symbol arrays hold 13 entries, one per symbol index in ThunderhornHDEnum, and are
        /// built in InitSymbols.
        /// </summary>
        public AnimatingTileMap[] pAnims_BaseSymbols;

        public AnimatingTileMap[] pAnims_FreeSymbols;


        // AE Assets.
        public AnimatingAEComposition pAEComp_WildAnim;
        public AnimatingAEComposition pAEComp_Wild2XAnim;
        public AnimatingAEComposition pAEComp_Wild3XAnim;

        public AnimatingAEComposition pAEComp_RhinoAnim;
        public AnimatingAEComposition pAEComp_BonusAnim;

        public AnimatingAEComposition pAEComp_FSPressToSpin;
        public AnimatingAEComposition pAEComp_FSTally;
        public AnimatingAEComposition pAEComp_FSGamesWon;
        public AnimatingAEComposition pAEComp_FSMoreGamesWon;

        // Helppages...
        public AnimatingAEComposition[] pAEComp_HelpPages;

        // Fonts
        public PhantomFont pFont_Small;
        public PhantomFont pFont_Large;
        public PhantomFont pFont_AllWins;

        // Sounds.
        public PhantomSample pSample_Intro;
        public PhantomSample pSample_Rhino;
        public PhantomSample pSample_Tree;
        public PhantomSample pSample_TreeMult;
        public PhantomSample pSample_ReelStop;
        public PhantomSample pSample_FiveOfAKind;
        /// <summary>
        /// Two bonus-hit samples; index i holds the sample registered as SND_BonusHit(i+1).
        /// </summary>
        public PhantomSample[] pSamples_BonusHit;
        /// <summary>
        /// Nine count-up samples; index i holds SND_Bangup(i+1), which AddSoundsToConfig maps to
        /// Rack_(i+1).
        /// </summary>
        public PhantomSample[] pSamples_Bangup;

        public PhantomSample pSample_FGWait;
        public PhantomSample pSample_FGIntro;
        public PhantomSample pSample_FGMusic;
        public PhantomSample pSample_FGOutro;
        public PhantomSample pSample_FGBangup;
        public PhantomSample pSample_FGStinger;

        public PhantomSample pSample_Alarm;
        public PhantomSample pSample_RetriggerAlarm;

        public ThunderhornHDAssetMap( Atlas atlas ) : base( atlas )
        {
        }

        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();

            // One config covers the whole bundle; every key registered below is loaded from this
            // file.
            AssetConfig assetConfigFromBundle = new AssetConfig("ThunderhornHD.unity3d");

            AssetMapHelper.AddJsonFilesToAssetConfig( assetConfigFromBundle, "Alpha", 2);
            AssetMapHelper.AddJsonFilesToAssetConfig( assetConfigFromBundle, "NonAlpha", 2);
            AssetMapHelper.AddJsonFilesToAssetConfig( assetConfigFromBundle, "Help", 1 );
            AssetMapHelper.AddJsonFilesToAssetConfig( assetConfigFromBundle, "Fonts", 1 );

            // Registered as text so that GetMathLoader and GetCoordLoader in InitializeAssets can
            // read them under these same names.
            assetConfigFromBundle.AddFileToLoad( new AssetData( "Thunderhorn96", AssetType.Text ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "D_HD_ThunderHorn_Exportable", AssetType.Text ));
            AddAECompsToConfig( assetConfigFromBundle );
            AddSoundsToConfig( assetConfigFromBundle );

            // Without this Add, the config and every file registered on it stay out of
            // assetConfigs.
            assetConfigs.Add( assetConfigFromBundle );
        }

        protected override void InitializeAssets()
        {
            // Each getter below looks up a file by the key it was registered under in
            // InitAssetConfigs.
            base.InitializeAssets();

            ml_Thunderhorn = GetMathLoader( "Thunderhorn96", false, false );
            // Must be set before InitAEComps runs, because that method reads COORDS_SymbolRect
            // from it.
            cl_Thunderhorn = GetCoordLoader( "D_HD_ThunderHorn_Exportable" );

            InitFonts();
            InitTextures();
            InitPaycharts();

            InitSymbols();

            InitAEComps();
            InitSounds();
        }

        void InitFonts()
        {
            // All three fonts come from the same Fonts1 source and are told apart by the name
            // prefix passed second.
            pFont_Small = GetPhantomFont( "Fonts1", "Font_" );
            pFont_Large = GetPhantomFont( "Fonts1", "FontCredits_" );
            pFont_AllWins = GetPhantomFont( "Fonts1", "AllWinsMultiplier_" );
        }

        void InitTextures()
        {
            // The base-game and free-spin reel plates are separate textures, and both are loaded
            // up front.
            pTexture_ReelPlate = GetPhantomTextureFromJSON( "PLT_BG_00_Back" );

            pTexture_FSReelPlate = GetPhantomTextureFromJSON( "PLT_FS_00_Back" );

            pTexture_FiveOfAKind = GetPhantomTextureFromJSON( "CEL_XX_Over_5ofaKind" );

            pTexture_SymbolBackground = GetPhantomTextureFromJSON( "SYM_XX_Background_00" );

            pTextures_InfoTexts = new PhantomTexture[ 4 ];

            pTextures_InfoTexts[0] = GetPhantomTextureFromJSON( "INF_PLT_xOrMoreBonusAward" );
            pTextures_InfoTexts[1] = GetPhantomTextureFromJSON( "INF_PLT_1024WaysToWin" );
            pTextures_InfoTexts[2] = GetPhantomTextureFromJSON( "INF_PLT_FreeGamesRemaining" );
            pTextures_InfoTexts[3] = GetPhantomTextureFromJSON( "INF_PLT_ALL_WINS" );
        }

        void InitPaycharts()
        {
            // Fixed at three entries, matching the three help compositions registered in
            // AddAECompsToConfig.
            pAEComp_HelpPages = new AnimatingAEComposition[ 3 ];
            pAEComp_HelpPages[ 0 ] = GetAeComposition( "HelpAE_Help_01_AECompData" );
            pAEComp_HelpPages[ 1 ] = GetAeComposition( "HelpAE_Help_02_AECompData" );
            pAEComp_HelpPages[ 2 ] = GetAeComposition( "HelpAE_Help_03_AECompData" );
        }

        void InitSymbols()
        {
            int i;

            // Array order sets the symbol index and matches ThunderhornHDEnum: entry 0 is the tree
            // (SYMBOL_WILD = 0), entry 1 the rhino (SYMBOL_RHINO = 1) and entry 12 the bonus
            // (SYMBOL_BONUS = 12).
            string[] names = new string[] {
                "SYM_XX_01_Ani_Tree", "SYM_XX_02_Ani_Rino",
                "SYM_XX_03_BB", "SYM_XX_04_CC", "SYM_XX_05_DD", "SYM_XX_06_EE", "SYM_XX_07_AC", "SYM_XX_08_KI", "SYM_XX_09_QU", "SYM_XX_10_JA", "SYM_XX_11_TE", "SYM_XX_12_NI", "SYM_XX_13_Bonus" };

            pAnims_BaseSymbols = new AnimatingTileMap[ 13 ];
            pAnims_FreeSymbols = new AnimatingTileMap[ 13 ];

            // The hard-coded 13 must equal both the names array length and SYMBOL_COUNT.
            for ( i = 0; i < 13; i++ )
            {
                // Each name gives one tile map, which the base and free-spin entries share; each
                // array still gets its own AnimatingTileMap wrapper around it.
                PhantomTileMap map = GetPhantomTileMap( new string[] { names[i] } );

                pAnims_BaseSymbols[i] = new AnimatingTileMap( map, null, 0, 0, 0, 0.0f, false, 0.0f, 0, 0 );
                pAnims_FreeSymbols[i] = new AnimatingTileMap( map, null, 0, 0, 0, 0.0f, false, 0.0f, 0, 0 );
            }
        }

        void InitSounds()
        {
            pSample_Intro = GetPhantomSample( "SND_Intro" );
            pSample_Rhino = GetPhantomSample( "SND_Rhino" );
            pSample_Tree = GetPhantomSample( "SND_Tree" );
            pSample_TreeMult = GetPhantomSample( "SND_TreeMult" );
            pSample_ReelStop = GetPhantomSample( "SND_ReelStop" );
            pSample_FiveOfAKind = GetPhantomSample( "SND_FiveOfAKind" );

            pSamples_BonusHit = new PhantomSample[ 2 ];

            // Runs i from 1 to 2 to build the keys SND_BonusHit1 and SND_BonusHit2, storing each
            // at i - 1 so the array is zero-based.
            for ( int i = 1; i <= 2; i++ )
            {
                pSamples_BonusHit[ i - 1 ] = GetPhantomSample( "SND_BonusHit" + i );
            }

            pSamples_Bangup = new PhantomSample[ 9 ];

            // Same scheme for nine samples: SND_Bangup1 goes to index 0 and SND_Bangup9 to index
            // 8.
            for ( int i = 1; i <= 9; i++ )
            {
                pSamples_Bangup[ i - 1 ] = GetPhantomSample( "SND_Bangup" + i );
            }

            pSample_FGWait = GetPhantomSample( "SND_FGWait" );
            pSample_FGIntro = GetPhantomSample( "SND_FGIntro" );
            pSample_FGMusic = GetPhantomSample( "SND_FGMusic" );
            pSample_FGOutro = GetPhantomSample( "SND_FGOutro" );
            pSample_FGBangup = GetPhantomSample( "SND_FGBangup" );
            pSample_FGStinger = GetPhantomSample( "SND_FGStinger" );

            pSample_Alarm = GetPhantomSample( "SND_Alarm" );
            pSample_RetriggerAlarm = GetPhantomSample( "SND_RetriggerAlarm" );
        }

        /// <summary>
        /// Registers each sound under the key InitSounds fetches it by, paired with its name in the
        /// bundle; for example, the key SND_Intro loads TH_SLOT_INTRO.
        /// </summary>
        void AddSoundsToConfig( AssetConfig assetConfigFromBundle )
        {
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_Intro", "TH_SLOT_INTRO", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_Rhino", "TH_Rhino", AssetType.Audio  ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_Tree", "TH_Tree", AssetType.Audio  ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_TreeMult", "TH_Tree_mult", AssetType.Audio  ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData("SND_ReelStop", "ST1_BG_ReelStop5", AssetType.Audio  ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData("SND_FiveOfAKind", "WoHo", AssetType.Audio  ) );

            assetConfigFromBundle.AddFileToLoad( new AssetData("SND_BonusHit1", "ST1_BG_Ant2", AssetType.Audio  ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData("SND_BonusHit2", "WildWinner_02", AssetType.Audio  ) );

            // Builds the pairs SND_Bangup1/Rack_1 through SND_Bangup9/Rack_9, the keys that the
            // loop in InitSounds reads back.
            for ( int i = 1; i <= 9; i++ )
            {
                assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_Bangup" + i, "Rack_" + i, AssetType.Audio  ) );
            }

            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGWait", "TH_WaitMusicLoop_06", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGIntro", "TH_IntroMix", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGMusic", "TH_FGMusicLoop_02", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGOutro", "TH_OutroMix", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGBangup", "TH_FGCreditSync_03", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_FGStinger", "TH_FGCreditStop_02", AssetType.Audio ) );

            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_Alarm", "ProgressiveAlarm_5Sec", AssetType.Audio ) );
            assetConfigFromBundle.AddFileToLoad( new AssetData( "SND_RetriggerAlarm", "ProgressiveAlarm", AssetType.Audio ) );
        }

        void InitAEComps()
        {
            pAEComp_WildAnim = GetAeComposition( "SYM_XX_01_Ani_Tree_tilesAECompData" );
            pAEComp_Wild2XAnim = GetAeComposition( "SYM_XX_01_Ani_Tree_X2_tilesAECompData" );
            pAEComp_Wild3XAnim = GetAeComposition( "SYM_XX_01_Ani_Tree_X3_tilesAECompData" );
            pAEComp_RhinoAnim = GetAeComposition( "SYM_XX_02_Ani_Rino_tilesAECompData" );
            pAEComp_BonusAnim = GetAeComposition( "SYM_XX_13_Ani_Bonus_tilesAECompData" );

            pAEComp_FSPressToSpin = GetAeComposition( "CEL_B0_PressToSpin_AECompData" );
            pAEComp_FSTally = GetAeComposition( "CEL_XX_Shield_CREDITS_AECompData" );
            pAEComp_FSGamesWon = GetAeComposition( "CEL_XX_Shield_FREEGAME_AECompData" );
            pAEComp_FSMoreGamesWon = GetAeComposition( "CEL_XX_Shield_MOREFREEGAME_AECompData" );


            // Only these three compositions are set to loop; the others keep their default loop
            // setting.
            pAEComp_Wild2XAnim.SetLoopFlag( true );
            pAEComp_Wild3XAnim.SetLoopFlag( true );
            pAEComp_FSPressToSpin.SetLoopFlag( true );

            // The rect at index COORDS_SymbolRect in the coordinate file is applied to the wild,
            // 2X, 3X and bonus compositions.
            PhantomRect pClipRect = cl_Thunderhorn.GetRect( ( int )ThunderhornHDEnum.COORDS_SymbolRect );
            pAEComp_WildAnim.CreateRelativeClipRect( pClipRect );
            pAEComp_Wild2XAnim.CreateRelativeClipRect( pClipRect );
            pAEComp_Wild3XAnim.CreateRelativeClipRect( pClipRect );
            pAEComp_BonusAnim.CreateRelativeClipRect( pClipRect );

            // The height grows by this fixed amount only after the four calls above, and only the
            // rhino call comes after the change.
            pClipRect.h += 0.00086805556f;

            pAEComp_RhinoAnim.CreateRelativeClipRect( pClipRect );
        }

        /// <summary>
        /// Each composition is wrapped with the map's view width and height; its key must match a
        /// name read by InitAEComps or InitPaycharts.
        /// </summary>
        void AddAECompsToConfig( AssetConfig assetConfigFromBundle )
        {
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "SYM_XX_01_Ani_Tree_tilesAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "SYM_XX_01_Ani_Tree_X2_tilesAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "SYM_XX_01_Ani_Tree_X3_tilesAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "SYM_XX_02_Ani_Rino_tilesAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "SYM_XX_13_Ani_Bonus_tilesAECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );

            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "CEL_B0_PressToSpin_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "CEL_XX_Shield_CREDITS_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "CEL_XX_Shield_FREEGAME_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "CEL_XX_Shield_MOREFREEGAME_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );

            // These are the three help pages that InitPaycharts reads into pAEComp_HelpPages.
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "HelpAE_Help_01_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "HelpAE_Help_02_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
            assetConfigFromBundle.AddFileToLoad( new WrappedAssetData( "HelpAE_Help_03_AECompData", typeof(AnimatingAEComposition), viewWidth, viewHeight ) );
        }

    }
}
