using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using RENNOTIA.Foundation.Slot.Hydra.Velranex;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The main piece of Battleship Colossal Reels: its state and core overrides.
    ///
    /// Base game: a main reel set (5 reels of 4 rows, 40 lines) and a colossal one spin together.
    /// The colossal reels show 12 rows of symbols three rows tall (their strips hold each symbol
    /// three times over), so they pay the same 40 lines on rows 2, 5, 8 and 11, one row per big
    /// symbol. The bonus symbol lands on reels 1, 3 and 5 of either set;
    /// three on one set start the battle board: 3 picks on a board of 20 tiles (the main reels'
    /// positions), each revealing a prize from the math (GetBattleBoardPrizeListFromMath): a
    /// multiplier, a random wild (a main reel position), a full reel wild (a main reel, which also
    /// turns the colossal reel wild) or credits (bets per line, paid at once); a "+1 Pick" prize
    /// also gives one more pick. Then the Battleship Spins (free spins, how many by the bonus
    /// symbols landed) play with the wilds in place and the wins multiplied. Every wild on the main
    /// reels fires at the ships, smallest first; a ship hit its hit total times sinks and pays its
    /// prize in total bets. A bonus symbol on the main reels during the spins gives one more spin.
    /// </summary>
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        public const int REELSET_MAIN = 0;
        public const int REELSET_COLOSSAL = 1;
        public const int MAIN_ROWS = 4;
        public const int COLOSSAL_ROWS = 12;
        /// <summary>
        /// Rows a colossal symbol spans.
        /// </summary>
        public const int COLOSSAL_SYMBOL_ROWS = 3;
        public const int SYMBOL_WILD = 10;
        public const int SYMBOL_BONUS = 11;
        public const int SYMBOL_COUNT = 12;
        /// <summary>
        /// Bonus IDs: the battle board, a ship's sinking tally, the Battleship Spins.
        /// </summary>
        public const int BONUS_BATTLE_BOARD = 1;
        public const int BONUS_SHIP_SUNK = 2;
        public const int BONUS_BATTLESHIP_SPINS = 3;
        public const int BATTLE_BOARD_PICKS = 3;
        public const int MAX_EXTRA_PICKS = 3;
        /// <summary>
        /// Layout IDs (the others the pieces read: 1 and 13 the heat meter, 58 the spins meter,
        /// 59 to 62 the mini ship fonts, 63 the tally font).
        /// </summary>
        public const int COORDS_SCREEN = 0;
        public const int COORDS_MAIN_REEL1 = 20;
        public const int COORDS_COLOSSAL_REEL1 = 25;
        public const int COORDS_MAIN_REELS = 30;
        public const int COORDS_COLOSSAL_REELS = 31;

        #region Assets and reels
        public BattleshipColossalReelsAssetMap pAssetMap_BCR;
        protected HydraSymbol[] pSymbols = new HydraSymbol[SYMBOL_COUNT];
        private PhantomPoint pPoint_ScreenCenter = new PhantomPoint(0.5f, 0.5f);
        private int nNumberOfNormalReels = 5;
        private int nNumberOfTotalReels = 10;
        private readonly List<PhantomSprite> m_pAllSprites = new List<PhantomSprite>();
        #endregion

        #region Battleship Spins sprites
        public PhantomSprite pSprite_FGBackground;
        public PhantomSprite pSprite_BubblesParticle;
        public PhantomSprite pSprite_BSSpinsTouchToContinue;
        public PhantomSprite pSprite_DummyBonusTimer;
        public PhantomSprite pSprite_DummySinkShipTimer;
        public PhantomSprite pSprite_BonusSounds;
        public PhantomSprite pSprite_MissileLaunchMain;
        public PhantomSprite pSprite_MissileLaunchCol;
        public PhantomSprite pSprite_PlusOneMain;
        public PhantomSprite pSprite_PlusOneCol;
        public PhantomSprite pSprite_PlusOneMainText;
        public PhantomSprite pSprite_PlusOneColText;
        public PhantomSprite pSprite_RemainingSpinsFont;
        public PhantomSprite pSprite_MiniCarrier_Font;
        public PhantomSprite pSprite_MiniBattleship_Font;
        public PhantomSprite pSprite_MiniDestroyer_Font;
        public PhantomSprite pSprite_MiniPatrolBoat_Font;
        public PhantomSprite pPatrolShipFont;
        public PhantomSprite pDestoyerShipFont;
        public PhantomSprite pBattleshipShipFont;
        public PhantomSprite pCarrierShipFont;
        public PhantomSprite[] pSprite_SunkAmbienceShips;
        public PhantomSprite[] pSprites_PatrolBoat;
        public PhantomSprite[] pSprites_Destroyer;
        public PhantomSprite[] pSprites_BattleShip;
        public PhantomSprite[] pSprites_Carrier;
        /// <summary>
        /// By ShipType: base, hit and sunk sprite.
        /// </summary>
        public Dictionary<int, PhantomSprite[]> pDict_ShipAnimations;
        /// <summary>
        /// By ShipType: the sinking tally's sprites, by ShipSpriteIDs.
        /// </summary>
        public Dictionary<int, PhantomSprite[]> pDict_BattleShipTally;
        /// <summary>
        /// By the last reel of each set (4 and 9): the fire button's animations.
        /// </summary>
        public Dictionary<int, PhantomSprite[]> pDict_FireButtonAnimations;
        private Dictionary<int, int[]> pDict_ShipStartingFrameNums;
        private int iNumFireButtonAnims;
        #endregion

        #region Battle board sprites
        public PhantomSprite pSprite_BattleBoard_SpinsEnter4;
        public PhantomSprite pSprite_BattleBoard_SpinsEnter5;
        public PhantomSprite pSprite_BattleBoard_SpinsEnter6;
        public PhantomSprite pSprite_BattleBoard_SpinsExit4;
        public PhantomSprite pSprite_BattleBoard_SpinsExit5;
        public PhantomSprite pSprite_BattleBoard_SpinsExit6;
        public PhantomSprite pSprite_BattleBoard_PickIntro;
        public PhantomSprite pSprite_PickPlusOneTexture;
        /// <summary>
        /// The board's tiles over each main reel (4 each) and each colossal reel (12 each).
        /// </summary>
        public List<List<PhantomSprite>> pList_BattleBoardMainReelTextureLists = new List<List<PhantomSprite>>();
        public List<List<PhantomSprite>> pList_BattleBoardColossalReelTextureLists = new List<List<PhantomSprite>>();
        public List<PhantomSprite> pList_BattleBoardSpinExitsOverlays = new List<PhantomSprite>();
        public List<PhantomSprite> pList_BattleBoardPicksRemainExplosionParticle = new List<PhantomSprite>();
        /// <summary>
        /// By prize type: one reveal per tile.
        /// </summary>
        public Dictionary<int, List<PhantomSprite>> pDict_BattleBoardTileTypeToRevealAnimations = new Dictionary<int, List<PhantomSprite>>();
        /// <summary>
        /// By reel set: the bonus symbols' landing animations, drawn in the set's clip rect.
        /// </summary>
        public Dictionary<int, PhantomSprite[]> pDict_BonusLandingAnimations = new Dictionary<int, PhantomSprite[]>();
        private Dictionary<int, PhantomRect> bonusSymbolsClipRects = new Dictionary<int, PhantomRect>();
        #endregion

        #region Battle board and ships state
        public bool bGoingToFreeSpins;
        public bool bDoingBattleBoard;
        /// <summary>
        /// The prizes behind the board, in the order picks reveal them.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> pBattleBoardPrizes;
        public PhantomArrayList<BattleShipPickemPrize> pList_RevealedPrizes = new PhantomArrayList<BattleShipPickemPrize>();
        private readonly bool[] bTilePicked = new bool[BattleshipColossalReelsMathModel.BATTLE_BOARD_TILES];
        public int nPicksLeft;
        private int nExtraPicksGiven;
        /// <summary>
        /// The Battleship Spins' multiplier and wilds, from the board.
        /// </summary>
        public int iBattleshipSpinsMultiplier = 1;
        public PhantomArrayList<int> pList_RandomWildTiles = new PhantomArrayList<int>();
        public PhantomArrayList<int> pList_FullWildReels = new PhantomArrayList<int>();
        public long lBattleBoardCredits;
        private int nBonusSymbolsLanded;
        public int[] shipHitTotals = new int[4];
        public int[] shipHit = new int[4];
        /// <summary>
        /// Ships sunk by the last spin, waiting for their tally (value in credits, type the ship).
        /// </summary>
        public Queue<BattleshipHitPrize> queueShipToSink = new Queue<BattleshipHitPrize>();
        private Queue<int> queueShipPegPos = new Queue<int>();
        /// <summary>
        /// The ships sunk in this Battleship Spins, with what they paid.
        /// </summary>
        public Queue<BattleshipHitPrize> queueBattleshipPrize = new Queue<BattleshipHitPrize>();
        private BattleshipHitPrize pCurrentSunkShip;
        #endregion

        #region Cheats
        private bool bIsBattleBoardCheatEnabled;
        private bool bIsBattleBoardFullReelWildCheatEnabled;
        private bool bIsBattleBoardPickemCheatEnabled;
        private bool bSet;
        private bool bSetable;
        private int iBattleBoardCheatId;
        private int iBattleBoardFullReelWildCheatId;
        private List<int> iCheatPicks = new List<int>();
        private int nMaxNumberOfMultPicks;
        private int nMaxNumberOfRandomWildPicks;
        private int nMaxNumberOfFullReelWildPicks;
        private int nMaxNumberOfCreditPicks;
        private int nCheatTotalPicksAllowed;
        private int nCheatTotalPicksMade;
        private int nCheatPlusOnePicksAllowed;
        private int nCheatPlusOnePicksMade;
        private Dictionary<int, int> pDict_CheatBattleBoardIdToCorrespondingId;
        private string[] scheatText;
        private PhantomPrizeList<BattleShipPickemPrize> prizeListFromMath;
        #endregion

        public override string GetSlotName()
        {
            return "Battleship Colossal Reels";
        }

        #region Loading
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iNumberOfPaycharts = 1;
        }

        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();
            pAssetMap_BCR = new BattleshipColossalReelsAssetMap(atlas);
            assetMapManager.Add(pAssetMap_BCR);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new BattleshipColossalReelsMathModel();
            mathModel.SetMathLoader(pAssetMap_BCR.pMathLoader);
            mathModel.InitMathVars();
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            pPaylineConfiguration = new PaylineConfiguration_40_Lines_5x4_Velranex();
        }

        /// <summary>
        /// The wild stands in for every paying symbol; the bonus symbol pays nothing.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            PhantomRect pReel = pAssetMap_BCR.pCoords.GetRect(COORDS_MAIN_REEL1);
            for (int i = 0; i < pSymbols.Length; i++)
            {
                pSymbols[i] = new HydraSymbol(i, pAssetMap_BCR.pAnims_Symbols[i], pReel.w, pReel.h / MAIN_ROWS);
                pSymbols[i].SetSymbolPay(mathModel.GetHydraSymbolPays(i));
            }
            pSymbols[SYMBOL_WILD].SetWildBehavior(true, true);
            pSymbols[SYMBOL_BONUS].SetWildBehavior(false, false);
            pSymbols[SYMBOL_BONUS].SetIsBonusSymbol(true);
            pSymbols[SYMBOL_BONUS].SetIsScatterSymbol(true);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            InitReelSet(REELSET_MAIN, m_iBetPerLine, pSymbols, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), mathModel.GetReelProbsForSet(REELSET_MAIN));
            int[][] pColossalLines = new int[pPaylineConfiguration.GetPaylineShapes().Length][];
            for (int i = 0; i < pColossalLines.Length; i++)
            {
                pColossalLines[i] = System.Array.ConvertAll(pPaylineConfiguration.GetPaylineShapes()[i], iRow => GetColossalRow(iRow));
            }
            InitReelSet(REELSET_COLOSSAL, m_iBetPerLine, pSymbols, pColossalLines, pPaylineConfiguration.GetPaylineColors(), mathModel.GetReelProbsForSet(REELSET_COLOSSAL));
        }

        /// <summary>
        /// The colossal row read for a main row (1 to 4): the middle row of that big symbol's place.
        /// </summary>
        private static int GetColossalRow(int iMainRow)
        {
            return COLOSSAL_SYMBOL_ROWS * (iMainRow - 1) + 2;
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            bool bMain = iSetID == REELSET_MAIN;
            HydraReelSet pSet = new HydraReelSet();
            pSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pSet.SetReelSetID(iSetID);
            pSet.SetBetPerLine(betPerLine);
            pSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pSet.AttachPaylineShapes(paylines);
            pSet.AttachPaylineColors(paylineColors);
            for (int i = 0; i < nNumberOfNormalReels; i++)
            {
                HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], bMain ? MAIN_ROWS : COLOSSAL_ROWS, pAssetMap_BCR.pCoords.GetRect((bMain ? COORDS_MAIN_REEL1 : COORDS_COLOSSAL_REEL1) + i));
                pReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);
                pSet.Add(pReel);
            }
            pSet.AttachPaylineRenderer(new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable));
            pSet.Init();
            pListReelSets.Add(pSet);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            reelPlateDrawable = pAssetMap_BCR.pTexture_ReelPlate;
        }

        /// <summary>
        /// The Battleship Spins' ships and screens (InitBattleshipBonus) and the battle board.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            InitBattleshipBonus();
            PhantomSprite NewComp(AnimatingAEComposition comp, PhantomPoint mid)
            {
                return PhantomSpriteFactory.CreateAnimatingAECompSprite((AnimatingAEComposition)comp.Clone(), mid, 0f);
            }
            pSprite_BattleBoard_SpinsEnter4 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsEnter_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_SpinsEnter5 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsEnter_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_SpinsEnter6 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsEnter_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_SpinsExit4 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsExit_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_SpinsExit5 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsExit_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_SpinsExit6 = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsExit_AECompData, GetCenterOfScreen());
            pSprite_BattleBoard_PickIntro = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_PickIntro_AECompData, GetCenterOfScreen());
            pSprite_PickPlusOneTexture = NewComp(pAssetMap_BCR.pAEComp_BattleBoard_PickPlusOne_AECompData, GetCenterOfScreen());
            for (int iReel = 0; iReel < nNumberOfNormalReels; iReel++)
            {
                pList_BattleBoardMainReelTextureLists.Add(new List<PhantomSprite>());
                pList_BattleBoardColossalReelTextureLists.Add(new List<PhantomSprite>());
                for (int iRow = 1; iRow <= COLOSSAL_ROWS; iRow++)
                {
                    if (iRow <= MAIN_ROWS)
                    {
                        pList_BattleBoardMainReelTextureLists[iReel].Add(NewComp(pAssetMap_BCR.pAEComp_BattleBoard_Tile_AECompData, GetSymbolMidPosition(REELSET_MAIN, iReel, iRow)));
                    }
                    pList_BattleBoardColossalReelTextureLists[iReel].Add(NewComp(pAssetMap_BCR.pAEComp_BattleBoard_Tile_AECompData, GetSymbolMidPosition(REELSET_COLOSSAL, iReel, iRow)));
                }
                pList_BattleBoardSpinExitsOverlays.Add(NewComp(pAssetMap_BCR.pAEComp_BattleBoard_SpinsExit_AECompData, GetSymbolMidPosition(REELSET_MAIN, iReel, 1)));
            }
            for (int iType = 0; iType < 8; iType++)
            {
                pDict_BattleBoardTileTypeToRevealAnimations[iType] = new List<PhantomSprite>();
                for (int iTile = 0; iTile < bTilePicked.Length; iTile++)
                {
                    pDict_BattleBoardTileTypeToRevealAnimations[iType].Add(NewComp(pAssetMap_BCR.pAEComp_BattleBoard_Reveal_AECompData, GetTileMidPosition(iTile)));
                }
            }
            for (int i = 0; i < MAX_EXTRA_PICKS; i++)
            {
                pList_BattleBoardPicksRemainExplosionParticle.Add(PhantomSpriteFactory.CreateParticleSprite(pAssetMap_BCR.pParticle_PickExplosion.Clone(), GetCenterOfScreen(), 0f, false, false));
            }
            foreach (int iSet in new int[] { REELSET_MAIN, REELSET_COLOSSAL })
            {
                pDict_BonusLandingAnimations[iSet] = new PhantomSprite[8];
                for (int i = 0; i < 8; i++)
                {
                    pDict_BonusLandingAnimations[iSet][i] = NewComp(pAssetMap_BCR.pAEComp_BonusLanding_AECompData, GetCenterOfScreen());
                }
                bonusSymbolsClipRects[iSet] = pAssetMap_BCR.pCoords.GetRect(iSet == REELSET_MAIN ? COORDS_MAIN_REELS : COORDS_COLOSSAL_REELS);
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            BattleshipColossalReelsCelebrationsHD pCelebrations = new BattleshipColossalReelsCelebrationsHD(m_bShowAsCash);
            pCelebrations.SetBigWin(pAssetMap_BCR.pAEComp_BigWin_AECompData, GetCenterOfScreen(), pAssetMap_BCR.pSample_BigWin, 3000f);
            pCelebrations.AddMainParticleSystem(assetMap_HydraBase.pParticle_CoinSpray, (int)HydraSlotCelebrations.ParticleSystemChannel.CELEBRATION);
            pSlotCelebrationManager = pCelebrations;
        }

        /// <summary>
        /// The free-spin cheat's stops cover all ten reels (main, then colossal); they are split
        /// over the two sets.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            pCheatWindow.cheatReelsHandler = CheatBothReelSets;
        }

        private void CheatBothReelSets(int[][][] iReelStops)
        {
            int[][] stops = iReelStops[0];
            for (int iSet = 0; iSet < pListReelSets.Size(); iSet++)
            {
                HydraReelSet pSet = pListReelSets[iSet];
                int[][] setStops = new int[pSet.GetNumberOfReels()][];
                for (int r = 0; r < setStops.Length; r++)
                {
                    setStops[r] = stops[iSet * nNumberOfNormalReels + r];
                    pSet.GetReel(r).SetReelPosition(setStops[r][0]);
                }
                pSet.CheatAllReels(setStops);
                pSet.SetReelsToCheat();
            }
        }
        #endregion

        #region Spin
        /// <summary>
        /// Each set's reels stop one after another.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            if (iReelID < nNumberOfNormalReels - 1)
            {
                pListReelSets.At(iSetID).StopReel(iReelID + 1, 250f);
            }
        }

        /// <summary>
        /// The Battleship Spins' wins are multiplied by the board's multipliers.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            return m_bDoingFreeSpins ? iBattleshipSpinsMultiplier : 1;
        }

        /// <summary>
        /// In the Battleship Spins the board's wilds are on the reels before they pay: the random
        /// wilds on their main positions, the full reel wilds on the whole main and colossal reel.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            if (!m_bDoingFreeSpins)
            {
                return;
            }
            foreach (int iTile in pList_RandomWildTiles)
            {
                GetBaseReelset().SetSymbolType(iTile / MAIN_ROWS, iTile % MAIN_ROWS + 1, SYMBOL_WILD);
            }
            foreach (int iReel in pList_FullWildReels)
            {
                for (int iRow = 1; iRow <= MAIN_ROWS; iRow++)
                {
                    GetBaseReelset().SetSymbolType(iReel, iRow, SYMBOL_WILD);
                }
                for (int iRow = 1; iRow <= COLOSSAL_ROWS; iRow++)
                {
                    pListReelSets.At(REELSET_COLOSSAL).SetSymbolType(iReel, iRow, SYMBOL_WILD);
                }
            }
        }

        /// <summary>
        /// Base game: three bonus symbols on a set start the battle board. Battleship Spins: every
        /// main-reel wild fires at the ships and a main-reel bonus symbol gives one more spin.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            int nMain = CountBonusSymbols(REELSET_MAIN);
            if (m_bDoingFreeSpins)
            {
                if (nMain > 0)
                {
                    AdjustNumberOfFreeSpins(nMain, true);
                }
                FireAtShips(CountWilds());
                return;
            }
            int nColossal = CountBonusSymbols(REELSET_COLOSSAL);
            if (nMain >= 3 || nColossal >= 3)
            {
                nBonusSymbolsLanded = nMain + nColossal;
                BonusInformation pBoard = new BonusInformation();
                pBoard.eTaskType = BonusRoundTasks.BONUS;
                pBoard.iUniqueID = BONUS_BATTLE_BOARD;
                pBoard.fTimeToShowTriggered = 1000f;
                pBoard.fTimeToTransitionOutOf = 500f;
                pBoard.bNeedsToShowPaylineInfo = true;
                SetWinningLinesForBonus(pBoard, nMain >= 3 ? REELSET_MAIN : REELSET_COLOSSAL);
                AddBonusToQueue(pBoard, theQueue);
            }
        }

        /// <summary>
        /// Each ship the spin sank shows its tally and pays.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            for (int i = 0; i < queueShipToSink.Count; i++)
            {
                BonusInformation pSunk = new BonusInformation();
                pSunk.eTaskType = BonusRoundTasks.BONUS;
                pSunk.iUniqueID = BONUS_SHIP_SUNK;
                pSunk.fTimeToTransitionOutOf = 250f;
                AddBonusToQueue(pSunk, theQueue);
            }
        }

        /// <summary>
        /// Bonus symbols a set shows (a colossal one counted once).
        /// </summary>
        private int CountBonusSymbols(int iSetID)
        {
            HydraReelSet pSet = pListReelSets.At(iSetID);
            int nCount = 0;
            for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
            {
                for (int iRow = 1; iRow <= MAIN_ROWS; iRow++)
                {
                    if (pSet.GetSymbolImageIndex(iReel, iSetID == REELSET_MAIN ? iRow : GetColossalRow(iRow)) == SYMBOL_BONUS)
                    {
                        nCount++;
                    }
                }
            }
            return nCount;
        }

        private int CountWilds()
        {
            HydraReelSet pSet = GetBaseReelset();
            int nCount = 0;
            for (int iReel = 0; iReel < pSet.GetNumberOfReels(); iReel++)
            {
                for (int iRow = 1; iRow <= MAIN_ROWS; iRow++)
                {
                    if (pSet.GetSymbolImageIndex(iReel, iRow) == SYMBOL_WILD)
                    {
                        nCount++;
                    }
                }
            }
            return nCount;
        }

        /// <summary>
        /// Each shot hits the smallest ship still afloat; a ship hit its total sinks and waits for
        /// its tally with its prize (total bets).
        /// </summary>
        private void FireAtShips(int nShots)
        {
            for (int iShot = 0; iShot < nShots; iShot++)
            {
                int iShip = 0;
                while (iShip < shipHit.Length && shipHit[iShip] >= shipHitTotals[iShip])
                {
                    iShip++;
                }
                if (iShip == shipHit.Length)
                {
                    return;
                }
                shipHit[iShip]++;
                queueShipPegPos.Enqueue(iShip);
                if (shipHit[iShip] == shipHitTotals[iShip])
                {
                    long lPrize = (mathModel as BattleshipColossalReelsMathModel).GetShipPrize(iShip) * GetTotalBetAmount(true);
                    queueShipToSink.Enqueue(new BattleshipHitPrize(lPrize, iShip));
                }
            }
        }

        /// <summary>
        /// Ships and board prizes start afresh for each Battleship Spins and are dropped when they
        /// end.
        /// </summary>
        public override void ResetFreeSpinSpecificVariables()
        {
            base.ResetFreeSpinSpecificVariables();
            if (m_bDoingFreeSpins)
            {
                ResetShips();
                queueBattleshipPrize.Clear();
                return;
            }
            bGoingToFreeSpins = false;
            iBattleshipSpinsMultiplier = 1;
            pList_RandomWildTiles.Clear();
            pList_FullWildReels.Clear();
            queueShipToSink.Clear();
        }
        #endregion

        #region Bonuses
        public override void InitBonus()
        {
            base.InitBonus();
            if (GetCurrentBonusID() == BONUS_BATTLE_BOARD)
            {
                InitBattleBoard();
            }
            else if (GetCurrentBonusID() == BONUS_SHIP_SUNK)
            {
                InitShipSunk();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            if (GetCurrentBonusID() == BONUS_BATTLE_BOARD)
            {
                if (bInstaSpinsEnabled && nPicksLeft > 0)
                {
                    PickBattleBoardTile(System.Array.IndexOf(bTilePicked, false));
                }
                if (nPicksLeft == 0 && pSprite_DummyBonusTimer.ActionsComplete())
                {
                    EndBattleBoard();
                }
            }
            else if (GetCurrentBonusID() == BONUS_SHIP_SUNK && (pSprite_DummySinkShipTimer.ActionsComplete() || bInstaSpinsEnabled))
            {
                pDict_BattleShipTally[pCurrentSunkShip.iPrizeType][(int)ShipSpriteIDs.TransitionSprite].SetFadeLevel(0f);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// A tap on the board picks the tile under it.
        /// </summary>
        public override void HandleBonusInput()
        {
            base.HandleBonusInput();
            if (GetCurrentBonusID() != BONUS_BATTLE_BOARD)
            {
                return;
            }
            PhantomPoint pTap = PhantomUtil.GetCurrentMouseCoord();
            for (int iTile = 0; iTile < bTilePicked.Length; iTile++)
            {
                PhantomPoint pMid = GetTileMidPosition(iTile);
                PhantomRect pReel = pAssetMap_BCR.pCoords.GetRect(COORDS_MAIN_REEL1 + iTile / MAIN_ROWS);
                if (PhantomUtil.IsPointInRect(pTap, PhantomUtil.CreateRectFromCenterCoord(pMid, pReel.w, pReel.h / MAIN_ROWS)))
                {
                    PickBattleBoardTile(iTile);
                    return;
                }
            }
        }

        private void InitBattleBoard()
        {
            bDoingBattleBoard = true;
            bGoingToFreeSpins = true;
            pBattleBoardPrizes = GetBattleBoardPrizeListFromMath();
            pList_RevealedPrizes.Clear();
            System.Array.Clear(bTilePicked, 0, bTilePicked.Length);
            nPicksLeft = BATTLE_BOARD_PICKS;
            nExtraPicksGiven = 0;
            lBattleBoardCredits = 0;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_BattleBoard_PickIntro.QueueFade(fTime, 0f, 1f, 250f);
            pSprite_BattleBoard_PickIntro.StartAnimation();
            foreach (List<PhantomSprite> reel in pList_BattleBoardMainReelTextureLists)
            {
                foreach (PhantomSprite tile in reel)
                {
                    tile.QueueFade(fTime, 0f, 1f, 250f);
                }
            }
        }

        /// <summary>
        /// Reveals the next prize of the board under the tile (a tile picks once).
        /// </summary>
        public void PickBattleBoardTile(int iTile)
        {
            if (nPicksLeft <= 0 || iTile < 0 || iTile >= bTilePicked.Length || bTilePicked[iTile] || pBattleBoardPrizes.prizes.Count == 0)
            {
                return;
            }
            bTilePicked[iTile] = true;
            nPicksLeft--;
            BattleShipPickemPrize pPrize = pBattleBoardPrizes.prizes[0];
            pBattleBoardPrizes.prizes.RemoveAt(0);
            pList_RevealedPrizes.Add(pPrize);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            pList_BattleBoardMainReelTextureLists[iTile / MAIN_ROWS][iTile % MAIN_ROWS].QueueFade(fTime, 1f, 0f, 100f);
            pDict_BattleBoardTileTypeToRevealAnimations[pPrize.iPrizeType][iTile].QueueFade(fTime, 0f, 1f, 100f);
            pSprite_BonusSounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BattleBoardPick);

            switch ((BattleBoardPrizeTypes)(pPrize.iPrizeType % 4))
            {
                case BattleBoardPrizeTypes.Multiplier:
                    iBattleshipSpinsMultiplier = (iBattleshipSpinsMultiplier == 1 ? 0 : iBattleshipSpinsMultiplier) + (int)pPrize.iPrizeValue;
                    break;
                case BattleBoardPrizeTypes.RandomWilds:
                    pList_RandomWildTiles.Add(pPrize.iWildPos);
                    break;
                case BattleBoardPrizeTypes.FullReelWilds:
                    pList_FullWildReels.Add(pPrize.iWildPos);
                    break;
                case BattleBoardPrizeTypes.Credits:
                    lBattleBoardCredits += pPrize.iPrizeValue * m_iBetPerLine;
                    break;
            }
            if (pPrize.iPrizeType >= (int)BattleBoardPrizeTypes.MultiplierPlusOnePick && nExtraPicksGiven < MAX_EXTRA_PICKS)
            {
                pList_BattleBoardPicksRemainExplosionParticle[nExtraPicksGiven].StartAnimation();
                nExtraPicksGiven++;
                nPicksLeft++;
                pSprite_PickPlusOneTexture.QueueFade(fTime, 0f, 1f, 100f);
                pSprite_PickPlusOneTexture.QueueFade(fTime + 1000f, 1f, 0f, 100f);
            }
            if (nPicksLeft == 0)
            {
                pSprite_DummyBonusTimer.QueueDummyAction(fTime + (bInstaSpinsEnabled ? 0f : 2000f), 1f);
            }
        }

        /// <summary>
        /// The board is done: its credits are paid and the Battleship Spins come next.
        /// </summary>
        private void EndBattleBoard()
        {
            bDoingBattleBoard = false;
            int nSpins = mathModel.GetNumberOfInitialFreeSpins(nBonusSymbolsLanded);
            PhantomSprite pEnter = nSpins <= 4 ? pSprite_BattleBoard_SpinsEnter4 : nSpins == 5 ? pSprite_BattleBoard_SpinsEnter5 : pSprite_BattleBoard_SpinsEnter6;
            pEnter.StartAnimation();
            BonusInformation pSpins = new BonusInformation();
            pSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            pSpins.iUniqueID = BONUS_BATTLESHIP_SPINS;
            pSpins.iFreeSpinCount = nSpins;
            pSpins.fTimeToShowTriggered = 1000f;
            pSpins.fTimeToTransitionOutOf = 1000f;
            m_BonusQueue.PushFront(pSpins);
            m_i64BonusWinAmount = lBattleBoardCredits;
            foreach (List<PhantomSprite> reel in pList_BattleBoardMainReelTextureLists)
            {
                foreach (PhantomSprite tile in reel)
                {
                    tile.SetFadeLevel(0f);
                }
            }
            foreach (List<PhantomSprite> reveals in pDict_BattleBoardTileTypeToRevealAnimations.Values)
            {
                foreach (PhantomSprite reveal in reveals)
                {
                    reveal.SetFadeLevel(0f);
                }
            }
            pSprite_BattleBoard_PickIntro.SetFadeLevel(0f);
            CheckPayoutStatus();
        }

        /// <summary>
        /// The sunk ship's tally shows its prize, which the bonus pays.
        /// </summary>
        private void InitShipSunk()
        {
            pCurrentSunkShip = queueShipToSink.Dequeue();
            queueBattleshipPrize.Enqueue(pCurrentSunkShip);
            m_i64BonusWinAmount = pCurrentSunkShip.iPrizeValue;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            PhantomSprite[] pTally = pDict_BattleShipTally[pCurrentSunkShip.iPrizeType];
            pTally[(int)ShipSpriteIDs.GritText].SetText(HydraUtil.GetMoneyStringFromPennies(pCurrentSunkShip.iPrizeValue, true, m_iBetPerLine >= 100, true, 0));
            pTally[(int)ShipSpriteIDs.TransitionSprite].QueueFade(fTime, 0f, 1f, 250f);
            pTally[(int)ShipSpriteIDs.TransitionSprite].StartAnimation();
            pDict_ShipAnimations[pCurrentSunkShip.iPrizeType][2].StartAnimation();
            pSprite_SunkAmbienceShips[pCurrentSunkShip.iPrizeType].StartAnimation();
            pSprite_BonusSounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_ShipSunk);
            pSprite_DummySinkShipTimer.QueueDummyAction(fTime + 2000f, 1f);
        }

        private void EndFireButtonAnimations()
        {
            foreach (PhantomSprite[] anims in pDict_FireButtonAnimations.Values)
            {
                foreach (PhantomSprite anim in anims)
                {
                    anim.StopAnimation();
                    anim.SetFadeLevel(0f);
                }
            }
        }

        /// <summary>
        /// The Battleship Spins background layer each ship's sprite is attached to.
        /// </summary>
        private int GetFGShipBackgroundAttachLayer(int iShip)
        {
            switch ((ShipType)iShip)
            {
                case ShipType.Patrolboat:
                    return 1;
                case ShipType.Battleship:
                    return 2;
                case ShipType.Carrier:
                    return 3;
                default:
                    return 4;
            }
        }

        private PhantomPoint GetTileMidPosition(int iTile)
        {
            return GetSymbolMidPosition(REELSET_MAIN, iTile / MAIN_ROWS, iTile % MAIN_ROWS + 1);
        }
        #endregion

        #region Frame
        /// <summary>
        /// The battle board over the reels while it runs; the Battleship Spins' background during
        /// the spins.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if (m_bDoingFreeSpins)
            {
                pSprite_FGBackground.Draw();
            }
            if (bDoingBattleBoard)
            {
                RenderBattleBoard();
            }
        }

        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            if (m_pAllSprites.Count == 0)
            {
                GatherSprites();
            }
            foreach (PhantomSprite pSprite in m_pAllSprites)
            {
                pSprite.Update();
            }
        }

        /// <summary>
        /// Every sprite the game's fields hold, in arrays, lists and dictionaries too (each once).
        /// </summary>
        private void GatherSprites()
        {
            HashSet<PhantomSprite> seen = new HashSet<PhantomSprite>();
            void Add(object value)
            {
                if (value is PhantomSprite)
                {
                    if (seen.Add((PhantomSprite)value))
                    {
                        m_pAllSprites.Add((PhantomSprite)value);
                    }
                }
                else if (value is IDictionary)
                {
                    foreach (object item in ((IDictionary)value).Values)
                    {
                        Add(item);
                    }
                }
                else if (value is IEnumerable && !(value is string))
                {
                    foreach (object item in (IEnumerable)value)
                    {
                        Add(item);
                    }
                }
            }
            foreach (FieldInfo field in typeof(BattleshipColossalReelsSlotGame).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (field.FieldType != typeof(string) && (typeof(PhantomSprite).IsAssignableFrom(field.FieldType) || typeof(IEnumerable).IsAssignableFrom(field.FieldType)))
                {
                    Add(field.GetValue(this));
                }
            }
        }
        #endregion
    }
}
