namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoost.ZeusIII
{
    /// <summary>
    /// Zeus III on the Reel Boost base: five reels, the base set (0) and the free-spin set (1) on
    /// the shared Reel Boost paylines. Symbol 0 is wild and SYMBOL_BONUS a scatter; the bonus
    /// symbols landed award the free spins the math model gives for their number (initially and
    /// as a retrigger). The math model is the one the controller sets (ZeusIII96Percent), or
    /// ZeusIIIMathClass. The game's art and sounds are not in the source.
    /// </summary>
    public class ZeusIIISlotGame : HydraReelBoostSlotGameHD
    {
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_BONUS = 10;
        public const int SYMBOL_COUNT = 11;

        private ZeusIIIAssetMap pAssetMap_ZeusIII;
        private HydraSymbol[] pSymbols_Base;
        private HydraSymbol[] pSymbols_Free;

        public ZeusIIISlotGame() : base()
        {
        }

        public override string GetSlotName()
        {
            return "Zeus III";
        }

        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();
            pAssetMap_ZeusIII = new ZeusIIIAssetMap(atlas);
            assetMapManager.Add(pAssetMap_ZeusIII);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            if (mathModel == null)
            {
                mathModel = new ZeusIIIMathClass();
            }
            mathModel.SetMathLoader(pAssetMap_ZeusIII.pMaths);
            mathModel.InitMathVars();
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            pSymbols_Base = CreateSymbols();
            pSymbols_Free = CreateSymbols();
        }

        private HydraSymbol[] CreateSymbols()
        {
            HydraSymbol[] symbols = new HydraSymbol[SYMBOL_COUNT];
            PhantomRect pRect = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(7);
            for (int i = 0; i < symbols.Length; i++)
            {
                symbols[i] = new HydraSymbol(i, null, pRect.w, pRect.h);
                symbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
            }
            symbols[SYMBOL_WILD].SetWildBehavior(true, true);
            symbols[SYMBOL_BONUS].SetWildBehavior(false, false);
            symbols[SYMBOL_BONUS].SetIsScatterSymbol(true);
            symbols[SYMBOL_BONUS].SetIsBonusSymbol(true);
            return symbols;
        }

        protected override void InitReelSets()
        {
            InitReelSet(0, m_iBetPerLine, pSymbols_Base, paylines, paylineColors, mathModel.GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, fsPaylines, paylineColors, mathModel.GetReelProbsForSet(1));
        }

        /// <summary>
        /// The free-spin cheat lands a bonus symbol on reels 0, 2 and 4 of the base set.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.ActivateFreeSpinCheat(new int[][][] { new int[][] { new int[] { 0 }, new int[] { 0 }, new int[] { 0 }, new int[] { 0 }, new int[] { 0 } } });
        }

        protected override int GetNumberOfFreeSpinsAwarded(int nBonusSymbols, bool bRetrigger)
        {
            return bRetrigger ? mathModel.GetNumberOfRetriggerFreeSpins(nBonusSymbols) : mathModel.GetNumberOfInitialFreeSpins(nBonusSymbols);
        }
    }
}
