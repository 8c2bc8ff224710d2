// Stand-in for the Battleship Colossal Reels asset map: the math data and the layout are read from
// the game's bundle; the art (AE compositions, particles, fonts, textures) and the sounds are blank
// placeholders, as missing art would be.
using System.Reflection;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The assets of Battleship Colossal Reels, from BattleshipColossalReels.unity3d:
    /// "BattleshipMathData" (MathLoader form) and "BattleshipCoords" (CoordLoader form, by the
    /// game's COORDS_* IDs). Every public composition, particle system and font field gets a blank
    /// one.
    /// </summary>
    public class BattleshipColossalReelsAssetMap : AssetMap
    {
        /// <summary>
        /// The bundle registered in InitAssetConfigs, which holds both text files that
        /// InitializeAssets reads.
        /// </summary>
        public const string BUNDLE_NAME = "BattleshipColossalReels.unity3d";
        /// <summary>
        /// Layers of a blank composition: the game replaces and tints layers up to 25.
        /// </summary>
        private const int BLANK_LAYERS = 26;

        /// <summary>
        /// Both stay null until InitializeAssets reads them by the names registered in
        /// InitAssetConfigs.
        /// </summary>
        public MathLoader pMathLoader;
        public CoordLoader pCoords;

        /// <summary>
        /// Each public composition field is assigned by the reflection loop in InitializeAssets,
        /// matched by its exact type rather than by its name.
        /// </summary>
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Bkg_AECompData, pAEComp_FG_InfoScreen_BattleshipSpins_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_MissileHit_AECompData, pAEComp_FG_BattleshipSpins_MissileLaunch_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoat_AECompData, pAEComp_FG_BattleshipSpins_PatrolBoatHit_AECompData, pAEComp_FG_BattleshipSpins_PatrolBoatSink_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Destroyer_AECompData, pAEComp_FG_BattleshipSpins_DestroyerHit_AECompData, pAEComp_FG_BattleshipSpins_DestroyerSink_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Battleship_AECompData, pAEComp_FG_BattleshipSpins_BattleshipHit_AECompData, pAEComp_FG_BattleshipSpins_BattleshipSink_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_Carrier_AECompData, pAEComp_FG_BattleshipSpins_CarrierHit_AECompData, pAEComp_FG_BattleshipSpins_CarrierSink_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_PatrolBoatSunkAmbience_AECompData, pAEComp_FG_BattleshipSpins_DestroyerSunkAmbience_AECompData;
        public AnimatingAEComposition pAEComp_FG_BattleshipSpins_BattleshipSunkAmbience_AECompData, pAEComp_FG_BattleshipSpins_CarrierSunkAmbience_AECompData;
        public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_PatrolBoatSunk_AECompData, pAEComp_FG_CEL_BattleshipSpins_TallyExit_PatrolBoatSunk_AECompData;
        public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_DestroyerSunk_AECompData, pAEComp_FG_CEL_BattleshipSpins_TallyExit_DestroyerSunk_AECompData;
        public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_BattleshipSunk_AECompData, pAEComp_FG_CEL_BattleshipSpins_TallyExit_BattleshipSunk_AECompData;
        public AnimatingAEComposition pAEComp_FG_CEL_BattleshipSpins_Tally_CarrierSunk_AECompData, pAEComp_FG_CEL_BattleshipSpins_TallyExit_CarrierSunk_AECompData;
        public AnimatingAEComposition pAEComp_FG_SYM_Main_FireButton_Open_AECompData, pAEComp_FG_SYM_Main_FireButton_Idle_AECompData, pAEComp_FG_SYM_Main_FireButton_Push_AECompData;
        public AnimatingAEComposition pAEComp_FG_SYM_Col_FireButton_Open_AECompData, pAEComp_FG_SYM_Col_FireButton_Idle_AECompData, pAEComp_FG_SYM_Col_FireButton_Push_AECompData;
        public AnimatingAEComposition pAEComp_FG_SYM_Main_SubmarineSpins_Retrigger_AECompData, pAEComp_FG_SYM_Main_SubmarineSpins_RetriggerPlusOne_AECompData;
        public AnimatingAEComposition pAEComp_FG_SYM_Col_SubmarineSpins_Retrigger_AECompData, pAEComp_FG_SYM_Col_SubmarineSpins_RetriggerPlusOne_AECompData;
        /// <summary>
        /// The battle board's art: a tile, a tile's reveal, the bonus symbol landing, the Battleship
        /// Spins entry and exit, the pick intro, the "+1 pick" text and the big win.
        /// </summary>
        public AnimatingAEComposition pAEComp_BattleBoard_Tile_AECompData, pAEComp_BattleBoard_Reveal_AECompData, pAEComp_BonusLanding_AECompData;
        public AnimatingAEComposition pAEComp_BattleBoard_SpinsEnter_AECompData, pAEComp_BattleBoard_SpinsExit_AECompData, pAEComp_BattleBoard_PickIntro_AECompData;
        public AnimatingAEComposition pAEComp_BattleBoard_PickPlusOne_AECompData, pAEComp_BigWin_AECompData;

        /// <summary>
        /// Assigned by the same loop, each to a new default particle system.
        /// </summary>
        public NewPhantomParticleSystem pParticle_PickExplosion, pParticle_ShipPegsExplosion, pParticle_FGBattleshipSpinsAmbience, pParticle_FG_BubbleTransition, pParticle_MissileBubbles;
        public NewPhantomParticleSystem pParticle_PatrolBoatPegsExplosionEFX, pParticle_DestroyerPegsExplosionEFX, pParticle_BattleshipPegsExplosionEFX, pParticle_CarrierPegsExplosionEFX;

        /// <summary>
        /// Assigned by the same loop, each font on its own new 2x2 texture.
        /// </summary>
        public PhantomFont pFont_MiniCarrierFont, pFont_MiniBattleshipFont, pFont_MiniDestroyerFont, pFont_MiniPatrolBoat, pFont_MeterFont;
        public PhantomFont pFont_PatrolBoatFont, pFont_DestroyerFont, pFont_BattleshipFont, pFont_CarrierFont;

        /// <summary>
        /// The face shown on each ship's tally, by ShipType.
        /// </summary>
        public PhantomTexture[] pTextures_FaceGirl;
        /// <summary>
        /// PhantomTexture is not one of the types the loop matches, so this field and the face
        /// array are set after the loop.
        /// </summary>
        public PhantomTexture pTexture_ReelPlate;
        /// <summary>
        /// The reel symbols, by symbol ID.
        /// </summary>
        public AnimatingTileMap[] pAnims_Symbols;
        /// <summary>
        /// Assigned by the loop, each named after its own field.
        /// </summary>
        public PhantomSample pSample_BigWin, pSample_BattleBoardPick, pSample_ShipHit, pSample_ShipSunk;

        public BattleshipColossalReelsAssetMap(ILoader loader) : base(loader)
        {
        }

        /// <summary>
        /// The two file names added here must match the names InitializeAssets passes to
        /// GetMathLoader and GetCoordLoader.
        /// </summary>
        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();
            AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
            assetConfig.AddFileToLoad(new AssetData("BattleshipMathData", AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData("BattleshipCoords", AssetType.Text));
            assetConfigs.Add(assetConfig);
        }

        protected override void InitializeAssets()
        {
            // Runs the base setup first, then reads the two text files before any art is built.
            base.InitializeAssets();
            pMathLoader = GetMathLoader("BattleshipMathData");
            pCoords = GetCoordLoader("BattleshipCoords");
            // DeclaredOnly limits the loop to public instance fields declared on the runtime type;
            // the MathLoader, CoordLoader, texture and array fields match none of the checks below
            // and keep their values.
            foreach (FieldInfo field in GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
            {
                // The type comparison is exact, so a field of an array type or a derived type is
                // skipped.
                if (field.FieldType == typeof(AnimatingAEComposition))
                {
                    // Each field gets a new composition, so no two fields share one instance.
                    field.SetValue(this, BlankComposition());
                }
                else if (field.FieldType == typeof(NewPhantomParticleSystem))
                {
                    field.SetValue(this, new NewPhantomParticleSystem());
                }
                else if (field.FieldType == typeof(PhantomFont))
                {
                    field.SetValue(this, new PhantomFont(new Texture2D(2, 2), 1f, 1f));
                }
                else if (field.FieldType == typeof(PhantomSample))
                {
                    // Substring drops the eight-character "pSample_" prefix, so pSample_ShipHit is
                    // named "ShipHit" and pSample_BigWin is named "BigWin".
                    field.SetValue(this, new PhantomSample(new AudioClip(), field.Name.Substring("pSample_".Length)));
                }
            }
            // Built after the loop because array fields are skipped by its type checks; the array
            // is fixed at four entries.
            pTextures_FaceGirl = new PhantomTexture[4];
            for (int i = 0; i < pTextures_FaceGirl.Length; i++)
            {
                // Each face gets its own 2x2 texture.
                pTextures_FaceGirl[i] = new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
            }
            pTexture_ReelPlate = new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
            // Sized by the slot game's SYMBOL_COUNT, so every symbol ID has an entry.
            pAnims_Symbols = new AnimatingTileMap[BattleshipColossalReelsSlotGame.SYMBOL_COUNT];
            for (int i = 0; i < pAnims_Symbols.Length; i++)
            {
                // A one-frame tile map, played from frame 0 to frame 0 at 16 fps.
                pAnims_Symbols[i] = new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), 1), 0, 0, 16f);
            }
        }

        /// <summary>
        /// A composition of BLANK_LAYERS empty layers, one second long at 16 fps.
        /// </summary>
        private static AnimatingAEComposition BlankComposition()
        {
            // BLANK_LAYERS separate layers, none shared between compositions.
            PhantomAfterEffectsLayer[] layers = new PhantomAfterEffectsLayer[BLANK_LAYERS];
            for (int i = 0; i < layers.Length; i++)
            {
                layers[i] = new PhantomAfterEffectsLayer();
                // Sixteen frames per layer match the playback range 0 to 15 set below.
                layers[i].CreateNewFrames(16);
            }
            AnimatingAEComposition comp = new AnimatingAEComposition();
            comp.SetAllAECompDataManually(layers, false, false, new PhantomRect(0f, 0f, 1f, 1f), new PhantomRect(0f, 0f, 1f, 1f), 1f, 1f, new PhantomPoint(0.5f, 0.5f));
            // Frames 0 to 15 at 16 fps make 16 frames that last exactly one second.
            comp.SetPlaybackInfo(0, 15, 16f, false, 0f, 0, -1);
            return comp;
        }
    }
}
