/*
 * Runs a five-reel, four-row, forty-line slot on top of OriginalIPSlotGame2015HD. It plugs its own
 * symbols, two reel sets (index 0 for base spins, index 1 for free spins), bonus queue entries,
 * sounds and layered rendering into the base class's init, update, render and bonus hooks. Reels
 * stop one after another from HandleReelLandedEvent, which also starts landing effects and records
 * free-spin locks; on the last reel it advances a progressive jackpot level, and when that level
 * reaches ten a jackpot payout is queued. The two Add...BonusRoundsToQueue overrides choose which
 * BonusInformation entries are queued, and InitBonus and UpdateBonus then drive the current entry
 * by its iUniqueID. State links these stages: bLockedWildPositions gathers free-spin locks until a
 * burning-wilds round uses them, iJackpotLevel carries across spins, and timer callbacks set the
 * flags that let click-driven bonus screens end.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
    public class WealthOfTheDragonSlotGame : OriginalIPSlotGame2015HD
    {
		/// <summary>
		/// Base-game reel frame animation. InitPhantomSprites replaces this instance. UpdateBonus
		/// swaps its fade level with pSprite_ReelPlateFS when the click-to-continue screen is
		/// accepted and again when the tally closes, so which plate shows flips between the two.
		/// </summary>
		public PhantomSprite pSprite_ReelPlate;
        public PhantomSprite pSprite_ReelPlateFS;
        public PhantomSprite pSprite_Embers;
        public PhantomSprite pSprite_FS_Intro;
        public PhantomSprite pSprite_FS_Tally;
        public PhantomSprite pSprite_FS_Tally_Text;
        public PhantomSprite pSprite_Reels_BaseDragonTrigger;
        public PhantomSprite pSprite_Reels_FSDragonTrigger;
        public PhantomSprite pSprite_Anim_ATall_AECompData;
        public PhantomSprite pSprite_Anim_A_AECompData;
        public PhantomSprite pSprite_Anim_Bonus_AECompData;
        public PhantomSprite pSprite_Anim_B_AECompData;
        public PhantomSprite pSprite_Anim_C_AECompData;
        public PhantomSprite pSprite_Anim_FGLock_AECompData;
        public PhantomSprite pSprite_Anim_Wild_AECompData;
        /// <summary>
        /// Shared scale source. UpdateControlSprite copies its x, y and overall scale into
        /// rt_ControlSprite, which both reel sets apply to their symbols. Particles and locked
        /// boxes read GetScale from it each frame, and both burning-wilds handlers receive it at
        /// construction.
        /// </summary>
        public PhantomSprite pSprite_Control;
        public PhantomSprite pSprite_JackpotFont;
        public PhantomSprite pSprite_JackpotText;
        public PhantomSprite pSprite_WarningSprite;

        /// <summary>
        /// Anchor at the far end of every scale interpolation: the centre of coord rect 15 moved by
        /// one symbol height on y (rect 6 is the symbol clip rect). It is set in InitPhantomSprites
        /// and passed to both reel sets as their minimum-scale position.
        /// </summary>
        private PhantomPoint pPoint_Zero;
        private List<PhantomSprite> pSprite_SymbolParticles;
        /// <summary>
        /// One fire particle sprite per reel. HandleReelLandedEvent replaces a reel's entry, and
        /// ResetSpinBasedVariables refills all five with empty sprites, so the five-element loops
        /// in the overlay methods always have a sprite to update and draw.
        /// </summary>
        private PhantomSprite[] pSprite_LockedParticles;
        /// <summary>
        /// Free-spin lock burn animations, indexed [reel][row - 1]. Each cell stays null until
        /// PerformLock stores an animation, which is why the update and payline render loops test
        /// for null.
        /// </summary>
        private PhantomSprite[][] pSprite_LockingFSFire;

        private BonusInformation pBonusInfo_BurningWilds;
        private BonusInformation pBonusInfo_FG_Lock;
        /// <summary>
        /// There are two burning-wilds handlers. The base one is built on reel set 0 and given
        /// positions found by symbol index. The free-game one is built on reel set 1 and given the
        /// locked positions. pBonus_CurrentBurningWilds holds whichever one InitBonus last chose,
        /// and the update and render paths use it.
        /// </summary>
        private WealthOfTheDragonBurningWilds pBonus_BurningWilds_BaseGame;
        private WealthOfTheDragonBurningWilds pBonus_BurningWilds_FreeGame;
        private WealthOfTheDragonBurningWilds pBonus_CurrentBurningWilds;
        private BonusInformation pBonusInfo_FreeSpins;
        private BonusInformation pBonusInfo_ClickToContinue;
        private BonusInformation pBonusInfo_Tally;

        /// <summary>
        /// Origins of the reel fire particles, stored by HandleReelLandedEvent and projected toward
        /// pPoint_Zero every frame. The array is reallocated at each spin reset.
        /// </summary>
        private PhantomPoint[] pPoint_LockedParticles;
        private PhantomSprite pJackpotParticle;

        /// <summary>
        /// Progressive jackpot stage, between 1 and 9 while waiting for landings.
        /// HandleJackpotLanded shows the animation for the current stage and then increments it;
        /// reaching 10 pays the jackpot and sets the stage back to 1. It indexes
        /// pAEComp_JackpotLevels and pSprite_JackpotParticles.
        /// </summary>
        private int iJackpotLevel = 1;

        /// <summary>
        /// Border sprites of locked free-spin symbols, and at the same index the position each was
        /// created at. UpdateControlSprite places each box from its origin by index, so the two
        /// lists must grow and clear together, as PerformLock and ResetLockedSymbolArray do.
        /// </summary>
        private List<PhantomSprite> list_LockedSymbolBoxes;
        private List<PhantomPoint> list_LockedSymbolMidPoints_Origin;
        /// <summary>
        /// Free-spin locks as [reel][row - 1], with reel rows 1 to 4 stored at 0 to 3. PerformLock
        /// sets entries, the free-game burning wilds receive the array, and ResetLockedSymbolArray
        /// clears it when that round finishes.
        /// </summary>
        private bool[][] bLockedWildPositions;

        /// <summary>
        /// Row on reel 4 of the base set where index 14 landed this spin, or 0 when none did.
        /// HandleJackpotLanded and AddJackpotBonusToQueue read it.
        /// </summary>
        private int iJackpotLandedOn;
        /// <summary>
        /// Set when the jackpot stage rolls over, read by AddPrePayBonusRoundsToQueue, and cleared
        /// at the next spin reset.
        /// </summary>
        private bool bAddJackpotBonusToQueue;
        /// <summary>
        /// Gate for leaving the free-spin intro. A timer sets it after the intro animation's
        /// duration, or it is set at once with insta spins; UpdateBonus clears it when the click is
        /// accepted.
        /// </summary>
        private bool bEndClickToContinue;
        /// <summary>
        /// Same kind of gate for the tally screen. It opens halfway through the outro sample and
        /// closes when the tally is dismissed.
        /// </summary>
        private bool bCanEndTally;
        /// <summary>
        /// Set at every spin reset and cleared by ResetSavedData. While it is true, bet-type
        /// changes can raise the warning and leaving through DoCashOut is held back.
        /// </summary>
        private bool bHaveSpunAtThisBet;
        /// <summary>
        /// Records that a leave-slot cashout was held back for the warning popup. ResetSavedData
        /// completes such a cashout, and declining the change in HandleWarningDecision clears the
        /// flag.
        /// </summary>
        private bool bInterruptedCashout;

        /// <summary>
        /// Grid size used by every reel, row and lock array here. The code treats reel rows 1 to 4
        /// as the visible ones, with slots 0 and 5 outside them, which is why several loops cover
        /// six slots.
        /// </summary>
        private int iNumberOfReels = 5;
        private int iNumberOfRows = 4;
        /// <summary>
        /// Timer handles start at -1 and are replaced in InitPreAssetVariables with the values
        /// HydraTime.InitializeTimer returns. Those values are later passed to
        /// HydraTime.StartTimer.
        /// </summary>
        private int iTimerIDSetEndClickToContinue = -1;
        private int iTimerIDSetEndTally = -1;
        /// <summary>
        /// Milliseconds between one reel landing and the next reel being told to stop, applied in
        /// HandleReelLandedEvent.
        /// </summary>
        private float fReelStopDelay = 300f;
        /// <summary>
        /// Half a symbol height on the y axis, set in InitSymbolLists. It offsets the index 14 and
        /// index 2 compositions and the jackpot particle position.
        /// </summary>
        private PhantomPoint pPoint_YOffsetForAEComp;
        private int iTimerIDCheckPayoutStatus = -1;
        private int iTimerIDStartFreeSpinsMusic = -1;

        /// <summary>
        /// InitSymbolLists puts the same 16 symbol instances into both arrays, so a setting applied
        /// through one array also applies to the other.
        /// </summary>
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[16];
        public HydraSymbol[] pSymbols_Free = new HydraSymbol[16];
        /// <summary>
        /// Scale applied to every symbol of both reel sets. UpdateControlSprite refreshes it from
        /// pSprite_Control each frame.
        /// </summary>
        public RenderTransform rt_ControlSprite = new RenderTransform();

        protected WealthOfTheDragonAssetMap pAssetMap_WealthOfTheDragon;
        protected WinningLineTypes freeSpinsLineType;
        
        public override string GetSlotName()
        {
            return "WealthOfTheDragon";
        }

        /// <summary>
        /// Registers the game's asset map with the manager before the later init steps read from
        /// it. pJackpotParticle starts as an empty sprite, so RenderSymbolOverlayLayer can update
        /// and draw it before any jackpot has landed.
        /// </summary>
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();
            pAssetMap_WealthOfTheDragon = new WealthOfTheDragonAssetMap(atlas);
            assetMapManager.Add(pAssetMap_WealthOfTheDragon);
            pJackpotParticle = new PhantomSprite();
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaycharts = 4;
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            freeSpinsLineType = WinningLineTypes.BONUS;

            // InitializeTimer takes the current handle plus the callback and returns the handle to
            // keep. InitBonus later starts the click-to-continue, tally and payout-check timers
            // through these handles.
            iTimerIDSetEndClickToContinue = HydraTime.InitializeTimer(iTimerIDSetEndClickToContinue, SetEndClickToContinue);
            iTimerIDSetEndTally = HydraTime.InitializeTimer(iTimerIDSetEndTally, SetEndTally);
            iTimerIDCheckPayoutStatus = HydraTime.InitializeTimer(iTimerIDCheckPayoutStatus, CheckPayoutStatus);
            iTimerIDStartFreeSpinsMusic = HydraTime.InitializeTimer(iTimerIDStartFreeSpinsMusic, StartFreeSpinsMusic);
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            (mathModel as WealthOfTheDragonMathModel).ResetJackpotVariables();
            // The math model's jackpot values are reset and the meter text redrawn before any
            // spin, so the shown amount starts from the reset state times the default bet per
            // line.
            UpdateJackpotFont();
            pSprite_SymbolParticles = new List<PhantomSprite>();
            pSprite_LockedParticles = new PhantomSprite[iNumberOfReels];

            for (int i = 0; i < iNumberOfReels; i++)
            {
                pSprite_LockedParticles[i] = new PhantomSprite();
            }

            // Each entry's iUniqueID is the key that InitBonus, UpdateBonus and InitBonusTriggered
            // compare against. The IDs are 0 burning wilds, 2 free spins, 3 click-to-continue, 4
            // tally and 5 free-game lock. ID 1 is built on demand by AddJackpotBonusToQueue for
            // the jackpot.
            pBonusInfo_BurningWilds = new BonusInformation();
            pBonusInfo_BurningWilds.iUniqueID = 0;
            pBonusInfo_BurningWilds.fTimeToShowTriggered = 0f;
            pBonusInfo_BurningWilds.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 0f : 1000f; // amount of time bonus appears on screen

            pBonusInfo_FG_Lock = new BonusInformation();
            pBonusInfo_FG_Lock.iUniqueID = 5;
            pBonusInfo_FG_Lock.fTimeToShowTriggered = 0f;
            pBonusInfo_FG_Lock.fTimeToTransitionOutOf = 0f;

            pBonusInfo_FreeSpins = new BonusInformation();
            pBonusInfo_FreeSpins.iUniqueID = 2;
            pBonusInfo_FreeSpins.bHideHUDItems = false;
            pBonusInfo_FreeSpins.bNeedsToShowPaylineInfo = true;
            pBonusInfo_FreeSpins.bNeedToShowTriggeredText = true;
            pBonusInfo_FreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo_FreeSpins.fTimeToShowTriggered = 0f;
            pBonusInfo_FreeSpins.fTimeToTransitionOutOf = 0f;
            pBonusInfo_FreeSpins.m_bUsePayoutTaskQueue = true;
            // GetNumberOfFreeSpins always returns 10.
            pBonusInfo_FreeSpins.iFreeSpinCount = GetNumberOfFreeSpins();
            pBonusInfo_FreeSpins.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            pBonusInfo_FreeSpins.line.payboxColor = new PhantomColor(1f, 0.549f, 0f, 1f);

            pBonusInfo_ClickToContinue = new BonusInformation();
            pBonusInfo_ClickToContinue.iUniqueID = 3;
            pBonusInfo_ClickToContinue.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_ClickToContinue.bNeedToShowTriggeredText = false;
            // With insta spins the 2500 ms triggered display drops to zero, in the same way the
            // burning-wilds on-screen time drops from 1000 ms.
            pBonusInfo_ClickToContinue.fTimeToShowTriggered = bInstaSpinsEnabled ? 0f : 2500f;
            pBonusInfo_ClickToContinue.bNeedsToShowPaylineInfo = false;
            pBonusInfo_ClickToContinue.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            pBonusInfo_ClickToContinue.line.payboxColor = new PhantomColor(1f, 0.549f, 0f, 1f);

            pBonusInfo_Tally = new BonusInformation();
            pBonusInfo_Tally.iUniqueID = 4;
            pBonusInfo_Tally.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo_Tally.bNeedToShowTriggeredText = false;
            pBonusInfo_Tally.fTimeToShowTriggered = 0f;
            pBonusInfo_Tally.fTimeToTransitionOutOf = 0f;

            // The base handler works on reel set 0 and the free-game one on reel set 1, and the
            // boolean argument differs between them. The base handler stays current until
            // InitBonus selects one.
            pBonus_BurningWilds_BaseGame = new WealthOfTheDragonBurningWilds(pListReelSets.At(0), pAssetMap_WealthOfTheDragon, pSprite_Control, false, bInstaSpinsEnabled);
            pBonus_BurningWilds_FreeGame = new WealthOfTheDragonBurningWilds(pListReelSets.At(1), pAssetMap_WealthOfTheDragon, pSprite_Control, true, bInstaSpinsEnabled);
            pBonus_CurrentBurningWilds = pBonus_BurningWilds_BaseGame;

            pAssetMap_WealthOfTheDragon.pSample_WDLavaAmb.Loop();

            // Rows 1 and 3 of the base set start unclipped. ResetSpinBasedVariables clips them at
            // each spin, landing unclips them, and ClipAllSymbols settles every slot each frame.
            for (int i = 0; i < iNumberOfReels; i++)
            {
                HydraSymbol pSymbol = pListReelSets.At(0).GetHydraSymbolImage(i, 1);
                (pSymbol as WealthOfTheDragonSymbol).UnclipSymbol();
                pSymbol = pListReelSets.At(0).GetHydraSymbolImage(i, 3);
                (pSymbol as WealthOfTheDragonSymbol).UnclipSymbol();
            }

            // The lock array and the locked-box lists must exist before ResetLockedSymbolArray
            // runs, because it clears both lists and walks every cell.
            bLockedWildPositions = new bool[iNumberOfReels][];

            for (int i = 0; i < bLockedWildPositions.Length; i++)
            {
                bLockedWildPositions[i] = new bool[iNumberOfRows];
            }

            list_LockedSymbolBoxes = new List<PhantomSprite>();
            list_LockedSymbolMidPoints_Origin = new List<PhantomPoint>();

            ResetLockedSymbolArray();
            // Makes HandleCheatInput return straight away.
            CONFIG_IsCheatingEnabled = false;
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            PhantomRect wholeRect = new PhantomRect(0, 0, 1, 1);

            m_pPaychartObject.SetPayglassDrawRect(wholeRect);

            // One help page per pAEComp_HelpPages entry, four in all to match
            // m_iNumberOfPaycharts. The payglass covers the whole screen rect (0, 0, 1, 1).
            for (int i = 0; i < m_iNumberOfPaycharts; i++)
            {
                m_pPaychartObject.AddPaychartPageSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_HelpPages[i], new PhantomPoint(0, 0), 1));
            }

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
        }

        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
        }

        /// <summary>
        /// Next, previous and close each play the button click on top of the base handling.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_WealthOfTheDragon.pSample_WDIntro;
        }

        /// <summary>
        /// Other overrides cast mathModel to WealthOfTheDragonMathModel for jackpot values and reel
        /// probabilities, so it must be created as that type here, with its loader attached before
        /// the variable and weight table setup.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new WealthOfTheDragonMathModel();
            mathModel.SetMathLoader(pAssetMap_WealthOfTheDragon.pMathLoader_WealthOfTheDragon);
            mathModel.InitMathVars();
            mathModel.InitWeightTables();
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            pSprite_JackpotFont = pAssetMap_WealthOfTheDragon.GetJackpotFont();
            pSprite_JackpotText = pAssetMap_WealthOfTheDragon.GetJackpotText();

            // The jackpot caption is placed from coord entry 14. The value is placed from entry 13
            // and kept within rect 13's width.
            pSprite_JackpotText.SetMidPosition(pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetMidPoint(14));
            pSprite_JackpotFont.SetDrawWithinWidth(pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(13).w);
            pSprite_JackpotFont.SetMidPosition(pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetMidPoint(13));

            // Sprites for Changebet Warning
            pSprite_WarningSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_Help_Warning_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_WarningSprite.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            //the particles to be drawn when the corresponding symbols are locked on the reels
            pPoint_LockedParticles = new PhantomPoint[iNumberOfReels];

            // Base and free-game reel plate compositions; the free plate is hidden below until
            // UpdateBonus swaps fade levels.
            AnimatingAEComposition pAECompBase = pAssetMap_WealthOfTheDragon.pAEComp_Reels_Base_AECompData;
            AnimatingAEComposition pAECompFG = pAssetMap_WealthOfTheDragon.pAEComp_Reels_FG_AECompData;

            // Sprites for Base Game
            pSprite_ReelPlate = new PhantomSprite();
            pSprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAECompBase, new PhantomPoint(0.5f, 0.5f), 1f);

            // Sprites for Free Games
            pSprite_ReelPlateFS = new PhantomSprite();
            pSprite_ReelPlateFS = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAECompFG, new PhantomPoint(0.5f, 0.5f), 1f);
            // Starting at fade 0 leaves only the base plate visible until free spins begin.
            pSprite_ReelPlateFS.SetFadeLevel(0);

            pSprite_Control = new PhantomSprite();
            pSprite_Control.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            // Only the per-reel row arrays are created here. Each cell stays null until
            // PerformLock stores a burn animation in it.
            pSprite_LockingFSFire = new PhantomSprite[iNumberOfReels][];
            for (int i = 0; i < iNumberOfReels; i++)
            {
                pSprite_LockingFSFire[i] = new PhantomSprite[iNumberOfRows];
            }

            // Embers start once here. RenderReelPlateLayer updates them only while their actions
            // are still pending, and draws them every frame.
            pSprite_Embers = PhantomSpriteFactory.CreateParticleSprite(pAssetMap_WealthOfTheDragon.pParticleSystem_ReelAmbience, new PhantomPoint(0.5f, 0.5f), 1f, true, true);
            pSprite_Embers.StartAnimation();
            
            // sprites for free games intro
            pSprite_FS_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_FG_Intro_AECompData, new PhantomPoint(0.5f, 0.5f), 0f);

            // Intro and tally compositions start at fade 0 and are faded in by InitBonus. Their
            // playback direction is flipped each time they are shown and again when they are
            // dismissed.
            pSprite_FS_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_FG_Tally_AECompData, new PhantomPoint(0.5f, 0.5f), 0f);

            // Tally text is placed at coord entry 12, kept within rect 12's width, and stays empty
            // until InitBonus queues the free-spin total into it.
            pSprite_FS_Tally_Text = PhantomSpriteFactory.CreateFontSprite(pAssetMap_WealthOfTheDragon.GetTallyFont(), pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetMidPoint(12), 0f, string.Empty, pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(12).w);

            //the sprite for the dragon when the bonus is triggered
            pSprite_Reels_BaseDragonTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_Reels_BaseDragonTrigger_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Reels_FSDragonTrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_Reels_FGDragonTrigger_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);

            // sprites for bonus symbols    
            pSprite_Anim_ATall_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_ATall_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_A_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_A_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_Bonus_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_Bonus_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_B_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_B_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_C_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_C_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_FGLock_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_FGLock_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);
            pSprite_Anim_Wild_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_Wild_AECompData, new PhantomPoint(0.5f, 0.5f), 1f);

            // Example: if rect 15 is centred at y 0.5 and rect 6 is 0.15 high, the anchor lands at
            // y 0.65.
            pPoint_Zero = pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(15).Center();
            pPoint_Zero.y += pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(6).h;
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            // Loads the 40-line shape and colour table that InitReelSets hands to both reel sets.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_OriginalIP"));
        }
        
        protected override void InitSymbolLists()
        {
            // Half of the symbol clip rect's height, used as the y offset for the index 14 and
            // index 2 compositions and later for the jackpot particle.
            pPoint_YOffsetForAEComp = new PhantomPoint(0f, pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(6).h / 2f);

            WealthOfTheDragonSymbol pSymbol;

            // loop through and set up all the symbols that are the same in both base game and FG
            int iIndex;
            PhantomRect clipRectForSymbols = pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(6);
            // Builds all 16 symbols at the clip rect's size, with pays from the math model. Only
            // indexes 14, 2, 1, 4, 5 and 13 get landing compositions. Index 14 takes the jackpot
            // composition for whatever iJackpotLevel holds when this runs.
            for (iIndex = 0; iIndex < 16; iIndex++)
            {
                pSymbol = new WealthOfTheDragonSymbol(iIndex, pAssetMap_WealthOfTheDragon.pAnimTileMap_MainStaticSymbols[iIndex], clipRectForSymbols.w, clipRectForSymbols.h);
                pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(iIndex));

                switch (iIndex)
                {
                    case 14:
                        pSymbol.SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
                        pSymbol.SetRenderBehavior(true, true);
                        break;
                    case 2:
                        pSymbol.SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_ATall_AECompData, pPoint_YOffsetForAEComp);
                        pSymbol.SetRenderBehavior(true, true);
                        break;
                    case 1:
                        // Index 1's composition gets a clip rect derived from the symbol clip rect
                        // before it is attached.
                        pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_A_AECompData.CreateRelativeClipRect(clipRectForSymbols);
                        pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_A_AECompData);
                        break;
                    case 4:
                        pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_B_AECompData);
                        break;
                    case 5:
                        pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_C_AECompData);
                        break;
                    case 13:
                        pSymbol.SetAECompAsSymbolAnimation(pAssetMap_WealthOfTheDragon.pAEComp_SYM_Anim_Bonus_AECompData);
                        break;
                    default:
                        break;
                }

                pSymbols_Main[iIndex] = pSymbol;
                pSymbols_Free[iIndex] = pSymbol;
            }

            // Indexes 1 to 3 make up one tall symbol. Each is given the other two as pieces and
            // marked not adjustable; for example, spot 2 gets pieces 1 and 3.
            int startIndex = 1;
            int endIndex = 3;

            // Index 0 becomes the wild and index 13 the bonus scatter. Because both arrays share
            // instances, the calls made only through pSymbols_Main also cover free spins.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetWildBehavior(true, true);
            
            pSymbols_Main[13].SetIsBonusSymbol(true);
            pSymbols_Main[13].SetIsScatterSymbol(true);
            pSymbols_Main[13].SetRenderBehavior(true, true);

            pSymbols_Main[2].SetRenderBehavior(true, true);
            pSymbols_Main[14].SetRenderBehavior(true, true);

            SetupTallSymbol(pSymbols_Main[startIndex], startIndex, startIndex, endIndex);
            SetupTallSymbol(pSymbols_Main[endIndex], endIndex, startIndex, endIndex);
            SetupTallSymbol(pSymbols_Main[2], 2, startIndex, endIndex);

            SetupTallSymbol(pSymbols_Free[startIndex], startIndex, startIndex, endIndex);
            SetupTallSymbol(pSymbols_Free[endIndex], endIndex, startIndex, endIndex);
            SetupTallSymbol(pSymbols_Free[2], 2, startIndex, endIndex);
        }

        /// <summary>
        /// Registered by InitReelSet on reel 4 of the base set and called whenever that reel's
        /// symbols change. Only when the arriving symbol is index 14 and iJackpotLevel is 2 are its
        /// compositions replaced with the level-1 composition, set to frame 1. Any other symbol or
        /// level leaves the symbol as it is.
        /// </summary>
        public void CompensateForJackpotLevelOneAEComp(int iReel, HydraSymbol newSymbol, HydraSymbol oldSymbol)
        {
            if (newSymbol.GetIndex() == 14 && iJackpotLevel == 2)
            {
                AnimatingAEComposition aecomp = pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[1];
                newSymbol.ClearListOfAECompsAsSymbolsAnimations();
                newSymbol.SetAECompAsSymbolAnimationWithOffset(aecomp, pPoint_YOffsetForAEComp);
                ((newSymbol.GetAECompSymbolAnimations().At(0).GetAnimatingTileMap()) as AnimatingAEComposition).SetCurrentFrame(1);
            }
        }

        /// <summary>
        /// Walks iStartingSymbol to iLastSymbol inclusive and adds every index except iSymbolsSpot
        /// as a piece of pSymbol. SetIsAdjustable(false) runs on each step before the last, so a
        /// range of two or more indexes always ends with the symbol not adjustable. Example: spot 3
        /// with range 1 to 3 adds pieces 1 and 2.
        /// </summary>
        private void SetupTallSymbol(HydraSymbol pSymbol, int iSymbolsSpot, int iStartingSymbol, int iLastSymbol)
        {
            for (int iSymbol = iStartingSymbol; iSymbol <= iLastSymbol; iSymbol++)
            {
                if (iSymbol != iSymbolsSpot)
                {
                    pSymbol.AddTallSymbolPiece(iSymbol);
                }

                if (iSymbol != iLastSymbol)
                {
                    pSymbol.SetIsAdjustable(false);
                }
            }
        }
        
        /// <summary>
        /// Set 0 starts visible, active and broadcasting. Set 1 keeps the hidden, inactive state
        /// InitReelSet gives every set until CalibrateFreeSpins switches them. Because InitReelSet
        /// appends to pListReelSets, the call order is what makes At(0) the base set and At(1) the
        /// free set. Each set takes the math model's reel probabilities for its own ID, and both
        /// share rt_ControlSprite.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as WealthOfTheDragonMathModel).GetReelProbsForSet(0));
            
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);

            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as WealthOfTheDragonMathModel).GetReelProbsForSet(1));
            
            pListReelSets.At(0).SetRenderTransformForSymbols(rt_ControlSprite);
            pListReelSets.At(1).SetRenderTransformForSymbols(rt_ControlSprite);
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            // called once for base reels and once for free game reels
            HydraReelSet pReelSet = new HydraReelSet();

            int i;

            // Reel landings are routed to this class's HandleReelLandedEvent, which orders the
            // reel stops and runs the landing effects. Payout multipliers come from
            // GetMultiplierForPayout.
            pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            // add reels to reelset
            for (i = 0; i < iNumberOfReels; i++)
            {
                // Each reel gets its own probability row, iNumberOfRows rows and the rect from
                // GetRectForReel. Its secondary clip rect keeps the reel's vertical span but
                // covers the full width, with x 0 and width 1.
                HydraSlotReel pSlotReel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i));
                pSlotReel.SetStandardNorvaTixSpeed(.005f);

                PhantomRect pReduced = GetRectForReel(iSetID, i);
                PhantomRect pWider = pReduced.Clone();
                pWider.x = 0;
                pWider.w = 1;

                pSlotReel.SetSecondaryClipRect(pWider);
                // Only reel 4 of the base set gets the jackpot compensation hook, matching the
                // jackpot checks, which also look only there.
                if (i == 4 && iSetID == 0)
                {
                    pSlotReel.AddOnSymbolsChangedNotify(CompensateForJackpotLevelOneAEComp);
                }
                
                pReelSet.Add(pSlotReel);
            }

            HydraPaylineRendererHD pPaylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pPaylineRenderer.SetPaylineThickness(4.5f);
            pReelSet.AttachPaylineRenderer(pPaylineRenderer);

            // Every new set starts hidden, inactive and not broadcasting; InitReelSets then turns
            // set 0 on.
            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);

            pReelSet.Init();

            if (!CONFIG_UsingInGameDashboard)
            {
                pReelSet.DisableMessageText();
            }

            SetFirstNorvaTixDuration(300f);

            // Sets are appended, so a set ID matches its list position only when sets are created
            // in the order 0, 1.
            pListReelSets.Add(pReelSet);
        }

        public override void InitCelebrations() 
        {
            base.InitCelebrations();

            OriginalIPSlotCelebrations2015HD pSCManager = pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
 
            pSlotCelebrationManager.InitFreeSpinSamples(pAssetMap_WealthOfTheDragon.pSample_WDBonusMusic, pAssetMap_WealthOfTheDragon.pSample_WDBonusMusicCounter, pAssetMap_WealthOfTheDragon.pSample_WDBonusMusicStinger);
            pSCManager.SetThresholds(GetCelebrationThresholds());

            OriginalIPSlotCelebrationsSample cupWin = new OriginalIPSlotCelebrationsSample(new[] { pAssetMap_WealthOfTheDragon.pSample_WDMicroPay }, null, false);

            OriginalIPSlotCelebrationsSample coinWin = new OriginalIPSlotCelebrationsSample(pAssetMap_WealthOfTheDragon.pSample_SmallPays, null, false);

            OriginalIPSlotCelebrationsSample normalPay = new OriginalIPSlotCelebrationsSample(pAssetMap_WealthOfTheDragon.pSample_NormalCounterLoops, pAssetMap_WealthOfTheDragon.pSample_NormalCounterStingers, true);

            OriginalIPSlotCelebrationsSample smallJack = new OriginalIPSlotCelebrationsSample(new[] { pAssetMap_WealthOfTheDragon.pSample_WDSmallJackLoop }, new[] { pAssetMap_WealthOfTheDragon.pSample_WDSmallJackStinger }, true);

            OriginalIPSlotCelebrationsSample bigJack = new OriginalIPSlotCelebrationsSample(new[] { pAssetMap_WealthOfTheDragon.pSample_WDLargeJackLoop }, new[] { pAssetMap_WealthOfTheDragon.pSample_WDLargeJackStinger }, true);

            pSCManager.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[3]);

            // Celebration levels 1 and 2 each get their own sample set. Levels 3 to 5 share the
            // normal counter loops and stingers, 6 and 7 the small jackpot loop and stinger, and 8
            // and 9 the large ones.
            pSCManager.AddCelebrationSample(1, cupWin);
            pSCManager.AddCelebrationSample(2, coinWin);
            pSCManager.AddCelebrationSample(3, normalPay);
            pSCManager.AddCelebrationSample(4, normalPay);
            pSCManager.AddCelebrationSample(5, normalPay);
            pSCManager.AddCelebrationSample(6, smallJack);
            pSCManager.AddCelebrationSample(7, smallJack);
            pSCManager.AddCelebrationSample(8, bigJack);
            pSCManager.AddCelebrationSample(9, bigJack);

            pSCManager.AddCelebrationWinSamples(assetMap_OIPBase.pSample_CelebrationWins);
            pSCManager.SetWinMeterCelebrationsActive(false);
        }

        /// <summary>
        /// Queues a jackpot bonus with iUniqueID 1. UpdateBonus pays it as jackpot value times bet
        /// per line, and GetBonusPaidText gives it its own message. Its line marks only reel 4 at
        /// row iJackpotLandedOn, with zero winning symbols, and is added to the base set's winning
        /// lines so that position is shown.
        /// </summary>
        protected virtual void AddJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // add the jackpot bonus to the queue
            BonusInformation info = new BonusInformation();

            info.eTaskType = BonusRoundTasks.BONUS;
            info.iUniqueID = 1;
            info.bNeedsToShowPaylineInfo = true;
            info.fTimeToShowTriggered = 0;
            info.line.AddSymbolOfInterest(4, iJackpotLandedOn);
            info.line.winningSymbolCount = 0;

            AddBonusToQueue(info, theQueue);

            pListReelSets.At(0).AddWinningLine(info.line);    // jackpot can only land on the base game
        }

        /// <summary>
        /// Clears the previous line's particles. Then, unless insta spins are on, it resets the
        /// current set's symbols and attaches a particle to each winning-line symbol with index 1,
        /// 4, 5 or 13. GetSymbolParticle receives the symbol's place in the line as well as its
        /// index; for example, a line whose third symbol is index 4 asks for (4, 2).
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            pSprite_SymbolParticles.Clear();

            if (!bInstaSpinsEnabled)
            {
                SlotEventShowWinningLine spe = e as SlotEventShowWinningLine;
                WinningLineInfo wli = spe.winningLines.At(spe.currentShowingIndex);
                ResetPaylineInfo();
                pSprite_SymbolParticles = new List<PhantomSprite>();
                for (int i = 0; i < wli.winningSymbolCount; i++)
                {
                    int num = wli.GetSymbolsInPayline().At(i).GetIndex();

                    if (num == 5 || num == 1 || num == 4 || num == 13)
                    {
                        PhantomSprite particleSprite = pAssetMap_WealthOfTheDragon.GetSymbolParticle(num, i);
                        particleSprite.SetMidPosition(wli.GetSymbolsInPayline().At(i).GetMidPosition());
                        particleSprite.StartAnimation();
                        pSprite_SymbolParticles.Add(particleSprite);
                    }
                }
            }
        }

        /// <summary>
        /// Runs every frame from UpdateGame and does nothing while insta spins are on. Reel fire
        /// particles and locked boxes are placed by interpolating between their stored origins and
        /// pPoint_Zero, with the control sprite's scale as the factor. Both reel sets get
        /// pPoint_Zero as their minimum-scale position, and the control sprite's scales are copied
        /// into rt_ControlSprite for the symbols.
        /// </summary>
        protected virtual void UpdateControlSprite()
        {
            if (!bInstaSpinsEnabled)
            {
                float fScale = pSprite_Control.GetScale();

                for (int i = 0; i < 5; i++)
                {
                    PhantomPoint adjustedPoint = PhantomUtil.InterpolatePointsGlobally(pPoint_LockedParticles[i], pPoint_Zero, fScale);
                    pSprite_LockedParticles[i].SetMidPosition(adjustedPoint);
                }

                for (int i = 0; i < list_LockedSymbolBoxes.Count; i++)
                {
                    PhantomPoint adjustedPoint = PhantomUtil.InterpolatePointsGlobally(list_LockedSymbolMidPoints_Origin[i], pPoint_Zero, fScale);
                    list_LockedSymbolBoxes[i].SetMidPosition(adjustedPoint);
                }

                pListReelSets.At(0).SetMinimumScalePositionForAllReels(pPoint_Zero);
                pListReelSets.At(1).SetMinimumScalePositionForAllReels(pPoint_Zero);

                if (pSprite_Control != null)
                {
                    pSprite_Control.Update();
                    rt_ControlSprite.xScale = pSprite_Control.GetXScale();
                    rt_ControlSprite.yScale = pSprite_Control.GetYScale();
                    rt_ControlSprite.globalScale = pSprite_Control.GetScale();
                }
            }
        }

        /// <summary>
        /// The meter shows the jackpot value times bet per line, so it is redrawn on every bet
        /// change.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            UpdateJackpotFont();
        }

        /// <summary>
        /// Ends all actions on the current set's symbols (rows 0 to 3 as passed to
        /// GetHydraSymbolImage) and returns each symbol controller to full fade before new line
        /// particles are attached.
        /// </summary>
        private void ResetPaylineInfo()
        {
            HydraReelSet currentReelSet = GetCurrentReelSet();

            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 4; j++)
                {
                    HydraSymbol symbol = currentReelSet.GetHydraSymbolImage(i, j);
                    symbol.EndAllActions();
                    symbol.pSprite_Controller.SetFadeLevel(1);
                }
            }
        }

        /// <summary>
        /// Set 1 during free spins, otherwise set 0.
        /// </summary>
        private HydraReelSet GetCurrentReelSet()
        {
            return m_bDoingFreeSpins ? pListReelSets.At(1) : pListReelSets.At(0);
        }

        /// <summary>
        /// Only the jackpot bonus, ID 1, gets a custom paid message. The amount uses the same money
        /// formatter as the meter.
        /// </summary>
        public override string GetBonusPaidText(long credits)
        {
            if (GetCurrentBonusID() == 1)
            {
                return "Jackpot paid: " + HydraUtil.GetMoneyStringFromPennies(credits, true, (m_iBetPerLine >= 100), true, 0);
            }
            else
            {
                return base.GetBonusPaidText(credits);
            }
        }

        /// <summary>
        /// Returns true only when all of these hold: the change is not a bet-per-line change, free
        /// spins are not running, a spin has happened at this bet, the game is placing bets, and
        /// the request is not a max-bet request made while already at max bet per line. Example:
        /// MAX_BET at max bet per line returns false, while the same request one step below max
        /// returns true if the other conditions hold.
        /// </summary>
        public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
        {
            if (type != SlotBetChangeTypes.BET_PER_LINE && !m_bDoingFreeSpins && bHaveSpunAtThisBet)    // if not changing bet per line, not doing freespins and have spun at this bet
            {
                if ((type == SlotBetChangeTypes.MAX_BET && m_iBetPerLine != m_iMaxBetPerLine) || type != SlotBetChangeTypes.MAX_BET)      // if not already at max bet
                {
                    if (m_eGameState == GameStates.PLACING_BETS)                                                                                   // and just placing bets
                    {                                                                                                                       // then warn
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Replaces the base warning popup with the game's own, built from the jaw texture and the
        /// warning animation sprite and centred on screen. Choice buttons 1 and 0 take their hit
        /// areas and centres from coord rects 16 and 17. The four item textures are built from
        /// null.
        /// </summary>
        protected override void InitChangeBetWarningInterface()
        {
            PhantomTexture[] pTexturesForItemImages = new PhantomTexture[4];

            for (int i = 0; i < 4; i++)
            {
                pTexturesForItemImages[i] = new PhantomTexture(null);
            }
            
            base.InitChangeBetWarningInterface();

            pSlotChangeBetWarningInterface = new WealthOfTheDragonWarningInterface(pAssetMap_WealthOfTheDragon.pTexture_DragonJaw);

            (pSlotChangeBetWarningInterface as WealthOfTheDragonWarningInterface).SetSprite(pSprite_WarningSprite);

            pSlotChangeBetWarningInterface.SetPopupMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSlotChangeBetWarningInterface.ActivateChoiceButton(1, pTexturesForItemImages, pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(16), pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(16).Center(), assetMap_OIPBase.pSample_ButtonSounds);
            pSlotChangeBetWarningInterface.ActivateChoiceButton(0, pTexturesForItemImages, pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(17), pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(17).Center(), assetMap_OIPBase.pSample_ButtonSounds);
        }

        /// <summary>
        /// A cashout that stays in the slot, or any cashout before a spin at this bet, goes
        /// straight to the base. Leaving after a spin instead shows the bet warning, flags the
        /// cashout as interrupted and broadcasts a veto event. If the popup is already active,
        /// nothing happens.
        /// </summary>
        protected override void DoCashOut(bool bLeaveSlot)
        {
            if (!bLeaveSlot || !bHaveSpunAtThisBet)
            {
                base.DoCashOut(bLeaveSlot);
            }
            else if (!pSlotChangeBetWarningInterface.IsActive())
            {
                bInterruptedCashout = true;
                pSlotChangeBetWarningInterface.Show(SlotBetChangeTypes.BET_PER_LINE, m_iBetPerLine);
                SlotEventDispatcher.Broadcast(new SlotEventVetoHasBeenCalled());
            }
        }

        /// <summary>
        /// A held cashout is completed through the base version, so the intercept in DoCashOut is
        /// not hit again. The method then clears the spun flag and restarts the jackpot at level 1,
        /// on the shared index-14 symbol and on any index-14 symbol currently on base reel 4.
        /// </summary>
        public override void ResetSavedData()
        {
            if (bInterruptedCashout)
            {
                base.DoCashOut(true);
            }

            bHaveSpunAtThisBet = false;
            iJackpotLevel = 1;
            pSymbols_Main[14].SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
            ResetVisibleJackpots();
        }

        /// <summary>
        /// Checks slots 1 to 4 of base reel 4 and gives each index-14 symbol found there the
        /// composition for the current level. It then resets the math model's jackpot values and
        /// redraws the meter.
        /// </summary>
        private void ResetVisibleJackpots()
        {
            for (int i = 1; i < (iNumberOfRows + 1); i++)
            {
                HydraSymbol pSymbol = pListReelSets.At(0).GetReel(4).GetReelSymbol(i);

                if (pSymbol.GetIndex() == 14)
                {
                    pSymbol.ClearListOfAECompsAsSymbolsAnimations();
                    pSymbol.SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
                }
            }

            (mathModel as WealthOfTheDragonMathModel).ResetJackpotVariables();
            UpdateJackpotFont();
        }

        /// <summary>
        /// Test input for dragging reels to chosen stops. It returns at once while
        /// CONFIG_IsCheatingEnabled is false, which InitPostAssetVariables sets. The cheat window
        /// updates inside its own draw region, and the previous region is restored afterwards.
        /// </summary>
        public override void HandleCheatInput()
        {
            if (!CONFIG_IsCheatingEnabled)
            {
                return;
            }

            PhantomRect pCurrentDrawRect = DrawUtils.GetDrawRegionRect();
            DrawUtils.SetDrawRegion(pRect_CheatSubregion);

            pCheatWindow.Update();

            DrawUtils.SetDrawRegion(pCurrentDrawRect);

            bool hitTest = false;
            PhantomPoint curMouse = PhantomUtil.GetCurrentMouseCoord();

            // A release, or insta spins, ends any drag. If credits remain to be counted they are
            // awarded and the lines cleared; otherwise the lines are cleared once both countup and
            // spin are complete.
            if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                bIsCheatingReels = false;

                if (NeedToAwardRemainingCredits())
                {
                    AwardRemainingCredits();
                    bHaveHandledInputEvent = true;
                    ClearWinningLines();
                    EndPaylineCycling();
                }
                else if (IsCountupAndSpinCompleted())
                {
                    ClearWinningLines();
                    EndPaylineCycling();
                }
            }
            // A press records the cursor's y position and searches the active sets for a reel clip
            // rect containing the cursor. A hit stores the set and reel index in cheatReel and
            // starts a drag.
            if (PhantomUtil.IsMouseButtonDown())
            {
                fCheatLastYPos = curMouse.y;
                cheatReel[0] = -1;
                cheatReel[1] = -1;

                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    if (pListReelSets[i].GetIsActive())
                    {
                        for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                        {
                            PhantomRect pRect = pListReelSets[i].GetClipRectForReel(j);

                            if (pRect.Contains(curMouse) == true)
                            {
                                cheatReel[0] = i;
                                cheatReel[1] = j;
                                hitTest = true;
                                break;
                            }
                        }
                    }
                }

                if (hitTest)
                {
                    bIsCheatingReels = true;
                    fCheatLastYPos = curMouse.y;
                }
            }

            if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
            {
                float fYDiff = curMouse.y - fCheatLastYPos;

                // Drags move in whole steps of 0.025 screen height. A 0.06 move gives (int)(0.06 /
                // 0.025) = 2 and shifts the reel by -2. A 0.02 move does nothing, and because the
                // last y is kept, the distance builds until a step is reached. The dragged set
                // takes the new positions and the other active sets keep their current ones.
                if (fYDiff >= 0.025f || fYDiff <= -0.025f)
                {
                    int iCheatAmount = (int)(fYDiff / 0.025f);
                    pListReelSets[cheatReel[0]].CheatShiftReel(cheatReel[1], -iCheatAmount, fCheatLastYPos);

                    for (int i = 0; i < pListReelSets.Size(); i++)
                    {
                        if (pListReelSets[i] != null && pListReelSets[i].GetIsActive())
                        {
                            if (i == cheatReel[0])
                            {
                                pListReelSets[i].SetReelsToCheat();
                            }
                            else
                            {
                                pListReelSets[i].SetReelsToCheatCurrentReelPositions();
                            }
                        }
                    }

                    fCheatLastYPos = curMouse.y;
                    bHaveHandledInputEvent = true;
                }
            }

            // C toggles whether celebrations show. T toggles testing helpers, but only when
            // CONFIG_ShowTestingHelpers is set.
            if (PhantomUtil.GetKeyReleased() == (uint)KeyCode.C)
            {
                if (pSlotCelebrationManager != null)
                    pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
            }
            else if (PhantomUtil.GetKeyReleased() == (uint)KeyCode.T && CONFIG_ShowTestingHelpers)
            {
                ToggleTestingHelpers();
            }
        }

        /// <summary>
        /// Runs every frame from RenderReelPlateLayer over all six slots of each reel. A slot is
        /// unclipped in both sets only when it is row 1 or 3 and the base set shows index 2, 14 or
        /// 13 there; every other slot is clipped in both sets. The base set alone decides for the
        /// free set's matching slot. Example: index 14 in row 3 stays unclipped, but in row 2 it is
        /// clipped.
        /// </summary>
        private void ClipAllSymbols()
        {
            for (int i = 0; i < iNumberOfReels; i++)
            {
                for (int j = 0; j < iNumberOfRows + 2; j++)
                {
                    HydraSymbol pSymbol = pListReelSets.At(0).GetReel(i).GetReelSymbol(j);

                    if ((j != 1 && j != 3) || (pSymbol.GetIndex() != 2 && pSymbol.GetIndex() != 14 && pSymbol.GetIndex() != 13))
                    {
                        (pSymbol as WealthOfTheDragonSymbol).ClipSymbol();
                        pSymbol = pListReelSets.At(1).GetReel(i).GetReelSymbol(j);
                        (pSymbol as WealthOfTheDragonSymbol).ClipSymbol();
                    }
                    else
                    {
                        pSymbol = pListReelSets.At(0).GetReel(i).GetReelSymbol(j);
                        (pSymbol as WealthOfTheDragonSymbol).UnclipSymbol();

                        pSymbol = pListReelSets.At(1).GetReel(i).GetReelSymbol(j);
                        (pSymbol as WealthOfTheDragonSymbol).UnclipSymbol();
                    }
                }
            }
        }

        /// <summary>
        /// Queues an x-scale pulse on the jackpot meter: 1 to 1.2 over 250 ms, five 500 ms swings
        /// between 1.2 and 0.8, then 0.8 back to 1 over 250 ms, 3000 ms in all. The timer redraws
        /// the meter text at 3000 ms, when the pulse ends.
        /// </summary>
        private void JackpotWonAnimations()
        {
            if (!bInstaSpinsEnabled)
            {
                float fCurTime = HydraTime.Time;

                pSprite_JackpotFont.QueueXScale(fCurTime, 1f, 1.2f, 250f);
                fCurTime += 250f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 1.2f, 0.8f, 500f);
                fCurTime += 500f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 0.8f, 1.2f, 500f);
                fCurTime += 500f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 1.2f, 0.8f, 500f);
                fCurTime += 500f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 0.8f, 1.2f, 500f);
                fCurTime += 500f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 1.2f, 0.8f, 500f);
                fCurTime += 500f;
                pSprite_JackpotFont.QueueXScale(fCurTime, 0.8f, 1f, 250f);

                HydraTime.StartTimer(3000, false, -1, UpdateJackpotFont);
            }
        }

        /// <summary>
        /// The shown amount is the math model's jackpot value times bet per line; for example, a
        /// value of 500 at a bet of 2 shows the string for 1000 pennies. Skipped entirely with
        /// insta spins.
        /// </summary>
        private void UpdateJackpotFont()
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_JackpotFont.SetText(HydraUtil.GetMoneyStringFromPennies((mathModel as WealthOfTheDragonMathModel).GetJackpotValue() * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1));
                pSprite_JackpotFont.Update();
            }
        }

        /// <summary>
        /// Prepares each spin. It marks the bet as spun, reallocates the particle arrays and list,
        /// and clears the jackpot row and queue flag. It clips rows 1 and 3 of the base set so
        /// landings can unclip them, and stops and clears the jackpot particles for levels 1 to 9
        /// at the current time.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            float timeStarted = PhantomUtil.PhantomGetTimeMS();
            
            bHaveSpunAtThisBet = true;

            pPoint_LockedParticles = new PhantomPoint[iNumberOfReels];
            pSprite_SymbolParticles = new List<PhantomSprite>();
            bAddJackpotBonusToQueue = false;
            pSprite_LockedParticles = new PhantomSprite[iNumberOfReels];

            for (int i = 0; i < iNumberOfReels; i++)
            {
                pSprite_LockedParticles[i] = new PhantomSprite();
            }

            iJackpotLandedOn = 0;

            for (int i = 0; i < iNumberOfReels; i++)
            {
                HydraSymbol pSymbol = pListReelSets.At(0).GetHydraSymbolImage(i, 1);
                (pSymbol as WealthOfTheDragonSymbol).ClipSymbol();
                pSymbol = pListReelSets.At(0).GetHydraSymbolImage(i, 3);
                (pSymbol as WealthOfTheDragonSymbol).ClipSymbol();
            }

            for (int i = 1; i < 10; i++)
            {
                pAssetMap_WealthOfTheDragon.pSprite_JackpotParticles[i].QueueKillParticles(timeStarted);
                pAssetMap_WealthOfTheDragon.pSprite_JackpotParticles[i].QueueStopAnimation(timeStarted);
            }

            UpdateJackpotFont();
        }

        /// <summary>
        /// Reels map to coord rects in reverse, reel 0 to rect 5 and reel 4 to rect 1. The result
        /// depends only on the reel index, so both sets share placement. Any other index gets the
        /// full screen (0, 0, 1, 1).
        /// </summary>
        protected PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetNewRect(5);

                case 1:
                    return pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetNewRect(4);

                case 2:
                    return pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetNewRect(3);

                case 3:
                    return pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetNewRect(2);

                case 4:
                    return pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetNewRect(1);

                default:
                    return new PhantomRect(0f, 0f, 1f, 1f);
            }
        }

        /// <summary>
        /// Draws the base plate, settles symbol clipping, advances the control sprite, then draws
        /// the free plate over it; the two plates' fade levels decide which one shows. The jackpot
        /// meter keeps updating during free spins but is drawn only outside them.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_ReelPlate.Update();
            pSprite_ReelPlate.Draw();
            ClipAllSymbols();

            if (!bInstaSpinsEnabled)
            {
                pSprite_Control.Update();
            }

            pSprite_ReelPlateFS.Update();
            pSprite_ReelPlateFS.Draw();

            if (!bInstaSpinsEnabled)
            {
                if (!pSprite_Embers.ActionsComplete())
                {
                    pSprite_Embers.Update();
                }

                pSprite_Embers.Draw();

                pSprite_JackpotFont.Update();
                pSprite_JackpotText.Update();

                if (!m_bDoingFreeSpins)
                {
                    pSprite_JackpotFont.Draw();
                    pSprite_JackpotText.Draw();
                }
            }
        }

        public override PhantomSample GetStoryboardMusicSample()
        {
            return pAssetMap_WealthOfTheDragon.pSample_WDStoryboard;
        }

        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return pAssetMap_WealthOfTheDragon.pSample_WDStoryboardAmb;
        }

        /// <summary>
        /// Keeps line particles and reel fire at the control sprite's scale. Line particles get a
        /// zero-duration scale action each frame, and fire particles a direct SetScale. Sprites
        /// whose actions are complete are left alone.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            if (!bInstaSpinsEnabled)
            {
                if (pSprite_SymbolParticles.Count > 0)
                {
                    for (int i = 0; i < pSprite_SymbolParticles.Count; i++)
                    {
                        if (!pSprite_SymbolParticles[i].ActionsComplete())
                        {
                            pSprite_SymbolParticles[i].QueueScale(HydraTime.Time, pSprite_Control.GetScale(), pSprite_Control.GetScale(), 0);
                            pSprite_SymbolParticles[i].Update();
                        }
                    }
                }

                for (int i = 0; i < 5; i++)
                {
                    if (!pSprite_LockedParticles[i].ActionsComplete())
                    {
                        pSprite_LockedParticles[i].SetScale(pSprite_Control.GetScale());
                        pSprite_LockedParticles[i].Update();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the jackpot particle, every line and bonus-landing particle, and all five reel
        /// fire slots. The fire slots are always filled, at least with empty sprites, so the fixed
        /// loop can draw each of them.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            if (!bInstaSpinsEnabled)
            {
                pJackpotParticle.Update();
                pJackpotParticle.Draw();

                if (pSprite_SymbolParticles.Count > 0)
                {
                    for (int i = 0; i < pSprite_SymbolParticles.Count; i++)
                    {
                        pSprite_SymbolParticles[i].Draw();
                    }
                }

                for (int i = 0; i < 5; i++)
                {
                    pSprite_LockedParticles[i].Draw();
                }
            }
        }

        /// <summary>
        /// Runs when base reel 4 stops with index 14 on it. The current level's composition plays
        /// on the landed symbol, and its particle starts 350 ms later, offset by half a symbol
        /// height. The shared index-14 symbol adopts that level, and then the level rises. Example:
        /// a landing at level 9 raises it to 10, which queues the jackpot bonus, pulses the meter,
        /// plays the win sample and returns the level and shared symbol to 1. At levels 1 to 8 the
        /// trigger sample plays instead.
        /// </summary>
        private void HandleJackpotLanded()
        {
            HydraSymbol pSymbol = pListReelSets.At(0).GetHydraSlotReel(4).GetReelSymbol(iJackpotLandedOn);
            float timeStarted = PhantomUtil.PhantomGetTimeMS();
            PhantomPoint jackpotParticleLocation = pListReelSets.At(0).GetSymbolMidPosition(4, iJackpotLandedOn);

            pJackpotParticle = pAssetMap_WealthOfTheDragon.pSprite_JackpotParticles[iJackpotLevel];

            if (!bInstaSpinsEnabled)
            {
                pSymbol.SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
                pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);

                jackpotParticleLocation.y += pPoint_YOffsetForAEComp.y;
                pJackpotParticle.SetMidPosition(jackpotParticleLocation);

                pJackpotParticle.QueueFade(timeStarted + 350f, 1f, 1f, 0f);
                pJackpotParticle.QueueStartAnimation(timeStarted + 350f);

                pSymbols_Main[14].SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
            }

            // update jackpot to grow
            iJackpotLevel++;
            if (iJackpotLevel > 9)
            {
                // trigger the jackpot bonus round if at level 10
                bAddJackpotBonusToQueue = true;
                JackpotWonAnimations();
                pAssetMap_WealthOfTheDragon.pSample_WDWinProgressiveJackpot.Play();
                iJackpotLevel = 1;
                pSymbols_Main[14].SetAECompAsSymbolAnimationWithOffset(pAssetMap_WealthOfTheDragon.pAEComp_JackpotLevels[iJackpotLevel], pPoint_YOffsetForAEComp);
            }
            else
            {
                pAssetMap_WealthOfTheDragon.pSample_WDTreasureTrig.Play();
            }
        }

        /// <summary>
        /// Scans rows 1 to 3 of reel 4 in the base set. It stores the first row holding index 14,
        /// plays the trigger sample and returns true; if no such row is found it returns false.
        /// </summary>
        private bool JackpotOnReelFive(int reelSetID)
        {
            // find out if the reel has a jackpot symbol on it now
            for (int i = 1; i < iNumberOfRows; i++)
            {
                if (pListReelSets.At(0).GetSymbolImageIndex(4, i) == 14)
                {
                    iJackpotLandedOn = i;
                    pAssetMap_WealthOfTheDragon.pSample_WDTreasureTrig.Play();
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Called as each reel stops, for whichever set is spinning. It walks all six slots of the
        /// landed reel, then asks the next reel to stop after fReelStopDelay, so reels land in
        /// order 0 to 4. Once reel 4 has landed, it checks for a jackpot.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            float timeStarted = PhantomUtil.PhantomGetTimeMS();

            base.HandleReelLandedEvent(reelSetID, reelID);

            for (int iRow = 0; iRow < 6; iRow++)
            {
                WealthOfTheDragonSymbol symbol = pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, iRow) as WealthOfTheDragonSymbol;

                // Rows 1 and 3 were clipped at spin start, and landing frees them.
                if (iRow == 1 || iRow == 3)
                {
                    symbol.UnclipSymbol();
                }

                if (iRow > 0 && iRow < (iNumberOfRows + 1))
                {
                    // An index-3 symbol is given the symbol in the slot before it.
                    if (symbol.GetIndex() == 3)
                    {
                        symbol.SetSymbolAboveThisOne(pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, iRow - 1) as WealthOfTheDragonSymbol);
                    }

                    // Bonus landing effects follow a chain. Any index 13 on reel 0 gets one. Reel
                    // 2 gets one only when reel 0 has exactly one, and reel 4 only when reels 0
                    // and 2 each have exactly one. The counts always come from the base set.
                    if (reelID == 0 || (reelID == 2 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(0, 13) == 1) || (reelID == 4 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(0, 13) == 1 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(2, 13) == 1))
                    {
                        if (symbol.GetIndex() == 13)
                        {
                            PlayBonusLanding(reelSetID, reelID, iRow);
                        }
                    }
                }

                // During free spins, reels 0 to 3 record their locks as they land, and reel 4 is
                // locked by the free-game lock bonus. The call repeats for each slot, but
                // positions already locked are skipped, so repeats add nothing.
                if (m_bDoingFreeSpins && reelID != 4)
                {
                    PerformLock(reelID);
                }

                if (!bInstaSpinsEnabled)
                {
                    // An index-2 symbol in rows 1 to 3 gets its reel's fire effect, offset by half
                    // a symbol height and starting 375 ms after landing with that reel's dragon
                    // sample. The position is also stored so UpdateControlSprite can rescale it.
                    if (iRow > 0 && iRow < iNumberOfRows && symbol.GetIndex() == 2)
                    {
                        PhantomSprite twoTallSprite = pAssetMap_WealthOfTheDragon.GetTwoTallFire(reelID);
                        PhantomPoint twoTallSpriteLocation = pListReelSets.At(reelSetID).GetSymbolMidPosition(reelID, iRow);

                        twoTallSpriteLocation.y += pAssetMap_WealthOfTheDragon.pCoordLoader_WealthOfTheDragon.GetRect(6).h / 2f;
                        twoTallSprite.SetMidPosition(twoTallSpriteLocation);
                        pPoint_LockedParticles[reelID] = twoTallSpriteLocation;
                        twoTallSprite.StopAnimation();
                        twoTallSprite.QueueStartAnimation(timeStarted + 375f);
                        twoTallSprite.QueuePlaySound(timeStarted + 375f, pAssetMap_WealthOfTheDragon.pSample_WDDragonTrig[reelID]);
                        pSprite_LockedParticles[reelID] = twoTallSprite;
                    }
                }
            }

            if (reelID + 1 < iNumberOfReels)
            {
                // Begin sub stopping the next reel, wait fReelStopDelay
                pListReelSets.At(reelSetID).GetReel(reelID + 1).Stop(fReelStopDelay);
            }

            if (reelID == 4 && JackpotOnReelFive(reelSetID))
            // if we just finished substopping the last reel and the jackpot is on the reel, finish landing the jackpot
            {
                HandleJackpotLanded();
            }
        }

        /// <summary>
        /// Adds a reel-specific landing particle at the symbol, starting 375 ms later. It then
        /// plays trigger sample 1, 2 or 3 depending on how far along the reel 0, 2, 4 chain the
        /// landing is. Nothing happens with insta spins.
        /// </summary>
        private void PlayBonusLanding(int iReelSetID, int iReel, int iRow)
        {
            if (!bInstaSpinsEnabled)
            {
                PhantomPoint pMidpointForAEComp = pListReelSets.At(iReelSetID).GetSymbolMidPosition(iReel, iRow);
                PhantomSprite pAngledBonusParticleSprite = pAssetMap_WealthOfTheDragon.GetBonusLandingParticleSprite(iReel);
                pAngledBonusParticleSprite.SetMidPosition(pMidpointForAEComp);
                pAngledBonusParticleSprite.QueueStartAnimation(HydraTime.Time + 375f);
                pSprite_SymbolParticles.Add(pAngledBonusParticleSprite);

                if (iReel == 0)
                {
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusTrig1.Play();
                }
                else if (iReel == 2 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(0, 13) == 1)
                {
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusTrig2.Play();
                }
                else if (iReel == 4 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(2, 13) == 1 && pListReelSets.At(0).GetNumberOfSymbolsOnReel(0, 13) == 1)
                {
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusTrig3.Play();
                }
            }
        }

        private bool TwoBonusesLanded()
        {
            int iReel, iRow;
            int iNumberOfBonusesFound = 0;

            for (iReel = 0; iReel < 2; iReel++)
            {
                for (iRow = 1; iRow < (iNumberOfRows + 1); iRow++)
                {
                    HydraSymbol pSymbol = pListReelSets.At(0).GetHydraSymbolImage(iReel * 2, iRow);

                    if (pSymbol.GetIndex() == 13)
                    {
                        iNumberOfBonusesFound++;
                        break;
                    }
                }
            }

            return (iNumberOfBonusesFound == 2);
        }

        /// <summary>
        /// Acts only while the click-to-continue bonus is current. It attaches particles to that
        /// bonus's line symbols with index 1, 4, 5 or 13 and stops ambient and storyboard music.
        /// Both steps sit inside the symbol loop, so a line with no symbols does neither.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (!bInstaSpinsEnabled)
            {
                WinningLineInfo line = pBonusInfo_ClickToContinue.line;

                for (int i = 0; i < line.winningSymbolCount; i++)
                {
                    int num = line.GetSymbolsInPayline().At(i).GetIndex();

                    if (GetCurrentBonusID() == pBonusInfo_ClickToContinue.iUniqueID)
                    {
                        if (num == 5 || num == 1 || num == 4 || num == 13)
                        {
                            PhantomSprite particleSprite = pAssetMap_WealthOfTheDragon.GetSymbolParticle(num, i);
                            particleSprite.SetMidPosition(line.GetSymbolsInPayline().At(i).GetMidPosition());
                            particleSprite.StartAnimation();
                            pSprite_SymbolParticles.Add(particleSprite);
                        }

                        StopAmbientAndStoryboardMusic(0f);
                    }
                }
            }
        }

        /// <summary>
        /// Starts whichever queued bonus is current, chosen by its ID.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            float timeStarted = HydraTime.Time;

            if (GetCurrentBonusID() == pBonusInfo_BurningWilds.iUniqueID)
            {
                StopAmbientAndStoryboardMusic(0f);

                // In the base game, the positions to burn are the symbols whose index is in the
                // list for the current burning-wild count. In free spins they are the positions
                // locked during the run.
                if (!m_bDoingFreeSpins)
                {
                    bool[][] symbolPositionsForChange = DiscoverSymbolsThatWillChange(GetListOfPossibleSymbolIndexesForChange());
                    pBonus_BurningWilds_BaseGame.Prep(symbolPositionsForChange);
                    pBonus_CurrentBurningWilds = pBonus_BurningWilds_BaseGame;
                }
                else
                {
                    pBonus_BurningWilds_FreeGame.Prep(bLockedWildPositions);
                    pBonus_CurrentBurningWilds = pBonus_BurningWilds_FreeGame;
                }

                pBonus_CurrentBurningWilds.Init();
            }
            else if (GetCurrentBonusID() == pBonusInfo_ClickToContinue.iUniqueID)
            {
                // The intro plays with its composition flipped, and its end gate opens after the
                // animation's duration, or at once with insta spins. UpdateBonus flips the
                // composition back when the click is accepted.
                if (!bInstaSpinsEnabled)
                {
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusIntro.Loop();
                    pSprite_FS_Intro.GetAEComp().FlipPlayback();
                    pSprite_FS_Intro.QueueFade(timeStarted, pSprite_FS_Intro.GetFadeLevel(), 1, 0);
                    pSprite_FS_Intro.QueueStartAnimation(timeStarted);
                    HydraTime.StartTimer(pSprite_FS_Intro.GetAEComp().GetAnimationDuration(), false, iTimerIDSetEndClickToContinue);
                }
                else
                {
                    SetEndClickToContinue();
                }
            }
            else if (GetCurrentBonusID() == pBonusInfo_Tally.iUniqueID)
            {
                // Free-spin music fades out over 250 ms and the outro plays. The tally text is set
                // to the celebration manager's current value, and the end gate opens after half
                // the outro sample's length.
                if (!bInstaSpinsEnabled)
                {
                    pSlotCelebrationManager.StopFreeSpinMusic(250f);
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusOutro.Play();
                    pSprite_FS_Tally.GetAEComp().FlipPlayback();
                    pSprite_FS_Tally.QueueFade(timeStarted, pSprite_FS_Intro.GetFadeLevel(), 1, 0);
                    pSprite_FS_Tally_Text.QueueFade(timeStarted, pSprite_FS_Tally_Text.GetFadeLevel(), 1, 250);
                    pSprite_FS_Tally_Text.QueueChangeText(timeStarted, HydraUtil.GetMoneyStringFromPennies(pSlotCelebrationManager.GetCurrentValue(), true, (m_iBetPerLine >= 100), false, 1));
                    pSprite_FS_Tally.QueueStartAnimation(timeStarted);
                    HydraTime.StartTimer(pAssetMap_WealthOfTheDragon.pSample_WDBonusOutro.GetSampleLength() / 2f, false, iTimerIDSetEndTally);
                }
                else
                {
                    SetEndTally();
                }
            }
            else if (GetCurrentBonusID() == pBonusInfo_FG_Lock.iUniqueID)
            {
                // Locks reel 4 of the free set. The payout check then follows after 2050 ms if
                // PerformLock reported a lock, otherwise at once.
                HydraTime.StartTimer(PerformLock(4) && !bInstaSpinsEnabled ? 2050 : 0, false, iTimerIDCheckPayoutStatus);
            }
        }

        public override void UpdateGame()
        {
            base.UpdateGame();
            UpdateControlSprite();
        }

        /// <summary>
        /// Locked boxes take the control scale here, and the intro, tally and lock fire animations
        /// advance. UpdateBonus also calls this method, so during bonuses it runs from there too.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            float fScale = pSprite_Control.GetScale();

            if (!bInstaSpinsEnabled)
            {
                foreach (PhantomSprite sprite in list_LockedSymbolBoxes)
                {
                    sprite.SetScale(fScale);
                    sprite.Update();
                }

                pSprite_FS_Intro.Update();
                pSprite_FS_Tally.Update();
                pSprite_FS_Tally_Text.Update();
            }

            for (int i = 0; i < iNumberOfReels; i++)
            {
                for (int j = 0; j < iNumberOfRows; j++)
                {
                    if (pSprite_LockingFSFire[i][j] != null)
                    {
                        pSprite_LockingFSFire[i][j].Update();
                    }
                }
            }
        }

        /// <summary>
        /// Advances the current bonus. As soon as that bonus is finished, CheckPayoutStatus is
        /// called in the same frame.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            UpdateGameOverlayLayer();

            bool bNeedToPayRoundBonus = false;

            if (GetCurrentBonusID() == pBonusInfo_BurningWilds.iUniqueID && pBonus_CurrentBurningWilds != null)
            {
                pBonus_CurrentBurningWilds.Update();
                pBonus_CurrentBurningWilds.UpdateGraphics();

                // When burning wilds finish, the lock array and boxes are cleared for the next
                // free-spin run. Ambient music resumes only in the base game.
                if (pBonus_CurrentBurningWilds.IsFinished)
                {
                    bNeedToPayRoundBonus = true;

                    ResetLockedSymbolArray();

                    pBonus_CurrentBurningWilds.End();

                    if (!m_bDoingFreeSpins)
                    {
                        StartAmbientAndStoryboardMusic(500);
                    }
                }
            }
            else if (GetCurrentBonusID() == 1)
            {
                // The jackpot bonus pays at once, as value times bet per line (for example 250 × 4
                // = 1000), and the model's jackpot values are then reset.
                m_i64BonusWinAmount = (mathModel as WealthOfTheDragonMathModel).GetJackpotValue() * m_iBetPerLine;
                (mathModel as WealthOfTheDragonMathModel).ResetJackpotVariables();
                bNeedToPayRoundBonus = true;
            }
            else if (GetCurrentBonusID() == pBonusInfo_ClickToContinue.iUniqueID)
            {
                // Needs both the timer flag and a mouse release, or insta spins. Accepting swaps
                // to the free plate, starts free-spin music, flips the intro composition back and
                // replays it, then closes the gate.
                if ((PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled) && bEndClickToContinue)
                {
                    pSprite_ReelPlate.SetFadeLevel(0);
                    pSprite_ReelPlateFS.SetFadeLevel(1);
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    pAssetMap_WealthOfTheDragon.pSample_WDBonusIntro.Stop();
                    StartFreeSpinsMusic();
                    pSprite_FS_Intro.GetAEComp().FlipPlayback();
                    pSprite_FS_Intro.QueueStartAnimation(HydraTime.Time);
                    bNeedToPayRoundBonus = true;
                    bEndClickToContinue = false;
                }
            }
            else if (GetCurrentBonusID() == pBonusInfo_Tally.iUniqueID)
            {
                // Closes on a release once the gate is open, or at once with insta spins. It swaps
                // back to the base plate, and restarts ambient music only when the total win is
                // zero.
                if ((bCanEndTally && PhantomUtil.IsMouseButtonUp()) || bInstaSpinsEnabled)
                {
                    pSprite_ReelPlate.SetFadeLevel(1);
                    pSprite_ReelPlateFS.SetFadeLevel(0);
                    assetMap_OIPBase.pSample_ClickToStart.Play();
                    pSprite_FS_Tally.GetAEComp().FlipPlayback();
                    pSprite_FS_Tally_Text.QueueFade(HydraTime.Time, pSprite_FS_Tally_Text.GetFadeLevel(), 0, 250);
                    pSprite_FS_Tally.QueueStartAnimation(HydraTime.Time);
                    bNeedToPayRoundBonus = true;
                    bCanEndTally = false;

                    if (GetTotalWinAmount() == 0)
                    {
                        StartAmbientAndStoryboardMusic(500);
                    }
                }
            }

            if (bNeedToPayRoundBonus)
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Storyboard music stays off during free spins.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (m_bDoingFreeSpins)
            {
                return;
            }

            base.StartStoryboardMusic(fFadeInTime);
        }

        private void SetEndClickToContinue()
        {
            bEndClickToContinue = true;
        }

        private void StartFreeSpinsMusic()
        {
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        private void SetEndTally()
        {
            bCanEndTally = true;
        }

        /// <summary>
        /// Draws the current burning-wilds handler's breath layer on top of the base bonus
        /// rendering.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            if (!bInstaSpinsEnabled)
            {
                pBonus_CurrentBurningWilds.DrawBreath();
            }
        }

        /// <summary>
        /// Locked boxes and lock fire are drawn before the base paylines, so the paylines appear
        /// over them.
        /// </summary>
        public override void RenderPaylineLayer()
        {
            foreach (PhantomSprite sprite in list_LockedSymbolBoxes)
            {
                sprite.Draw();
            }

            for (int i = 0; i < iNumberOfReels; i++)
            {
                for (int j = 0; j < iNumberOfRows; j++)
                {
                    if (pSprite_LockingFSFire[i][j] != null)
                    {
                        pSprite_LockingFSFire[i][j].Draw();
                    }
                }
            }

            base.RenderPaylineLayer();
        }

        /// <summary>
        /// Burning wilds and the symbol overlay particles are updated and drawn from here, ahead of
        /// the symbols.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            
            if (!bInstaSpinsEnabled)
            {
                pBonus_CurrentBurningWilds.Draw();
                UpdateSymbolOverlayLayer();
                RenderSymbolOverlayLayer();
            }
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            if (!bInstaSpinsEnabled)
            {
                pSprite_FS_Intro.Draw();

                pSprite_FS_Tally.Draw();
                pSprite_FS_Tally_Text.Draw();
            }
        }

        /// <summary>
        /// Queue order: first, burning wilds in the base game when any reel shows index 2 or 3 in
        /// its inner slots, or the free-game lock on every free spin. Next, click-to-continue and
        /// free spins when exactly three index-13 symbols show; or, on the last free spin (count
        /// 0), burning wilds over the locked positions. Last, the jackpot if it rolled over.
        /// Example: a final free spin without a retrigger queues lock then burning wilds, and the
        /// tally follows after payout.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            int iSetIDToQuery = m_bDoingFreeSpins ? 1 : 0;

            if (!m_bDoingFreeSpins && TriggeredBurningWilds())
            {
                theQueue.Add(pBonusInfo_BurningWilds);
            }
            else if (m_bDoingFreeSpins)
            {
                theQueue.Add(pBonusInfo_FG_Lock);
            }

            if (FreeSpinsDidTrigger())
            {
                pAssetMap_WealthOfTheDragon.pSample_WDBonus.Play();
                
                SetWinningLinesForBonus(pBonusInfo_ClickToContinue, iSetIDToQuery, 13);
                theQueue.Add(pBonusInfo_ClickToContinue);
                SetWinningLinesForBonus(pBonusInfo_FreeSpins, iSetIDToQuery, 13);
                theQueue.Add(pBonusInfo_FreeSpins);
            }
            else if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                theQueue.Add(pBonusInfo_BurningWilds);
            }

            if (bAddJackpotBonusToQueue)
            {
                AddJackpotBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// The tally screen comes after payout on the spin that ends free spins.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (m_bDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                theQueue.Add(pBonusInfo_Tally);
            }
        }

        /// <summary>
        /// Counts every index-13 symbol in slots 1 to Length - 2 of every reel in the current set.
        /// Only exactly three triggers, so two or four return false.
        /// </summary>
        private bool FreeSpinsDidTrigger()
        {
            HydraSlotReel freeReel;

            int iReelSetToQuery = m_bDoingFreeSpins ? 1 : 0;
            int iReel;
            int iRow;
            int iNumberOfBonusesFound = 0;

            for (iReel = 0; iReel < pListReelSets.At(iReelSetToQuery).GetNumberOfReels(); iReel++)
            {
                freeReel = pListReelSets.At(iReelSetToQuery).GetReel(iReel);

                for (iRow = 1; iRow < (freeReel.slotSymbols.Length - 1); iRow++)
                {
                    if (freeReel.slotSymbols[iRow].GetIndex() == 13)
                    {
                        iNumberOfBonusesFound++;
                    }
                }
            }

            return (iNumberOfBonusesFound == 3);
        }

        private int GetNumberOfFreeSpins()
        {
            return 10;
        }

        /// <summary>
        /// Declining the bet change clears the held cashout, so ResetSavedData will not complete
        /// it.
        /// </summary>
        public override void HandleWarningDecision(SlotEvent e)
        {
            base.HandleWarningDecision(e);

            switch (e.eventType)
            {
                case SlotEventTypes.WARNING_DECISION:
                    if (!(e as SlotEventChangeBetWarningDecision).bChange)
                    {
                        bInterruptedCashout = false;
                    }
                break;
                default:
                break;
            }
        }

        /// <summary>
        /// Builds the bonus's line from every visible symbol with iImageIndex in the given set.
        /// Each match is added as a symbol of interest and to the line's symbol list, the last
        /// match becomes the winning symbol, and the count equals the number of matches. The line
        /// goes onto the set's winning lines only when the bonus shows payline info.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, int iImageIndex)
        {
            PhantomArrayList<HydraSymbol> symbolsOnLine = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;

            for (int iReel = 0; iReel < pListReelSets.At(iSetIDToQuery).GetNumberOfReels(); iReel++)
            {
                for (int iRow = 1; iRow < (pListReelSets.At(iSetIDToQuery).GetNumberOfVisibleRowsForReel(iReel) + 1); iRow++)
                {
                    pSymbol = pListReelSets.At(iSetIDToQuery).GetHydraSymbolImage(iReel, iRow);

                    if (pSymbol.GetIndex() == iImageIndex)
                    {
                        pBonusInfo.line.AddSymbolOfInterest(iReel, iRow);
                        pBonusInfo.line.SetWinningHydraSymbol(pSymbol);
                        symbolsOnLine.Add(pSymbol);
                    }
                }
            }

            pBonusInfo.line.winningSymbolCount = symbolsOnLine.Size();
            pBonusInfo.line.SetSymbolsInPayline(symbolsOnLine);
            pBonusInfo.line.iReelSet = iSetIDToQuery;

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(iSetIDToQuery).AddWinningLine(pBonusInfo.line);
            }
        }

        /// <summary>
        /// Makes set 1 the active, visible and broadcasting set, randomizing its reels first.
        /// CalibrateNormalSpins below reverses this.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);

            pListReelSets.At(1).RandomizeReels();
            pListReelSets.At(1).SetIsActive(true);
            pListReelSets.At(1).SetIsVisible(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
        }

        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(1).SetDoBroadcastLineInfo(false);

            pListReelSets.At(0).SetIsActive(true);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
        }

        /// <summary>
        /// True when at least one reel has index 2 or 3 in its inner slots.
        /// </summary>
        private bool TriggeredBurningWilds()
        {
            bool bTriggeredBurningWilds = false;

            if (GetNumberOfBurningWildSymbolsOnReelSet() > 0)
            {
                bTriggeredBurningWilds = true;
            }

            return bTriggeredBurningWilds;
        }

        /// <summary>
        /// Counts reels, not symbols. A reel counts once if slots 2 to Length - 3 hold index 2 or
        /// 3, so the result runs from 0 to the number of reels.
        /// </summary>
        private int GetNumberOfBurningWildSymbolsOnReelSet()
        {
            int iTotalCount = 0;
            HydraSlotReel pReel;

            for (int i = 0; i < pListReelSets.At(0).GetNumberOfReels(); i++)
            {
                pReel = pListReelSets.At(0).GetReel(i);

                for (int j = 2; j < (pReel.slotSymbols.Length - 2); j++)
                {
                    if (pReel.slotSymbols[j].GetIndex() == 2 || pReel.slotSymbols[j].GetIndex() == 3)
                    {
                        iTotalCount++;
                        break;
                    }
                }
            }

            return iTotalCount;
        }

        /// <summary>
        /// Maps the reel count to the symbol indexes that will burn: 1 gives {9}, 2 gives {9, 10},
        /// 3 gives {9, 10, 12} and 4 gives {9, 10, 11, 12}. Any other count gives an empty list.
        /// </summary>
        private List<int> GetListOfPossibleSymbolIndexesForChange()
        {
            List<int> pList = new List<int>();

            switch (GetNumberOfBurningWildSymbolsOnReelSet())
            {
                case 1:
                    pList.Add(9);
                    break;

                case 2:
                    pList.Add(9);
                    pList.Add(10);
                    break;

                case 3:
                    pList.Add(9);
                    pList.Add(10);
                    pList.Add(12);
                    break;

                case 4:
                    pList.Add(9);
                    pList.Add(10);
                    pList.Add(11);
                    pList.Add(12);
                    break;

                default: break;
            }

            return pList;
        }

        /// <summary>
        /// Returns [reel][row - 1] flags for base-set symbols in slots 1 to Length - 2 whose index
        /// is in the list. This is the same layout as bLockedWildPositions, so either array can go
        /// to Prep. Example: index 9 on reel 2, row 3 sets [2][2].
        /// </summary>
        private bool[][] DiscoverSymbolsThatWillChange(List<int> symbolIndexesToIdentify)
        {
            bool[][] symbolBoolArray = new bool[iNumberOfReels][];

            for (int i = 0; i < symbolBoolArray.Length; i++)
            {
                symbolBoolArray[i] = new bool[iNumberOfRows];

                for (int j = 0; j < symbolBoolArray[i].Length; j++)
                {
                    symbolBoolArray[i][j] = false;
                }
            }

            for (int i = 0; i < pListReelSets.At(0).GetNumberOfReels(); i++)
            {
                HydraSlotReel pReel = pListReelSets.At(0).GetReel(i);

                for (int j = 1; j < (pReel.slotSymbols.Length - 1); j++)
                {
                    if (symbolIndexesToIdentify.Contains(pReel.slotSymbols[j].GetIndex()))
                    {
                        symbolBoolArray[i][j - 1] = true;
                    }
                }
            }

            return symbolBoolArray;
        }

        /// <summary>
        /// Registers fixed free-spin stops for two reel sets, one stop per reel, and three custom
        /// buttons. The boolean passed with each button differs between them.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int[][][] cheatReelPositionsForFreeSpins = new int[3][][];
            cheatReelPositionsForFreeSpins[0] = new int[5][];
            cheatReelPositionsForFreeSpins[1] = new int[5][];

            cheatReelPositionsForFreeSpins[0][0] = new int[] { 7 };
            cheatReelPositionsForFreeSpins[0][1] = new int[] { 15 };
            cheatReelPositionsForFreeSpins[0][2] = new int[] { 271 };
            cheatReelPositionsForFreeSpins[0][3] = new int[] { 17 };
            cheatReelPositionsForFreeSpins[0][4] = new int[] { 338 };
            cheatReelPositionsForFreeSpins[1][0] = new int[] { 19 };
            cheatReelPositionsForFreeSpins[1][1] = new int[] { 15 };
            cheatReelPositionsForFreeSpins[1][2] = new int[] { 10 };
            cheatReelPositionsForFreeSpins[1][3] = new int[] { 17 };
            cheatReelPositionsForFreeSpins[1][4] = new int[] { 34 };

            pCheatWindow.ActivateFreeSpinCheat(cheatReelPositionsForFreeSpins);

            pCheatWindow.AddCustomCheat("Burning Wilds", CheatBurningWilds, true);
            pCheatWindow.AddCustomCheat("Bonus Rounds", CheatBonusRounds, false);
            pCheatWindow.AddCustomCheat("Big Win", CheatBigWin, false);
        }

        /// <summary>
        /// Each of these three methods sets the five base reels to fixed stops, then hands the same
        /// stops to CheatAllReels and marks the set with SetReelsToCheat.
        /// </summary>
        private void CheatBonusRounds(ButtonEvent e)
        {
            int iReel;

            int[][] cheatPositions = new int[5][];

            cheatPositions[0] = new int[1];
            cheatPositions[1] = new int[1];
            cheatPositions[2] = new int[1];
            cheatPositions[3] = new int[1];
            cheatPositions[4] = new int[1];

            HydraReelSet reelSetToShift = pListReelSets.At(0);

            cheatPositions[0][0] = 315;
            cheatPositions[1][0] = 166;
            cheatPositions[2][0] = 263;
            cheatPositions[3][0] = 146;
            cheatPositions[4][0] = 316;

            for (iReel = 0; iReel < reelSetToShift.GetNumberOfReels(); iReel++)
            {
                reelSetToShift.GetReel(iReel).SetReelPosition(cheatPositions[iReel][0]);
            }

            pListReelSets.At(0).CheatAllReels(cheatPositions);
            pListReelSets.At(0).SetReelsToCheat();
        }

        private void CheatBurningWilds(ButtonEvent e)
        {
            int iReel;

            int[][] cheatPositions = new int[5][];

            cheatPositions[0] = new int[1];
            cheatPositions[1] = new int[1];
            cheatPositions[2] = new int[1];
            cheatPositions[3] = new int[1];
            cheatPositions[4] = new int[1];

            HydraReelSet reelSetToShift = pListReelSets.At(0);
            
            cheatPositions[0][0] = 39;
            cheatPositions[1][0] = 30;
            cheatPositions[2][0] = 37;
            cheatPositions[3][0] = 14;
            cheatPositions[4][0] = 6;

            for (iReel = 0; iReel < reelSetToShift.GetNumberOfReels(); iReel++)
            {
                reelSetToShift.GetReel(iReel).SetReelPosition(cheatPositions[iReel][0]);
            }

            pListReelSets.At(0).CheatAllReels(cheatPositions);
            pListReelSets.At(0).SetReelsToCheat();
        }

        private void CheatBigWin(ButtonEvent e)
        {
            int iReel;

            int[][] cheatPositions = new int[5][];

            cheatPositions[0] = new int[1];
            cheatPositions[1] = new int[1];
            cheatPositions[2] = new int[1];
            cheatPositions[3] = new int[1];
            cheatPositions[4] = new int[1];

            HydraReelSet reelSetToShift = pListReelSets.At(0);

            cheatPositions[0][0] = 16;
            cheatPositions[1][0] = 42;
            cheatPositions[2][0] = 1;
            cheatPositions[3][0] = 44;
            cheatPositions[4][0] = 46;

            for (iReel = 0; iReel < reelSetToShift.GetNumberOfReels(); iReel++)
            {
                reelSetToShift.GetReel(iReel).SetReelPosition(cheatPositions[iReel][0]);
            }

            pListReelSets.At(0).CheatAllReels(cheatPositions);
            pListReelSets.At(0).SetReelsToCheat();
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            base.ClearOverlaysAndSetSymbolTypes();
        }

        /// <summary>
        /// For one reel of the free set, locks each slot 1 to Length - 2 that holds index 1 and is
        /// not yet locked. With effects on, each new lock gets a burn animation and a bordered box
        /// fading in 375 ms later, and the box and its origin go into the paired lists. The return
        /// value, and the queued trigger sample, depend only on boxes being made, so with insta
        /// spins the positions are still marked but the method returns false.
        /// </summary>
        private bool PerformLock(int reelID) // returns true if we locked symbols
        {
            bool bLocked = false;
            int iReel;
            float fCurTime = HydraTime.Time;
            HydraSlotReel pReel;
            PhantomSprite pSprite;

            iReel = reelID;
            pReel = pListReelSets.At(1).GetReel(iReel);

            for (int j = 0; j < (pReel.slotSymbols.Length - 2); j++)
            {
                if (pReel.slotSymbols[j + 1].GetIndex() == 1 && !bLockedWildPositions[iReel][j])
                {
                    bLockedWildPositions[iReel][j] = true;

                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_LockingFSFire[iReel][j] = pAssetMap_WealthOfTheDragon.GetLockingBurnAnimation(iReel, j);
                        pSprite = pAssetMap_WealthOfTheDragon.GetLockedBorder(pListReelSets.At(1).GetSymbolMidPosition(iReel, (j + 1)));
                        pSprite_LockingFSFire[iReel][j].SetMidPosition(pSprite.GetMidPosition());
                        pSprite_LockingFSFire[iReel][j].QueueStartAnimation(fCurTime + 375);
                        pSprite.QueueFade(fCurTime + 375, 0, 1, 250);
                        list_LockedSymbolBoxes.Add(pSprite);
                        list_LockedSymbolMidPoints_Origin.Add(pSprite.GetMidPosition());

                        bLocked = true;
                    }
                }
            }

            if (bLocked)
            {
                pSprite_IntroMusicController.QueuePlaySound(fCurTime + 375, pAssetMap_WealthOfTheDragon.pSample_WDTreasureTrig);
            }

            return bLocked;
        }

        /// <summary>
        /// Empties both locked-box lists together and clears every lock flag.
        /// </summary>
        private void ResetLockedSymbolArray()
        {
            list_LockedSymbolBoxes.Clear();
            list_LockedSymbolMidPoints_Origin.Clear();

            for (int i = 0; i < bLockedWildPositions.Length; i++)
            {
                for (int j = 0; j < bLockedWildPositions[i].Length; j++)
                {
                    bLockedWildPositions[i][j] = false;
                }
            }
        }

        /// <summary>
        /// No transition time is used when free spins end.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);

            PlaySoundForHighestPayingSymbol();
        }

        /// <summary>
        /// Finds the smallest symbol index among the winning symbols on the current set's winning
        /// lines, starting from 50 so any real index replaces it. Indexes 1 to 3 play the egg
        /// sample, 4 the eye and 5 the flag; any other result, or no winning lines, plays nothing.
        /// Example: lines with indexes 7, 4 and 9 give 4. Skipped during free spins.
        /// </summary>
        private void PlaySoundForHighestPayingSymbol()
        {
            if (m_bDoingFreeSpins)
            {
                return;
            }

            int iHighestIndexFound = 50;
            PhantomArrayList<WinningLineInfo> winningLines = GetCurrentReelSet().GetCurrentWinningLines();

            for (int i = 0; i < winningLines.Size(); i++)
            {
                PhantomArrayList<HydraSymbol> currentSymbols = winningLines.At(i).GetSymbolsInPayline();

                for (int j = 0; j < winningLines.At(i).winningSymbolCount; j++)
                {
                    if (currentSymbols.At(j).GetIndex() < iHighestIndexFound)
                    {
                        iHighestIndexFound = currentSymbols.At(j).GetIndex();
                    }
                }
            }

            switch (iHighestIndexFound)
            {
                case 1:
                case 2:
                case 3:
                    pAssetMap_WealthOfTheDragon.pSample_WDEgg.Play();
                break;
                case 4:
                    pAssetMap_WealthOfTheDragon.pSample_WDEye.Play();
                break;
                case 5:
                    pAssetMap_WealthOfTheDragon.pSample_WDFlag.Play();
                break;
                default:

                break;
            }
        }
    }
}
