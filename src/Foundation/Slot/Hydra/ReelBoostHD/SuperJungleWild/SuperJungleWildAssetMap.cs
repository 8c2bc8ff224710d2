// Super Jungle Wild's asset map. The bundle's art and sounds are not in the source: they stand in
// as blank placeholders (textures, symbol frames, compositions, particles, silent samples). The
// math and the layout are real data (src/Resources/SuperJungleWild).
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
    /// <summary>
    /// What the game reads from the SuperJungleWild bundle: the math (pMaths), the layout
    /// (pCoords: 0 base info text, 1 free-spin info text), reel plates, symbol animations (14 per
    /// set; the bonus symbol, 13, has none and animates through its composition), info texts, help
    /// pages, the bonus compositions, the wild particles and the sounds.
    /// </summary>
    public class SuperJungleWildAssetMap : AssetMap
    {
        /// <summary>
        /// The bundle and the two text files in it; InitAssetConfigs registers the files under
        /// these names and InitializeAssets reads them back by the same names.
        /// </summary>
        public const string BUNDLE_NAME = "SuperJungleWild.unity3d";
        public const string MATH_FILE = "SuperJungleWild96";
        public const string COORDS_FILE = "SuperJungleWild_Coords";
        /// <summary>
        /// SYMBOL_COUNT sizes both symbol arrays, and SYMBOL_BONUS, the last of the 14 indices, is
        /// the entry left null in both.
        /// </summary>
        public const int SYMBOL_COUNT = 14;
        public const int SYMBOL_BONUS = 13;
        /// <summary>
        /// Sizes of the info-text, help-page and numbered sound arrays built in InitializeAssets.
        /// </summary>
        private const int INFOTEXT_COUNT = 3;
        private const int HELP_PAGE_COUNT = 5;
        private const int BONUS_TRIGGER_SAMPLE_COUNT = 3;
        private const int NORVATIX_SAMPLE_COUNT = 2;

        public MathLoader pMaths;
        /// <summary>
        /// Starts as an empty CoordLoader, so the field is not null before InitializeAssets
        /// replaces it with the loaded one.
        /// </summary>
        public CoordLoader pCoords = new CoordLoader();

        public PhantomTexture pTexture_BGReelplate;
        public PhantomTexture pTexture_FSReelplate;
        public PhantomTexture[] pTextures_InfoText;
        public PhantomTexture pTexture_FSInfoText;

        /// <summary>
        /// Both symbol arrays hold null at index 13, so code that reads them by symbol ID gets null
        /// for the bonus symbol.
        /// </summary>
        public AnimatingTileMap[] pAnims_SymbolBase;
        public AnimatingTileMap[] pAnims_SymbolFree;
        public AnimatingAEComposition pAEComp_BonusAnimation_AECompData;
        public AnimatingAEComposition pAEComp_BonusHitAnimation_AECompData;
        public AnimatingAEComposition[] pAEComps_HelpPages;
        public NewPhantomParticleSystem pParticle_WildSymbol;

        public PhantomSample pSample_Game_Intro;
        public PhantomSample pSample_JMain_Loop;
        public PhantomSample pSample_JLoopGroove;
        public PhantomSample pSample_SYMBOL_ANIMATION;
        public PhantomSample pSample_BONUS_TALLY;
        public PhantomSample pSample_BONUS_END;
        public PhantomSample[] pSamples_BONUS_TRIGGERs;
        public PhantomSample[] pSamples_NorvaTixs;

        public SuperJungleWildAssetMap(ILoader loader) : base(loader)
        {
        }

        protected override void InitAssetConfigs()
        {
            base.InitAssetConfigs();
            AssetConfig assetConfig = new AssetConfig(BUNDLE_NAME);
            assetConfig.AddFileToLoad(new AssetData(MATH_FILE, AssetType.Text));
            assetConfig.AddFileToLoad(new AssetData(COORDS_FILE, AssetType.Text));
            assetConfigs.Add(assetConfig);
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            pMaths = GetMathLoader(MATH_FILE);
            pCoords = GetCoordLoader(COORDS_FILE);

            pTexture_BGReelplate = BlankTexture();
            pTexture_FSReelplate = BlankTexture();
            pTexture_FSInfoText = BlankTexture();
            // An INFOTEXT_COUNT of 3 gives indices 0 to 2; the free-spin info text is kept apart
            // in pTexture_FSInfoText.
            pTextures_InfoText = new PhantomTexture[INFOTEXT_COUNT];
            for (int i = 0; i < INFOTEXT_COUNT; i++)
                pTextures_InfoText[i] = BlankTexture();

            pAnims_SymbolBase = new AnimatingTileMap[SYMBOL_COUNT];
            pAnims_SymbolFree = new AnimatingTileMap[SYMBOL_COUNT];
            // Skipping SYMBOL_BONUS leaves 13 of the 14 entries in each array filled with
            // one-frame animations at 16 fps.
            for (int i = 0; i < SYMBOL_COUNT; i++)
            {
                if (i == SYMBOL_BONUS)
                    continue;
                // The base and free arrays get separate instances, each on its own new texture, so
                // no tile map is shared.
                pAnims_SymbolBase[i] = new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), 1), 0, 0, 16f);
                pAnims_SymbolFree[i] = new AnimatingTileMap(new PhantomTileMap(new Texture2D(2, 2), 1), 0, 0, 16f);
            }

            pAEComp_BonusAnimation_AECompData = BlankComposition();
            pAEComp_BonusHitAnimation_AECompData = BlankComposition();
            // Five help pages (HELP_PAGE_COUNT), each its own blank composition.
            pAEComps_HelpPages = new AnimatingAEComposition[HELP_PAGE_COUNT];
            for (int i = 0; i < HELP_PAGE_COUNT; i++)
                pAEComps_HelpPages[i] = BlankComposition();
            pParticle_WildSymbol = new NewPhantomParticleSystem();

            // Each sample is named by the string passed in, not by its field name.
            pSample_Game_Intro = Silent("Game_Intro");
            pSample_JMain_Loop = Silent("JMain_Loop");
            pSample_JLoopGroove = Silent("JLoopGroove");
            pSample_SYMBOL_ANIMATION = Silent("SYMBOL_ANIMATION");
            pSample_BONUS_TALLY = Silent("BONUS_TALLY");
            pSample_BONUS_END = Silent("BONUS_END");
            pSamples_BONUS_TRIGGERs = new PhantomSample[BONUS_TRIGGER_SAMPLE_COUNT];
            // Names count from 1, so i = 0, 1, 2 gives "BONUS_TRIGGER1", "BONUS_TRIGGER2" and
            // "BONUS_TRIGGER3".
            for (int i = 0; i < BONUS_TRIGGER_SAMPLE_COUNT; i++)
                pSamples_BONUS_TRIGGERs[i] = Silent("BONUS_TRIGGER" + (i + 1));
            pSamples_NorvaTixs = new PhantomSample[NORVATIX_SAMPLE_COUNT];
            // The same numbering gives "NorvaTix1" and "NorvaTix2".
            for (int i = 0; i < NORVATIX_SAMPLE_COUNT; i++)
                pSamples_NorvaTixs[i] = Silent("NorvaTix" + (i + 1));
        }

        /// <summary>
        /// Makes a new 2x2 texture on every call, so every field gets its own.
        /// </summary>
        private static PhantomTexture BlankTexture()
        {
            return new PhantomTexture(new Texture2D(2, 2), 1f, 1f);
        }

        private static PhantomSample Silent(string sName)
        {
            // Pairs a new AudioClip with sName on every call.
            return new PhantomSample(new AudioClip(), sName);
        }

        /// <summary>
        /// A composition without layers, one frame long.
        /// </summary>
        private static AnimatingAEComposition BlankComposition()
        {
            AnimatingAEComposition comp = new AnimatingAEComposition();
            // Passes a zero-length layer array, so the composition has no layers; no
            // SetPlaybackInfo call follows.
            comp.SetAllAECompDataManually(new PhantomAfterEffectsLayer[0], false, false, new PhantomRect(0f, 0f, 1f, 1f), new PhantomRect(0f, 0f, 1f, 1f), 1f, 1f, new PhantomPoint(0.5f, 0.5f));
            return comp;
        }
    }
}
