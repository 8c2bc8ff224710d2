/*
 * Registers the files this slot game's assets come from and, after loading, resolves them into
 * typed public fields and arrays that other game code reads. InitAssetConfigs adds a single config
 * for one bundle. That config holds JSON file groups, AE compositions, particle systems, audio
 * clips keyed with an SND_ prefix, and two text files. InitializeAssets fetches assets back by
 * name, builds a tile-map animation for every symbol tile map, and fills arrays whose index
 * positions line up across asset kinds, such as multiplier textures and effects, or people tile
 * maps, sounds and cards. The GetPhantomSample override sets bUseNewSoundFunctionality on each
 * sample it returns, including every sample fetched in InitializeAssets.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue
{
    /// <summary>
    /// Holds one public reference per asset. Singular fields cover one-off assets, and arrays group
    /// variants whose index positions are fixed by InitializeAssets, so callers depend on those
    /// positions staying as they are.
    /// </summary>
    public class ClueAssetMap : AssetMap
    {
        /// <summary>
        /// Each composition field is fetched by the name after its pAEComp_ prefix, and that same
        /// string appears in the aAeComps list, so it is registered for loading.
        /// </summary>
        public AnimatingAEComposition pAEComp_BGBkg_AECompData;
        public AnimatingAEComposition pAEComp_Clue_BGReels_AECompData;
        public AnimatingAEComposition pAEComp_Clue_FG1ReelOverlay_AECompData;
        public AnimatingAEComposition pAEComp_Clue_IM_AECompData;
        public AnimatingAEComposition pAEComp_FG1_CardPick_AECompData;
        public AnimatingAEComposition pAEComp_FG1_SymToCard_AECompData;
        public AnimatingAEComposition pAEComp_Magnifier_Grow_AECompData;
        public AnimatingAEComposition pAEComp_RoomWheel_AECompData;
        public AnimatingAEComposition pAEComp_Sym_WILDAppear_AECompData;
        /// <summary>
        /// Each particle field is fetched by the name after its pParticle_ prefix, which is also an
        /// entry in aParticles.
        /// </summary>
        public NewPhantomParticleSystem pParticle_Anticipation;
        public NewPhantomParticleSystem pParticle_BGAmbient;
        public NewPhantomParticleSystem pParticle_BGSymA_Pay;
        public NewPhantomParticleSystem pParticle_BGSymBONUS_Land;
        public NewPhantomParticleSystem pParticle_BGSymBONUS_Pay;
        public NewPhantomParticleSystem pParticle_BGSymB_Pay;
        public NewPhantomParticleSystem pParticle_BGSymC_Pay;
        public NewPhantomParticleSystem pParticle_BGSymWILD_Pay;
        public NewPhantomParticleSystem pParticle_Magnifier_Land;
        public NewPhantomParticleSystem pParticle_MagnifyObscure;
        public NewPhantomParticleSystem pParticle_PickAgain;
        public NewPhantomParticleSystem pParticle_PickSymbol;
        public NewPhantomParticleSystem pParticle_PickTrigger;
        /// <summary>
        /// Each sample field is fetched by SND_ plus the name after its pSample_ prefix. The fetch
        /// goes through this class's GetPhantomSample override, so each of these samples has
        /// bUseNewSoundFunctionality set.
        /// </summary>
        public PhantomSample pSample_CLAddFreeSpin;
        public PhantomSample pSample_CLAnticipation;
        public PhantomSample pSample_CLASymbol;
        public PhantomSample pSample_CLBigReelStop;
        public PhantomSample pSample_CLBonus;
        public PhantomSample pSample_CLBonusWildReveal;
        public PhantomSample pSample_CLBSymbol;
        public PhantomSample pSample_CLCSymbol;
        public PhantomSample pSample_CLFreeSpinsCounterLoop;
        public PhantomSample pSample_CLFreeSpinsCounterStinger;
        public PhantomSample pSample_CLFreeSpinsMusicIntro;
        public PhantomSample pSample_CLFreeSpinsMusicLoop;
        public PhantomSample pSample_CLFreeSpinsMusicOutro;
        public PhantomSample pSample_CLIntro;
        public PhantomSample pSample_CLLargeJackLoop;
        public PhantomSample pSample_CLLargeJackStinger;
        public PhantomSample pSample_CLLeverPull;
        public PhantomSample pSample_CLMicroPay;
        public PhantomSample pSample_CLPeoplePooper;
        public PhantomSample pSample_CLMagnifyingGlassTrig;
        public PhantomSample pSample_CLMagnifyingGlassMove;
        public PhantomSample pSample_CLMagnifyingGlassExpand;
        public PhantomSample pSample_CLPickemMusic;
        public PhantomSample pSample_CLReelStop;
        public PhantomSample pSample_CLRoomPooper;
        public PhantomSample pSample_CLSmallJackLoop;
        public PhantomSample pSample_CLSmallJackStinger;
        public PhantomSample pSample_CLStinger;
        public PhantomSample pSample_CLStoryboard;
        public PhantomSample pSample_CLStoryboardAmb;
        public PhantomSample pSample_CLWeaponPooper;
        public PhantomSample pSample_CLWheelLand;
        public PhantomSample pSample_CLWheelSpinLoop;
        public PhantomSample pSample_CLWild;
        public PhantomSample pSample_CLWildAppear;
        /// <summary>
        /// Built from the two text assets, Clue_Coords and Clue96, that InitAssetConfigs registers
        /// as AssetType.Text.
        /// </summary>
        public CoordLoader pCoordLoader;
        public MathLoader pMathLoader;
        /// <summary>
        /// Both fonts come from the same ClueFont1 source and differ only in the name prefix passed
        /// with it.
        /// </summary>
        public PhantomFont pFont_GameFont;
        public PhantomFont pFont_SpinsFont;
        public PhantomTexture pTexture_Fingerprint;
        /// <summary>
        /// These four 15-slot sets are filled from identical name lists, so slot i names the same
        /// symbol in each set. For example, slot 0 is SymWILD and slot 14 is FG2_SymGreen.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Main = new PhantomTileMap[15];
        public PhantomTileMap[] pTileMaps_Free_People = new PhantomTileMap[15];
        public PhantomTileMap[] pTileMaps_Free_Weapons = new PhantomTileMap[15];
        public PhantomTileMap[] pTileMaps_Free_Rooms = new PhantomTileMap[15];
        /// <summary>
        /// Six slots in the order Green, Mustard, Peacock, Plum, Scarlet, White. This order matches
        /// pSamples_CLPeoplePays and card slots 3 to 8 of pTextures_Cards.
        /// </summary>
        public PhantomTileMap[] pTileMaps_People = new PhantomTileMap[6];
        /// <summary>
        /// The 89 slots are filled from weapon frame names generated in InitializeAssets. This
        /// length must stay equal to the literal 89 used by both weapon loops there.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Weapons = new PhantomTileMap[89];
        /// <summary>
        /// Each animation wraps the tile map at the same index of the matching pTileMaps_ array, so
        /// each pair of arrays must keep equal lengths.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main = new AnimatingTileMap[15];
        public AnimatingTileMap[] pAnims_Free_People = new AnimatingTileMap[15];
        public AnimatingTileMap[] pAnims_Free_Weapons = new AnimatingTileMap[15];
        public AnimatingTileMap[] pAnims_Free_Rooms = new AnimatingTileMap[15];
        public AnimatingTileMap[] pAnims_People = new AnimatingTileMap[6];
        public AnimatingTileMap[] pAnims_Weapons = new AnimatingTileMap[89];
        /// <summary>
        /// In these three-slot arrays, index k holds the asset for FG(k+2): index 0 is FG2, 1 is
        /// FG3 and 2 is FG4.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_Clue_FGReels = new AnimatingAEComposition[3];
        public AnimatingAEComposition[] pAEComps_FGBkgs = new AnimatingAEComposition[3];
        /// <summary>
        /// Help pages 1 to 4 are stored at indexes 0 to 3.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_HelpPages = new AnimatingAEComposition[4];
        /// <summary>
        /// Outer index 0, 1 or 2 selects transition 2, 3 or 4. Each inner array is created only in
        /// InitializeAssets, holding In at 0 and Out at 1, so inner arrays are null until that
        /// method runs.
        /// </summary>
        public AnimatingAEComposition[][] pAEComps_Trans_Intros = new AnimatingAEComposition[3][];
        public AnimatingAEComposition[][] pAEComps_Trans_Outros = new AnimatingAEComposition[3][];
        /// <summary>
        /// Uses the same index k to FG(k+2) mapping as pAEComps_Clue_FGReels and pAEComps_FGBkgs.
        /// </summary>
        public NewPhantomParticleSystem[] pParticles_FGAmbient = new NewPhantomParticleSystem[3];
        /// <summary>
        /// Nine room multiplier effects, with Room50x at index 0 followed by 2x, 3x, 4x, 5x, 8x,
        /// 10x, 15x and 25x. pTextures_Multipliers uses the same order, so one index picks a
        /// matching effect and texture.
        /// </summary>
        public NewPhantomParticleSystem[] pParticles_Multipliers = new NewPhantomParticleSystem[9];
        /// <summary>
        /// The key numbers 1 to 3 are stored at indexes 0 to 2, and pSamples_CLCounterLoops follows
        /// the same rule.
        /// </summary>
        public PhantomSample[] pSamples_CLBonusTrigs = new PhantomSample[3];
        public PhantomSample[] pSamples_CLCounterLoops = new PhantomSample[3];
        /// <summary>
        /// Five rows allocated in InitializeAssets. In each row only slots 1 to 4 are filled, and
        /// slot 0 stays null.
        /// </summary>
        public PhantomSample[][] pSamples_CLFingerprints = new PhantomSample[5][];
        /// <summary>
        /// Same Green, Mustard, Peacock, Plum, Scarlet, White order as pTileMaps_People.
        /// </summary>
        public PhantomSample[] pSamples_CLPeoplePays = new PhantomSample[6];
        /// <summary>
        /// SND_CLSmallPay1 to 3 are stored at indexes 0 to 2.
        /// </summary>
        public PhantomSample[] pSamples_CLSmallPays = new PhantomSample[3];
        /// <summary>
        /// The 24 card faces are laid out in groups. Slots 0 to 2 hold FreeSpins1 to 3, slots 3 to
        /// 8 the six FG2 people, slots 9 to 14 the six FG3 weapons, and slots 15 to 23 the nine FG4
        /// rooms in alphabetical order of room name.
        /// </summary>
        public PhantomTexture[] pTextures_Cards = new PhantomTexture[24];
        /// <summary>
        /// Same order as pParticles_Multipliers, so texture and effect must be reordered together.
        /// </summary>
        public PhantomTexture[] pTextures_Multipliers = new PhantomTexture[9];

        /// <summary>
        /// Only forwards the atlas to AssetMap; this class does its asset work in the two
        /// overridden init methods.
        /// </summary>
        public ClueAssetMap(Atlas atlas) : base(atlas)
        {
        }

        protected override void InitAssetConfigs()
        {
            // The base configs are set up first, and this method then appends one more config to
            // assetConfigs.
            base.InitAssetConfigs();
            int iIndex = 0;
            // Every file below goes into this one config for the ClueIterationOne.unity3d bundle.
            AssetConfig assetConfig = new AssetConfig("ClueIterationOne.unity3d");
            // Registers three JSON file groups with counts 1, 8 and 1. How a count expands into
            // file names is decided by AddJsonFilesToAssetConfig.
            assetConfig.AddJsonFilesToAssetConfig("ClueAlpha", 1);
            assetConfig.AddJsonFilesToAssetConfig("ClueNonAlpha", 8);
            assetConfig.AddJsonFilesToAssetConfig("ClueFont", 1);
            // 31 composition names. Each is passed as both the asset name and the key, and
            // InitializeAssets fetches each one by this exact string, so renaming an entry here
            // means renaming its lookup there.
            string[] aAeComps = new string[]
            {
                "BGBkg_AECompData",
                "Clue_BGReels_AECompData",
                "Clue_FG1ReelOverlay_AECompData",
                "Clue_FG2Reels_AECompData",
                "Clue_FG3Reels_AECompData",
                "Clue_FG4Reels_AECompData",
                "Clue_IM_AECompData",
                "FG1_CardPick_AECompData",
                "FG1_SymToCard_AECompData",
                "FG2Bkg_AECompData",
                "FG3Bkg_AECompData",
                "FG4Bkg_AECompData",
                "Help_1_AECompData",
                "Help_2_AECompData",
                "Help_3_AECompData",
                "Help_4_AECompData",
                "Magnifier_Grow_AECompData",
                "RoomWheel_AECompData",
                "Sym_WILDAppear_AECompData",
                "Trans_2_IntroIn_AECompData",
                "Trans_2_IntroOut_AECompData",
                "Trans_2_OutroIn_AECompData",
                "Trans_2_OutroOut_AECompData",
                "Trans_3_IntroIn_AECompData",
                "Trans_3_IntroOut_AECompData",
                "Trans_3_OutroIn_AECompData",
                "Trans_3_OutroOut_AECompData",
                "Trans_4_IntroIn_AECompData",
                "Trans_4_IntroOut_AECompData",
                "Trans_4_OutroIn_AECompData",
                "Trans_4_OutroOut_AECompData"
            };
            iIndex = 0;
            for (; iIndex < aAeComps.Length; iIndex++)
            {
                // Compositions also receive the inherited viewWidth and viewHeight, which the
                // particle, audio and text entries below do not take.
                assetConfig.AddFileToLoad(new WrappedAssetData(aAeComps[iIndex], aAeComps[iIndex], typeof(AnimatingAEComposition), viewWidth, viewHeight));
            }
            // 25 particle names. The Room multiplier effects are listed here in text order, but
            // InitializeAssets stores them at its own fixed indexes, with Room50x first.
            string[] aParticles = new string[]
            {
                "Anticipation",
                "BGAmbient",
                "BGSymA_Pay",
                "BGSymBONUS_Land",
                "BGSymBONUS_Pay",
                "BGSymB_Pay",
                "BGSymC_Pay",
                "BGSymWILD_Pay",
                "FG2Ambient",
                "FG3Ambient",
                "FG4Ambient",
                "Magnifier_Land",
                "MagnifyObscure",
                "PickAgain",
                "PickSymbol",
                "PickTrigger",
                "Room10x_Pay",
                "Room15x_Pay",
                "Room25x_Pay",
                "Room2x_Pay",
                "Room3x_Pay",
                "Room4x_Pay",
                "Room50x_Pay",
                "Room5x_Pay",
                "Room8x_Pay"
            };
            iIndex = 0;
            for (; iIndex < aParticles.Length; iIndex++)
            {
                assetConfig.AddFileToLoad(new WrappedAssetData(aParticles[iIndex], typeof(NewPhantomParticleSystem)));
            }
            // 51 clip names. CLRevealWilds is only fetched for the fingerprint rows, while each
            // other name here has its own field or array slot.
            string[] aSfxs = new string[]
            {
                "CLAddFreeSpin",
                "CLAnticipation",
                "CLASymbol",
                "CLBigReelStop",
                "CLBonus",
                "CLBonusTrig1",
                "CLBonusTrig2",
                "CLBonusTrig3",
                "CLBonusWildReveal",
                "CLBSymbol",
                "CLCounterLoop1",
                "CLCounterLoop2",
                "CLCounterLoop3",
                "CLCSymbol",
                "CLRevealWilds",
                "CLFreeSpinsCounterLoop",
                "CLFreeSpinsCounterStinger",
                "CLFreeSpinsMusicIntro",
                "CLFreeSpinsMusicLoop",
                "CLFreeSpinsMusicOutro",
                "CLIntro",
                "CLLargeJackLoop",
                "CLLargeJackStinger",
                "CLLeverPull",
                "CLMicroPay",
                "CLPeoplePooper",
                "CLMagnifyingGlassExpand",
                "CLMagnifyingGlassMove",
                "CLMagnifyingGlassTrig",
                "CLPickemMusic",
                "CLPeoplePayGreen",
                "CLPeoplePayMustard",
                "CLPeoplePayPlum",
                "CLPeoplePayPeacock",
                "CLPeoplePayScarlet",
                "CLPeoplePayWhite",
                "CLReelStop",
                "CLRoomPooper",
                "CLSmallJackLoop",
                "CLSmallJackStinger",
                "CLSmallPay1",
                "CLSmallPay2",
                "CLSmallPay3",
                "CLStinger",
                "CLStoryboard",
                "CLStoryboardAmb",
                "CLWeaponPooper",
                "CLWheelLand",
                "CLWheelSpinLoop",
                "CLWild",
                "CLWildAppear"
            };
            iIndex = 0;
            for (; iIndex < aSfxs.Length; iIndex++)
            {
                // The first argument is SND_ plus the clip name, and the second is the bare name.
                // InitializeAssets always looks clips up by the prefixed form, so CLWild is
                // fetched as SND_CLWild.
                assetConfig.AddFileToLoad(new AssetData("SND_" + aSfxs[iIndex], aSfxs[iIndex], AssetType.Audio));
            }
            string[] aText = new string[]
            {
                "Clue_Coords",
                "Clue96"
            };
            iIndex = 0;
            for (; iIndex < aText.Length; iIndex++)
            {
                // Text files are registered by their bare names, which are the same strings
                // GetCoordLoader and GetMathLoader receive later.
                assetConfig.AddFileToLoad(new AssetData(aText[iIndex], AssetType.Text));
            }
            // The config is appended only after every file has been added to it.
            assetConfigs.Add(assetConfig);
        }

        protected override void InitializeAssets()
        {
            // Base assets are initialized before any lookups here.
            base.InitializeAssets();
            // Names for the main symbol set. The index of each name fixes which symbol that slot
            // of pTileMaps_Main and pAnims_Main holds.
            string[] sMainSyms = new string[15];
            sMainSyms[0] = "SymWILD";
            sMainSyms[1] = "BGSymA";
            sMainSyms[2] = "BGSymB";
            sMainSyms[3] = "BGSymC";
            sMainSyms[4] = "BGSymD";
            sMainSyms[5] = "BGSymE";
            sMainSyms[6] = "BGSymF";
            sMainSyms[7] = "BGSymG";
            sMainSyms[8] = "BGSymH";
            sMainSyms[9] = "BGSymI";
            sMainSyms[10] = "BGSymJ";
            sMainSyms[11] = "SymMagnifier";
            sMainSyms[12] = "SymBONUS1";
            sMainSyms[13] = "SymBONUS2";
            sMainSyms[14] = "FG2_SymGreen";
            int iIndex = 0;
            for (; iIndex < pTileMaps_Main.Length; iIndex++)
            {
                string[] sFileNames = new string[]
                {
                    sMainSyms[iIndex]
                };
                // Each tile map is requested with a one-element array holding just the symbol
                // name.
                pTileMaps_Main[iIndex] = GetPhantomTileMap(sFileNames);
            }
            iIndex = 0;
            // The literal 15 equals the length of pTileMaps_Main and pAnims_Main. If either array
            // were resized alone, slots would be left unset or indexed past the end.
            for (; iIndex < 15; iIndex++)
            {
                // Animates from frame 0 to the last frame index, passing the same tile map for
                // both tile-map parameters. The lookup above must have produced a tile map,
                // because its frame count is read here; a one-frame map gives a range of 0 to 0.
                pAnims_Main[iIndex] = new AnimatingTileMap(pTileMaps_Main[iIndex], pTileMaps_Main[iIndex], 0, 0, pTileMaps_Main[iIndex].GetNumFrames() - 1, 16f);
            }
            // Same 15 names as the main set, so each index of the people free set names the same
            // symbol as in pTileMaps_Main.
            string[] sPeopleSyms = new string[15];
            sPeopleSyms[0] = "SymWILD";
            sPeopleSyms[1] = "BGSymA";
            sPeopleSyms[2] = "BGSymB";
            sPeopleSyms[3] = "BGSymC";
            sPeopleSyms[4] = "BGSymD";
            sPeopleSyms[5] = "BGSymE";
            sPeopleSyms[6] = "BGSymF";
            sPeopleSyms[7] = "BGSymG";
            sPeopleSyms[8] = "BGSymH";
            sPeopleSyms[9] = "BGSymI";
            sPeopleSyms[10] = "BGSymJ";
            sPeopleSyms[11] = "SymMagnifier";
            sPeopleSyms[12] = "SymBONUS1";
            sPeopleSyms[13] = "SymBONUS2";
            sPeopleSyms[14] = "FG2_SymGreen";
            iIndex = 0;
            for (; iIndex < pTileMaps_Free_People.Length; iIndex++)
            {
                string[] sFileNames = new string[]
                {
                    sPeopleSyms[iIndex]
                };
                pTileMaps_Free_People[iIndex] = GetPhantomTileMap(sFileNames);
            }
            iIndex = 0;
            for (; iIndex < 15; iIndex++)
            {
                pAnims_Free_People[iIndex] = new AnimatingTileMap(pTileMaps_Free_People[iIndex], pTileMaps_Free_People[iIndex], 0, 0, pTileMaps_Free_People[iIndex].GetNumFrames() - 1, 16f);
            }
            // Identical list again, this time for the weapons free set.
            string[] sWeaponsSyms = new string[15];
            sWeaponsSyms[0] = "SymWILD";
            sWeaponsSyms[1] = "BGSymA";
            sWeaponsSyms[2] = "BGSymB";
            sWeaponsSyms[3] = "BGSymC";
            sWeaponsSyms[4] = "BGSymD";
            sWeaponsSyms[5] = "BGSymE";
            sWeaponsSyms[6] = "BGSymF";
            sWeaponsSyms[7] = "BGSymG";
            sWeaponsSyms[8] = "BGSymH";
            sWeaponsSyms[9] = "BGSymI";
            sWeaponsSyms[10] = "BGSymJ";
            sWeaponsSyms[11] = "SymMagnifier";
            sWeaponsSyms[12] = "SymBONUS1";
            sWeaponsSyms[13] = "SymBONUS2";
            sWeaponsSyms[14] = "FG2_SymGreen";
            iIndex = 0;
            for (; iIndex < pTileMaps_Free_Weapons.Length; iIndex++)
            {
                string[] sFileNames = new string[]
                {
                    sWeaponsSyms[iIndex]
                };
                pTileMaps_Free_Weapons[iIndex] = GetPhantomTileMap(sFileNames);
            }
            iIndex = 0;
            for (; iIndex < 15; iIndex++)
            {
                pAnims_Free_Weapons[iIndex] = new AnimatingTileMap(pTileMaps_Free_Weapons[iIndex], pTileMaps_Free_Weapons[iIndex], 0, 0, pTileMaps_Free_Weapons[iIndex].GetNumFrames() - 1, 16f);
            }
            // Identical list again, this time for the rooms free set.
            string[] sRoomsSyms = new string[15];
            sRoomsSyms[0] = "SymWILD";
            sRoomsSyms[1] = "BGSymA";
            sRoomsSyms[2] = "BGSymB";
            sRoomsSyms[3] = "BGSymC";
            sRoomsSyms[4] = "BGSymD";
            sRoomsSyms[5] = "BGSymE";
            sRoomsSyms[6] = "BGSymF";
            sRoomsSyms[7] = "BGSymG";
            sRoomsSyms[8] = "BGSymH";
            sRoomsSyms[9] = "BGSymI";
            sRoomsSyms[10] = "BGSymJ";
            sRoomsSyms[11] = "SymMagnifier";
            sRoomsSyms[12] = "SymBONUS1";
            sRoomsSyms[13] = "SymBONUS2";
            sRoomsSyms[14] = "FG2_SymGreen";
            iIndex = 0;
            for (; iIndex < pTileMaps_Free_Rooms.Length; iIndex++)
            {
                string[] sFileNames = new string[]
                {
                    sRoomsSyms[iIndex]
                };
                pTileMaps_Free_Rooms[iIndex] = GetPhantomTileMap(sFileNames);
            }
            iIndex = 0;
            for (; iIndex < 15; iIndex++)
            {
                pAnims_Free_Rooms[iIndex] = new AnimatingTileMap(pTileMaps_Free_Rooms[iIndex], pTileMaps_Free_Rooms[iIndex], 0, 0, pTileMaps_Free_Rooms[iIndex].GetNumFrames() - 1, 16f);
            }
            // People tile maps are stored in the fixed order Green, Mustard, Peacock, Plum,
            // Scarlet, White. Index i here lines up with pSamples_CLPeoplePays[i] and
            // pTextures_Cards[3 + i].
            pTileMaps_People[0] = GetPhantomTileMap(new string[]
            {
                "FG2_SymGreen"
            });
            pTileMaps_People[1] = GetPhantomTileMap(new string[]
            {
                "FG2_SymMustard"
            });
            pTileMaps_People[2] = GetPhantomTileMap(new string[]
            {
                "FG2_SymPeacock"
            });
            pTileMaps_People[3] = GetPhantomTileMap(new string[]
            {
                "FG2_SymPlum"
            });
            pTileMaps_People[4] = GetPhantomTileMap(new string[]
            {
                "FG2_SymScarlet"
            });
            pTileMaps_People[5] = GetPhantomTileMap(new string[]
            {
                "FG2_SymWhite"
            });
            // One animation per people tile map, using the same full frame range as the symbol
            // sets.
            pAnims_People[0] = new AnimatingTileMap(pTileMaps_People[0], pTileMaps_People[0], 0, 0, pTileMaps_People[0].GetNumFrames() - 1, 16f);
            pAnims_People[1] = new AnimatingTileMap(pTileMaps_People[1], pTileMaps_People[1], 0, 0, pTileMaps_People[1].GetNumFrames() - 1, 16f);
            pAnims_People[2] = new AnimatingTileMap(pTileMaps_People[2], pTileMaps_People[2], 0, 0, pTileMaps_People[2].GetNumFrames() - 1, 16f);
            pAnims_People[3] = new AnimatingTileMap(pTileMaps_People[3], pTileMaps_People[3], 0, 0, pTileMaps_People[3].GetNumFrames() - 1, 16f);
            pAnims_People[4] = new AnimatingTileMap(pTileMaps_People[4], pTileMaps_People[4], 0, 0, pTileMaps_People[4].GetNumFrames() - 1, 16f);
            pAnims_People[5] = new AnimatingTileMap(pTileMaps_People[5], pTileMaps_People[5], 0, 0, pTileMaps_People[5].GetNumFrames() - 1, 16f);
            // Builds 89 weapon frame names as runs of generated names, each run followed by fixed
            // names. A generated name appends two digits, the tens and then the units of n, so n =
            // 7 yields SymGun07 and n = 14 yields SymGun14.
            string[] sCreatSymNames = new string[89];
            iIndex = 0;
            for (; iIndex < 89; iIndex++)
            {
                // Branches are tested in order, but the ranges and the single indexes do not
                // overlap, so each index from 0 to 88 is assigned once. An index that no branch
                // covers would stay null and be passed as a null name to GetPhantomTileMap.
                if (iIndex <= 17)
                {
                    // Indexes 0 to 17 use n = index + 1, so index 0 gives SymWrench01 and index 17
                    // gives SymWrench18.
                    sCreatSymNames[iIndex] = "SymWrench" + ((iIndex + 1) / 10).ToString() + ((iIndex + 1) % 10).ToString();
                }
                else if (iIndex >= 19 && iIndex <= 32)
                {
                    // Indexes 19 to 32 subtract 18, so the run starts at SymGun01 and ends at
                    // SymGun14.
                    sCreatSymNames[iIndex] = "SymGun" + ((iIndex - 18) / 10).ToString() + ((iIndex - 18) % 10).ToString();
                }
                else if (iIndex >= 34 && iIndex <= 42)
                {
                    // Indexes 34 to 42 give SymCandlestick01 to SymCandlestick09.
                    sCreatSymNames[iIndex] = "SymCandlestick" + ((iIndex - 33) / 10).ToString() + ((iIndex - 33) % 10).ToString();
                }
                else if (iIndex >= 46 && iIndex <= 53)
                {
                    // Indexes 46 to 53 give SymPipe01 to SymPipe08.
                    sCreatSymNames[iIndex] = "SymPipe" + ((iIndex - 45) / 10).ToString() + ((iIndex - 45) % 10).ToString();
                }
                else if (iIndex >= 55 && iIndex <= 69)
                {
                    // Indexes 55 to 69 give SymRope01 to SymRope15.
                    sCreatSymNames[iIndex] = "SymRope" + ((iIndex - 54) / 10).ToString() + ((iIndex - 54) % 10).ToString();
                }
                else if (iIndex >= 73 && iIndex <= 85)
                {
                    // Indexes 73 to 85 give SymKnife01 to SymKnife13.
                    sCreatSymNames[iIndex] = "SymKnife" + ((iIndex - 72) / 10).ToString() + ((iIndex - 72) % 10).ToString();
                }
                else if (iIndex == 87 || iIndex == 88)
                {
                    // The last two slots, 87 and 88, both use SymBlank.
                    sCreatSymNames[iIndex] = "SymBlank";
                }
                else if (iIndex == 18)
                {
                    // Index 18 is set by name to SymWrench18, the same name that index 17 gets
                    // from the formula.
                    sCreatSymNames[iIndex] = "SymWrench18";
                }
                else if (iIndex == 33)
                {
                    // Index 33 is set to SymGun14, the same name that index 32 generates.
                    sCreatSymNames[iIndex] = "SymGun14";
                }
                else if (iIndex == 43)
                {
                    // Indexes 43 to 45 use SymCandlestick7, 8 and 9, written without a leading
                    // zero, so they are different strings from the generated SymCandlestick07 to
                    // 09.
                    sCreatSymNames[iIndex] = "SymCandlestick7";
                }
                else if (iIndex == 44)
                {
                    sCreatSymNames[iIndex] = "SymCandlestick8";
                }
                else if (iIndex == 45)
                {
                    sCreatSymNames[iIndex] = "SymCandlestick9";
                }
                else if (iIndex == 54)
                {
                    // Index 54 uses SymPipe8, without the leading zero of the generated SymPipe08.
                    sCreatSymNames[iIndex] = "SymPipe8";
                }
                else if (iIndex == 70)
                {
                    // Indexes 70 to 72 use SymRope13 to SymRope15, the same names that indexes 67
                    // to 69 generate.
                    sCreatSymNames[iIndex] = "SymRope13";
                }
                else if (iIndex == 71)
                {
                    sCreatSymNames[iIndex] = "SymRope14";
                }
                else if (iIndex == 72)
                {
                    sCreatSymNames[iIndex] = "SymRope15";
                }
                else if (iIndex == 86)
                {
                    // Index 86 uses SymKnife13, the same name that index 85 generates.
                    sCreatSymNames[iIndex] = "SymKnife13";
                }
            }
            iIndex = 0;
            for (; iIndex < pTileMaps_Weapons.Length; iIndex++)
            {
                string[] sFileNames = new string[]
                {
                    sCreatSymNames[iIndex]
                };
                // Each weapon tile map is requested by the name built for its index.
                pTileMaps_Weapons[iIndex] = GetPhantomTileMap(sFileNames);
            }
            iIndex = 0;
            // The literal 89 matches the lengths of pTileMaps_Weapons and pAnims_Weapons.
            for (; iIndex < 89; iIndex++)
            {
                pAnims_Weapons[iIndex] = new AnimatingTileMap(pTileMaps_Weapons[iIndex], pTileMaps_Weapons[iIndex], 0, 0, pTileMaps_Weapons[iIndex].GetNumFrames() - 1, 16f);
            }
            // Each composition is fetched by the same string listed in aAeComps. A key missing
            // from that list is not registered for loading by this class.
            pAEComp_BGBkg_AECompData = GetAeComposition("BGBkg_AECompData");
            pAEComp_Clue_BGReels_AECompData = GetAeComposition("Clue_BGReels_AECompData");
            pAEComp_Clue_FG1ReelOverlay_AECompData = GetAeComposition("Clue_FG1ReelOverlay_AECompData");
            // The FG2, FG3 and FG4 reel compositions go to indexes 0, 1 and 2.
            pAEComps_Clue_FGReels[0] = GetAeComposition("Clue_FG2Reels_AECompData");
            pAEComps_Clue_FGReels[1] = GetAeComposition("Clue_FG3Reels_AECompData");
            pAEComps_Clue_FGReels[2] = GetAeComposition("Clue_FG4Reels_AECompData");
            pAEComp_Clue_IM_AECompData = GetAeComposition("Clue_IM_AECompData");
            pAEComp_FG1_CardPick_AECompData = GetAeComposition("FG1_CardPick_AECompData");
            pAEComp_FG1_SymToCard_AECompData = GetAeComposition("FG1_SymToCard_AECompData");
            // The backgrounds follow the same FG2 to index 0 mapping as the reels.
            pAEComps_FGBkgs[0] = GetAeComposition("FG2Bkg_AECompData");
            pAEComps_FGBkgs[1] = GetAeComposition("FG3Bkg_AECompData");
            pAEComps_FGBkgs[2] = GetAeComposition("FG4Bkg_AECompData");
            pAEComps_HelpPages[0] = GetAeComposition("Help_1_AECompData");
            pAEComps_HelpPages[1] = GetAeComposition("Help_2_AECompData");
            pAEComps_HelpPages[2] = GetAeComposition("Help_3_AECompData");
            pAEComps_HelpPages[3] = GetAeComposition("Help_4_AECompData");
            pAEComp_Magnifier_Grow_AECompData = GetAeComposition("Magnifier_Grow_AECompData");
            pAEComp_RoomWheel_AECompData = GetAeComposition("RoomWheel_AECompData");
            pAEComp_Sym_WILDAppear_AECompData = GetAeComposition("Sym_WILDAppear_AECompData");
            // Layer 1 of the wild-appear composition is disabled right after lookup, so code using
            // this field starts with that layer off unless it re-enables it.
            pAEComp_Sym_WILDAppear_AECompData.SetLayerDisabled(1, true);
            // Each transition slot gets a two-element inner array with In at [0] and Out at [1].
            // Outer index 0 holds transition 2 and index 2 holds transition 4.
            pAEComps_Trans_Intros[0] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[0][0] = GetAeComposition("Trans_2_IntroIn_AECompData");
            pAEComps_Trans_Intros[0][1] = GetAeComposition("Trans_2_IntroOut_AECompData");
            pAEComps_Trans_Outros[0] = new AnimatingAEComposition[2];
            pAEComps_Trans_Outros[0][0] = GetAeComposition("Trans_2_OutroIn_AECompData");
            pAEComps_Trans_Outros[0][1] = GetAeComposition("Trans_2_OutroOut_AECompData");
            pAEComps_Trans_Intros[1] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[1][0] = GetAeComposition("Trans_3_IntroIn_AECompData");
            pAEComps_Trans_Intros[1][1] = GetAeComposition("Trans_3_IntroOut_AECompData");
            pAEComps_Trans_Outros[1] = new AnimatingAEComposition[2];
            pAEComps_Trans_Outros[1][0] = GetAeComposition("Trans_3_OutroIn_AECompData");
            pAEComps_Trans_Outros[1][1] = GetAeComposition("Trans_3_OutroOut_AECompData");
            pAEComps_Trans_Intros[2] = new AnimatingAEComposition[2];
            pAEComps_Trans_Intros[2][0] = GetAeComposition("Trans_4_IntroIn_AECompData");
            pAEComps_Trans_Intros[2][1] = GetAeComposition("Trans_4_IntroOut_AECompData");
            pAEComps_Trans_Outros[2] = new AnimatingAEComposition[2];
            pAEComps_Trans_Outros[2][0] = GetAeComposition("Trans_4_OutroIn_AECompData");
            pAEComps_Trans_Outros[2][1] = GetAeComposition("Trans_4_OutroOut_AECompData");
            pParticle_Anticipation = GetNewParticleSystem("Anticipation");
            pParticle_BGAmbient = GetNewParticleSystem("BGAmbient");
            pParticle_BGSymA_Pay = GetNewParticleSystem("BGSymA_Pay");
            pParticle_BGSymBONUS_Land = GetNewParticleSystem("BGSymBONUS_Land");
            pParticle_BGSymBONUS_Pay = GetNewParticleSystem("BGSymBONUS_Pay");
            pParticle_BGSymB_Pay = GetNewParticleSystem("BGSymB_Pay");
            pParticle_BGSymC_Pay = GetNewParticleSystem("BGSymC_Pay");
            pParticle_BGSymWILD_Pay = GetNewParticleSystem("BGSymWILD_Pay");
            // The FG ambient effects use the same index-to-FG(k+2) mapping as the reel and
            // background arrays.
            pParticles_FGAmbient[0] = GetNewParticleSystem("FG2Ambient");
            pParticles_FGAmbient[1] = GetNewParticleSystem("FG3Ambient");
            pParticles_FGAmbient[2] = GetNewParticleSystem("FG4Ambient");
            pParticle_Magnifier_Land = GetNewParticleSystem("Magnifier_Land");
            pParticle_MagnifyObscure = GetNewParticleSystem("MagnifyObscure");
            pParticle_PickAgain = GetNewParticleSystem("PickAgain");
            pParticle_PickSymbol = GetNewParticleSystem("PickSymbol");
            pParticle_PickTrigger = GetNewParticleSystem("PickTrigger");
            // Room50x is stored at index 0, and indexes 1 to 8 run from 2x up to 25x.
            // pTextures_Multipliers below follows this exact order.
            pParticles_Multipliers[0] = GetNewParticleSystem("Room50x_Pay");
            pParticles_Multipliers[1] = GetNewParticleSystem("Room2x_Pay");
            pParticles_Multipliers[2] = GetNewParticleSystem("Room3x_Pay");
            pParticles_Multipliers[3] = GetNewParticleSystem("Room4x_Pay");
            pParticles_Multipliers[4] = GetNewParticleSystem("Room5x_Pay");
            pParticles_Multipliers[5] = GetNewParticleSystem("Room8x_Pay");
            pParticles_Multipliers[6] = GetNewParticleSystem("Room10x_Pay");
            pParticles_Multipliers[7] = GetNewParticleSystem("Room15x_Pay");
            pParticles_Multipliers[8] = GetNewParticleSystem("Room25x_Pay");
            // Each GetPhantomSample call in this method dispatches to the override at the end of
            // this class.
            pSample_CLAddFreeSpin = GetPhantomSample("SND_CLAddFreeSpin");
            pSample_CLAnticipation = GetPhantomSample("SND_CLAnticipation");
            pSample_CLASymbol = GetPhantomSample("SND_CLASymbol");
            pSample_CLBigReelStop = GetPhantomSample("SND_CLBigReelStop");
            pSample_CLBonus = GetPhantomSample("SND_CLBonus");
            // The trigger samples numbered 1 to 3 fill indexes 0 to 2.
            pSamples_CLBonusTrigs[0] = GetPhantomSample("SND_CLBonusTrig1");
            pSamples_CLBonusTrigs[1] = GetPhantomSample("SND_CLBonusTrig2");
            pSamples_CLBonusTrigs[2] = GetPhantomSample("SND_CLBonusTrig3");
            pSample_CLBSymbol = GetPhantomSample("SND_CLBSymbol");
            pSample_CLBonusWildReveal = GetPhantomSample("SND_CLBonusWildReveal");
            pSamples_CLCounterLoops[0] = GetPhantomSample("SND_CLCounterLoop1");
            pSamples_CLCounterLoops[1] = GetPhantomSample("SND_CLCounterLoop2");
            pSamples_CLCounterLoops[2] = GetPhantomSample("SND_CLCounterLoop3");
            pSample_CLCSymbol = GetPhantomSample("SND_CLCSymbol");
            iIndex = 0;
            // Creates five rows of five slots. The inner loop starts at 1 and its bound is the
            // outer array's length, which is also 5, so slots 1 to 4 of each row are filled with
            // SND_CLRevealWilds, each by its own call, and slot 0 stays null.
            for (; iIndex < pSamples_CLFingerprints.Length; iIndex++)
            {
                pSamples_CLFingerprints[iIndex] = new PhantomSample[5];
                int iNum = 1;
                for (; iNum < pSamples_CLFingerprints.Length; iNum++)
                {
                    pSamples_CLFingerprints[iIndex][iNum] = GetPhantomSample("SND_CLRevealWilds");
                }
            }
            pSample_CLFreeSpinsCounterLoop = GetPhantomSample("SND_CLFreeSpinsCounterLoop");
            pSample_CLFreeSpinsCounterStinger = GetPhantomSample("SND_CLFreeSpinsCounterStinger");
            pSample_CLFreeSpinsMusicIntro = GetPhantomSample("SND_CLFreeSpinsMusicIntro");
            pSample_CLFreeSpinsMusicLoop = GetPhantomSample("SND_CLFreeSpinsMusicLoop");
            pSample_CLFreeSpinsMusicOutro = GetPhantomSample("SND_CLFreeSpinsMusicOutro");
            pSample_CLIntro = GetPhantomSample("SND_CLIntro");
            pSample_CLLargeJackLoop = GetPhantomSample("SND_CLLargeJackLoop");
            pSample_CLLargeJackStinger = GetPhantomSample("SND_CLLargeJackStinger");
            pSample_CLLeverPull = GetPhantomSample("SND_CLLeverPull");
            pSample_CLMagnifyingGlassExpand = GetPhantomSample("SND_CLMagnifyingGlassExpand");
            pSample_CLMagnifyingGlassMove = GetPhantomSample("SND_CLMagnifyingGlassMove");
            pSample_CLMagnifyingGlassTrig = GetPhantomSample("SND_CLMagnifyingGlassTrig");
            pSample_CLMicroPay = GetPhantomSample("SND_CLMicroPay");
            pSample_CLPeoplePooper = GetPhantomSample("SND_CLPeoplePooper");
            // Order Green, Mustard, Peacock, Plum, Scarlet matches pTileMaps_People, not the order
            // of these names in aSfxs.
            pSamples_CLPeoplePays[0] = GetPhantomSample("SND_CLPeoplePayGreen");
            pSamples_CLPeoplePays[1] = GetPhantomSample("SND_CLPeoplePayMustard");
            pSamples_CLPeoplePays[2] = GetPhantomSample("SND_CLPeoplePayPeacock");
            pSamples_CLPeoplePays[3] = GetPhantomSample("SND_CLPeoplePayPlum");
            pSamples_CLPeoplePays[4] = GetPhantomSample("SND_CLPeoplePayScarlet");
            pSamples_CLPeoplePays[5] = GetPhantomSample("SND_CLPeoplePayWhite");
            pSample_CLPickemMusic = GetPhantomSample("SND_CLPickemMusic");
            pSample_CLReelStop = GetPhantomSample("SND_CLReelStop");
            pSample_CLRoomPooper = GetPhantomSample("SND_CLRoomPooper");
            pSample_CLSmallJackLoop = GetPhantomSample("SND_CLSmallJackLoop");
            pSample_CLSmallJackStinger = GetPhantomSample("SND_CLSmallJackStinger");
            pSamples_CLSmallPays[0] = GetPhantomSample("SND_CLSmallPay1");
            pSamples_CLSmallPays[1] = GetPhantomSample("SND_CLSmallPay2");
            pSamples_CLSmallPays[2] = GetPhantomSample("SND_CLSmallPay3");
            pSample_CLStinger = GetPhantomSample("SND_CLStinger");
            pSample_CLStoryboard = GetPhantomSample("SND_CLStoryboard");
            pSample_CLStoryboardAmb = GetPhantomSample("SND_CLStoryboardAmb");
            pSample_CLWeaponPooper = GetPhantomSample("SND_CLWeaponPooper");
            pSample_CLWheelLand = GetPhantomSample("SND_CLWheelLand");
            pSample_CLWheelSpinLoop = GetPhantomSample("SND_CLWheelSpinLoop");
            pSample_CLWild = GetPhantomSample("SND_CLWild");
            pSample_CLWildAppear = GetPhantomSample("SND_CLWildAppear");
            // The two text assets registered in InitAssetConfigs are turned into the coordinate
            // loader and the math loader.
            pCoordLoader = GetCoordLoader("Clue_Coords");
            pMathLoader = GetMathLoader("Clue96", false, false);
            // Both fonts read from ClueFont1 and are told apart only by the prefix argument.
            pFont_GameFont = GetPhantomFont("ClueFont1", "TallyFont_");
            pFont_SpinsFont = GetPhantomFont("ClueFont1", "SpinsFont_");
            pTexture_Fingerprint = GetPhantomTextureFromJSON("Fingerprint");
            // Card slots 0 to 2 take FreeSpins1 to 3. Slots 3 to 8 follow pTileMaps_People order,
            // and slots 9 to 14 follow the weapon run order used for the weapon names: Wrench,
            // Gun, Candlestick, Pipe, Rope, Knife.
            pTextures_Cards[0] = GetPhantomTextureFromJSON("FreeSpins1");
            pTextures_Cards[1] = GetPhantomTextureFromJSON("FreeSpins2");
            pTextures_Cards[2] = GetPhantomTextureFromJSON("FreeSpins3");
            pTextures_Cards[3] = GetPhantomTextureFromJSON("FG2_SymGreen");
            pTextures_Cards[4] = GetPhantomTextureFromJSON("FG2_SymMustard");
            pTextures_Cards[5] = GetPhantomTextureFromJSON("FG2_SymPeacock");
            pTextures_Cards[6] = GetPhantomTextureFromJSON("FG2_SymPlum");
            pTextures_Cards[7] = GetPhantomTextureFromJSON("FG2_SymScarlet");
            pTextures_Cards[8] = GetPhantomTextureFromJSON("FG2_SymWhite");
            pTextures_Cards[9] = GetPhantomTextureFromJSON("FG3_SymWrench");
            pTextures_Cards[10] = GetPhantomTextureFromJSON("FG3_SymGun");
            pTextures_Cards[11] = GetPhantomTextureFromJSON("FG3_SymCandlestick");
            pTextures_Cards[12] = GetPhantomTextureFromJSON("FG3_SymPipe");
            pTextures_Cards[13] = GetPhantomTextureFromJSON("FG3_SymRope");
            pTextures_Cards[14] = GetPhantomTextureFromJSON("FG3_SymKnife");
            // The room cards are assigned out of order, but their indexes place them
            // alphabetically: 15 Ballroom, 16 Billiard, 17 Conservatory, 18 Dining, 19 Hall, 20
            // Kitchen, 21 Library, 22 Lounge, 23 Study. All nine slots from 15 to 23 are set.
            pTextures_Cards[18] = GetPhantomTextureFromJSON("FG4_SymDining");
            pTextures_Cards[20] = GetPhantomTextureFromJSON("FG4_SymKitchen");
            pTextures_Cards[19] = GetPhantomTextureFromJSON("FG4_SymHall");
            pTextures_Cards[15] = GetPhantomTextureFromJSON("FG4_SymBallroom");
            pTextures_Cards[21] = GetPhantomTextureFromJSON("FG4_SymLibrary");
            pTextures_Cards[16] = GetPhantomTextureFromJSON("FG4_SymBilliard");
            pTextures_Cards[22] = GetPhantomTextureFromJSON("FG4_SymLounge");
            pTextures_Cards[23] = GetPhantomTextureFromJSON("FG4_SymStudy");
            pTextures_Cards[17] = GetPhantomTextureFromJSON("FG4_SymConservatory");
            // Same order as pParticles_Multipliers, with Room50x at index 0.
            pTextures_Multipliers[0] = GetPhantomTextureFromJSON("Room50x");
            pTextures_Multipliers[1] = GetPhantomTextureFromJSON("Room2x");
            pTextures_Multipliers[2] = GetPhantomTextureFromJSON("Room3x");
            pTextures_Multipliers[3] = GetPhantomTextureFromJSON("Room4x");
            pTextures_Multipliers[4] = GetPhantomTextureFromJSON("Room5x");
            pTextures_Multipliers[5] = GetPhantomTextureFromJSON("Room8x");
            pTextures_Multipliers[6] = GetPhantomTextureFromJSON("Room10x");
            pTextures_Multipliers[7] = GetPhantomTextureFromJSON("Room15x");
            pTextures_Multipliers[8] = GetPhantomTextureFromJSON("Room25x");
        }

        /// <summary>
        /// Wraps the base lookup and sets bUseNewSoundFunctionality on the returned sample before
        /// handing it back. The flag is set through the result, so the base lookup must return a
        /// sample; a null result would throw NullReferenceException here.
        /// </summary>
        public override PhantomSample GetPhantomSample(string sSoundName)
        {
            PhantomSample phantomSample = base.GetPhantomSample(sSoundName);
            phantomSample.bUseNewSoundFunctionality = true;
            return phantomSample;
        }
    }
}
