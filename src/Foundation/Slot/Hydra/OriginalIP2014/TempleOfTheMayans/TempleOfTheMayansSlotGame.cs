/*
 * Runs a five-reel, 25-line slot with three mechanics. A reflector symbol landing on reel 0 turns
 * one of reels 1–4 wild. A reflector landing while reels 1–4 are all wild queues free spins.
 * Keylock checks on reels 1–4 build toward gold reels that carry growing multipliers. Base spins
 * run reel set 0 and set 2 together, and HandleReelLandedEvent waits until the same reel has
 * stopped in both before ActualHandleReelLandedEvent places wilds, adds keylocks and releases the
 * next reel. Wild and gold state lives on the reels and is copied into the math model before each
 * spin, while Keylocks tracks lock progress per reel. Bonus queueing, InitBonus and UpdateBonus
 * run the intro and tally screens through a small state machine timed by a dummy sprite.
 */
using UnityEngine;

using System;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
    public class TempleOfTheMayansSlotGame : OriginalIPSlotGame2014
    {
        /// <summary>
        /// Serves as the general one-second animation length in milliseconds: keylock steps, wild
        /// fades, key moves and the transition slides all take their timing from it.
        /// </summary>
        protected const float c_KeylockPause = 1000.0f;

        /// <summary>
        /// Game-specific assets; its coordinate list cl_TOTM supplies every rect and midpoint this
        /// class looks up by index.
        /// </summary>
        protected TempleOfTheMayansAssetMap assetMap_TOTM;

        /// <summary>
        /// Fourteen symbol objects, one per index of the main animated tilemap, built in
        /// InitSymbolLists and passed to all three reel sets.
        /// </summary>
        protected HydraSymbol[] pSymbols_Main = new HydraSymbol[14];
        protected HydraSymbol[] pSymbols_Free = new HydraSymbol[14];

        /// <summary>
        /// Frame art drawn over the reels; RenderSymbolOverlayLayer draws the FS pair during free
        /// spins and the plain pair otherwise.
        /// </summary>
        protected PhantomSprite pSprite_BottomReels = new PhantomSprite();
        protected PhantomSprite pSprite_FSBottomReels = new PhantomSprite();

        protected PhantomSprite pSprite_TopReels = new PhantomSprite();
        protected PhantomSprite pSprite_FSTopReels = new PhantomSprite();

        /// <summary>
        /// Per-reel highlight that fades in when a reel turns wild, including reel 0 when the
        /// free-spin trigger lights it.
        /// </summary>
        protected PhantomSprite[] pSprite_ReelSpecial = new PhantomSprite[5];
        /// <summary>
        /// God-ray particle sprites indexed [row][reel]; SetReelWildVisuals starts the one for the
        /// reflector's row and the target reel, so the row index must stay within 0–2.
        /// </summary>
        protected PhantomSprite[][] pSprite_ReelGodRay = new PhantomSprite[3][];

        /// <summary>
        /// Wild overlay per reel; only indices 1–4 are created, and every use checks iReelID &gt; 0
        /// first.
        /// </summary>
        protected PhantomSprite[] pSprite_ReelWild = new PhantomSprite[5];
        /// <summary>
        /// Multiplier badges indexed by gold count 1–4, not by reel; SetMultiplierVisual moves a
        /// badge to whichever reel holds that count, using the anchors in ReelMultiplierLocations.
        /// </summary>
        protected PhantomSprite[] pSprite_ReelMultiplier = new PhantomSprite[5];

        protected float[] ReelMultipliers = new float[5];
        protected PhantomPoint[] ReelMultiplierLocations = new PhantomPoint[5];

        /// <summary>
        /// Keylock sprites indexed by reel (1–4) and lock row (1–2); index 0 at each level is left
        /// empty.
        /// </summary>
        protected PhantomSprite[][] pSprite_Keylocks = new PhantomSprite[5][];
        /// <summary>
        /// Per-reel keylock count: 0–2 while locks build up, 3 once the reel is gold, and back to 0
        /// when gold is removed. SpinActiveReels, PreSpinCleanUp and the bet-change warning all
        /// read it.
        /// </summary>
        protected int[] Keylocks = new int[5];
        /// <summary>
        /// Key sprite per reel 1–4 that slides down one lock row each time AddKeylock adds a lock.
        /// </summary>
        protected PhantomSprite[] pSprite_ReelKeys = new PhantomSprite[5];

        /// <summary>
        /// Never drawn; only its action queue is used, as a timer that tells UpdateBonus when a
        /// transition slide has finished.
        /// </summary>
        protected PhantomSprite pSprite_TransDummy = new PhantomSprite();

        /// <summary>
        /// Transition art: TransIn slides in for the free-spin intro, Tally and TallyNumbers show
        /// the closing total, and Dust plays when either one arrives.
        /// </summary>
        protected PhantomSprite pSprite_TransIn = new PhantomSprite();
        protected PhantomSprite pSprite_Tally = new PhantomSprite();
        protected PhantomSprite pSprite_Dust = new PhantomSprite();
        protected PhantomSprite pSprite_TallyNumbers = new PhantomSprite();

        /// <summary>
        /// Cheat-window button indices stored per reel, so that SetReelWild and SetReelGold can
        /// recolor the matching toggle whenever the state changes.
        /// </summary>
        protected int[] WildCheatIDs = new int[5];
        protected int[] GoldCheatIDs = new int[5];

        protected PhantomSprite pSprite_ReelActivate = new PhantomSprite();

        /// <summary>
        /// Set in ActualHandleReelLandedEvent when a reflector lands while reels 1–4 are already
        /// wild; AddPrePayBonusRoundsToQueue reads it and clears it.
        /// </summary>
        protected bool bReflectorTriggeredFreeSpins = false;

        /// <summary>
        /// Spin counters indexed by a 4-bit code of which reels 1–4 are gold (iLocked) or wild
        /// (iWild); the 16 entries cover codes 0–15, as built in SpinActiveReels.
        /// </summary>
        public int[] iLocked = new int[16];
        public int[] iWild = new int[16];

        /// <summary>
        /// Intro/tally transition state: 1 while the slide plays, 2 while waiting for a click, 4
        /// while handing off to payout checks.
        /// </summary>
        protected int iTransitionState  = 0;
        /// <summary>
        /// Created lazily on the first GetEncouragementText call.
        /// </summary>
        private RandomWithoutRepeat EncouragementText;

        /// <summary>
        /// When set, the transition overlays are drawn only inside CONFIG_TransitionSubregionRect,
        /// and the previous draw region is restored afterwards.
        /// </summary>
        public static bool CONFIG_UseTransitionSubregion;
        public static PhantomRect CONFIG_TransitionSubregionRect;

        /// <summary>
        /// Simulation switches. bSimNoMultipliers skips keylock checks on landing.
        /// bExcludeReflectorSymbol is passed to the math model. bExcludeWildPlacement stops a
        /// landed reflector from placing wilds or triggering free spins.
        /// </summary>
        public bool bSimNoMultipliers = false;
        public bool bExcludeReflectorSymbol = false;
        public bool bExcludeWildPlacement = false;

        /// <summary>
        /// Landed flags indexed [set][reel]. Only sets 0 and 2 are written, so a reel's landing
        /// logic runs once both copies of that reel have stopped. The flags are cleared after every
        /// spin.
        /// </summary>
        protected bool[][] bReelSetsLanded = new bool[5][];

        public override string GetSlotName()
        {
            return "Temple Of The Mayans";
        }

        //////
        // added for sound management
        public override PhantomSample GetIntroMusic()
        {
            return this.assetMap_TOTM.pSample_Intro;
        }

        public override void InitPreAssetVariables()
        {
            // Twenty-five lines, all of them bet; the three paychart pages match the three pages
            // added in InitPaycharts.
            base.InitPreAssetVariables();

            m_iNumberOfPaylines = 25;
            m_iNumberOfPaycharts = 3;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }

        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();

            // Lets winning lines trigger the per-symbol payline particles;
            // RemoveSlotEventListeners drops the same handler.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleNewWinningLine);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();

            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SHOW_WINNING_LINE, HandleNewWinningLine);
        }

        //////
        // init functions

        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();

            // Every later init step reads textures, samples and coordinates from this map, so the
            // map has to be registered before those steps run.
            assetMap_TOTM = new TempleOfTheMayansAssetMap(atlas);

            assetMapManager.Add(assetMap_TOTM);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            // The loader must be attached before InitMathVars. The exclude flag is copied only at
            // this point, so later changes to bExcludeReflectorSymbol do not reach the model until
            // it is rebuilt.
            mathModel = new TempleOfTheMayansMathModel();
            mathModel.SetMathLoader(assetMap_TOTM.ml_TOTM);
            mathModel.InitMathVars();

            (mathModel as TempleOfTheMayansMathModel).bExcludeReflectorSymbol = bExcludeReflectorSymbol;
        }

        protected override void InitDashboard()
        {
            // Elements with a _Free texture are registered with first argument 1, the others with
            // 0. The spin and stop buttons share one rect (1, or 25 for the _Free pair), so they
            // occupy the same spot. Nothing is set up unless the in-game dashboard is enabled.
            pDashboard = new HydraDashboard();

            if (CONFIG_UsingInGameDashboard)
            {
                pDashboard.ActivateDashElement(0, 0, assetMap_TOTM.pTexture_Dash, assetMap_TOTM.cl_TOTM.GetMidPoint(3));
                pDashboard.ActivateDashElement(1, 0, assetMap_TOTM.pTexture_Dash_Free, assetMap_TOTM.cl_TOTM.GetMidPoint(24));

                pDashboard.ActivateButton(0, 2, assetMap_TOTM.pTexture_Dash_HelpButton, assetMap_TOTM.cl_TOTM.GetRect(4), assetMap_TOTM.cl_TOTM.GetMidPoint(4));

                pDashboard.ActivateButton(0, 0, assetMap_TOTM.pTexture_Dash_SpinButton, assetMap_TOTM.cl_TOTM.GetRect(1), assetMap_TOTM.cl_TOTM.GetMidPoint(1));
                pDashboard.ActivateButton(1, 0, assetMap_TOTM.pTexture_Dash_SpinButton_Free, assetMap_TOTM.cl_TOTM.GetRect(25), assetMap_TOTM.cl_TOTM.GetMidPoint(25));

                pDashboard.ActivateButton(0, 1, assetMap_TOTM.pTexture_Dash_StopButton, assetMap_TOTM.cl_TOTM.GetRect(1), assetMap_TOTM.cl_TOTM.GetMidPoint(1));
                pDashboard.ActivateButton(1, 1, assetMap_TOTM.pTexture_Dash_StopButton_Free, assetMap_TOTM.cl_TOTM.GetRect(25), assetMap_TOTM.cl_TOTM.GetMidPoint(25));

                pDashboard.ActivateMeter(0, 8, assetMap_TOTM.pFont_WinMeter, assetMap_TOTM.cl_TOTM.GetRect(8));

                pDashboard.ActivateMeter (1, 8, assetMap_TOTM.pFont_FSWinMeter, assetMap_TOTM.cl_TOTM.GetRect (31));

                pDashboard.ActivateMeter(0, 3, assetMap_TOTM.pFont_Meter, assetMap_TOTM.cl_TOTM.GetRect(6));
                pDashboard.ActivateMeter(0, 2, assetMap_TOTM.pFont_Meter, assetMap_TOTM.cl_TOTM.GetRect(7));

                pDashboard.ActivateMeter(1, 4, assetMap_TOTM.pFont_FSRemaining, assetMap_TOTM.cl_TOTM.GetRect(26));

                // Makes the newly bound meters draw their current values right away.
                pDashboard.ForceRefreshMeters();
            }
        }
        protected override void InitSymbolRanks()
        {
            // Only ranks 0–7 are set here; ranks 8–13 keep whatever the base call left in
            // iSymbolRank, and InitSymbolLists reads all fourteen.
            base.InitSymbolRanks();

            iSymbolRank[0] = 0;
            iSymbolRank[1] = 1;
            iSymbolRank[2] = 2;
            iSymbolRank[3] = 3;
            iSymbolRank[4] = 4;
            iSymbolRank[5] = 5;
            iSymbolRank[6] = 6;
            iSymbolRank[7] = 7;
        }
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            pPaylineConfiguration = new TempleOfTheMayansPaylineConfiguration();
        }

        protected virtual HydraPaylineRenderer CreatePaylineRenderer()
        {
            // Called once per reel set from InitReelSet, so each set gets its own renderer; line
            // and highlight thickness are both 9.
            PhantomTexture pPaylineDrawable = assetMap_HydraBase.paylineDrawable;
            PhantomTexture pHighlighterDrawable = assetMap_HydraBase.payboxDrawable;

            HydraPaylineRenderer pPaylineRenderer = new HydraPaylineRenderer(pPaylineDrawable, pHighlighterDrawable);
            pPaylineRenderer.SetPaylineThickness(9);
            pPaylineRenderer.SetHighlighterThickness(9);
            return pPaylineRenderer;
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            int iSymbolIterator = 0;

            // Every symbol takes its width and height from coordinate rect 32.
            PhantomRect r = assetMap_TOTM.cl_TOTM.GetRect(32);

            for (iSymbolIterator = 0; iSymbolIterator < 14; iSymbolIterator++)
            {
                TempleOfTheMayansSymbol l_pSymbol = new TempleOfTheMayansSymbol(iSymbolIterator, this.assetMap_TOTM.pAnimTilemap_Main[iSymbolIterator], r.w, r.h);
                // Pay values come from the math model, so InitMathModel must already have run.
                l_pSymbol.SetSymbolPay(this.mathModel.GetHydraSymbolPays(iSymbolIterator));
                l_pSymbol.SetWildGoldTextures(assetMap_TOTM.pTexture_WildTextures[iSymbolIterator], assetMap_TOTM.pTexture_GoldTextures[iSymbolIterator], assetMap_TOTM.pTexture_WildGoldTextures[iSymbolIterator]);
                l_pSymbol.SetSymbolRank(iSymbolRank[iSymbolIterator]);

                pSymbols_Main[iSymbolIterator] = l_pSymbol;
            }

            // Only these three symbols get a winning sound, and PlayWinningSymbolSound suppresses
            // it during free spins.
            pSymbols_Main[(int)TempleOfTheMayansSymbolDisplayNames.FEMALE].SetWinningSound(assetMap_TOTM.pSample_WinningSymbol_Female);
            pSymbols_Main[(int)TempleOfTheMayansSymbolDisplayNames.MALE].SetWinningSound(assetMap_TOTM.pSample_WinningSymbol_God);
            pSymbols_Main[(int)TempleOfTheMayansSymbolDisplayNames.TEMPLE].SetWinningSound(assetMap_TOTM.pSample_WinningSymbol_Temple);

            ((pSymbols_Main[(int)TempleOfTheMayansSymbolDisplayNames.MALE_M10]) as TempleOfTheMayansSymbol).SetLandingParticles(assetMap_TOTM.pParticlePool_Reflector);

            ((pSymbols_Main[(int)TempleOfTheMayansSymbolDisplayNames.MAYAN_HELMET]) as TempleOfTheMayansSymbol).SetLandingParticles(assetMap_TOTM.pParticlePool_Doomsday);

            ((pSymbols_Main[1]) as TempleOfTheMayansSymbol).SetPaylineParticles(assetMap_TOTM.pParticlePool_MayanPayline);
            ((pSymbols_Main[2]) as TempleOfTheMayansSymbol).SetPaylineParticles(assetMap_TOTM.pParticlePool_TemplePayline);
            ((pSymbols_Main[0]) as TempleOfTheMayansSymbol).SetPaylineParticles(assetMap_TOTM.pParticlePool_WomanPayline);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Sets 0, 1 and 2 share symbols and paylines but each gets its own probability table;
            // set 2 is then given set 0 as its CheatinBuddy.
            this.InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), ((mathModel as TempleOfTheMayansMathModel).GetReelProbsForSet(0)));
            this.InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), (mathModel as TempleOfTheMayansMathModel).GetReelProbsForSet(1));
            this.InitReelSet(2, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), (mathModel as TempleOfTheMayansMathModel).GetReelProbsForSet(2));

            (pListReelSets.At(2) as TempleOfTheMayansReelSet).CheatinBuddy = pListReelSets.At(0);
        }

        /// <summary>
        /// Builds one TempleOfTheMayansReelSet after the base call and appends it to pListReelSets.
        /// The rest of the class reaches sets by list position, which is why InitReelSets creates
        /// them in the order 0, 1, 2.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            TempleOfTheMayansReelSet l_pReelSet;

            int iReelIterator = 0;


            l_pReelSet = new TempleOfTheMayansReelSet();
            // Landing and payout callbacks route back into this class through
            // HandleReelLandedEvent and GetMultiplierForPayout.
            l_pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            l_pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            l_pReelSet.SetReelSetID(iSetID);
            l_pReelSet.AttachPaylineShapes(paylines);
            l_pReelSet.AttachPaylineColors(paylineColors);
            l_pReelSet.SetBetPerLine(betPerLine);
            l_pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            for (iReelIterator = 0; iReelIterator < 5; iReelIterator++)
            {
                // Each reel shows 3 rows and takes its rect from GetRectForReel, which returns the
                // same rect for a given reel whatever the set, so the sets overlap on screen.
                TempleOfTheMayansReel l_pReel = new TempleOfTheMayansReel(iReelIterator, symbols, reelProbs[iReelIterator], 3, GetRectForReel(iSetID, iReelIterator));
                if (iSetID == 2)
                {
                    l_pReel.Debug_SetReelStopDisplay(1);
                }
                l_pReel.SetMinimumScalePosition(GetRectForAllReels().Center());
                // Math-model tables 4 and 3 supply per-reel gold and no-reflector probabilities
                // rather than reel strips.
                l_pReel.SetGoldProbability((mathModel as TempleOfTheMayansMathModel).GetReelProbsForSet(4)[iReelIterator]);
                l_pReel.SetNoReflectorProbability((mathModel as TempleOfTheMayansMathModel).GetReelProbsForSet(3)[iReelIterator]);
                l_pReelSet.Add(l_pReel);
            }

            l_pReelSet.AttachPaylineRenderer(CreatePaylineRenderer());
            // FRS starts hidden and inactive until CalibrateFreeSpins. DUM is active and visible
            // but does not broadcast line info. Any other set also gets the dashboard message area
            // when the in-game dashboard is used.
            if (iSetID == (int)TempleOfTheMayansReelSetIDS.FRS)
            {
                l_pReelSet.SetIsActive(false);
                l_pReelSet.SetIsVisible(false);
                l_pReelSet.SetDoBroadcastLineInfo(true);
            }
            else if (iSetID == (int)TempleOfTheMayansReelSetIDS.DUM)
            {
                l_pReelSet.SetIsActive(true);
                l_pReelSet.SetIsVisible(true);
                l_pReelSet.SetDoBroadcastLineInfo(false);
            }
            else
            {
                if (CONFIG_UsingInGameDashboard)
                {
                    l_pReelSet.SetMessageFont(assetMap_TOTM.pFont_Message);
                    l_pReelSet.SetDashboardMessageRect(assetMap_TOTM.cl_TOTM.GetRect(5));
                    l_pReelSet.SetMessageDrawWithinWidth(assetMap_TOTM.cl_TOTM.GetRect(5).w);
                }
                l_pReelSet.SetIsActive(true);
                l_pReelSet.SetIsVisible(true);
                l_pReelSet.SetDoBroadcastLineInfo(true);
            }
            // Init runs only after the reels, callbacks and renderer are all attached.
            l_pReelSet.Init();

            pListReelSets.Add(l_pReelSet);
        }
        public override void CalibrateFreeSpins()
        {
            // Gives reel 0 of set 1 its reflector back; SetReelWild takes it away again once reels
            // 1–4 of set 1 are all wild.
            base.CalibrateFreeSpins();

            SetFirstReelReflector(true);

            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);

            
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.DUM).SetIsActive(false);
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.DUM).SetIsVisible(false);

            //Get the FreeSpin Reel Set Pool
            ((TempleOfTheMayansReelSet)pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS)).RandomizeReels();

            // The free-spin set is shuffled just before it is shown.
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS).SetIsActive(true);
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS).SetIsVisible(true);

            // Set before the ClearWilds calls so that SetReelWild takes its free-spin branch and
            // clears the wild element on every reel of each set.
            m_bDoingFreeSpins = true;

            // Instant clears skip the god-ray and fade timing, so no wild art carries over from
            // the base game.
            ClearWilds((int)TempleOfTheMayansReelSetIDS.REG, true);
            ClearWilds((int)TempleOfTheMayansReelSetIDS.FRS, true);

        }
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            // Back to base play: FRS is hidden and the REG and DUM sets are shown and active
            // again.
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS).SetIsActive(false);
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS).SetIsVisible(false);

            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.DUM).SetIsActive(true);
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.DUM).SetIsVisible(true);

            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.REG).SetIsActive(true);
            pListReelSets.At((int)TempleOfTheMayansReelSetIDS.REG).SetIsVisible(true);

            // Wilds won during free spins are cleared at once; gold reels and keylock counts are
            // not touched.
            ClearWilds((int)TempleOfTheMayansReelSetIDS.REG, true);
            ClearWilds((int)TempleOfTheMayansReelSetIDS.FRS, true);
        }

        //////
        // overrides

        //////
        // graphical

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();

            reelPlateDrawable = assetMap_TOTM.pTexture_ReelPlate;
            freeSpinReelPlateDrawable = assetMap_TOTM.pTexture_FSReelPlate;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            //Setup the keylock trackers
            for (int i = 0; i < 5; i++)
            {
                Keylocks[i] = 0;
            }

            for (int i = 0; i < 5; i++)
            {
                // Five landed-flag rows of five reels each, matching the [set][reel] indexing used
                // in HandleReelLandedEvent and PostSpinCleanup.
                bReelSetsLanded[i] = new bool[5];
            }

            m_pSampleLeverPull = assetMap_OIPBase.pSample_LeverPull;

            // The ambient loop fades in over 250 ms unless insta-spins are on.
            this.FadeInJungleAmbient(250.0f);
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();

            pList_HydraBaseCoords[0] = assetMap_TOTM.cl_TOTM.GetRect(0);
        }

        public override void InitPaycharts()
        {
            // Paychart with previous, exit and next buttons, drawn over coordinate rect 0, with
            // three pages.
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(assetMap_TOTM.cl_TOTM.GetRect(0));
            m_pPaychartObject.ActivateNavigationButton((int)HydraPaychartButtons.PREV, assetMap_TOTM.pTexture_HelpPrev, assetMap_TOTM.cl_TOTM.GetRect(28), assetMap_TOTM.cl_TOTM.GetRect(28).Center(), assetMap_OIPBase.pSample_ButtonSounds);
            m_pPaychartObject.ActivateNavigationButton((int)HydraPaychartButtons.EXIT, assetMap_TOTM.pTexture_HelpRet, assetMap_TOTM.cl_TOTM.GetRect(29), assetMap_TOTM.cl_TOTM.GetRect(29).Center(), assetMap_OIPBase.pSample_ButtonSounds);
            m_pPaychartObject.ActivateNavigationButton((int)HydraPaychartButtons.NEXT, assetMap_TOTM.pTexture_HelpNext, assetMap_TOTM.cl_TOTM.GetRect(30), assetMap_TOTM.cl_TOTM.GetRect(30).Center(), assetMap_OIPBase.pSample_ButtonSounds);

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);

            m_pPaychartObject.AddElementTexture(assetMap_TOTM.pTexture_HelpDash, assetMap_TOTM.cl_TOTM.GetRect(27), 0, true, 1);

            m_pPaychartObject.AddPaychartPage(assetMap_TOTM.pTexture_Paycharts[0]);
            m_pPaychartObject.AddPaychartPage(assetMap_TOTM.pTexture_Paycharts[1]);
            m_pPaychartObject.AddPaychartPage(assetMap_TOTM.pTexture_Paycharts[2]);
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Each toggle registers a button, stores its index in WildCheatIDs or GoldCheatIDs
            // under the reel the enum names, and starts with its text in the off color.
            pCheatWindow.AddCustomCheat("Toggle Hearts Wild", HandleSetHeartsWild, true);
            WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.HEARTS] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.HEARTS], false);

            pCheatWindow.AddCustomCheat("Toggle Spades Wild", HandleSetSpadesWild, true);
            WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.SPADES] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.SPADES], false);

            pCheatWindow.AddCustomCheat("Toggle Clubs Wild", HandleSetClubsWild, true);
            WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.CLUBS] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.CLUBS], false);

            pCheatWindow.AddCustomCheat("Toggle Diamonds Wild", HandleSetDiamondsWild, true);
            WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.DIAMONDS] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(WildCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.DIAMONDS], false);

            pCheatWindow.AddCustomCheat("Toggle Reel2 Gold", HandleSetReel2Gold, true);
            GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL2] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL2], false);

            pCheatWindow.AddCustomCheat("Toggle Reel3 Gold", HandleSetReel3Gold, true);
            GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL3] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL3], false);

            pCheatWindow.AddCustomCheat("Toggle Reel4 Gold", HandleSetReel4Gold, true);
            GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL4] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL4], false);

            pCheatWindow.AddCustomCheat("Toggle Reel5 Gold", HandleSetReel5Gold, true);
            GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL5] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(GoldCheatIDs[(int)TempleOfTheMayansReelSetReelIDS.REEL5], false);

            // These two are plain actions rather than toggles, so their indices are not kept.
            pCheatWindow.AddCustomCheat("Setup Free Spin", HandleFreeSpinCheat, false);
            pCheatWindow.AddCustomCheat("ResetGameState", ResetGameState, false);
        }

        public override void PlayWinningSymbolSound()
        {
            //No need to play it during free spins, because reflector sound is playing concurrently
            if (!m_bDoingFreeSpins)
            {
                base.PlayWinningSymbolSound();
            }
        }
        /// <summary>
        /// Each wild toggle reads the state from the active set (set 1 in free spins or under
        /// bTestFreeSpins, set 0 otherwise) and flips it. The god ray starts on a random row 0–2,
        /// because Random.Range with ints excludes its upper bound.
        /// </summary>
        private void HandleSetHeartsWild(ButtonEvent e)
        {
            this.SetReelWild(GetAppropriateReelSet(), 1, UnityEngine.Random.Range(0, 3), !IsReelWild(GetAppropriateReelSet(), 1));
        }
        private void HandleSetSpadesWild(ButtonEvent e)
        {
            this.SetReelWild(GetAppropriateReelSet(), 2, UnityEngine.Random.Range(0, 3), !IsReelWild(GetAppropriateReelSet(), 2));
        }
        private void HandleSetClubsWild(ButtonEvent e)
        {
            this.SetReelWild(GetAppropriateReelSet(), 3, UnityEngine.Random.Range(0, 3), !IsReelWild(GetAppropriateReelSet(), 3));
        }

        private void HandleSetDiamondsWild(ButtonEvent e)
        {
            this.SetReelWild(GetAppropriateReelSet(), 4, UnityEngine.Random.Range(0, 3), !IsReelWild(GetAppropriateReelSet(), 4));
        }

        /// <summary>
        /// Each gold toggle flips gold on one of reels 1–4 in the active set through SetReelGold,
        /// which also resets keylocks and renumbers multipliers.
        /// </summary>
        private void HandleSetReel2Gold(ButtonEvent e)
        {
            this.SetReelGold(GetAppropriateReelSet(), 1, !IsReelGold(GetAppropriateReelSet(), 1));
        }
        private void HandleSetReel3Gold(ButtonEvent e)
        {
            this.SetReelGold(GetAppropriateReelSet(), 2, !IsReelGold(GetAppropriateReelSet(), 2));
        }
        private void HandleSetReel4Gold(ButtonEvent e)
        {
            this.SetReelGold(GetAppropriateReelSet(), 3, !IsReelGold(GetAppropriateReelSet(), 3));
        }
        private void HandleSetReel5Gold(ButtonEvent e)
        {
            this.SetReelGold(GetAppropriateReelSet(), 4, !IsReelGold(GetAppropriateReelSet(), 4));
        }

        /// <summary>
        /// Debug action on set 0. Reel 0 is placed at a stop that lands MALE_M10, reels 1–4 at
        /// random stops, and the positions are loaded as cheat landings. Reels 1–4 are then made
        /// wild if they are not already.
        /// </summary>
        private void HandleFreeSpinCheat(ButtonEvent e)
        {
            int i = 0;
            int[][] cheatLandings = new int[][]{	new int[1]{0},
                                                      new int[1]{0},
                                                      new int[1]{0},
                                                      new int[1]{0},
                                                      new int[1]{0},	};

            HydraReelSet l_pSet = pListReelSets.At(0);

            // Each cheatLandings row holds one stop: reel 0's is chosen for its landing symbol,
            // the others are filled inside the loop.
            cheatLandings[0][0] = l_pSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol((int)TempleOfTheMayansSymbolIDS.MALE_M10);

            for (i = 0; i < l_pSet.GetNumberOfReels(); ++i)
            {
                // The random stops for reels 1–4 are all drawn from reel 1.
                if (i > 0)
                    cheatLandings[i][0] = l_pSet.GetReel(1).GetRandomReelStop();

                l_pSet.GetReel(i).SetReelPosition(cheatLandings[i][0]);
            }
            pListReelSets.At(0).CheatAllReels(cheatLandings);
            pListReelSets.At(0).SetReelsToCheat();

            // The god-ray origin row here is 0 or 1.
            for (i = 1; i < 5; i++)
            {
                if (!IsReelWild(0, i))
                    SetReelWild(0, i, UnityEngine.Random.Range(0, 2), true);
            }
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // The cast assumes the celebration manager created by the base class is an
            // OriginalIPSlotCelebrations2014.
            OriginalIPSlotCelebrations2014 l_pCelebrationMan = pSlotCelebrationManager as OriginalIPSlotCelebrations2014;

            PhantomSample[] MicroPaySamples = new PhantomSample[1]
            {   assetMap_TOTM.pSample_MicroPay   };
            PhantomSample[] SmallPaySamples = new PhantomSample[3]
            {   assetMap_TOTM.pSample_SmallPay1,    assetMap_TOTM.pSample_SmallPay2,    assetMap_TOTM.pSample_SmallPay3 };
            PhantomSample[] LargePaySamples = new PhantomSample[3]
            {   assetMap_TOTM.pSample_CounterLoop1, assetMap_TOTM.pSample_CounterLoop2, assetMap_TOTM.pSample_CounterLoop3 };

            PhantomSample[] LargePayStingers = new PhantomSample[1]
            {   assetMap_TOTM.pSample_Stinger };
            PhantomSample[] JackpotLoops = new PhantomSample[1]
            {   assetMap_TOTM.pSample_SmallJackLoop };
            PhantomSample[] JackpotStingers = new PhantomSample[1]
            {   assetMap_TOTM.pSample_SmallJackStinger };

            PhantomSample[] MegaJackLoops = new PhantomSample[1]
            {   assetMap_TOTM.pSample_LargeJackLoop };
            PhantomSample[] MegaJackStinger = new PhantomSample[1]
            {   assetMap_TOTM.pSample_LargeJackStinger };

            // Five celebration sample sets. AddCelebrationSample below maps tiers 1–9 onto them: 1
            // micro, 2 small, 3–5 large, 6–7 jackpot, 8–9 mega jackpot.
            OriginalIPSlotCelebrationsSample MicroPay = new OriginalIPSlotCelebrationsSample(MicroPaySamples, null, false);
            OriginalIPSlotCelebrationsSample SmallPay = new OriginalIPSlotCelebrationsSample(SmallPaySamples, null, false);

            // The third argument is true only for the tiers that also pass a stinger list.
            OriginalIPSlotCelebrationsSample LargePay = new OriginalIPSlotCelebrationsSample(LargePaySamples, LargePayStingers, true);
            OriginalIPSlotCelebrationsSample Jackpot = new OriginalIPSlotCelebrationsSample(JackpotLoops, JackpotStingers, true);
            OriginalIPSlotCelebrationsSample MegaJack = new OriginalIPSlotCelebrationsSample(MegaJackLoops, MegaJackStinger, true);

            //Add samples for roll ups
            l_pCelebrationMan.AddCelebrationSample(1, MicroPay);
            l_pCelebrationMan.AddCelebrationSample(2, SmallPay);
            l_pCelebrationMan.AddCelebrationSample(3, LargePay);
            l_pCelebrationMan.AddCelebrationSample(4, LargePay);
            l_pCelebrationMan.AddCelebrationSample(5, LargePay);
            l_pCelebrationMan.AddCelebrationSample(6, Jackpot);
            l_pCelebrationMan.AddCelebrationSample(7, Jackpot);
            l_pCelebrationMan.AddCelebrationSample(8, MegaJack);
            l_pCelebrationMan.AddCelebrationSample(9, MegaJack);

            //Add the vocals and choir wins
            l_pCelebrationMan.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[(int)OriginalIpCelebrationVoiceIndex.VOICE_FREESPINS]);
            l_pCelebrationMan.AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);

            l_pCelebrationMan.InitFreeSpinSamples(assetMap_TOTM.pSample_FreeSpinMusic, assetMap_TOTM.pSample_FreeSpinCounter, assetMap_TOTM.pSample_FreeSpinStinger);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            int r, i;

            // Both modes' frame art sits at the same midpoints (38 bottom, 37 top), so switching
            // modes swaps the art without moving it.
            pSprite_BottomReels.CreateFromPhantomTexture(assetMap_TOTM.pTexture_BottomReels);
            pSprite_BottomReels.SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(38));
            pSprite_BottomReels.SetFadeLevel(1.0f);

            pSprite_FSBottomReels.CreateFromPhantomTexture(assetMap_TOTM.pTexture_FSBottomReels);
            pSprite_FSBottomReels.SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(38));
            pSprite_FSBottomReels.SetFadeLevel(1.0f);

            pSprite_TopReels.CreateFromPhantomTexture(assetMap_TOTM.pTexture_TopReels);
            pSprite_TopReels.SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(37));
            pSprite_TopReels.SetFadeLevel(1.0f);

            pSprite_FSTopReels.CreateFromPhantomTexture(assetMap_TOTM.pTexture_FSTopReels);
            pSprite_FSTopReels.SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(37));
            pSprite_FSTopReels.SetFadeLevel(1.0f);

            // The tally text starts empty and invisible; InitBonus sets the amount and fades it
            // in.
            pSprite_TallyNumbers.CreateFromText(string.Empty, assetMap_TOTM.pFont_Tally);
            pSprite_TallyNumbers.SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(46));
            pSprite_TallyNumbers.SetDrawWithinWidth(assetMap_TOTM.cl_TOTM.GetRect(46).w);
            pSprite_TallyNumbers.SetFadeLevel(0.0f);


            // Reel highlights start hidden. Reel 0's sits at point 13, and reels 1–4 at points 10,
            // 9, 11 and 12.
            pSprite_ReelSpecial[1] = new PhantomSprite();
            pSprite_ReelSpecial[1].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelSpecial[1]);
            pSprite_ReelSpecial[1].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(10));
            pSprite_ReelSpecial[1].SetFadeLevel(0.0f);

            pSprite_ReelSpecial[2] = new PhantomSprite();
            pSprite_ReelSpecial[2].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelSpecial[2]);
            pSprite_ReelSpecial[2].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(9));
            pSprite_ReelSpecial[2].SetFadeLevel(0.0f);

            pSprite_ReelSpecial[3] = new PhantomSprite();
            pSprite_ReelSpecial[3].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelSpecial[3]);
            pSprite_ReelSpecial[3].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(11));
            pSprite_ReelSpecial[3].SetFadeLevel(0.0f);

            pSprite_ReelSpecial[4] = new PhantomSprite();
            pSprite_ReelSpecial[4].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelSpecial[4]);
            pSprite_ReelSpecial[4].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(12));
            pSprite_ReelSpecial[4].SetFadeLevel(0.0f);

            pSprite_ReelSpecial[0] = new PhantomSprite();
            pSprite_ReelSpecial[0].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelSpecial[0]);
            pSprite_ReelSpecial[0].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(13));
            pSprite_ReelSpecial[0].SetFadeLevel(0.0f);


            //Setup the Godray Particles
            for (r = 0; r < 3; r++)
            {
                // Three rows of five god-ray systems, all centred on screen and left at full fade,
                // so each one shows whenever its animation runs.
                pSprite_ReelGodRay[r] = new PhantomSprite[5];

                for (i = 0; i < 5; i++)
                {
                    pSprite_ReelGodRay[r][i] = new PhantomSprite();
                    pSprite_ReelGodRay[r][i].CreateFromParticleSystem(assetMap_TOTM.pParticle_GodRays[r][i]);
                    pSprite_ReelGodRay[r][i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                    pSprite_ReelGodRay[r][i].SetFadeLevel(1.0f);
                }
            }
            // Reels 1–4 share one wild texture, and index 0 is never created.
            pSprite_ReelWild[1] = new PhantomSprite();
            pSprite_ReelWild[1].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelWild);
            pSprite_ReelWild[1].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(19));
            pSprite_ReelWild[1].SetFadeLevel(0.0f);

            pSprite_ReelWild[2] = new PhantomSprite();
            pSprite_ReelWild[2].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelWild);
            pSprite_ReelWild[2].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(20));
            pSprite_ReelWild[2].SetFadeLevel(0.0f);

            pSprite_ReelWild[3] = new PhantomSprite();
            pSprite_ReelWild[3].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelWild);
            pSprite_ReelWild[3].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(21));
            pSprite_ReelWild[3].SetFadeLevel(0.0f);

            pSprite_ReelWild[4] = new PhantomSprite();
            pSprite_ReelWild[4].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelWild);
            pSprite_ReelWild[4].SetMidPosition(assetMap_TOTM.cl_TOTM.GetMidPoint(22));
            pSprite_ReelWild[4].SetFadeLevel(0.0f);

            pSprite_ReelActivate.CreateFromParticleSystem(this.assetMap_TOTM.pParticle_ReelActivate);
            pSprite_ReelActivate.SetFadeLevel(0.0f);


            // Multiplier badges 1–4 start hidden and have no position until SetMultiplierVisual
            // places one.
            for (i = 1; i < 5; i++)
            {
                pSprite_ReelMultiplier[i] = new PhantomSprite();
                pSprite_ReelMultiplier[i].CreateFromPhantomTexture(assetMap_TOTM.pTexture_ReelMult[i]);
                pSprite_ReelMultiplier[i].SetFadeLevel(0.0f);
            }

            // Badge anchor for each of reels 1–4, used by SetMultiplierVisual.
            ReelMultiplierLocations[1] = assetMap_TOTM.cl_TOTM.GetMidPoint(33);
            ReelMultiplierLocations[2] = assetMap_TOTM.cl_TOTM.GetMidPoint(34);
            ReelMultiplierLocations[3] = assetMap_TOTM.cl_TOTM.GetMidPoint(35);
            ReelMultiplierLocations[4] = assetMap_TOTM.cl_TOTM.GetMidPoint(36);

            for (i = 1; i < 5; i++)
            {
                // Three slots per reel, but only rows 1 and 2 are filled. Each slot gets its own
                // clone of the gold-open animation, so reels animate independently.
                pSprite_Keylocks[i] = new PhantomSprite[3];

                for (r = 1; r < 3; r++)
                {
                    pSprite_Keylocks[i][r] = new PhantomSprite();
                    pSprite_Keylocks[i][r].CreateFromAnimatingTileMap(assetMap_TOTM.pAnimTilemap_KeylockGoldOpen.Clone());
                    pSprite_Keylocks[i][r].SetMidPosition(GetKeylockLocation(i, r));
                    pSprite_Keylocks[i][r].SetFadeLevel(0.0f);
                }
            }

            for (i = 1; i < 5; i++)
            {
                // Keys start hidden; ClearKeylocks later parks them above the reels.
                pSprite_ReelKeys[i] = new PhantomSprite();
                pSprite_ReelKeys[i].CreateFromPhantomTexture(assetMap_TOTM.pTexture_Key);
                pSprite_ReelKeys[i].SetFadeLevel(0.0f);
            }

            //Init the Transitions
            pSprite_TransIn.CreateFromPhantomTexture(this.assetMap_TOTM.pTexture_Intro);
            // Transition art starts hidden; InitBonus makes it visible and slides it in.
            pSprite_TransIn.SetFadeLevel(0.0f);

            pSprite_Tally.CreateFromPhantomTexture(this.assetMap_TOTM.pTexture_Tally);
            pSprite_Tally.SetFadeLevel(0.0f);

            // Dust particles stay at full fade and show only when InitBonus starts their
            // animation.
            pSprite_Dust.CreateFromParticleSystem(this.assetMap_TOTM.pParticle_FreeSpinDust);
            pSprite_Dust.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
        }

        /// <summary>
        /// Returns the centre of lock row 1 or 2 on reels 1–4. The x comes from that reel's
        /// coordinate midpoint, and the y from the middle of the matching third of rect 14.
        /// Example: with rect 14 at y 0.1 and height 0.6, row 1 gives 0.1 + 0.2 × 0.5 = 0.2 and row
        /// 2 gives 0.4. Any other reel yields (0, 0).
        /// </summary>
        public PhantomPoint GetKeylockLocation(int iReelID, int row)
        {
            float yLocBase = (this.assetMap_TOTM.cl_TOTM.GetRect(14).y + (this.assetMap_TOTM.cl_TOTM.GetRect(14).h / 3.0f) * (float)(row - 1 + 0.5f));

            switch (iReelID)
            {
                case 1:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(15).x, yLocBase);
                case 2:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(16).x, yLocBase);
                case 3:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(17).x, yLocBase);
                case 4:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(18).x, yLocBase);
            }
            return new PhantomPoint(0, 0);
        }

        /// <summary>
        /// Returns an encouragement line picked without repeats from indices 0–18 in the base game,
        /// and an empty string during free spins. An index with no case also returns an empty
        /// string.
        /// </summary>
        public override string GetEncouragementText()
        {
            if (EncouragementText == null)
                EncouragementText = new RandomWithoutRepeat(0, 19);
            if (!m_bDoingFreeSpins)
            {
                switch (EncouragementText.GetNextIndex())
                {
                    case 0:
                        return "Keep winning!";
                    case 1:
                        return "There has got to be some gold around here!";
                    case 2:
                        return "The Mayans loved gold, and so do you i bet!";
                    case 3:
                        return "Did you hear that?";
                    case 4:
                        return "Good luck!";
                    case 5:
                        return "Win! Win! Win!";
                    case 6:
                        return "That sunlight looks oddly positioned.";
                    case 7:
                        return "Luck!";
                    case 8:
                        return "Cash is coming your way!";
                    case 9:
                        return "Don't stop now!";
                    case 10:
                        return "A bonus round cometh!";
                    case 11:
                        return "You gotta spend big to win big!";
                    case 12:
                        return "The Mayans were mysterious folk!";
                    case 13:
                        return "Best of luck!";
                    case 14:
                        return "Can you get a 5-pay this spin?";
                    case 15:
                        return "I can smell the treasure nearby!";
                    case 16:
                        return "Spin to win!";
                    case 17:
                        return "Happy Spinning!";
                    case 18:
                        return "Big wins are around the corner!";
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// On SHOW_WINNING_LINE, fires the payline particles on the winning symbols of the line
        /// being shown, but only when that line's reel set is active. An empty line list or a
        /// negative index does nothing.
        /// </summary>
        public void HandleNewWinningLine(SlotEvent e)
        {
            int i = 0;

            SlotEventShowWinningLine evt = (SlotEventShowWinningLine)e;

            if (evt.winningLines.Size() > 0 && evt.currentShowingIndex >= 0)
            {
                WinningLineInfo l_pWinningLine = evt.winningLines.At(evt.currentShowingIndex);

                HydraReelSet l_pWinningSet = pListReelSets.At(l_pWinningLine.iReelSet);

                if (l_pWinningSet.GetIsActive())
                {
                    PhantomArrayList<HydraSymbol> l_pSymbolsInWinningLine = l_pWinningLine.GetSymbolsInPayline();

                    // Only the first winningSymbolCount symbols of the payline are winners.
                    for (i = 0; i < l_pWinningLine.winningSymbolCount; ++i)
                    {
                        (l_pSymbolsInWinningLine.At(i) as TempleOfTheMayansSymbol).TriggerSymbolInPayline();
                    }
                }
            }
        }

        /// <summary>
        /// Sets 0 and 2 spin as a pair. Each landing marks its flag, and the shared handling runs
        /// once, under the pseudo set ID 6, when the same reel has stopped in both. Landings from
        /// any other set go straight through. Example: reel 3 lands in set 2 first and nothing
        /// happens; when set 0's reel 3 lands, both flags are true and
        /// ActualHandleReelLandedEvent(6, 3) runs.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            if (iSetID == 2)
            {
                this.bReelSetsLanded[iSetID][iReelID] = true; 

                if (this.bReelSetsLanded[0][iReelID] && this.bReelSetsLanded[2][iReelID])
                {
                    this.ActualHandleReelLandedEvent(6, iReelID);
                }
            }
            else if (iSetID == 0)
            {
                this.bReelSetsLanded[iSetID][iReelID] = true;

                if (this.bReelSetsLanded[0][iReelID] && this.bReelSetsLanded[2][iReelID])
                {
                    this.ActualHandleReelLandedEvent(6, iReelID);
                }
            }
            else
            {
                this.ActualHandleReelLandedEvent(iSetID, iReelID);
            }
        }

        /// <summary>
        /// Per-reel landing logic. A reflector on reel 0 places a wild or triggers free spins.
        /// Symbol 11 showing on a gold reel removes its gold. The method then fires landing effects
        /// and releases the next reel, after a delay if a reflector landed. ID 6 means the paired
        /// sets 0 and 2.
        /// </summary>
        private void ActualHandleReelLandedEvent(int iSetID, int iReelID)
        {
            int iReflector = -1;
            int iNextWildTarget = 0;
            float fSkillStopTimeMS = 0.0f;
            TempleOfTheMayansReelSet l_pReelSet;

            // ID 6 works on set 0, but first handles set 2's copy of the reel.
            if (iSetID == 6)
            {
                l_pReelSet = (pListReelSets.At(0) as TempleOfTheMayansReelSet);
            }
            else
            {
                l_pReelSet = (pListReelSets.At(iSetID) as TempleOfTheMayansReelSet);
            }

            TempleOfTheMayansReel reel = (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel);

            if (iSetID == 6)
            {
                // Unless bSimNoMultipliers is set, set 2's copy of the reel is checked with the
                // reel's current keylock count as the row argument, and a hit adds a keylock on
                // set 0.
                if (!this.bSimNoMultipliers)
                {
                    reel = ((pListReelSets.At(2) as TempleOfTheMayansReelSet).GetReel(iReelID) as TempleOfTheMayansReel);

                    if (reel.SymbolIsKeylockAtRow(this.Keylocks[iReelID], true))
                    {
                        this.AddKeylock(0, iReelID);
                    }
                }

                reel.TriggerSymbolsLanded();

                if ((m_bDoingSkillStop == true))
                {
                    fSkillStopTimeMS = 0.0f;
                }

                // Set 2's next reel is released here; the shared path below releases set 0's next
                // reel.
                if (iReelID < 4)
                {
                    (pListReelSets.At(2) as TempleOfTheMayansReelSet).StopReel(iReelID + 1, fSkillStopTimeMS);
                }

                // From here on the shared path treats the landing as set 0's reel.
                reel = (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel);
                iSetID = 0;
            }

            // The reel-stop sound plays once per landing, so only once per paired reel under ID 6.
            assetMap_OIPBase.pSample_ReelStop.Play();

            //Check go see if a Reflector landed
            if (iReelID == 0)
            {
                // SymbolIsVisibleAtRow returns the row showing symbol 10, or -1; that row also
                // chooses the god-ray row for the new wild.
                iReflector = reel.SymbolIsVisibleAtRow(10);
                if (iReflector > -1 && !this.bExcludeWildPlacement)
                {
                    // A random non-wild reel among 1–4 turns wild. If all four are already wild,
                    // the landing instead flags free spins, clears every wild on this set, lights
                    // reel 0, fades the ambient loop and plays the trigger sound.
                    iNextWildTarget = GetNextBestWildTarget(iSetID);
                    if (iNextWildTarget > -1)
                    {
                        this.SetReelWild(iSetID, iNextWildTarget, iReflector, true);
                    }
                    else
                    {
                        bReflectorTriggeredFreeSpins = true;

                        this.ClearWilds(iSetID);
                        this.SetReelWildVisuals(iReelID, iReflector, true);

                        this.FadeOutJungleAmbient(250.0f);

                        this.assetMap_TOTM.pSample_FreeSpinTriggered.Play();
                    }
                    // Holds the next reel's stop for 3 s so the wild animation can play, unless
                    // skill stop resets the delay to zero below.
                    fSkillStopTimeMS = 3000.0f;
                }
            }

            // A gold reel loses its gold, keylock count and multiplier when symbol 11 lands on it.
            if (this.IsReelGold(iSetID, iReelID))
            {
                iReflector = reel.SymbolIsVisibleAtRow(11);

                if (iReflector > -1)
                {
                    this.SetReelGold(iSetID, iReelID, false);

                    this.assetMap_TOTM.pSample_Doomsday.Play();
                    this.assetMap_TOTM.pSample_Keystone_Land.Play();
                }

            }

            reel.TriggerSymbolsLanded();

            // Skill stop always wins and drops any reflector pause to zero.
            if ((m_bDoingSkillStop == true))
            {
                fSkillStopTimeMS = 0.0f;
            }

            // Reel 4 is the last, so nothing further is released after it. Otherwise the next reel
            // is released on both the landing set and set 2.
            if (iReelID < 4)
            {
                l_pReelSet.StopReel(iReelID + 1, fSkillStopTimeMS);

                (pListReelSets.At(2) as TempleOfTheMayansReelSet).StopReel(iReelID + 1, fSkillStopTimeMS);
            }
        }

        /// <summary>
        /// Picks uniformly among reels 1–4 that are not wild in the set, or returns -1 when all
        /// four are. Reel 0 is never a target.
        /// </summary>
        protected int GetNextBestWildTarget(int iSetID)
        {
            PhantomArrayList<int> WildTargets = new PhantomArrayList<int>();

            for (int i = 1; i < 5; i++)
            {
                if (!IsReelWild(iSetID, i))
                {
                    WildTargets.Add(i);
                }
            }

            if (WildTargets.Count == 0)
            {
                return -1;
            }

            return WildTargets.At(UnityEngine.Random.Range(0, WildTargets.Count));
        }

        /// <summary>
        /// Bounding rect from reel 0's top-left to reel 4's bottom-right. It clips the keys and
        /// gives each reel its minimum-scale centre.
        /// </summary>
        protected PhantomRect GetRectForAllReels()
        {
            PhantomPoint topLeft = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), 0).x,
                                                     GetRectForReel(GetAppropriateReelSet(), 0).y);
            PhantomPoint bottomRight = new PhantomPoint(GetRectForReel(GetAppropriateReelSet(), 4).x + GetRectForReel(GetAppropriateReelSet(), 4).w, 
                                                        GetRectForReel(GetAppropriateReelSet(), 4).y + GetRectForReel(GetAppropriateReelSet(), 4).h);

            return new PhantomRect(topLeft.x, topLeft.y, bottomRight.x - topLeft.x, bottomRight.y - topLeft.y);
        }
        /// <summary>
        /// Reel rects come from coordinates 14–18 for reels 0–4 whatever the set ID; any other reel
        /// ID falls back to reel 4's rect.
        /// </summary>
        protected PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return assetMap_TOTM.cl_TOTM.GetRect(14);
                case 1:
                    return assetMap_TOTM.cl_TOTM.GetRect(15);
                case 2:
                    return assetMap_TOTM.cl_TOTM.GetRect(16);
                case 3:
                    return assetMap_TOTM.cl_TOTM.GetRect(17);
                case 4:
                    return assetMap_TOTM.cl_TOTM.GetRect(18);
            }
            
            return assetMap_TOTM.cl_TOTM.GetRect(18);
        }

        /// <summary>
        /// Turns wild off on all five reels of the set, reel 0's highlight included. Row 0 is
        /// passed as the origin, and clearing never starts a god ray.
        /// </summary>
        protected void ClearWilds(int iSetID, bool Instant = false)
        {
            for (int i = 0; i < 5; i++)
            {
                SetReelWild(iSetID, i, 0, false, Instant);
            }
        }

        /// <summary>
        /// Sets a reel's wild flag and wild element, then updates visuals and the cheat button
        /// color. In free spins the wild element goes to all five reels of the set. Once reels 1–4
        /// of set 1 are all wild, reel 0 of set 1 loses its reflector and the math model is told
        /// there is none.
        /// </summary>
        protected void SetReelWild(int iSetID, int iReelID, int OriginRow, bool Wild, bool Instant = false)
        {
            TempleOfTheMayansReelSet l_pReelSet = (pListReelSets.At(iSetID) as TempleOfTheMayansReelSet);
            int i = 0;

            (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel).SetWild(Wild);

            if (m_bDoingFreeSpins)
            {
                for (i = 0; i < 5; i++)
                {
                    (l_pReelSet.GetReel(i) as TempleOfTheMayansReel).SetWildElement(iReelID, Wild);
                }

                //If 5oak and not reflector
                if (AllReelsAreWild(1))
                {
                    SetFirstReelReflector(false);
                }
            }
            else
            {
                (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel).SetWildElement(iReelID, Wild);
            }

            SetReelWildVisuals(iReelID, OriginRow, Wild, Instant);

            pCheatWindow.SetCheatTextColor(WildCheatIDs[iReelID], Wild);
        }

        protected bool IsReelWild(int iSetID, int iReelID)
        {
            TempleOfTheMayansReelSet l_pReelSet = (pListReelSets.At(iSetID) as TempleOfTheMayansReelSet);

            return (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel).IsWild();
        }

        /// <summary>
        /// True only when reels 1–4 are all wild; reel 0 is not checked.
        /// </summary>
        protected bool AllReelsAreWild(int iSetID)
        {
            for (int i = 1; i < 5; i++)
            {
                if (!this.IsReelWild(iSetID, i))
                {
                    return false;
                }
            }
            return true;
        }
        /// <summary>
        /// Animates a reel's wild state. With animation on, a new wild runs the god ray for
        /// OriginRow with a light-beam sound, plays the reflector sound 300 ms later, and fades the
        /// highlight and overlay in from 1000 ms over 1000 ms. Instant or insta-spin calls fade at
        /// once with zero duration. Clearing fades both out without any god ray.
        /// </summary>
        protected void SetReelWildVisuals(int iReelID, int OriginRow, bool Wild, bool Instant = false)
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();
            float fAnimTime = c_KeylockPause;

            if (Instant || bInstaSpinsEnabled)
            {
                fAnimTime = 0.0f;
            }

            if (Wild)
            {
                if (fAnimTime > 0.0f)
                {
                    this.pSprite_ReelGodRay[OriginRow][iReelID].QueueStartAnimation(fStartTime);
                    this.pSprite_ReelGodRay[OriginRow][iReelID].QueuePlaySound(fStartTime, assetMap_TOTM.pSample_LightBeam);

                    fStartTime += 300;
                    this.pSprite_ReelGodRay[OriginRow][iReelID].QueuePlaySound(fStartTime, assetMap_TOTM.pSample_Reflector);

                    fStartTime += 700;
                }
                
                this.pSprite_ReelSpecial[iReelID].QueueFadeFromCurrent(fStartTime, 1.0f, fAnimTime);

                if (iReelID > 0)
                {
                    this.pSprite_ReelWild[iReelID].QueueFadeFromCurrent(fStartTime, 1.0f, fAnimTime);
                }
            }
            else
            {
                if (iReelID > 0)
                {
                    this.pSprite_ReelWild[iReelID].QueueFadeFromCurrent(fStartTime, 0.0f, fAnimTime);
                }
                this.pSprite_ReelSpecial[iReelID].QueueFadeFromCurrent(fStartTime, 0.0f, fAnimTime);
            }
        }

        /// <summary>
        /// Fades the ambient loop in, skipped under insta-spins; the matching fade-out below always
        /// runs.
        /// </summary>
        protected void FadeInJungleAmbient(float fFadeDuration)
        {
            if (!bInstaSpinsEnabled)
                assetMap_TOTM.pSample_JungleAmb.SetFadeIn(fFadeDuration, 100, 2);
        }
        protected void FadeOutJungleAmbient(float fFadeDuration)
        {
            assetMap_TOTM.pSample_JungleAmb.SetFadeOut(fFadeDuration);
        }

        /// <summary>
        /// Adds one keylock on a reel unless it is already gold; the third lock makes the reel gold
        /// instead of animating. Otherwise each earlier lock replays its close animation forward
        /// and back, the newest lock plays open, transition and close within c_KeylockPause, and
        /// the key slides down one row with release, land and engage sounds. Example: going from 1
        /// to 2 locks, lock 1 replays, lock 2 runs the full sequence, and the key moves from row 1
        /// to row 2.
        /// </summary>
        protected void AddKeylock(int iSetID, int iReelID)
        {
            if (this.IsReelGold(iSetID, iReelID))
            {
                return;
            }

            float l_fStartTimeMS = 0.0f;
            this.Keylocks[iReelID]++;

            // Keylocks goes 1, 2, then 3, at which point SetReelGold takes over and resets the
            // lock sprites.
            if (this.Keylocks[iReelID] > 2)
            {
                this.SetReelGold(iSetID, iReelID, true);
                return;
            }

            // Under insta-spins only the count changes, and no sprite is animated.
            if (!this.bInstaSpinsEnabled)
            {
                int l_iIndex = 0;

                for (l_iIndex = 1; l_iIndex <= this.Keylocks[iReelID]; l_iIndex++)
                {
                    l_fStartTimeMS = PhantomUtil.PhantomGetTimeMS();

                    if (this.Keylocks[iReelID] > l_iIndex)
                    {
                        pSprite_Keylocks[iReelID][l_iIndex].QueueChangeAnimatingTilemap(l_fStartTimeMS, this.assetMap_TOTM.pAnimTilemap_KeylockClose.Clone());
                        pSprite_Keylocks[iReelID][l_iIndex].QueueFlipAnimationPlayback(l_fStartTimeMS);
                        pSprite_Keylocks[iReelID][l_iIndex].QueueStartAnimation(l_fStartTimeMS);

                        l_fStartTimeMS += c_KeylockPause;

                        pSprite_Keylocks[iReelID][l_iIndex].QueueFlipAnimationPlayback(l_fStartTimeMS);
                        pSprite_Keylocks[iReelID][l_iIndex].QueueStartAnimation(l_fStartTimeMS);
                    }
                    else
                    {
                        pSprite_Keylocks[iReelID][l_iIndex].QueueChangeAnimatingTilemap(l_fStartTimeMS, this.assetMap_TOTM.pAnimTilemap_KeylockGoldOpen.Clone());
                        pSprite_Keylocks[iReelID][l_iIndex].QueueStartAnimation(l_fStartTimeMS);

                        // The transition is timed to end exactly at c_KeylockPause. Example: with
                        // a 300 ms transition it starts 700 ms in, and close starts at 1000 ms.
                        l_fStartTimeMS += c_KeylockPause - this.assetMap_TOTM.pAnimTilemap_KeylockTransition.GetAnimationDuration();
                        pSprite_Keylocks[iReelID][l_iIndex].QueueChangeAnimatingTilemap(l_fStartTimeMS, this.assetMap_TOTM.pAnimTilemap_KeylockTransition.Clone());
                        pSprite_Keylocks[iReelID][l_iIndex].QueueStartAnimation(l_fStartTimeMS);

                        l_fStartTimeMS += this.assetMap_TOTM.pAnimTilemap_KeylockTransition.GetAnimationDuration();

                        pSprite_Keylocks[iReelID][l_iIndex].QueueChangeAnimatingTilemap(l_fStartTimeMS, this.assetMap_TOTM.pAnimTilemap_KeylockClose.Clone());
                        pSprite_Keylocks[iReelID][l_iIndex].QueueStartAnimation(l_fStartTimeMS);

                        pSprite_Keylocks[iReelID][l_iIndex].SetFadeLevel(1.0f);
                    }
                }

                l_fStartTimeMS = PhantomUtil.PhantomGetTimeMS();

                this.pSprite_ReelKeys[iReelID].SetFadeLevel(1.0f);
                // The key waits for the close animation to finish, then spends the rest of
                // c_KeylockPause moving from row count−1 to row count.
                this.pSprite_ReelKeys[iReelID].QueueMove(l_fStartTimeMS + this.assetMap_TOTM.pAnimTilemap_KeylockClose.GetAnimationDuration(),
                                                        GetKeyLocation(iReelID, this.Keylocks[iReelID] - 1),
                                                        GetKeyLocation(iReelID, this.Keylocks[iReelID]),
                                                        c_KeylockPause - this.assetMap_TOTM.pAnimTilemap_KeylockClose.GetAnimationDuration());
                this.pSprite_ReelKeys[iReelID].QueuePlaySound(l_fStartTimeMS, this.assetMap_TOTM.pSample_Keylock_Release);

                l_fStartTimeMS += c_KeylockPause;

                this.pSprite_ReelKeys[iReelID].QueuePlaySound(l_fStartTimeMS, this.assetMap_TOTM.pSample_Keystone_Land);
                this.pSprite_ReelKeys[iReelID].QueuePlaySound(l_fStartTimeMS, this.assetMap_TOTM.pSample_Keylock_Engage);
            }
        }
        /// <summary>
        /// Key position for a lock row. The x matches the reel, and the y is the row's centre in
        /// thirds of rect 14's height, shifted up by 0.1 and not offset by the rect's y. Row -1,
        /// used by ClearKeylocks, puts the key above the reels, where the clip rect hides it.
        /// </summary>
        public PhantomPoint GetKeyLocation(int iReelID, int row)
        {
            float yLocBase = (-0.1f + (this.assetMap_TOTM.cl_TOTM.GetRect(14).h / 3.0f) * (float)(row - 1 + 0.5f));

            switch (iReelID)
            {
                case 1:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(15).x, yLocBase);
                case 2:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(16).x, yLocBase);
                case 3:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(17).x, yLocBase);
                case 4:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(18).x, yLocBase);
            }
            return new PhantomPoint(0, 0);
        }
        /// <summary>
        /// Fixed-height spot on reels 1–4 where the gold burst plays.
        /// </summary>
        public PhantomPoint GetGoldLocation(int iReelID)
        {
            float yLocBase = (0.35f);

            switch (iReelID)
            {
                case 1:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(15).x, yLocBase);
                case 2:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(16).x, yLocBase);
                case 3:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(17).x, yLocBase);
                case 4:
                    return new PhantomPoint(this.assetMap_TOTM.cl_TOTM.GetMidPoint(18).x, yLocBase);
            }
            return new PhantomPoint(0, 0);
        }
        /// <summary>
        /// Hides both lock sprites and the key, and parks the key at row -1.
        /// </summary>
        protected void ClearKeylocks(int iSetID, int iReelID)
        {
            for (int i = 1; i < 3; ++i)
            {
                this.pSprite_Keylocks[iReelID][i].SetFadeLevel(0.0f);
            }

            this.pSprite_ReelKeys[iReelID].SetFadeLevel(0.0f);
            this.pSprite_ReelKeys[iReelID].SetMidPosition(GetKeyLocation(iReelID, -1));
        }

        /// <summary>
        /// Sets or clears gold on a reel. It recomputes multipliers across the set, plays the gold
        /// effect, sets the keylock count to 3 or 0, hides the lock sprites and recolors the cheat
        /// toggle.
        /// </summary>
        protected void SetReelGold(int iSetID, int iReelID, bool Gold)
        {
            this.UpdateReelMultipliersAndSetGold(iSetID, iReelID, Gold);

            this.SetReelGoldVisuals(iReelID, Gold);

            if (Gold)
            {
                this.Keylocks[iReelID] = 3;
            }
            else
            {
                this.Keylocks[iReelID] = 0;
            }

            this.ClearKeylocks(iSetID, iReelID);

            pCheatWindow.SetCheatTextColor(GoldCheatIDs[iReelID], Gold);
        }
        /// <summary>
        /// Counts gold reels left to right over reels 1–4; the n-th gold reel gets the math model's
        /// multiplier for n and badge n. Example: with reels 2 and 4 gold, setting reel 3 gold
        /// makes reel 2 count 1, gives reel 3 count 2, renumbers reel 4 to 3, and hides badge 4.
        /// Clearing a reel renumbers the gold reels to its right down by one.
        /// </summary>
        protected void UpdateReelMultipliersAndSetGold(int iSetID, int iReelID, bool bGold)
        {
            int i;
            int ReelMult = 0;

            TempleOfTheMayansReelSet l_pReelSet = (pListReelSets.At(iSetID) as TempleOfTheMayansReelSet);

            for (i = 1; i < iReelID; i++)
            {
                if (this.IsReelGold(iSetID, i))
                    ReelMult++;
            }
            if (bGold)
            {
                ReelMult++;
                SetMultiplierVisual(ReelMult, iReelID);
            }

            (l_pReelSet.GetReel(iReelID) as TempleOfTheMayansReel).SetGold(bGold, (mathModel as TempleOfTheMayansMathModel).GetMultiplierForWinningSymbolNum(ReelMult));

            for (i = iReelID + 1; i < 5; i++)
            {
                if (this.IsReelGold(iSetID, i))
                {
                    ReelMult++;
                    (l_pReelSet.GetReel(i) as TempleOfTheMayansReel).SetGold(true, (mathModel as TempleOfTheMayansMathModel).GetMultiplierForWinningSymbolNum(ReelMult));
                    SetMultiplierVisual(ReelMult, i);
                }
            }
            // Badges above the last count used are hidden; the increment skips the badge just
            // placed.
            ReelMult++;
            for (; ReelMult < 5; ReelMult++)
            {
                ClearMultiplierVisual(ReelMult);
            }
        }
        /// <summary>
        /// Keeps the math model and reel 0 of set 1 in agreement on whether that reel can show the
        /// reflector.
        /// </summary>
        protected void SetFirstReelReflector(bool Reflector)
        {
            (mathModel as TempleOfTheMayansMathModel).bNoReflector = !Reflector;

            (pListReelSets.At(1).GetReel(0) as TempleOfTheMayansReel).SetReflector(Reflector);
        }

        /// <summary>
        /// Cancels any queued actions on the badge before showing it at the reel's anchor.
        /// </summary>
        protected void SetMultiplierVisual(int Multiplier, int iReelID)
        {
            this.pSprite_ReelMultiplier[Multiplier].ClearActionsQueue();
            this.pSprite_ReelMultiplier[Multiplier].SetFadeLevel(1.0f);
            this.pSprite_ReelMultiplier[Multiplier].SetMidPosition(ReelMultiplierLocations[iReelID]);
        }
        protected void ClearMultiplierVisual(int Multiplier)
        {
            this.pSprite_ReelMultiplier[Multiplier].ClearActionsQueue();
            this.pSprite_ReelMultiplier[Multiplier].SetFadeLevel(0.0f);
        }

        protected bool IsReelGold(int iSetID, int iReelID)
        {
            return (pListReelSets.At(iSetID).GetReel(iReelID) as TempleOfTheMayansReel).IsGold();
        }

        /// <summary>
        /// Only gaining gold has an effect here (a burst at GetGoldLocation and a sound), and
        /// nothing plays under insta-spins.
        /// </summary>
        protected void SetReelGoldVisuals(int iReelID, bool Gold)
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            if (Gold && !this.bInstaSpinsEnabled)
            {
                this.assetMap_TOTM.pParticlePool_ReelGold.Play(fStartTime, GetGoldLocation(iReelID));
                this.pSprite_ReelKeys[iReelID].QueuePlaySound(fStartTime, this.assetMap_TOTM.pSample_ReelGold);
            }
        }

        /// <summary>
        /// Before each spin, the math model receives set 2 and the current keylock counts.
        /// </summary>
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();

            Debug.Log("KeyLock Positions : " + Keylocks[0] + " : " + Keylocks[1] + " : " + Keylocks[2] + " : " + Keylocks[3] + " : " + Keylocks[4]);
            
            (this.mathModel as TempleOfTheMayansMathModel).SetKeyLockedPositions(this.pListReelSets.At(2), this.Keylocks);
        }

        /// <summary>
        /// Clears all landed flags, so the paired landing check in HandleReelLandedEvent starts
        /// fresh on the next spin.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();

            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    this.bReelSetsLanded[i][j] = false;
                }
            }
        }

        /// <summary>
        /// Returns set 1 during free spins or under bTestFreeSpins, and set 0 otherwise.
        /// </summary>
        protected int GetAppropriateReelSet()
        {
            return (this.m_bDoingFreeSpins || bTestFreeSpins) ? 1 : 0;
        }
        public override PhantomSample GetStoryboardMusicSample()
        {
            return (assetMap_TOTM.pSample_Storyboard);
        }
        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return (assetMap_TOTM.pSample_StoryboardAmb);
        }

        /// <summary>
        /// Draws the reel-area overlays in this order: particle pools (skipped under insta-spins),
        /// the current mode's frame art, highlights, the reel-activate effect, wild overlays,
        /// base-game multiplier badges and lock sprites, god rays, and last the gold bursts.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            // The dummy sprite is updated every frame so its queued timing action advances, even
            // though it is never drawn.
            pSprite_TransDummy.Update();

            if (!this.bInstaSpinsEnabled)
            {
                this.assetMap_TOTM.pParticlePool_Reflector.Draw();
                this.assetMap_TOTM.pParticlePool_Doomsday.Draw();
                this.assetMap_TOTM.pParticlePool_MayanPayline.Draw();
                this.assetMap_TOTM.pParticlePool_TemplePayline.Draw();
                this.assetMap_TOTM.pParticlePool_WomanPayline.Draw();
            }

            if (m_bDoingFreeSpins)
            {
                pSprite_FSBottomReels.Update();
                pSprite_FSBottomReels.Draw();

                pSprite_FSTopReels.Update();
                pSprite_FSTopReels.Draw();
            }
            else
            {
                pSprite_BottomReels.Update();
                pSprite_BottomReels.Draw();

                pSprite_TopReels.Update();
                pSprite_TopReels.Draw();
            }

            int i;

            for (i = 0; i < 5; ++i)
            {
                pSprite_ReelSpecial[i].Update();
                pSprite_ReelSpecial[i].Draw();
            }
            this.pSprite_ReelActivate.Update();
            this.pSprite_ReelActivate.Draw();

            for (i = 1; i < 5; ++i)
            {
                pSprite_ReelWild[i].Update();
                pSprite_ReelWild[i].Draw();
            }

            // Badges and locks belong to the base game and are not drawn during free spins.
            if (!m_bDoingFreeSpins)
            {
                for (i = 1; i < 5; ++i)
                {
                    pSprite_ReelMultiplier[i].Update();
                    pSprite_ReelMultiplier[i].Draw();
                }

                int r;
                for (i = 1; i < 5; ++i)
                {
                    for (r = 1; r < 3; r++)
                    {
                        this.pSprite_Keylocks[i][r].Update();
                        this.pSprite_Keylocks[i][r].Draw();
                    }
                }
            }

            for (i = 0; i < 3; ++i)
            {
                for (int j = 0; j < 5; ++j)
                {
                    this.pSprite_ReelGodRay[i][j].Update();
                    this.pSprite_ReelGodRay[i][j].Draw();
                }
            }

            this.assetMap_TOTM.pParticlePool_ReelGold.Draw();
        }
        /// <summary>
        /// Draws the transition art, optionally inside a subregion, and restores the previous draw
        /// region afterwards.
        /// </summary>
        public override void RenderGameOverlay()
        {
            PhantomRect l_pTempRect = new PhantomRect();
            base.RenderGameOverlay();

            if (CONFIG_UseTransitionSubregion)
            {
                l_pTempRect = DrawUtils.GetDrawRegionRect();
                DrawUtils.SetDrawRegion(CONFIG_TransitionSubregionRect);
            }

            pSprite_TransIn.Update();
            pSprite_TransIn.Draw();

            pSprite_Tally.Update();
            pSprite_Tally.Draw();

            pSprite_TallyNumbers.Update();
            pSprite_TallyNumbers.Draw();

            pSprite_Dust.Update();
            pSprite_Dust.Draw();

            if (CONFIG_UseTransitionSubregion)
            {
                DrawUtils.SetDrawRegion(l_pTempRect);
            }
        }
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();

            if (!m_bDoingFreeSpins)
            {
                // Keys are clipped to the reel area, so a key parked above the reels stays hidden;
                // nothing is drawn here in free spins.
                DrawUtils.SetClipRect(this.GetRectForAllReels());
                for (int i = 1; i < 5; ++i)
                {
                    this.pSprite_ReelKeys[i].Update();
                    this.pSprite_ReelKeys[i].Draw();
                }
                DrawUtils.UnSetClipRect();
            }
        }

        /// <summary>
        /// In the base game, records 4-bit gold and wild codes for reels 1–4, copies set 0's wild
        /// and gold flags into the math model, and reactivates sets 0 and 2. Every active set then
        /// spins with the insta-spin flag. Example: reels 1 and 4 gold (Keylocks 3) give lockCode 8
        /// + 1 = 9.
        /// </summary>
        public override void SpinActiveReels()
        {
            if (!m_bDoingFreeSpins)
            {
                int lockCode = (Keylocks[1] == 3 ? 8 : 0) +
                               (Keylocks[2] == 3 ? 4 : 0) +
                               (Keylocks[3] == 3 ? 2 : 0) +
                               (Keylocks[4] == 3 ? 1 : 0);

                iLocked[lockCode]++;

                // Same encoding for the wild reels of set 0, tallied in iWild.
                int wildCode = (IsReelWild(0, 1) ? 8 : 0) +
                               (IsReelWild(0, 2) ? 4 : 0) +
                               (IsReelWild(0, 3) ? 2 : 0) +
                               (IsReelWild(0, 4) ? 1 : 0);

                iWild[wildCode]++;

                //Check the board for gold and wild reels, inform mathModel
                int reel;
                for (reel = 1; reel < 5; reel++)
                {
                    (mathModel as TempleOfTheMayansMathModel).bReelIsWild[reel] = this.IsReelWild(0, reel);
                    (mathModel as TempleOfTheMayansMathModel).bReelIsGold[reel] = this.IsReelGold(0, reel);
                }

                // Sets 0 and 2 both have to spin for the paired landing in HandleReelLandedEvent
                // to fire.
                if (!pListReelSets.At(0).GetIsActive())
                {
                    pListReelSets.At(0).SetIsActive(true);
                }
                if (!pListReelSets.At(2).GetIsActive())
                {
                    pListReelSets.At(2).SetIsActive(true);
                }

            }

            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                TempleOfTheMayansReelSet l_pReelSet = (pListReelSets.At(i) as TempleOfTheMayansReelSet);

                l_pReelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;

                if (l_pReelSet.GetIsActive())
                {
                    l_pReelSet.SpinAllReels(fFirstNorvaTixDuration, mathModel);
                }
            }

            this.RecordSlotAnalyticsThisSpin();
        }

        //////
        // bonuses
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // A reflector trigger queues the intro transition and then free spins, in that order,
            // but only from the base game; in bTestBaseGameOnly mode the wilds are cleared
            // instead. The flag is cleared in every case.
            if (this.bReflectorTriggeredFreeSpins)
            {
                if (bTestBaseGameOnly)
                {
                    this.ClearWilds((int)TempleOfTheMayansReelSetIDS.REG, true);
                    this.ClearWilds((int)TempleOfTheMayansReelSetIDS.FRS, true);
                }
                else if (!m_bDoingFreeSpins)
                {
                    this.AddTransInToQueue(theQueue);
                    this.AddFreeSpinsBonusToQueue(theQueue);
                }

                this.bReflectorTriggeredFreeSpins = false;
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            // After the last free spin, the tally screen is queued.
            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                this.AddTallyToQueue(theQueue);
            }
        }


        /// <summary>
        /// Queues the free-spin bonus with its initial count from the math model and its trigger
        /// line built from the REG set.
        /// </summary>
        protected void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation newBonus = new BonusInformation();

            newBonus.bHideHUDItems = false;
            newBonus.bNeedsToShowPaylineInfo = true;
            newBonus.bNeedToShowTriggeredText = true;

            newBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            newBonus.iUniqueID = (int)TempleOfTheMayansBonusIDs.FREE;
            newBonus.fTimeToShowTriggered = 0.0f;
            newBonus.fTimeToTransitionOutOf = 0.0f;

            newBonus.m_bUsePayoutTaskQueue = true;
            newBonus.iFreeSpinCount = (mathModel as TempleOfTheMayansMathModel).GetNumberOfInitialFreeSpins(0);

            newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(newBonus, (int)TempleOfTheMayansReelSetIDS.REG);

            AddBonusToQueue(newBonus, theQueue);
        }

        /// <summary>
        /// Builds a line from every visible MALE_M10 on the queried set, scanning rows 1 up to each
        /// reel's visible row count. The line is added to the set's winning lines only when the
        /// bonus shows payline info, but it is always stored on the bonus.
        /// </summary>
        protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            int iReelIterator;
            int iRowIterator;

            PhantomArrayList<HydraSymbol> l_pWinningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol l_pCurrentSymbol = null;

            int l_iSetIDToQuery = iSetIDToQuery;

            WinningLineInfo l_pLine = new WinningLineInfo();
            l_pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (iReelIterator = 0; iReelIterator < pListReelSets.At(l_iSetIDToQuery).GetNumberOfReels(); ++iReelIterator)
            {
                for (iRowIterator = 1; iRowIterator < pListReelSets.At(l_iSetIDToQuery).GetNumberOfVisibleRowsForReel(iReelIterator) + 1; ++iRowIterator)
                {
                    l_pCurrentSymbol = pListReelSets.At(l_iSetIDToQuery).GetHydraSymbolImage(iReelIterator, iRowIterator);
                    if (l_pCurrentSymbol.GetIndex() == (int)TempleOfTheMayansSymbolDisplayNames.MALE_M10)
                    {
                        l_pLine.AddSymbolOfInterest(iReelIterator, iRowIterator);
                        l_pLine.SetWinningHydraSymbol(l_pCurrentSymbol);
                        l_pWinningSymbols.Add(l_pCurrentSymbol);
                    }
                }
            }

            // winningSymbolCount equals the number of MALE_M10 symbols found, which may be zero.
            l_pLine.winningSymbolCount = l_pWinningSymbols.Size();
            l_pLine.SetSymbolsInPayline(l_pWinningSymbols);
            l_pLine.payboxColor = this.GetBonusPayboxColor();

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(l_iSetIDToQuery).AddWinningLine(l_pLine);
            }

            pBonusInfo.line = l_pLine;
        }

        /// <summary>
        /// Intro and tally are plain BONUS tasks without payline info; InitBonus and UpdateBonus
        /// tell them apart by iUniqueID.
        /// </summary>
        protected void AddTransInToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation newBonus = new BonusInformation();

            newBonus.bHideHUDItems = false;
            newBonus.bNeedsToShowPaylineInfo = false;
            newBonus.bNeedToShowTriggeredText = false;

            newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = (int)TempleOfTheMayansBonusIDs.INTRO;
            newBonus.fTimeToShowTriggered = 0.0f;
            newBonus.fTimeToTransitionOutOf = 0.0f;

            newBonus.m_bUsePayoutTaskQueue = false;

            newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(newBonus, theQueue);
        }

        protected void AddTallyToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation newBonus = new BonusInformation();

            newBonus.bHideHUDItems = false;
            newBonus.bNeedsToShowPaylineInfo = false;
            newBonus.bNeedToShowTriggeredText = false;

            newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = (int)TempleOfTheMayansBonusIDs.TALLY;
            newBonus.fTimeToShowTriggered = 0.0f;
            newBonus.fTimeToTransitionOutOf = 0.0f;

            newBonus.m_bUsePayoutTaskQueue = false;

            newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(newBonus, theQueue);
        }

        /// <summary>
        /// Starts the intro or tally screen by sliding its art from above the screen to point 45
        /// over c_KeylockPause. A dummy action of the same length is queued for UpdateBonus to wait
        /// on, a sound plays 500 ms in, and dust starts on arrival. Under insta-spins no slide is
        /// queued.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            float l_fStartTimeMS = PhantomUtil.PhantomGetTimeMS();
            float l_fAnimTime = c_KeylockPause;

            // Formatted before the branch, but only the tally uses it.
            String awardString = HydraUtil.GetMoneyStringFromPennies(m_i64FreeSpinWinAmount + this.iFreeSpinWinOffset, true, (m_iBetPerLine >= 100), false, 1);

            this.iTransitionState = 1;

            //Free Spin Intro
            if (this.GetCurrentBonusID() == (int)TempleOfTheMayansBonusIDs.INTRO)
            {
                FadeOutAmbientStoryBoardMusic(250);
                FadeInBonusIntro(250);

                this.pSprite_TransDummy.ClearActionsQueue();

                if (!bInstaSpinsEnabled)
                {
                    this.pSprite_TransIn.SetFadeLevel(1.0f);
                    this.pSprite_TransIn.QueueMove(l_fStartTimeMS,
                                                    new PhantomPoint(0.5f, -1),
                                                    this.assetMap_TOTM.cl_TOTM.GetMidPoint(45),
                                                    l_fAnimTime);

                    this.pSprite_TransDummy.QueueDummyAction(l_fStartTimeMS, l_fAnimTime);

                    this.pSprite_TransIn.QueuePlaySound(l_fStartTimeMS + 500.0f, this.assetMap_TOTM.pSample_TransitionIn);

                    l_fStartTimeMS += l_fAnimTime;
                    this.pSprite_Dust.QueueStartAnimation(l_fStartTimeMS);
                }
            }
            //Tally Intro
            else if (this.GetCurrentBonusID() == (int)TempleOfTheMayansBonusIDs.TALLY)
            {
                this.pSprite_TransDummy.ClearActionsQueue();

                if (!this.bInstaSpinsEnabled)
                {
                    this.pSprite_Tally.SetFadeLevel(1.0f);
                    this.pSprite_Tally.QueueMove(l_fStartTimeMS, new PhantomPoint(0.5f, -1), 
                                                 this.assetMap_TOTM.cl_TOTM.GetMidPoint(45), l_fAnimTime);
                    this.pSlotCelebrationManager.StopFreeSpinMusic(250);

                    FadeInBonusOutro(250);

                    this.pSprite_TransDummy.QueueDummyAction(l_fStartTimeMS, l_fAnimTime);

                    this.pSprite_Tally.QueuePlaySound(l_fStartTimeMS + 500.0f, this.assetMap_TOTM.pSample_TransitionIn);

                    l_fStartTimeMS += l_fAnimTime;


                    this.pSprite_TallyNumbers.SetText(awardString);
                    this.pSprite_TallyNumbers.QueueFade(l_fStartTimeMS, 0.0f, 1.0f, 250);
                    this.pSprite_Dust.QueueStartAnimation(l_fStartTimeMS);

                    // Free-spin winning lines are cleared when the tally starts.
                    this.pListReelSets.At((int)TempleOfTheMayansReelSetIDS.FRS).ClearWinningLines();
                }
            }
        }

        /// <summary>
        /// State machine for the intro and tally. State 1 waits for the dummy slide to finish.
        /// State 2 waits for a mouse press, or advances at once under insta-spins, then slides the
        /// art back up and switches the music. State 4 calls CheckPayoutStatus every frame.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (this.GetCurrentBonusID() == (int)TempleOfTheMayansBonusIDs.INTRO ||
                this.GetCurrentBonusID() == (int)TempleOfTheMayansBonusIDs.TALLY)
            {
                if (this.iTransitionState == 1)
                {
                    if (this.pSprite_TransDummy.ActionsComplete())
                    {
                        this.iTransitionState = 2;
                    }
                }
                else if (this.iTransitionState == 2)
                {
                    if (PhantomUtil.IsMouseButtonDown() || this.bInstaSpinsEnabled)
                    {
                        this.iTransitionState = 4;

                        if (!bInstaSpinsEnabled)
                        {
                            this.assetMap_TOTM.pSample_TransitionOut.Play();

                            if (this.GetCurrentBonusID() == (int)TempleOfTheMayansBonusIDs.INTRO)
                            {
                                // The intro leaves and free-spin music starts. The tally leaves
                                // with its number faded out, and the jungle ambience and
                                // storyboard music fade back in.
                                this.pSprite_TransIn.QueueMoveFromCurrentPosition(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(0.5f, -1), c_KeylockPause);
                                FadeOutBonusIntro(250);
                                pSlotCelebrationManager.StartFreeSpinMusic();
                            }
                            else
                            {
                                this.pSprite_TallyNumbers.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 250.0f);
                                this.pSprite_Tally.QueueMoveFromCurrentPosition(PhantomUtil.PhantomGetTimeMS(), new PhantomPoint(0.5f, -1), c_KeylockPause);
                                FadeOutBonusOutro(250);
                                FadeInJungleAmbient(250);
                                FadeInAmbientStoryBoardMusic(250);
                            }
                        }
                    }
                }
                else if (this.iTransitionState == 4)
                {
                    this.CheckPayoutStatus();
                }
            }
        }

        protected virtual void FadeInBonusIntro(float fFadeDuration)
        {
            assetMap_TOTM.pSample_FreeSpinIntro.SetFadeIn(fFadeDuration);
        }

        protected virtual void FadeOutBonusIntro(float fFadeDuration)
        {
            assetMap_TOTM.pSample_FreeSpinIntro.SetFadeOut(fFadeDuration);
        }

        protected virtual void FadeInBonusOutro(float fFadeDuration)
        {
            assetMap_TOTM.pSample_FreeSpinOutro.SetFadeIn(fFadeDuration);
        }

        protected virtual void FadeOutBonusOutro(float fFadeDuration)
        {
            assetMap_TOTM.pSample_FreeSpinOutro.SetFadeOut(fFadeDuration);
        }

        /// <summary>
        /// No extra fade and no mode delay when free spins end.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0.0f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0.0f;
        }

        protected override void InitChangeBetWarningInterface()
        {
            base.InitChangeBetWarningInterface();

            pSlotChangeBetWarningInterface.ActivatePopupTexture(this.assetMap_TOTM.pTexture_ChangeWarning);
            pSlotChangeBetWarningInterface.SetPopupMidPosition(this.assetMap_TOTM.cl_TOTM.GetMidPoint(47));

            // Choice button 1 is the do-not-change option and 0 is the change option.
            pSlotChangeBetWarningInterface.ActivateChoiceButton(1, this.assetMap_TOTM.pTextures_DoNotChangeButton, this.assetMap_TOTM.cl_TOTM.GetRect(48), this.assetMap_TOTM.cl_TOTM.GetMidPoint(48), this.assetMap_OIPBase.pSample_ButtonSounds);
            pSlotChangeBetWarningInterface.ActivateChoiceButton(0, this.assetMap_TOTM.pTextures_ChangeButton, this.assetMap_TOTM.cl_TOTM.GetRect(49), this.assetMap_TOTM.cl_TOTM.GetMidPoint(49), this.assetMap_OIPBase.pSample_ButtonSounds);
        }

        /// <summary>
        /// In the base game, warns before a bet-per-line, denomination or max-bet change when any
        /// keylock count is non-zero or any REG reel 1–4 is wild, and only once the countup and
        /// spin are done. Otherwise the base decision stands.
        /// </summary>
        public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
        {
            bool warn = base.WarnOnBetChangeTypeRequest(type, value);

            if (!m_bDoingFreeSpins)
            {
                if (type == SlotBetChangeTypes.BET_PER_LINE || type == SlotBetChangeTypes.DENOM || WarnOnMaxBetRequest(type))
                {
                    if (AreAnyReelsPartiallyLocked() || AreAnyRoyalSymbolsWild())
                    {
                        if (IsCountupAndSpinCompleted())
                        {
                            warn = true;
                        }
                    }
                }
            }

            return warn;
        }

        /// <summary>
        /// Any non-zero count counts here, including the 3 held by a gold reel.
        /// </summary>
        private bool AreAnyReelsPartiallyLocked()
        {
            for (int i = 0; i < 5; i++)
            {
                if (Keylocks[i] != 0)
                {
                    return true;
                }
            }

            return false;
        }

        private bool AreAnyRoyalSymbolsWild()
        {
            int l_iSetID = (int)TempleOfTheMayansReelSetIDS.REG;

            for (int iReelID = 1; iReelID < 5; ++iReelID)
            {
                TempleOfTheMayansReelSet l_pTOTMReelSet = this.pListReelSets.At(l_iSetID) as TempleOfTheMayansReelSet;
                if ((l_pTOTMReelSet.GetReel(iReelID) as TempleOfTheMayansReel).IsWild())
                    return true;
            }

            return false;
        }


        /// <summary>
        /// Instantly clears reel 0's highlight and every gold and wild visual on the REG set, then
        /// runs ClearWilds to reset the wild flags.
        /// </summary>
        public override void ResetSavedData()
        {
            int l_iSetID = (int)TempleOfTheMayansReelSetIDS.REG;

            this.SetReelWildVisuals(0, 0, false, true);

            for (int iReelID = 1; iReelID < 5; ++iReelID)
            {
                this.SetReelGold(l_iSetID, iReelID, false);
                this.SetReelWildVisuals(iReelID, 0, false, true);
            }

            ClearWilds(l_iSetID, false);
        }

        /// <summary>
        /// Cheat-window hook for ResetSavedData.
        /// </summary>
        private void ResetGameState(ButtonEvent e)
        {
            this.ResetSavedData();
        }
    }
}
