/*
 * Runs one five-reel, three-row, fifty-line slot game on top of HydraReelSlotGame. It builds four
 * reel sets (base, free spins, a guaranteed lock-it spin, and a stacked lock-it grid of fifteen
 * one-row sub-reels) along with the symbols, sprites, sounds and cheats they use. Bonus flow is a
 * queue of BonusInformation entries that InitBonus and UpdateBonus dispatch by id: scatters on
 * reels 1-3 lead to a pick between free spins and a guaranteed lock-it spin, and a row holding
 * enough crowns queues linking, a credit update and a lock-it round. During lock-it, landed crowns
 * lock their sub-reels, a LockitGrid clumps the cells, and the spin counter resets whenever a new
 * cell joins a main clump; a tally then adds crown credits and jackpots to the free-spin win. Most
 * bonus steps are frame-driven state machines on iBonusSubstate that advance when dummy actions on
 * pSprite_Timer complete, on a mouse click, or at once with insta-spins.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
    public class LoteriaElDiablitoHDSlotGame : HydraReelSlotGame, IBonusController
    {
        //======================================================================================================================================
        // FIELDS


        private LoteriaElDiablitoHDAssetMap assetmap_LED;

        /// <summary>
        /// Coordinate table taken from the asset map in InitCoords. Every rect and mid-point lookup
        /// in this class indexes into it, so sprite, button and reel-set setup all rely on
        /// InitCoords having run first.
        /// </summary>
        private CoordLoader cl_LED;
        /// <summary>
        /// Music-layer state: -1 means the feature layers are off, 0 means all are looping while
        /// pSprite_AudioDummy's wait runs, and 1 means layers are raised as main clumps grow.
        /// MusicLayersStart sets 0, MusicLayersUpdate moves it to 1, and MusicLayersStop returns it
        /// to -1.
        /// </summary>
        private int iMusicLayerState = -1;

        /// <summary>
        /// Symbol tables indexed by symbol id, one per reel set. InitReelSets hands Main to set 0,
        /// Free to set 1, LockItGuarantee to set 2 and LockIt to the stacked set 3.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_LockIt;
        private HydraSymbol[] pSymbols_LockItGuarantee;
        private HydraSymbol[] pSymbols_Free;

        // sprites
        private PhantomSprite pSprite_Timer;
        /// <summary>
        /// Never drawn. It exists only to schedule sounds through its action queue and, in
        /// MusicLayersStart, to time the first music-layer change.
        /// </summary>
        private PhantomSprite pSprite_AudioDummy;
        /// <summary>
        /// Holds a dummy action that ends when the crown hit animation ends. AreAnyReelsSpinning
        /// keeps reporting spinning until it completes, but only on a spin that triggers lock-it,
        /// so the trigger waits for the animation.
        /// </summary>
        private PhantomSprite pSprite_BonusHitAnimTimer;
        /// <summary>
        /// Base-game frame and background layers. The game swaps between base, free-spin and
        /// lock-it looks by setting fade levels and starting or stopping animations on these
        /// long-lived sprites rather than creating new ones.
        /// </summary>
        private PhantomSprite pSprite_BGReelFrame;
        private PhantomSprite pSprite_BGReelFrame_Sparkle;
        private PhantomSprite pSprite_Bkg_Anims_BGFire;
        private PhantomSprite pSprite_Bkg_Anims_BGRays;
        private PhantomSprite pSprite_FSReelFrame;
        private PhantomSprite pSprite_Bkg_Anims_FSFire;
        private PhantomSprite pSprite_Bkg_Anims_FSRays;
        /// <summary>
        /// Lock-it background, frame and transition. CalibrateLockItGuaranteeReelset or
        /// CalibrateLockItReelset shows them, and the tally's final substate hides them again.
        /// </summary>
        private PhantomSprite pSprite_Bkg_Anims_LockIt;
        /// <summary>
        /// Particle sprites for the lock-it transition, the tally border and the all-crowns
        /// celebration, each started through queued actions.
        /// </summary>
        private PhantomSprite pSprite_BorderOutroParticle;
        private PhantomSprite pSprite_LockItTransin_IntroParticle;
        private PhantomSprite pSprite_LockItTransin_OutroParticle;
        private PhantomSprite pSprite_Crowns_EndlessStars_Particle;
        private PhantomSprite pSprite_GamesRemainingStarLoopParticle;
        /// <summary>
        /// Composition with three text layers. SetupPostSpinVariables enables one layer at a time
        /// and disables the other two.
        /// </summary>
        private PhantomSprite pSprite_InfoText;

        /// <summary>
        /// Index of the enabled info-text layer, 0 to 2. It starts at 2, counts down every third
        /// base spin, and wraps from -1 back to 2.
        /// </summary>
        private int iInfoTextIndexTracker = 2;
        /// <summary>
        /// Base-game spins since the last info-text change. It is reset to 0 on reaching 3.
        /// </summary>
        private int iInfoTextSpinTracker = 0;

        /// <summary>
        /// One sprite per multiplier composition. HandleStartPayoutsEvent uses index multiplier -
        /// 3, so index 0 belongs to a multiplier of 3.
        /// </summary>
        private PhantomSprite[] pSprite_FSMultiplierLoop;
        private PhantomSprite[] pSprite_FSMultiplierIntro;

        /// <summary>
        /// Small tally box and its text. The text shows the running sum while crowns are collected,
        /// then SmallToBigTallyTrans hands over to the big tally loop, whose text CountupTallyFont
        /// counts up.
        /// </summary>
        private PhantomSprite pSprite_SmallTally;
        private PhantomSprite pSprite_SmallTallyFont;
        private PhantomSprite pSprite_BigTallyLoop;
        private PhantomSprite pSprite_BigTallyFont;
        private PhantomSprite pSprite_SmallToBigTallyTrans;
        private PhantomSprite pSprite_SmallTallyGhost;
        /// <summary>
        /// Single crown texture reused by MoveCrownSymbolGhost to fly a crown from a cell to the
        /// banner point. Only one flight is visible at a time, so callers chain flights by adding
        /// the returned duration to their time.
        /// </summary>
        private PhantomSprite pSprite_CrownSymbolGhost;

        /// <summary>
        /// Credit labels indexed [reel][row - 1] over the 5x3 stacked grid. Each shows a locked
        /// crown's BaseCreditValue times the total bet as money text.
        /// </summary>
        private PhantomSprite[][] crownCreditSprites;
        /// <summary>
        /// Idling jackpot banners, one slot per reel, created in
        /// CreateCrownSpritesInTheInitialClump. A slot stays null when its reel had no jackpot
        /// crown, which is why the update and draw loops test for null.
        /// </summary>
        private PhantomSprite[] pSprite_CrownBannerFloating;
        /// <summary>
        /// Per-reel clone of a jackpot crown's symbol animation, placed at the crown's post-clump
        /// cell. The slot is null when that reel had none.
        /// </summary>
        private PhantomSprite[] pSprites_CrownBannerInitial;
        /// <summary>
        /// Jackpot crown symbol id recorded per reel; ClearCrownSprites sets every entry to -1. The
        /// tally adds GetValueForGoldLockItSymbol times the total bet for each entry that
        /// IsJackpotCrownSymbol accepts.
        /// </summary>
        private int[] accumulatedJackpotTypes;
        /// <summary>
        /// Crown loop sprites indexed [reel][row - 1]. Each cell holds its own clone of the
        /// composition so it keeps its own frame counter; SetStartFrame then lines new loops up
        /// with running ones.
        /// </summary>
        private PhantomSprite[][] pSprites_CrownLoop;
        /// <summary>
        /// First loop sprite started during the initial clump. Later loop starts read its current
        /// frame so every crown loops in step.
        /// </summary>
        private PhantomSprite pSprites_FirstEnabledCrownLoopSprite;
        /// <summary>
        /// Crown backgrounds added as crowns lock or are clumped. The list only grows during a
        /// bonus and is emptied by ClearCrownSprites.
        /// </summary>
        private List<PhantomSprite> pList_CrownBackground;
        private PhantomSprite pSprite_LockItReelFrame;
        private PhantomSprite pSprite_LockIt_BGTrans;
        private PhantomSprite pSprite_LockItLinkReelFrame;

        private PhantomSprite pSprite_GamesRemain;
        private PhantomSprite pSprite_GamesRemainParticle;
        private PhantomSprite pSprite_GamesRemain_Stars;
        /// <summary>
        /// Five spin-counter buttons. Button n stands for n + 1 spins left, so the lit button is
        /// m_iNumberOfFreeSpins - 1.
        /// </summary>
        private PhantomSprite[] pSprite_GamesRemain_Buttons;
        /// <summary>
        /// Dark red tint for dimmed counter buttons, paired with white for the lit button; both are
        /// used as endpoints of QueueColorShift.
        /// </summary>
        private PhantomColor pColor_DisabledButtonColor;
        private PhantomColor pColor_EnabledButtonColor;

        /// <summary>
        /// Index of the lit counter button. ChangeGamesRemainButton dims it before lighting the
        /// next one, and a negative value makes it skip the dimming.
        /// </summary>
        private int iPreviousGamesRemainButtonIndex;
        private int iNextGamesRemainButtonIndex;

        private PhantomSprite pSprite_Pickem;
        private PhantomSprite pSprite_PickemGlowRight;
        private PhantomSprite pSprite_PickemGlowLeft;
        private PhantomSprite pSprite_PickemParticleRight;
        private PhantomSprite pSprite_PickemParticleLeft;
        private PhantomSprite pSprite_PickemBkgAnim_Fire;
        private PhantomSprite pSprite_PickemBkgAnim_Ray;

        /// <summary>
        /// Pick-screen hit areas. UpdateChooseBonus polls WasClicked on both.
        /// </summary>
        private HydraPhantomButton pButton_FS;
        private HydraPhantomButton pButton_Lockit;

        /// <summary>
        /// Cheat cycle state: -1 when off, otherwise the crown symbol id the math model is told to
        /// land.
        /// </summary>
        private int iCurrentForcedJackpotCrownSymbol = -1;
        /// <summary>
        /// Substate of whichever bonus is current. Each Init method sets its starting value and the
        /// matching Update method advances it, so the value only has meaning together with
        /// GetCurrentBonusID.
        /// </summary>
        private int iBonusSubstate;

        /// <summary>
        /// Wilds landed this spin, summed per reel in HandleReelLandedEvent and passed to
        /// GetFSMultiplier during free spins.
        /// </summary>
        private int iNumWildSymbolsLanded;
        /// <summary>
        /// Three lists, one per row (index row - 1), holding the reel ids where a crown landed this
        /// spin on the base reel set, in landing order.
        /// </summary>
        private PhantomArrayList<int>[] pList_LandedCrownPositions;

        private long[][] lockitCrownSymbolCredits;

        private PhantomArrayList<PhantomSprite> plist_AccumulatedBannerSprites;

        /// <summary>
        /// True when lock-it was chosen on the pick screen. It makes the guarantee reel set the
        /// source of crowns and skips the intro transition in InitLinkingBonus.
        /// </summary>
        private bool bComingFromSelection;

        /// <summary>
        /// Lock-it engine built in InitLockitBonusObjects. It reads cells through
        /// reelsetLockItSource, clumps them in grid, and drives lockitBonusVisuals.
        /// </summary>
        private AddToLockitBonus lockitBonus;
        /// <summary>
        /// Grid source whose LockitReelset is reassigned as the bonus moves on: the guarantee set
        /// during the guarantee spin, the stacked set during lock-it, and the main set afterwards.
        /// </summary>
        private HydraReelsetLockitGridSource reelsetLockItSource;
        private LockitGrid grid;
        /// <summary>
        /// Snapshots made by CopyCellContainerList from grid.AddedCells and
        /// grid.ConsolidatedCurrentAndAddedCells after each lock-it check. Credit updates, music
        /// layers and the tally read these copies rather than the grid.
        /// </summary>
        private List<CellContainer> addedCellContainers;
        private List<CellContainer> allCellContainers;
        /// <summary>
        /// Parallel lists from the initial clump report: entry i is one crown's cell before
        /// clumping and after. CalibrateLockItReelset uses them to move crowns into the stacked
        /// reel set.
        /// </summary>
        private List<Cell> pList_OldPositionsBeforeInitialClump;
        private List<Cell> pList_NewPositionsAfterInitialClump;
        /// <summary>
        /// Draws the rope borders around locked cells, using the 5x3 sub-reel rects and the three
        /// sample getters below.
        /// </summary>
        private LockItLinkRopeAnimationHandler ropeAnimHandler;
        /// <summary>
        /// Lock-it visuals, updated every frame. RenderGameOverlay draws them below or above the
        /// transition depending on its fade.
        /// </summary>
        private ILockitBonusVisuals lockitBonusVisuals;

        /// <summary>
        /// Per-column flag for CheckToStopNextReel, so each column tells the next one to stop only
        /// once per lock-it spin. ResetReelCheckArray clears it.
        /// </summary>
        private bool[] bReelCheckedAfterStopping;
        /// <summary>
        /// True while the linking bonus handles an initial clump. In that case
        /// InitLockItUpdateCreditBonus animates new crowns in instead of raising credits, and the
        /// spin counter is not reset.
        /// </summary>
        private bool bDoingInitialClumping;
        /// <summary>
        /// Lock-it spins granted, which is also the count the spin counter returns to when a new
        /// cell joins a main clump. SetInitialNumberOfLockItSpin keeps it between 1 and the number
        /// of buttons.
        /// </summary>
        private int iNumInitialLockitSpin;
        /// <summary>
        /// Set in AddPrePayBonusRoundsToQueue when every stacked sub-reel is locked. It zeroes the
        /// remaining spins and blocks the counter reset and its animation.
        /// </summary>
        private bool bAllReelsLocked;

        // Small -> Big Tally Switch
        private float tallyCountupStartTime;
        /// <summary>
        /// Count-up window for the big tally. The start is the time the big loop appears; the
        /// duration comes from the celebration manager for the total win.
        /// </summary>
        private float tallyCountupDuration;

        /// <summary>
        /// Index of the Force Crown cheat button, kept so its text and colour can follow the cheat
        /// cycle.
        /// </summary>
        private int jackpotCheatButtonIndex;
        
        
        //======================================================================================================================================
        // PROPERTIES

        // Constructors
        public LoteriaElDiablitoHDSlotGame()
            : base()
        {
        }

        public override string GetSlotName()
        {
            return "Loteria El Diablito HD";
        }

        /// <summary>
        /// Returns the y of the reel-stop touch clip plus its height. For a rect at y 0.1 with
        /// height 0.6, the result is 0.7.
        /// </summary>
        public override float GetYCoordForTheTopOfDashboard()
        {
            float value = assetmap_LED.cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSTOPTOUCHCOMPLETE ).y;
            value += assetmap_LED.cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSTOPTOUCHCOMPLETE ).h;

            return value;
        }

        // Basics
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // All fifty lines are always bet. InitPaylineConfigData loads a fifty-line
            // configuration to match.
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = 50;
            this.lockitCrownSymbolCredits = new long[5][];
            for( int i = 0; i < lockitCrownSymbolCredits.Length; i++ )
            {
                this.lockitCrownSymbolCredits[i] = new long[3];
            }
            // One landed-crown list per row of the three-row window; ResetSpinBasedVariables
            // clears them before every spin.
            this.pList_LandedCrownPositions = new PhantomArrayList<int>[3];
            for( int i = 0; i < pList_LandedCrownPositions.Length; i++ )
            {
                this.pList_LandedCrownPositions[i] = new PhantomArrayList<int>();
            }

            // The cycle rate depends on insta-spins: 5 ms when it is on, 2000 ms otherwise.
            this.SetBasePaylineCycleRate(this.GetPaylineCycleInterval());

            this.pColor_DisabledButtonColor = new PhantomColor(0.4f, 0, 0, 1f);
            this.pColor_EnabledButtonColor = new PhantomColor(1, 1, 1, 1);
        }

        /// <summary>
        /// Registers this game's asset map after the base maps. All later setup reads art, fonts,
        /// sounds, text assets and coords through assetmap_LED.
        /// </summary>
        protected override void InitializeAssetMaps()
        {
            base.InitializeAssetMaps();

            assetmap_LED = new LoteriaElDiablitoHDAssetMap(atlas);
            assetMapManager.Add(assetmap_LED);
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            cl_LED = assetmap_LED.cl_LED;
        }

        /// <summary>
        /// Replaces the base model with this game's math model and loads its data through the asset
        /// map's math loader before InitMathVars. Reel strips, symbol pays, lock-it values and
        /// multipliers all come from this model.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new LoteriaElDiablitoHDMathModel();

            mathModel.SetMathLoader(assetmap_LED.ml_LED);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Bounding rect of the reel window, from reel 0's top-left to reel 4's bottom-right. With
        /// reel 0 at x 0.2, y 0.1 and reel 4 at x 0.7, y 0.1, w 0.1, h 0.6, the result is x 0.2, y
        /// 0.1, w 0.6, h 0.6.
        /// </summary>
        private PhantomRect CalculateRectForAllReels()
        {
            int iNumberOfReels = 5;

            PhantomPoint pLeftMostPoint = new PhantomPoint( GetReelRect(0).x, GetReelRect(0).y );
            PhantomPoint pBottomRightPoint = new PhantomPoint( GetReelRect(iNumberOfReels - 1).x + GetReelRect(iNumberOfReels - 1).w, GetReelRect(iNumberOfReels - 1).y + GetReelRect(iNumberOfReels - 1).h );
            return new PhantomRect( pLeftMostPoint.x, pLeftMostPoint.y, pBottomRightPoint.x - pLeftMostPoint.x, pBottomRightPoint.y - pLeftMostPoint.y);
        }

        // Audio
        public override PhantomSample GetIntroMusic()
        {
            return assetmap_LED.pSample_FSIntro;
        }

        /// <summary>
        /// Creates every sprite this class owns. It reads coords and asset maps, so it depends on
        /// the asset-map and coordinate setup.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // Art-less sprites used only as action-queue timers: bonus substate waits, sound
            // scheduling, and the crown hit wait.
            this.pSprite_Timer = new PhantomSprite();
            this.pSprite_AudioDummy = new PhantomSprite();
            this.pSprite_BonusHitAnimTimer = new PhantomSprite();

            //Setup blackbox to cover all reels
            PhantomRect pReelsRect = CalculateRectForAllReels();
            // The black box covers the whole reel window. RenderShadowLayer draws it on the
            // lock-it sets, and it is set to fade 0.4 when the lock-it background is shown.
            pSprite_BlackBox.SetScale(1.0f);
            pSprite_BlackBox.SetDesiredDimensions(pReelsRect.w, pReelsRect.h + 1.0f / 288.0f);
            pSprite_BlackBox.SetMidPosition(pReelsRect.Center());

            // Multiplier sprites are created per composition in the asset map, and
            // HandleStartPayoutsEvent shows them one at a time.
            this.pSprite_FSMultiplierLoop = new PhantomSprite[assetmap_LED.ae_FSMultiplierLoop.Length];
            for( int i = 0; i < this.pSprite_FSMultiplierLoop.Length; i++ )
            {
                this.pSprite_FSMultiplierLoop[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_FSMultiplierLoop[i], new PhantomPoint( 0.5f, 0.5f ), 0 );
            }
            this.pSprite_FSMultiplierIntro = new PhantomSprite[assetmap_LED.ae_FSMultiplierIntro.Length];
            for( int i = 0; i < this.pSprite_FSMultiplierIntro.Length; i++ )
            {
                this.pSprite_FSMultiplierIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_FSMultiplierIntro[i], new PhantomPoint( 0.5f, 0.5f ), 0 );
            }
            // Base-game art is created with a final argument of 1 and free-spin, lock-it and tally
            // art with 0; the calibrate methods and the tally's last step then switch them with
            // SetFadeLevel.
            this.pSprite_InfoText = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Infotext, new PhantomPoint( 0.5f, 0.5f ), 1 );

            this.pSprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_BGReelFrame, new PhantomPoint( 0.5f, 0.5f ), 1 );
            this.pSprite_BGReelFrame_Sparkle = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_BGReelFrame_Sparkle, new PhantomPoint( 0.5f, 0.5f ), 1 );
            // Base background loops start at once. The free-spin loops start only in
            // CalibrateFreeSpins.
            this.pSprite_BGReelFrame_Sparkle.StartAnimation();
            this.pSprite_Bkg_Anims_BGFire = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_BGFire, new PhantomPoint( 0.5f, 0.5f ), 1 );
            this.pSprite_Bkg_Anims_BGFire.StartAnimation();
            this.pSprite_Bkg_Anims_BGRays = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_BGRays, new PhantomPoint( 0.5f, 0.5f ), 1 );
            this.pSprite_Bkg_Anims_BGRays.StartAnimation();

            this.pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_FSReelFrame, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_Bkg_Anims_FSFire = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_FSFire, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_Bkg_Anims_FSRays = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_FGRays, new PhantomPoint( 0.5f, 0.5f ), 0 );

            this.pSprite_Bkg_Anims_LockIt = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_LockIt, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_LockIt_BGTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_LockIt_BGTrans, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_LockItReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_LockItLinkReelFrame, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_GamesRemain = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_GamesRemain, new PhantomPoint( 0.5f, 0.5f ), 0 );
            // Five counter buttons, each centred by GetGamesRemainingButtonMidpoint.
            this.pSprite_GamesRemain_Buttons = new PhantomSprite[5];
            for( int i = 0; i < this.pSprite_GamesRemain_Buttons.Length; i++ )
            {
                this.pSprite_GamesRemain_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_GamesRemain_Buttons[i], this.GetGamesRemainingButtonMidpoint(i), 0 );
            }

            this.pSprite_GamesRemainParticle = PhantomSpriteFactory.CreateParticleSprite( assetmap_LED.pPart_GamesRemainingStarSplash, new PhantomPoint( 0.5f, 0.5f ), 0f, true, true );
            // The stars start over button 4 and are moved to whichever button lights on a counter
            // reset.
            this.pSprite_GamesRemain_Stars = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_GamesRemain_Stars, this.GetGamesRemainingButtonMidpoint(4), 0 );
            this.pSprite_GamesRemainingStarLoopParticle = PhantomSpriteFactory.CreateParticleSprite( assetmap_LED.pPart_GamesRemainingStarLoop, new PhantomPoint( 0.5f, 0.5f ), 0f, true, true );

            // One credit label per stacked sub-reel cell, centred on the sub-reel rect and limited
            // to its width. The text stays empty until a crown's value is written there.
            this.crownCreditSprites = new PhantomSprite[5][];
            for (int i = 0; i < crownCreditSprites.Length; i++)
            {
                crownCreditSprites[i] = new PhantomSprite[3];
                for (int j = 0; j < crownCreditSprites[i].Length; j++)
                {
                    crownCreditSprites[i][j] = PhantomSpriteFactory.CreateFontSprite(assetmap_LED.pFont_CrownFont, this.GetRectForStackedSubReel(i, j).Center(), 0, string.Empty, this.GetRectForStackedSubReel(i, j).w);
                }
            }

            this.pSprite_CrownBannerFloating = new PhantomSprite[5];
            this.pSprites_CrownBannerInitial = new PhantomSprite[5];
            this.accumulatedJackpotTypes = new int[5];
            this.pList_CrownBackground = new List<PhantomSprite>();
            // Each cell gets its own clone of the crown loop composition so every cell animates
            // and rewinds independently.
            this.pSprites_CrownLoop = new PhantomSprite[5][];
            for (int i = 0; i < pSprites_CrownLoop.Length; i++)
            {
                pSprites_CrownLoop[i] = new PhantomSprite[3];
                for (int j = 0; j < pSprites_CrownLoop[i].Length; j++)
                {
                    pSprites_CrownLoop[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LED.ae_Sym_Anims_Crown_Loop.Clone() as AnimatingAEComposition, GetRectForStackedSubReel(i, j).Center(), 0);
                }
            }

            this.pSprite_Pickem = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Pickem, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_PickemGlowRight = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_PickemGlowRight, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_PickemGlowLeft = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_PickemGlowLeft, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_PickemParticleRight = PhantomSpriteFactory.CreateParticleSprite( assetmap_LED.pPart_PickemGlowRight, new PhantomPoint( 0.5f, 0.5f ), 0, true, true );
            this.pSprite_PickemParticleLeft = PhantomSpriteFactory.CreateParticleSprite( assetmap_LED.pPart_PickemGlowLeft, new PhantomPoint( 0.5f, 0.5f ), 0, true, true );
            // The pick screen clones the free-spin fire and ray compositions so they animate
            // independently of the free-spin background sprites.
            this.pSprite_PickemBkgAnim_Fire = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_FSFire.Clone() as AnimatingAEComposition, new PhantomPoint( 0.5f, 0.5f ), 0 );
            this.pSprite_PickemBkgAnim_Ray = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Bkg_Anims_FGRays.Clone() as AnimatingAEComposition, new PhantomPoint( 0.5f, 0.5f ), 0 );

            this.pSprite_SmallTally = PhantomSpriteFactory.CreateAnimatingAECompSprite( this.assetmap_LED.ae_SmallTally, new PhantomPoint( 0.5f, 0.5f ), 0 );
            // Small tally text uses the crown font at the small-tally label coord; the big tally
            // uses its own font at another coord.
            this.pSprite_SmallTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LED.pFont_CrownFont, cl_LED.GetMidPoint((int)LoteriaElDiablitoHDConstants.COORD_LED.PHANTOM_POINT_SMALLTALLYLABEL), 0, string.Empty, this.cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.PHANTOM_POINT_SMALLTALLYLABEL).w);
            this.pSprite_BigTallyLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LED.ae_BigTallyLoop, new PhantomPoint(0.5f, 0.5f), 0);
            this.pSprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LED.pFont_FGTallyFont, cl_LED.GetMidPoint((int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_FG_TALLY_LOGO_TYPE_0), 0, string.Empty, this.cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_FG_TALLY_LOGO_TYPE_0).w);
            this.pSprite_SmallToBigTallyTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LED.ae_SmallToBigTallyTrans, new PhantomPoint(0.5f, 0.5f), 0);
            this.pSprite_SmallTallyGhost = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LED.ae_SmallTallyGhost, new PhantomPoint(0.5f, 0.5f), 0);
            // Each QueueMove sets the ghost's position, so it starts at a default point.
            this.pSprite_CrownSymbolGhost = PhantomSpriteFactory.CreateTextureSprite(assetmap_LED.pTexture_CrownSymbolGhost, new PhantomPoint(), 0);

            this.pSprite_BorderOutroParticle = PhantomSpriteFactory.CreateParticleSprite( assetmap_LED.pPart_BorderOutroStarSplash, new PhantomPoint( 0.5f, 0.5f ), 1f, true, true );
            this.pSprite_LockItTransin_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LED.pPart_LockItTransin_intro, new PhantomPoint(0.5f, 0.5f), 1f, true, true);
            this.pSprite_LockItTransin_OutroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LED.pPart_LockItTransin_outro, new PhantomPoint(0.5f, 0.5f), 1f, true, true);
            this.pSprite_Crowns_EndlessStars_Particle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LED.pPart_Crowns_EndlessStars, new PhantomPoint(0.5f, 0.5f), 0f, true, true);
        }

        /// <summary>
        /// Maps button index 0 to 4 to coord entries counting down from ARRAY_GAMESREMAIN_RECTS_1;
        /// index 2 reads entry RECTS_1 - 2. Any other index leaves rectIndex at 0 and reads coord
        /// entry 0.
        /// </summary>
        private PhantomPoint GetGamesRemainingButtonMidpoint(int index)
        {
            int rectIndex = 0;
            switch( index )
            {
                case 0:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_GAMESREMAIN_RECTS_1;
                    break;
                case 1:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_GAMESREMAIN_RECTS_1 - 1;
                    break;
                case 2:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_GAMESREMAIN_RECTS_1 - 2;
                    break;
                case 3:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_GAMESREMAIN_RECTS_1 - 3;
                    break;
                case 4:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_GAMESREMAIN_RECTS_1 - 4;
                    break;
            }
            return cl_LED.GetMidPoint(rectIndex);
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            // Texture-less placeholder tile for symbols without static art; their look comes from
            // AE compositions or decorators instead.
            AnimatingTileMap dummyAnimatingTile = new AnimatingTileMap(null, null, 0, 0, 0, 0.0f);

            // get symbol rect
            PhantomRect pSymbolRect = cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSYMBOL );

            // create symbols
            pSymbols_Main = new HydraSymbol[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT];
            pSymbols_LockIt = new HydraSymbol[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT];
            pSymbols_LockItGuarantee = new HydraSymbol[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT];
            pSymbols_Free = new HydraSymbol[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.MAX_COUNT];
            HydraSymbol pSymbol = null;
            // Main symbols come in three kinds. The regular crown gets a decorator whose credit
            // text follows the bet, jackpot crowns get a decorator without those callbacks, and
            // every other symbol is a plain symbol that renders as an overlay.
            for( int i = 0; i < (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT; i++ )
            {
                if( i == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY )
                {
                    // The label rect is one symbol wide and starts at -w/2, centring the text
                    // horizontally on the symbol.
                    pSymbol = new LockItLinkDecoratedSymbol( assetmap_LED.pFont_CrownFont, new PhantomRect(-pSymbolRect.w / 2, 0, pSymbolRect.w, 0), 
                        null, new PhantomRect(), i, dummyAnimatingTile, pSymbolRect.w, pSymbolRect.h );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AutoMatchTextToCredit = true;
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetTotalBetDelegate( new LockItLinkDecoratedSymbol.DelegateGetTotalBet( this.GetTotalBetAmount ) );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetBetPerLineDelegate( new LockItLinkDecoratedSymbol.DelegateGetBetPerLine( this.GetCurrentBetPerLine ) );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AddUnderlayAnimationSprite( this.assetmap_LED.ae_Sym_CrownBackground[0] );
                    ( pSymbol as LockItLinkDecoratedSymbol ).SetLandingAimationSprite( this.assetmap_LED.ae_Sym_Anims_Crown_Hit );
                    ( pSymbol as LockItLinkDecoratedSymbol ).SetTriggerAimationSprite( this.assetmap_LED.ae_Sym_Anims_Crown_Trigger );
                }
                else if( this.IsJackpotCrownSymbol( i ) )
                {
                    // Jackpot crowns use background variant 1, where the regular crown uses
                    // variant 0.
                    pSymbol = new LockItLinkDecoratedSymbol( assetmap_LED.pFont_CrownFont, new PhantomRect(-pSymbolRect.w / 2, 0, pSymbolRect.w, 0), 
                        null, new PhantomRect(), i, dummyAnimatingTile, pSymbolRect.w, pSymbolRect.h );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AddUnderlayAnimationSprite( this.assetmap_LED.ae_Sym_CrownBackground[1] );
                    ( pSymbol as LockItLinkDecoratedSymbol ).SetLandingAimationSprite( this.assetmap_LED.ae_Sym_Anims_Crown_Hit );
                    ( pSymbol as LockItLinkDecoratedSymbol ).SetTriggerAimationSprite( this.assetmap_LED.ae_Sym_Anims_Crown_Trigger );

                    pSymbol.SetAECompAsSymbolAnimation( assetmap_LED.ae_MainSymbols[i] );
                }
                else
                {
                    // Static art when the asset map has it, otherwise the placeholder tile.
                    if( assetmap_LED.static_MainSymbols[i] != null )
                    {
                        pSymbol = new HydraSymbol(i, assetmap_LED.static_MainSymbols[i], pSymbolRect.w, pSymbolRect.h);
                    }
                    else
                    {
                        pSymbol = new HydraSymbol(i, dummyAnimatingTile, pSymbolRect.w, pSymbolRect.h);
                    }

                    pSymbol.SetRenderBehavior( render: true, isOverlay: true );
                }
                
                // Pays come from the math model by symbol id for every main symbol, crowns
                // included, and any AE composition for the id becomes its animation.
                pSymbol.SetSymbolPay( ( mathModel as LoteriaElDiablitoHDMathModel ).GetHydraSymbolPays( i ) );
                if( assetmap_LED.ae_MainSymbols[i] != null )
                {
                    pSymbol.SetAECompAsSymbolAnimation( assetmap_LED.ae_MainSymbols[i] );
                }

                pSymbols_Main[i] = pSymbol;
            }

            // The base wild substitutes and gets a multiplier of 2 both on lines it helps complete
            // and on wild-only lines.
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.VALIENTE_WILD].SetWildBehavior( true, true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.VALIENTE_WILD].SetPaylineMultiplierBehavior( 2, false );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.VALIENTE_WILD].SetWildOnlyMultiplierBehavior( 2, false );

            // The three scatter types are bonus and scatter symbols. Crowns are bonus symbols but
            // not scatters, since lock-it is detected per row in ShouldDoLockIt.
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.ESCALERA_BONUS].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.ESCALERA_BONUS].SetIsScatterSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.GRITO_BONUS].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.GRITO_BONUS].SetIsScatterSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CUCHARAS_BONUS].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CUCHARAS_BONUS].SetIsScatterSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT].SetIsBonusSymbol( true );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT].SetIsBonusSymbol( true );

            // The scatters' animations are replaced with the NoClip compositions, overriding
            // whatever the loop above assigned.
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.ESCALERA_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_A_NoClip );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.GRITO_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_B_NoClip );
            pSymbols_Main[(int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CUCHARAS_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_C_NoClip );

            // Free-spin symbols cover ids below SYMBOL_FREESPIN_LED.MAX_COUNT and read art,
            // animations and pays from the main tables at the same index.
            for( int i = 0; i < (int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.MAX_COUNT; i++ )
            {
                // create symbols
                if( assetmap_LED.static_MainSymbols[i] != null )
                {
                    pSymbol = new HydraSymbol(i, assetmap_LED.static_MainSymbols[i], pSymbolRect.w, pSymbolRect.h);
                }
                else
                {
                    pSymbol = new HydraSymbol(i, dummyAnimatingTile, pSymbolRect.w, pSymbolRect.h);
                }
                
                pSymbol.SetSymbolPay((mathModel as LoteriaElDiablitoHDMathModel).GetHydraSymbolPays(i));
                if( assetmap_LED.ae_MainSymbols[i] != null )
                {
                    pSymbol.SetAECompAsSymbolAnimation(assetmap_LED.ae_MainSymbols[i]);
                }

                pSymbols_Free[i] = pSymbol;
            }
            // The free-spin wild substitutes without its own multiplier; during free spins
            // GetMultiplierForPayout supplies the multiplier instead.
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.VALIENTE_WILD].SetWildBehavior( true, true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.ESCALERA_BONUS].SetIsBonusSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.ESCALERA_BONUS].SetIsScatterSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.GRITO_BONUS].SetIsBonusSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.GRITO_BONUS].SetIsScatterSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.CUCHARAS_BONUS].SetIsBonusSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.CUCHARAS_BONUS].SetIsScatterSymbol( true );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.ESCALERA_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_A_NoClip );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.GRITO_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_B_NoClip );
            pSymbols_Free[(int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.CUCHARAS_BONUS].SetAECompAsSymbolAnimation( assetmap_LED.ae_SYM_C_NoClip );

            // Lock-it crowns get decorators with no font and no automatic credit text, because
            // InitLockItUpdateCreditBonus and the tally write crownCreditSprites themselves.
            // Non-crowns use lock-it static art.
            for( int i = 0; i < (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT; i++ )
            {
                if( this.IsCrownBonusSymbol( i ) )
                {
                    pSymbol = new LockItLinkDecoratedSymbol( null, new PhantomRect(), 
                        null, new PhantomRect(), i, assetmap_LED.static_LockItSymbols[i], pSymbolRect.w, pSymbolRect.h );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AutoMatchTextToCredit = false;
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetTotalBetDelegate( new LockItLinkDecoratedSymbol.DelegateGetTotalBet( this.GetTotalBetAmount ) );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetBetPerLineDelegate( new LockItLinkDecoratedSymbol.DelegateGetBetPerLine( this.GetCurrentBetPerLine ) );

                    pSymbol.SetRenderBehavior( render: true, isOverlay: true );
                }
                else
                {
                    pSymbol = new HydraSymbol(i, assetmap_LED.static_LockItSymbols[i], pSymbolRect.w, pSymbolRect.h);
                }
                pSymbols_LockIt[i] = pSymbol;
            }

            // Guarantee-spin crowns differ from the lock-it table in one respect: they carry the
            // crown font with automatic credit text, as the base crowns do.
            for( int i = 0; i < (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.MAX_COUNT; i++ )
            {
                if( this.IsCrownBonusSymbol( i ) )
                {
                    pSymbol = new LockItLinkDecoratedSymbol( assetmap_LED.pFont_CrownFont, new PhantomRect(-pSymbolRect.w / 2, 0, pSymbolRect.w, 0), 
                        null, new PhantomRect(), i, assetmap_LED.static_LockItSymbols[i], pSymbolRect.w, pSymbolRect.h );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AutoMatchTextToCredit = true;
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetTotalBetDelegate( new LockItLinkDecoratedSymbol.DelegateGetTotalBet( this.GetTotalBetAmount ) );
                    ( pSymbol as LockItLinkDecoratedSymbol ).AttachGetBetPerLineDelegate( new LockItLinkDecoratedSymbol.DelegateGetBetPerLine( this.GetCurrentBetPerLine ) );

                    pSymbol.SetRenderBehavior( render: true, isOverlay: true );
                }
                else
                {
                    pSymbol = new HydraSymbol(i, assetmap_LED.static_LockItSymbols[i], pSymbolRect.w, pSymbolRect.h);
                }
                pSymbols_LockItGuarantee[i] = pSymbol;
            }
        }

        /// <summary>
        /// Payline shapes and colours are parsed from a fifty-line text asset. The base, free and
        /// guarantee sets receive them; the stacked set gets empty arrays.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData( this.assetmap_LED.GetTextAsset( "PaylineConfiguration_50_Lines_LoteriaElDiablitoHD" ).text );
        }

        public override float GetPaylineCycleInterval()
        {
            return this.bInstaSpinsEnabled ? 5 : 2000;
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Create Reelsets for Base Game, Freespins, guaranteed lockit, lockit
            int[][] pReelProbsMain = ( mathModel as LoteriaElDiablitoHDMathModel ).GetReelProbsForSet( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN );
            int[][] pReelProbsFree = ( mathModel as LoteriaElDiablitoHDMathModel ).GetReelProbsForSet( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.FREE );
            int[][] pReelProbsLockItGuarantee = ( mathModel as LoteriaElDiablitoHDMathModel ).GetReelProbsForSet( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE );
            int[][] pReelProbsLockIt = ( mathModel as LoteriaElDiablitoHDMathModel ).GetReelProbsForSet( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT );

            // Ids 0 to 3 are built in this order and appended to pListReelSets; other methods
            // fetch them back through At with REELSET_LED values.
            InitReelSet( 0, m_iBetPerLine, pSymbols_Main,           pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pReelProbsMain );
            InitReelSet( 1, m_iBetPerLine, pSymbols_Free,           pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pReelProbsFree );
            InitReelSet( 2, m_iBetPerLine, pSymbols_LockItGuarantee,   pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pReelProbsLockItGuarantee );
            // The stacked lock-it set has no paylines. Its crowns are paid by the tally bonus
            // instead.
            InitReelSet( 3, m_iBetPerLine, pSymbols_LockIt,            new int[0][],                          new PhantomColor[0],                pReelProbsLockIt );
        }

        /// <summary>
        /// Builds one reel set and appends it to pListReelSets. Only id 0 starts active and
        /// visible.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            bool isActive = iSetID == 0;

            HydraReelSet reelset;
            int i = 0;
            // Lock-it set: five stacked columns of three one-row sub-reels. Each sub-reel has its
            // own strip reelProbs[column + row * REELS_LED], so with REELS_LED at 5, column 2, row
            // 1 reads strip 7.
            if( iSetID == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT )
            {
                reelset = new HydraStackedReelsReelSet();

                int j = 0;
                reelset.SetNumberOfReels(5);
                for (i = 0; i < 5; i++) //Stacked Reels
                {
                    HydraStackedSlotReel theReel = new HydraStackedSlotReel(i, symbols, reelProbs[i], 3, GetRectForStackedReel(i));
                    theReel.SetNumberOfStackedReels(3);

                    for (j = 0; j < 3; j++) //Sub Reels that belong to the stacked reels
                    {
                        HydraSlotReel subReel = new HydraSlotReel(j, symbols, reelProbs[GetSubReelIDFromPosition(i, j)], 1, GetRectForStackedSubReel(i, j));
                        // Each sub-reel reports its landing through the handler for its column,
                        // which locks it if a crown lands.
                        subReel.AttachHandleReelLandedEventDelegate(this.GetHandlerFunctionForStackedReel(i));
                        subReel.bBounceDisabled = true;
                        subReel.SetDoesReelWindUpBeforeSpinning(false);

                        theReel.AttachSlotReel(j, subReel);
                    }

                    theReel.SetMappingForAttachedReels();
                    reelset.Add(theReel);

                    (reelset as HydraStackedReelsReelSet).SetReelIsStacked(i);
                }
                (reelset as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(0);
            }
            else
            {
                reelset = new HydraReelSet();
                // create 5 reels
                for (i = 0; i < 5; i++)
                {
                    HydraSlotReel reel;
                    // Free-spin reels are plain. Base and guarantee reels are LockItLinkReel,
                    // given SYMBOL_FREESPIN_LED.MAX_COUNT and GetValueForNormalLockItSymbol so
                    // they can value crowns.
                    if (iSetID == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.FREE)
                    {
                        reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetReelRect(i));
                    }
                    else
                    {
                        reel = new LockItLinkReel(i, symbols, reelProbs[i], 3, GetReelRect(i), (int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.MAX_COUNT, this.GetValueForNormalLockItSymbol);
                    }

                    reelset.Add(reel);
                }
                // Base and free sets get a scaling payline renderer with a 1.08 scale and a
                // duration of 40% of the cycle interval: 800 ms normally, 2 ms with insta-spins.
                if( iSetID != (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE )
                {
                    HydraSymbolScalingPaylineRenderer plRenderer = new HydraSymbolScalingPaylineRenderer(new HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc(GetGlobalReelframeScale),
                        null, 1.08f, (GetPaylineCycleInterval() * 0.4f), GetReelFrameMinCenter(), null, null, null, new PhantomPoint(10.0f / 2048.0f, 10.0f / 1152.0f));
                    plRenderer.SetShouldAllClonedSymbolsAnimate(true);
                    plRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());

                    reelset.AttachPaylineRenderer(plRenderer);
                }
            }

            // Both lock-it sets call RenderShadowLayer after their first symbols layer, so the
            // black box dims that layer but not what is drawn after it.
            if( iSetID == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE || iSetID == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT )
            {
                reelset.AttachRenderAfterFirstSymbolsLayerDelegate(this.RenderShadowLayer);
            }
            // Every set shares the landed handler and the payout multiplier callback.
            reelset.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
            reelset.AttachGetMultiplierForPayoutDelegate( this.GetMultiplierForPayout );
            reelset.AttachPaylineShapes(paylines);
            reelset.AttachPaylineColors(paylineColors);
            
            
            reelset.SetReelSetID(iSetID);
            reelset.SetBetPerLine(m_iBetPerLine);
            reelset.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelset.SetIsActive(isActive);
            reelset.SetIsVisible(isActive);

            reelset.SetShouldStopAnimationsWhenCyclingPaylines( true );
            reelset.SetDoBroadcastLineInfo( true );
            reelset.Init();
            pListReelSets.Add(reelset);
        }

        /// <summary>
        /// Crown value callback for LockItLinkReel. The flag is true for reel set id 2, the set
        /// built with the guarantee symbol table.
        /// </summary>
        private long GetValueForNormalLockItSymbol( int iReelSetID, int iSlotReelID )
        {
            return ( mathModel as LoteriaElDiablitoHDMathModel ).GetValueForNormalLockItSymbol( iReelSetID == 2, iSlotReelID );
        }

        /// <summary>
        /// During free spins, wins are scaled by GetFSMultiplier of the wilds landed so far this
        /// spin; in every other mode the multiplier is 1.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS )
            {
                return ( mathModel as LoteriaElDiablitoHDMathModel ).GetFSMultiplier( this.iNumWildSymbolsLanded );
            }

            return 1;
        }

        /// <summary>
        /// Maps column 0-4 and sub-row 0-2 to coord entry ARRAY_SUBREEL_REELRECTS_row + column;
        /// column 3, sub-row 1 reads RECTS_1 + 3. An out-of-range argument leaves -1, which is
        /// passed to GetRect as is.
        /// </summary>
        private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
        {
            int iTargetRect = -1;

            switch (iSubReelID)
            {
                case 0:
                    switch (iReelID)
                    {
                        case 0:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_0;
                            break;
                        case 1:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_0 + 1;
                            break;
                        case 2:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_0 + 2;
                            break;
                        case 3:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_0 + 3;
                            break;
                        case 4:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_0 + 4;
                            break;
                    }
                    break;
                case 1:
                    switch (iReelID)
                    {
                        case 0:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_1;
                            break;
                        case 1:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_1 + 1;
                            break;
                        case 2:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_1 + 2;
                            break;
                        case 3:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_1 + 3;
                            break;
                        case 4:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_1 + 4;
                            break;
                    }
                    break;
                case 2:
                    switch (iReelID)
                    {
                        case 0:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_2;
                            break;
                        case 1:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_2 + 1;
                            break;
                        case 2:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_2 + 2;
                            break;
                        case 3:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_2 + 3;
                            break;
                        case 4:
                            iTargetRect = (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_SUBREEL_REELRECTS_2 + 4;
                            break;
                    }
                    break;
            }

            return cl_LED.GetRect(iTargetRect);
        }

        /// <summary>
        /// Column rect spanning sub-row 0's top-left to sub-row 2's bottom-right.
        /// </summary>
        private PhantomRect GetRectForStackedReel(int iReelID)
        {
            PhantomPoint displayTopLeft = new PhantomPoint(this.GetRectForStackedSubReel(iReelID, 0).x,  this.GetRectForStackedSubReel(iReelID, 0).y);
            PhantomPoint displayBottomRight = new PhantomPoint(this.GetRectForStackedSubReel(iReelID, 2).x + this.GetRectForStackedSubReel(iReelID, 2).w, this.GetRectForStackedSubReel(iReelID, 2).y + this.GetRectForStackedSubReel(iReelID, 2).h);

            PhantomRect pRect = new PhantomRect(displayTopLeft.x, displayTopLeft.y, displayBottomRight.x - displayTopLeft.x, displayBottomRight.y - displayTopLeft.y );

            return pRect;
        }

        /// <summary>
        /// Anchor for the payline renderer. It spans from reel 0's x to the right edge of
        /// CLIP_REELSPACE2 and sits at reel 0's bottom edge. With x 0.2, right edge 0.8, y 0.1 and
        /// h 0.6, the zero-height rect's centre is (0.5, 0.7).
        /// </summary>
        private PhantomPoint GetReelFrameMinCenter()
        {
            PhantomRect pDisplayedRect = new PhantomRect(cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0).x,
                cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0).y,
                cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSPACE2).x + cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSPACE2).w - cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0).x,
                cl_LED.GetRect((int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0).h);
            pDisplayedRect.y += pDisplayedRect.h;
            pDisplayedRect.h = 0.0f;

            return pDisplayedRect.Center();
        }

        /// <summary>
        /// Fixed scale handed to the payline renderer as its reel-plate scale callback.
        /// </summary>
        private float GetGlobalReelframeScale()
        {
            return 1.0f;
        }

        /// <summary>
        /// Reel rects count down from CLIP_SYMBOLANIM_ZOOM0: reel n reads ZOOM0 - n. Any other id
        /// reads coord entry 0.
        /// </summary>
        private PhantomRect GetReelRect(int reelID)
        {
            int rectIndex = 0;

            switch (reelID)
            {
                case 0:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0; 
                    break;
                case 1:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0 - 1; 
                    break;
                case 2:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0 - 2;
                    break;
                case 3:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0 - 3; 
                    break;
                case 4:
                    rectIndex = (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_SYMBOLANIM_ZOOM0 - 4;
                    break;
            }

            return cl_LED.GetRect(rectIndex);
        }

        /// <summary>
        /// One paychart page per composition in the asset map, all sharing the draw rect 0, 0, 1,
        /// 1.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();

            m_pPaychartObject.SetPayglassDrawRect( new PhantomRect( 0.0f, 0.0f, 1.0f, 1.0f ) );

            for( int i = 0; i < assetmap_LED.ae_Paycharts.Length; i++ )
            {
                PhantomSprite pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( assetmap_LED.ae_Paycharts[i], new PhantomPoint( 0.5f, 0.5f ), 1 );
                m_pPaychartObject.AddPaychartPageSprite( pSprite );
            }
        }

        /// <summary>
        /// Each paychart handler only plays the click sample and does not call the base handler.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        /// <summary>
        /// Sixteen win thresholds, each paired with the count-up duration in ms at the same index.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            int[] winAmounts            = new int[]{ 0, 9, 17, 25, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500 };
            float[] countingDurations   = new float[]{ 1055, 1880, 2340, 3350, 4320, 6285, 6820, 7125, 8350, 9800, 12920, 14800, 18260, 19800, 29800, 44800 };

            // The celebration manager also supplies GetCountupDurationAccessor and the celebration
            // sample used by the pick screen and the tally.
            this.pSlotCelebrationManager = new LoteriaElDiablitoHDCelebrations( this.m_bShowAsCash );

            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations( winAmounts, countingDurations );
            this.pSlotCelebrationManager.InitBaseSamples( assetmap_LED.pSamples_Bangups, null );
            this.pSlotCelebrationManager.InitFreeSpinSamples( assetmap_LED.pSample_FSLoop, assetmap_LED.pSample_FSBangup, assetmap_LED.pSample_FSStinger );
            this.pSlotCelebrationManager.SetThreshold( 1, 20 );

            this.pSlotCelebrationManager.AddMainParticleSystem( assetmap_LED.pPart_Coins, 1 );
        }

        /// <summary>
        /// Pick hit areas from coord entries 30 for lock-it and 31 for free spins.
        /// </summary>
        public override void InitButtons()
        {
            this.pButton_Lockit = new HydraPhantomButton( cl_LED.GetRect(30), cl_LED.GetMidPoint(30), null, null, null, null);
            this.pButton_FS = new HydraPhantomButton(cl_LED.GetRect(31), cl_LED.GetMidPoint(31), null, null, null, null);
        }

        /// <summary>
        /// InitLockitBonusObjects reads reel set 0, so it needs the reel sets to exist already.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            InitLockitBonusObjects();
            this.bReelCheckedAfterStopping = new bool[5];
            for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
            {
                bReelCheckedAfterStopping[i] = false;
            }
            this.pList_OldPositionsBeforeInitialClump = new List<Cell>();
            this.pList_NewPositionsAfterInitialClump = new List<Cell>();
        }

        /// <summary>
        /// After a bet change, every crown in rows 1-3 of reel set 0 is flagged with
        /// BetLevelChanged so its decorator can react to the new bet.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            // Skips the sweep when no reel set exists yet.
            if( this.pListReelSets != null && this.pListReelSets.Size() > 0 )
            {
                HydraReelSet reelSet = this.pListReelSets.At( 0 );
                for( int reelID = 0; reelID < 5; reelID++ )
                {
                    for( int rowID = 1; rowID <= 3; rowID++ )
                    {
                        HydraSymbol symbol = reelSet.GetHydraSymbolImage( reelID, rowID );
                        if( this.IsCrownBonusSymbol( symbol.GetIndex() ) )
                        {
                            ( symbol as LockItLinkDecoratedSymbol ).BetLevelChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the lock-it engine. Cells are adjacent by Manhattan distance, and clumping moves
        /// toward the largest container, with the middle column (reel 2, every visible row) as a
        /// fallback target.
        /// </summary>
        private void InitLockitBonusObjects()
        {
            ICellAdjacencyTest adjacencyTest = new ManhattanCellAdjacencyTest();

            HydraReelSet normalReelSet = this.pListReelSets.At( 0 );

            CellContainer baseContainer = new CellContainer( null );
            for( int i = 1; i <= normalReelSet.GetNumberOfVisibleRowsForReel( 2 ); i++ )
            {
                baseContainer.AddCell( new Cell( 2, i ) );
            }

            ClumpingBehavior clumpingBehavior = new ClumpingBehaviorWithFallbacks( new ClumpTowardsLargestContainerBehavior() );
            ( clumpingBehavior as ClumpingBehaviorWithFallbacks ).AddFallbackMethod( new ClumpTowardsCellContainerBehavior( baseContainer ) );

            // Symbol ids the grid source treats as lock-it cells: the regular crown and the four
            // jackpot crowns.
            int[] valueGenerators = new int[5];
            valueGenerators[0] = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY;
            valueGenerators[1] = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT;
            valueGenerators[2] = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT;
            valueGenerators[3] = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT;
            valueGenerators[4] = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT;

            this.reelsetLockItSource = new HydraReelsetLockitGridSource( normalReelSet, valueGenerators, adjacencyTest );
            this.grid = new LockitGrid( adjacencyTest, clumpingBehavior );

            // Entry for the add-to-lockit step, with no trigger or transition delay of its own.
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.ADD_TO_LOCKIT;
            pBonusInfo.fTimeToShowTriggered = 0;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            // Per-cell rects for the rope handler, indexed [reel][sub-row] like
            // crownCreditSprites.
            PhantomRect[][] reelRects = new PhantomRect[5][];
            for( int i = 0; i < reelRects.Length; i++ )
            {
                reelRects[i] = new PhantomRect[3];
                for( int j = 0; j < reelRects[i].Length; j++ )
                {
                    reelRects[i][j] = GetRectForStackedSubReel( i, j );
                }
            }

            this.ropeAnimHandler = new LockItLinkRopeAnimationHandler( this.assetmap_LED.pTexture_LockTopBot, this.assetmap_LED.pTexture_LockSides, this.assetmap_LED.pTexture_LockCorners, this.assetmap_LED.ae_RopeLock, 5, 3, reelRects );
            this.ropeAnimHandler.AttachRopeSampleDelegates( this.GetBorderSample, this.GetLockSample, this.GetLockAllSample );
            this.lockitBonusVisuals = new LoteriaElDiablitoHDLockitVisuals( normalReelSet, this.assetmap_LED.pTexture_CrownSymbol, this.pSprite_LockIt_BGTrans, this.pSprite_LockItTransin_OutroParticle, this.assetmap_LED.pFont_CrownFont, this.ropeAnimHandler );

            // GUARANTEED_NUM_CELLS_BEFORE_FREESPINS is also the container size this class treats
            // as a main clump when it checks snapshots, music layers and tallies.
            lockitBonus = new AddToLockitBonus( this.reelsetLockItSource, grid, pBonusInfo, this, lockitBonusVisuals, (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS );

            // The lock-it bonus is notified of SPIN_ENDED through this subscriber.
            INotificationSubscriber notificationSubscriber = new LockitBonusNotificationSubscriber( this.lockitBonus, SlotEventTypes.SPIN_ENDED );
            this.lockitBonus.Subscriber = notificationSubscriber;

            this.allCellContainers = new List<CellContainer>();
            this.addedCellContainers = new List<CellContainer>();
        }

        /// <summary>
        /// Sample getters passed to the rope handler for the border, single-lock and lock-all
        /// sounds.
        /// </summary>
        private PhantomSample GetBorderSample()
        {
            return this.assetmap_LED.pSample_FXBorder;
        }

        private PhantomSample GetLockSample()
        {
            return this.assetmap_LED.pSample_FXLock;
        }

        private PhantomSample GetLockAllSample()
        {
            return this.assetmap_LED.pSample_FXLock15;
        }

        // Freespin Functions
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            // Per-spin counts start empty, so the multiplier, crown sounds and trigger lines only
            // see the spin that is about to run.
            this.iNumWildSymbolsLanded = 0;
            for( int i = 0; i < this.pList_LandedCrownPositions.Length; i++ )
            {
                this.pList_LandedCrownPositions[i].Clear();
            }

            // Each lock-it spin re-arms the column-to-column stop chain.
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                ResetReelCheckArray();
            }
            // In free spins, the previous spin's multiplier animations fade out over 200 ms and
            // stop when the fade ends.
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS )
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();

                for( int i = 0; i < this.pSprite_FSMultiplierIntro.Length; i++ )
                {
                    this.pSprite_FSMultiplierIntro[i].ClearActionsQueue();
                    this.pSprite_FSMultiplierIntro[i].QueueFadeFromCurrent( fTime, 0, 200 );
                    this.pSprite_FSMultiplierIntro[i].QueueStopAnimation( fTime + 200 );
                }

                for( int i = 0; i < this.pSprite_FSMultiplierLoop.Length; i++ )
                {
                    this.pSprite_FSMultiplierLoop[i].ClearActionsQueue();
                    this.pSprite_FSMultiplierLoop[i].QueueFadeFromCurrent( fTime, 0, 200 );
                    this.pSprite_FSMultiplierLoop[i].QueueStopAnimation( fTime + 200 );
                }
            }
        }

        /// <summary>
        /// Runs after a spin is set up. In lock-it it updates the counter and plays the spin sound;
        /// in the base game it rotates the info text.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            // A lock-it spin has been used, so the counter moves to the new remaining count.
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                ChangeGamesRemainButton( PhantomUtil.PhantomGetTimeMS() );
                this.assetmap_LED.pSample_FXSpinStart.Play();
            }

            // Every third base spin moves the info text to the previous layer, wrapping below 0 to
            // 2. Starting at 2, spins 3, 6 and 9 show layers 1, 0 and 2.
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.NONE )
            {
                this.iInfoTextSpinTracker++;
                if( this.iInfoTextSpinTracker == 3 )
                {
                    this.iInfoTextSpinTracker = 0;
                    iInfoTextIndexTracker--;
                    if( this.iInfoTextIndexTracker < 0 )
                    {
                        this.iInfoTextIndexTracker = 2;
                    }
                    for( int i = 0; i < 3; i++ )
                    {
                        if( i != this.iInfoTextIndexTracker )
                        {
                            this.pSprite_InfoText.GetAEComp().GetLayer( i ).SetDisabled( true );
                        }
                        else
                        {
                            this.pSprite_InfoText.GetAEComp().GetLayer( i ).SetDisabled( false );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Dims the lit button over 100 ms, then lights button m_iNumberOfFreeSpins - 1 over the
        /// next 100 ms. For example, with 3 spins left after button 3 was lit, button 3 shrinks to
        /// 0.8 and turns red, then button 2 grows to 1.0 and turns white.
        /// </summary>
        private void ChangeGamesRemainButton( float fTime )
        {
            float animationDuration = 100.0f;

            if( this.iPreviousGamesRemainButtonIndex >= 0 )
            {
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].QueueScale( fTime, 1.0f, 0.8f, animationDuration );
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].QueueColorShift( fTime, this.pColor_EnabledButtonColor, this.pColor_DisabledButtonColor, animationDuration );
            }
            fTime += animationDuration;

            // m_iNumberOfFreeSpins - 1 indexes the five buttons, so the count must stay between 1
            // and 5 here; with no spins left nothing lights.
            if( m_iNumberOfFreeSpins > 0 )
            {
                this.pSprite_GamesRemain_Buttons[m_iNumberOfFreeSpins - 1].QueueScale( fTime, 0.8f, 1.0f, animationDuration );
                this.pSprite_GamesRemain_Buttons[m_iNumberOfFreeSpins - 1].QueueColorShift( fTime, this.pColor_DisabledButtonColor, this.pColor_EnabledButtonColor, animationDuration );
                this.pSprite_GamesRemain_Buttons[m_iNumberOfFreeSpins - 1].QueueStartAnimation( fTime );

                // The count equals the granted total only after a reset, so the reset sound and
                // stars play over the lit button.
                if( m_iNumberOfFreeSpins == this.iNumInitialLockitSpin )
                {
                    this.assetmap_LED.pSample_FXSpinReset.Play();
                    this.pSprite_GamesRemain_Stars.SetMidPosition( this.pSprite_GamesRemain_Buttons[m_iNumberOfFreeSpins - 1].GetMidPosition() );
                    this.pSprite_GamesRemain_Stars.QueueFadeFromCurrent( fTime, 1.0f, 0.0f );
                    this.pSprite_GamesRemain_Stars.QueueStartAnimation( fTime );
                }
            }
            // Stores -1 when no spins remain, so the next call skips the dimming step.
            this.iPreviousGamesRemainButtonIndex = m_iNumberOfFreeSpins - 1;
        }

        /// <summary>
        /// Snaps the counter to the full count without animation. Buttons below
        /// iNumInitialLockitSpin - 1 are dimmed at scale 0.8, that button is lit at scale 1 with
        /// the stars over it, and buttons above it are left as they are.
        /// </summary>
        private void ResetGamesRemainingToMax()
        {
            this.iPreviousGamesRemainButtonIndex = this.iNumInitialLockitSpin - 1;

            for( int i = 0; i < this.iPreviousGamesRemainButtonIndex; i++ )
            {
                this.pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                this.pSprite_GamesRemain_Buttons[i].SetColor( this.pColor_DisabledButtonColor );
                this.pSprite_GamesRemain_Buttons[i].SetScale( 0.8f );
            }
            this.assetmap_LED.pSample_FXSpinReset.Play();
            this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].SetColor( this.pColor_EnabledButtonColor );
            this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].StartAnimation();
            this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].SetScale( 1 );
            this.pSprite_GamesRemain_Stars.SetMidPosition( this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].GetMidPosition() );
            this.pSprite_GamesRemain_Stars.StartAnimation();
            this.pSprite_GamesRemain_Stars.SetFadeLevel( 1.0f );
        }

        /// <summary>
        /// Hides the whole counter at fTime with zero-length fades. Each button's queue is cleared
        /// first so a pending light-up cannot bring it back.
        /// </summary>
        private void FadeOutGamesRemainButton( float fTime )
        {
            this.pSprite_GamesRemain.QueueFadeFromCurrent( fTime, 0, 0 );
            this.pSprite_GamesRemain_Stars.QueueFadeFromCurrent( fTime, 0, 0 );
            this.pSprite_GamesRemainingStarLoopParticle.QueueStopAnimation( fTime );
            this.pSprite_GamesRemainingStarLoopParticle.QueueFadeFromCurrent( fTime, 0, 0 );
            for( int i = 0; i < this.pSprite_GamesRemain_Buttons.Length; i++ )
            {
                this.pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                this.pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent( fTime, 0, 0 );
            }
        }

        /// <summary>
        /// In lock-it, each frame checks whether the next column may be told to stop.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();

            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                CheckToStopNextReel();
            }
        }

        /// <summary>
        /// Operator precedence makes this base || (timer running &amp;&amp; lock-it triggered), so
        /// the hit-animation wait only applies to a lock-it trigger.
        /// </summary>
        protected override bool AreAnyReelsSpinning()
        {
            return base.AreAnyReelsSpinning() || !this.pSprite_BonusHitAnimTimer.ActionsComplete() && this.ShouldDoLockIt();
        }

        /// <summary>
        /// Only in the base game are crown landing animations stopped; this override does not call
        /// the base version.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            if (GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.NONE)
            {
                HydraReelSet appropriateReelSet = GetAppropriateReelSet();
                for (int j = 1; j <= 3; j++)
                {
                    for (int reelID = 0; reelID < 5; reelID++)
                    {
                        HydraSymbol symbol = appropriateReelSet.GetHydraSymbolImage(reelID, j);
                        if (IsCrownBonusSymbol(symbol.GetIndex()))
                        {
                            (symbol as LockItLinkDecoratedSymbol).StopLandingAnimationSprite( PhantomUtil.PhantomGetTimeMS() );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Walks columns left to right, treating a column as stopped when it is done spinning or
        /// locked. A locked column passes the chain on only if the column before it is done
        /// spinning, and once that fails no later column passes it on this frame. Each passing
        /// column stops the next one once per spin.
        /// </summary>
        private void CheckToStopNextReel()
        {
            HydraReelSet pReelSet = this.GetAppropriateReelSet();
            bool bAllPreviousReelsStopped = true;
            for( int reelID = 0; reelID < pReelSet.GetNumberOfReels(); reelID++ )
            {
                if( pReelSet.IsReelDoneSpinning( reelID ) || pReelSet.GetReel( reelID ).GetIsReelLocked() )
                {
                    if( reelID > 0 )
                    {
                        if( pReelSet.GetReel( reelID ).GetIsReelLocked() && !pReelSet.IsReelDoneSpinning( ( reelID - 1 ) ) )
                        {
                            bAllPreviousReelsStopped = false;
                        }
                    }
                    if( !this.bReelCheckedAfterStopping[reelID] && bAllPreviousReelsStopped )
                    {
                        this.bReelCheckedAfterStopping[reelID] = true;
                        if( reelID < pReelSet.GetNumberOfReels() - 1 )
                        {
                            StopSpinStreakStackedReels( reelID + 1, false );
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Asks every sub-reel in the column to stop, each with a 75 ms delay.
        /// </summary>
        public void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
        {
            HydraStackedReelsReelSet theReelSet = ( this.GetAppropriateReelSet() as HydraStackedReelsReelSet );
            float timeDelay = 75.0f;

            for( int j = 0; j < ( theReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); j++ )
            {
                theReelSet.StopStackedReel( iReelID, j, timeDelay );
            }
        }

        private void ResetReelCheckArray()
        {
            for (int i = 0; i < this.bReelCheckedAfterStopping.Length; i++)
            {
                this.bReelCheckedAfterStopping[i] = false;
            }
        }

        /// <summary>
        /// Returns a handler bound to the column, because a sub-reel's landing event carries only
        /// its sub-reel id. Ids outside 0-4 give null.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            HydraSlotReel.DelegateHandleReelLandedEvent handlerFunction = null;
            switch (iReelID)
            {
                case 0:
                    handlerFunction = this.HandleReelLandedEventForFirstReel;
                    break;
                case 1:
                    handlerFunction = this.HandleReelLandedEventForSecondReel;
                    break;
                case 2:
                    handlerFunction = this.HandleReelLandedEventForThirdReel;
                    break;
                case 3:
                    handlerFunction = this.HandleReelLandedEventForFourthReel;
                    break;
                case 4:
                    handlerFunction = this.HandleReelLandedEventForFifthReel;
                    break;
            }

            return handlerFunction;
        }

        private void HandleReelLandedEventForFirstReel( int iSubReelID )
        {
            HandleReelLandedEventForStackedReels( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT, (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_0, iSubReelID );
        }

        private void HandleReelLandedEventForSecondReel( int iSubReelID )
        {
            HandleReelLandedEventForStackedReels( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT, (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_1, iSubReelID );
        }

        private void HandleReelLandedEventForThirdReel( int iSubReelID )
        {
            HandleReelLandedEventForStackedReels( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT, (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_2, iSubReelID );
        }

        private void HandleReelLandedEventForFourthReel( int iSubReelID )
        {
            HandleReelLandedEventForStackedReels( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT, (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_3, iSubReelID );
        }

        private void HandleReelLandedEventForFifthReel( int iSubReelID )
        {
            HandleReelLandedEventForStackedReels( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT, (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_4, iSubReelID );
        }

        /// <summary>
        /// Locks a sub-reel whose only visible symbol (row 1) is a crown, so CheckToStopNextReel
        /// counts it as stopped. It then makes that cell's loop sprite visible and adds a clipped
        /// background that starts animating.
        /// </summary>
        private void HandleReelLandedEventForStackedReels( int iSetID, int iReelID, int iSubReelID )
        {
            HydraStackedSlotReel theReel = pListReelSets.At( iSetID ).GetReel( iReelID ) as HydraStackedSlotReel;
            HydraSlotReel theSubReel = theReel.GetSubReel( iSubReelID );

            if( this.IsCrownBonusSymbol(theSubReel.GetSymbolImageIndex(1)) )
            {
                this.assetmap_LED.pSample_FXConnect.Play();

                theSubReel.SetReelLocked( true );
                PhantomPoint symbolRect = theSubReel.GetSymbolMidPosition( 1 );

                this.pSprites_CrownLoop[iReelID][iSubReelID].SetFadeLevel( 1 );

                PhantomSprite newCrownBackgroundSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_LED.ae_Sym_CrownBackground[0].Clone() as AnimatingAEComposition, symbolRect, 1.0f);
                newCrownBackgroundSprite.GetAEComp().CreateRelativeClipRect( this.cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSYMBOL ) );
                newCrownBackgroundSprite.StartAnimation();
                this.pList_CrownBackground.Add( newCrownBackgroundSprite );
            }
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent( reelSetID, reelID );
            HydraReelSet pReelSet = this.pListReelSets.At(reelSetID);
            HydraSlotReel pReel = pReelSet.GetReel(reelID);
            bool bLastReel = reelID == (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_4;

            // With insta-spins on the lock-it set, each of the column's three sub-reels has its
            // landed handler invoked here so crowns still lock.
            if( this.bInstaSpinsEnabled && reelSetID == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT )
            {
                for( int i = 0; i < 3; i++ )
                {
                    ( pReel as HydraStackedSlotReel ).GetSubReel( i ).handleReelLandedEvent( i );
                }
            }

            // ShouldPlayCrownHitAnimation also records this landing in pList_LandedCrownPositions,
            // so it must run before PlayBonusCrownLanding and the anticipation check read those
            // lists. When a row reaches its second crown, both crowns animate 250 ms from now;
            // later crowns in the row animate alone.
            if( ShouldPlayCrownHitAnimation( reelSetID, reelID ) )
            {
                float timeBetweenAnimationsMS = 250.0f;
                float animTimerStart = PhantomUtil.PhantomGetTimeMS() + timeBetweenAnimationsMS;

                int rowID = GetCrownSymbolRowOnReel( reelSetID, reelID );
                if( this.pList_LandedCrownPositions[rowID - 1].Size() == 2 )
                {
                    int firstLandedCrownColumn = this.pList_LandedCrownPositions[rowID - 1].At( 0 );
                    HydraSymbol pSymbol = ( pReelSet.GetHydraSymbolImage( firstLandedCrownColumn, rowID ) );
                    if( this.IsCrownBonusSymbol( pSymbol.GetIndex() ) )
                    {
                        ( pSymbol as LockItLinkDecoratedSymbol ).StartLandingAnimationSprite( animTimerStart );
                    }
                }
                HydraSymbol pReelSymbol = pReel.GetReelSymbol( rowID );
                if( this.IsCrownBonusSymbol( pReelSymbol.GetIndex() ) )
                {
                    ( pReelSymbol as LockItLinkDecoratedSymbol ).StartLandingAnimationSprite( animTimerStart );
                }
                // The timer gets a dummy action at the hit animation's end, so AreAnyReelsSpinning
                // holds the spinning state until then on a lock-it trigger.
                this.pSprite_BonusHitAnimTimer.QueueDummyAction( animTimerStart + this.assetmap_LED.ae_Sym_Anims_Crown_Hit.GetAnimationDuration(), 1.0f );
            }

            // update the number of wilds that have fallen
            int numSymbolsLeft = pReelSet.GetNumberOfSymbolsOnReel( reelID, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.VALIENTE_WILD );
            this.iNumWildSymbolsLanded += numSymbolsLeft;

            // Each reel plays one landing sound: the scatter build-up first, then the crown
            // build-up, otherwise the plain reel stop.
            if( !this.PlayBonusLanding( reelSetID, reelID ) && !this.PlayBonusCrownLanding( reelSetID, reelID ) )
            {
                this.assetmap_LED.pSample_ReelStop.Play();
            }

            // Each landing schedules the next reel's stop 150 ms later, or 1150 ms with an
            // anticipation sound when a row already holds two crowns and no skill stop is active.
            // The sample index is reelID - 1, which is at least 0 because two crowns need reels 0
            // and 1 to have landed.
            if( !bLastReel )
            {
                float nextReelTimeDelay = 150.0f;
                if( !this.m_bDoingSkillStop )
                {
                    for( int i  = 0; i < 3; i++ )
                    {
                        if( this.pList_LandedCrownPositions[i].Size() >= 2 )
                        {
                            nextReelTimeDelay += 1000.0f;
                            this.assetmap_LED.pSamples_Anticipations[reelID + 1 - 2].Play();
                            break;
                        }
                    }
                }
                pReelSet.StopReel(reelID + 1, nextReelTimeDelay);
            }
        }

        /// <summary>
        /// Plays a scatter build-up sound only along the trigger sequence: reel 1 with its scatter,
        /// reel 2 when reel 1 had one, and reel 3 when reels 1 and 2 both had theirs. Reels 1-3 use
        /// samples 0-2. Skill stops stay silent.
        /// </summary>
        private bool PlayBonusLanding( int iReelSet, int iReel )
        {
            bool bBonusLanding = false;
            if( !this.m_bDoingSkillStop )
            {
                HydraReelSet p_ReelSet = pListReelSets.At( iReelSet );
                int iNumBonusSymbols1 = 0;
                int iNumBonusSymbols2 = 0;
                int iNumBonusSymbols3 = 0;

                if( iReel >= 1 )
                {
                    iNumBonusSymbols1 = p_ReelSet.GetNumberOfSymbolsOnReel( 1, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.ESCALERA_BONUS );
                    if( iReel == 1 && iNumBonusSymbols1 > 0 )
                    {
                        bBonusLanding = true;
                    }
                }
                if( iReel >= 2 && iNumBonusSymbols1 > 0 )
                {
                    iNumBonusSymbols2 = p_ReelSet.GetNumberOfSymbolsOnReel( 2, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.GRITO_BONUS );
                    if( iReel == 2 && iNumBonusSymbols2 > 0 )
                    {
                        bBonusLanding = true;
                    }
                }
                if( iReel >= 3 && iNumBonusSymbols1 > 0 && iNumBonusSymbols2 > 0 )
                {
                    iNumBonusSymbols3 = p_ReelSet.GetNumberOfSymbolsOnReel( 3, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CUCHARAS_BONUS );
                    if( iReel == 3 && iNumBonusSymbols3 > 0 )
                    {
                        bBonusLanding = true;
                    }
                }
            }

            if( bBonusLanding )
            {
                this.assetmap_LED.pSamples_BonusTriggers[iReel - 1].Play();
            }

            return bBonusLanding;
        }

        /// <summary>
        /// Plays a crown build-up sound when this reel's crown row can still reach
        /// CONTIGUOUS_CROWNS_NEEDED, meaning reel + 1 - crowns in the row is below it. The sample
        /// index is the number of reels so far with any crown, minus one. With the constant at 3
        /// and crowns on reels 0 and 2 in row 1, reel 2 gives 1 &lt; 3 and plays sample 1.
        /// </summary>
        private bool PlayBonusCrownLanding( int iReelSet, int iReel )
        {
            if( !this.m_bDoingSkillStop )
            {
                int iCrownIndex = GetCrownSymbolRowOnReel( iReelSet, iReel );

                if( iCrownIndex > -1 )
                {
                    int iNumCrownRows = this.pList_LandedCrownPositions[iCrownIndex - 1].Size();

                    // The row list is filled only on the base reel set; elsewhere it is empty, so
                    // no crown sound plays.
                    if( iNumCrownRows > 0 && iReel + 1 - iNumCrownRows < (int)LoteriaElDiablitoHDConstants.CONTIGUOUS_CROWNS_NEEDED )
                    {
                        int iNumCrownReels = 0;
                        for( int i = 0; i <= iReel; i++ )
                        {
                            if( this.GetCrownSymbolRowOnReel( iReelSet, i ) != -1 )
                            {
                                iNumCrownReels++;
                            }
                        }
                        this.assetmap_LED.pSamples_BonusCrownTriggers[iNumCrownReels - 1].Play();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// On the base set, records this reel in its crown row's list and returns true from the
        /// row's second crown on, except on the last reel. Only one crown per reel is counted, the
        /// one GetCrownSymbolRowOnReel finds.
        /// </summary>
        private bool ShouldPlayCrownHitAnimation( int iReelSet, int iReel )
        {
            bool bAnimHit = false;
            if( iReelSet == (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN && iReel < (int)LoteriaElDiablitoHDConstants.REELS_LED )
            {
                int iCrownIndex = GetCrownSymbolRowOnReel( iReelSet, iReel );

                bool bHasCrown = iCrownIndex != -1;
                if( bHasCrown )
                {
                    this.pList_LandedCrownPositions[iCrownIndex - 1].Add( iReel );

                    int iNumCrownRows = this.pList_LandedCrownPositions[iCrownIndex - 1].Size();
                    bAnimHit = iNumCrownRows >= 2 && !( iReel == (int)LoteriaElDiablitoHDConstants.REELS_LED - 1 );
                }
            }
            return bAnimHit;
        }

        /// <summary>
        /// Returns the 1-based row of the first crown found, trying symbol ids from
        /// CROWN_REGULAR_MYSTERY up to CROWN_MINI_JACKPOT, or -1 when there is none. Every id in
        /// that range is tried, so the loop relies on the crown ids forming that range.
        /// </summary>
        private int GetCrownSymbolRowOnReel(int iReelSet, int iReel)
        {
            HydraSlotReel theReel = pListReelSets.At(iReelSet).GetReel(iReel);
            int iRowID = -1;
            for (int i = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY; i <= (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT; i++)
            {
                iRowID = theReel.GetSymbolRowOnReel(i);
                if (iRowID != -1)
                {
                    break;
                }
            }
            return iRowID;
        }

        /// <summary>
        /// START_PAYOUTS drives the free-spin multiplier display; RemoveSlotEventListeners removes
        /// the same handler.
        /// </summary>
        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);

        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);
        }

        /// <summary>
        /// In free spins, plays the intro for the current multiplier, then fades it out and starts
        /// that multiplier's loop as the intro ends. A multiplier of 3 uses sprite index 0, 4 uses
        /// index 1, and so on.
        /// </summary>
        public void HandleStartPayoutsEvent(SlotEvent se)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS )
            {
                int iMultIndex = GetMultiplierForPayout() - 3;

                this.pSprite_FSMultiplierIntro[iMultIndex].QueueFadeFromCurrent( fTime, 1, 0 );
                this.pSprite_FSMultiplierIntro[iMultIndex].QueueStartAnimation( fTime );
                fTime += this.pSprite_FSMultiplierIntro[iMultIndex].GetAEComp().GetAnimationDuration();
                this.pSprite_FSMultiplierIntro[iMultIndex].QueueFadeFromCurrent( fTime, 0, 0 );

                this.pSprite_FSMultiplierLoop[iMultIndex].QueueFadeFromCurrent( fTime, 1, 0 );
                this.pSprite_FSMultiplierLoop[iMultIndex].QueueStartAnimation( fTime );
            }
        }

        /// <summary>
        /// When free spins end, every multiplier sprite is hidden and stopped at once.
        /// </summary>
        public override void ResetFreeSpinSpecificVariables()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            for( int i = 0; i < this.pSprite_FSMultiplierIntro.Length; i++ )
            {
                this.pSprite_FSMultiplierIntro[i].ClearActionsQueue();
                this.pSprite_FSMultiplierIntro[i].QueueFadeFromCurrent( fTime, 0, 0 );
                this.pSprite_FSMultiplierIntro[i].QueueStopAnimation( fTime );
            }

            for( int i = 0; i < this.pSprite_FSMultiplierLoop.Length; i++ )
            {
                this.pSprite_FSMultiplierLoop[i].ClearActionsQueue();
                this.pSprite_FSMultiplierLoop[i].QueueFadeFromCurrent( fTime, 0, 0 );
                this.pSprite_FSMultiplierLoop[i].QueueStopAnimation( fTime );
            }
        }

        /// <summary>
        /// Decides which bonus entries follow a spin. Outside lock-it it checks scatters and crown
        /// rows; inside lock-it it queues the per-spin delay and linking, and refreshes credits
        /// when a main clump grew.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Reset every spin. Only a lock-it spin that ends with every sub-reel locked sets it,
            // and zeroing the spins makes that spin the last.
            this.bAllReelsLocked = false;
            // Handle Consolidating the clumps
            if( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK && this.AreAllReelsLocked() )
            {
                SetNumberOfFreeSpins(0);
                this.bAllReelsLocked = true;
            }

            // CellContainers
            CopyCellContainerList( this.grid.AddedCells, this.addedCellContainers );
            // Snapshots the grid after the spin. The consolidated list is replaced only when the
            // grid provides one, so otherwise the previous copy stays.
            if( this.grid.ConsolidatedCurrentAndAddedCells != null )
            {
                CopyCellContainerList( this.grid.ConsolidatedCurrentAndAddedCells, this.allCellContainers );
            }

            // Outside lock-it, scatters lead to the pick screen, or to a retrigger during free
            // spins, and a crown row then queues add-to-lockit, a credit update and the lock-it
            // round, in that order.
            if( GetCurrentBonusID() != (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                HydraReelSet appropriateReelSet = GetAppropriateReelSet();
                // Each reel counts only its own scatter type (ESCALERA on reel 1, GRITO on 2,
                // CUCHARAS on 3), and the three counts must reach 3 in total.
                int iNumBonusSymbols = appropriateReelSet.GetNumberOfSymbolsOnReel(1, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.ESCALERA_BONUS);
                iNumBonusSymbols += appropriateReelSet.GetNumberOfSymbolsOnReel(2, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.GRITO_BONUS);
                iNumBonusSymbols += appropriateReelSet.GetNumberOfSymbolsOnReel(3, (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CUCHARAS_BONUS);
                if (iNumBonusSymbols >= 3)
                {
                    if (!m_bDoingFreeSpins)
                    {
                        AddChooseBonusToQueue(theQueue);
                    }
                    else
                    {
                        AddRetriggerBonusToQueue(theQueue);
                    }
                }

                // Triggered from the base reels, so InitLinkingBonus plays the intro transition
                // and reads crowns from the main set.
                if( this.ShouldDoLockIt() )
                {
                    this.bComingFromSelection = false;
                    SetInitialNumberOfLockItSpin();
                    this.lockitBonus.AddAddToLockitBonusToQueue( theQueue, false );
                    // Marks the crowns of the winning row on the add-to-lockit entry's line.
                    SetWinningLinesForBonus( theQueue.Last(), false );
                    theQueue.Last().fTimeToShowTriggered = this.assetmap_LED.ae_Sym_Anims_Crown_Trigger.GetAnimationDuration() + 750.0f; // make the Add To Lockit Bonus wait for the animation to finish
                    this.assetmap_LED.pSample_BonusTriggered.Play();

                    AddLockItUpdateCreditsBonusToQueue( theQueue, false );
                    AddLockitBonusToQueue( theQueue, false, false );
                }
            }
            else
            {
                // Inside lock-it, each spin queues a short delay, pushed to the front, and then
                // add-to-lockit with no trigger delay.
                AddLockitDelayBonusToQueue( theQueue );
                this.lockitBonus.AddAddToLockitBonusToQueue( theQueue, false );
                theQueue.Last().fTimeToShowTriggered = 0;
                // When a new cell joins a main clump, the spins reset to the granted count (unless
                // every cell is locked) and credits are refreshed.
                if( WasNewCellAddedToMainClump() )
                {
                    if( !bAllReelsLocked )
                    {
                        SetNumberOfFreeSpins( GetNumberOfLockItSpin() );
                    }
                    AddLockItUpdateCreditsBonusToQueue( theQueue, false );
                }
            }
        }

        /// <summary>
        /// After payouts, the lock-it spin that leaves no spins queues the tally.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if ( GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK && !FreeSpinsRemain())
            {
                AddLockitTallyBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// True when any cell added this spin lies in a container of at least
        /// GUARANTEED_NUM_CELLS_BEFORE_FREESPINS cells. It reads the snapshot lists, so it reflects
        /// the last copy from the grid, and empty snapshots give false.
        /// </summary>
        private bool WasNewCellAddedToMainClump()
        {
            foreach( CellContainer newContainer in this.addedCellContainers )
            {
                foreach( CellContainer cellContainer in this.allCellContainers )
                {
                    if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS )
                    {
                        foreach( Cell pos in newContainer.Cells )
                        {
                            if (cellContainer.ContainsCell(pos))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Outside free spins, true when any row 1..REEL_CROWN_ROWS of the current reel set holds
        /// at least CONTIGUOUS_CROWNS_NEEDED crowns anywhere in the row. For example, crowns on
        /// reels 0, 2 and 4 of row 2 count as 3.
        /// </summary>
        private bool ShouldDoLockIt()
        {
            if( !m_bDoingFreeSpins )
            {
                HydraReelSet mainReelSet = this.GetAppropriateReelSet();

                for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                {
                    int crownCountInARow = 0;
                    for( int reelID = 0; reelID < (int)LoteriaElDiablitoHDConstants.REELS_LED; reelID++ )
                    {
                        if( this.IsCrownBonusSymbol( mainReelSet.GetSymbolImageIndex( reelID, rowID ) ) )
                        {
                            crownCountInARow++;
                        }
                    }
                    if( crownCountInARow >= (int)LoteriaElDiablitoHDConstants.CONTIGUOUS_CROWNS_NEEDED )
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Granted lock-it spins, read by the lock-it entry, the counter and the counter resets.
        /// </summary>
        private int GetNumberOfLockItSpin()
        {
            return this.iNumInitialLockitSpin;
        }

        private void SetInitialNumberOfLockItSpin()
        {
            // For example, with five buttons a first added container of 7 cells gives 5 spins and
            // one of 3 cells gives 3.
            if( this.WasNewCellAddedToMainClump() )
            {
                // The first added container's cell count becomes the number of lock-it spins, and
                // also the games-remaining button index plus one, so it stays between one and the
                // number of buttons.
                this.iNumInitialLockitSpin = Mathf.Clamp( this.grid.AddedCells[0].CellCount, 1, this.pSprite_GamesRemain_Buttons.Length );
            }
            else
            {
                this.iNumInitialLockitSpin = 1;
            }
        }

        /// <summary>
        /// Six free spins, pushed to the front of the queue. Their trigger line marks every scatter
        /// on the base set and is added to the current reel set's winning lines.
        /// </summary>
        private void AddFreeSpinsBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
        {
            // create bonus info for freespins
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS;
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;
            pBonusInfo.iFreeSpinCount = 6;
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS; 
            SetWinningLinesForBonus(pBonusInfo, true);
            GetAppropriateReelSet().AddWinningLine( pBonusInfo.line );

            // add it to the queue
            AddBonusToFrontOfQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// The tally waits 2000 ms after being triggered.
        /// </summary>
        private void AddLockitTallyBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_TALLY;
            pBonusInfo.fTimeToShowTriggered = 2000.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            AddBonusToQueue( pBonusInfo, theQueue );
        }

        /// <summary>
        /// The guarantee spin is pushed to the front of the queue, ahead of entries already queued.
        /// </summary>
        private void AddLockItGuaranteeSpinBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_GUARANTEE;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            AddBonusToFrontOfQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Its update step only hands the grid source back to the stacked set; it is pushed to the
        /// front.
        /// </summary>
        private void AddLockitTransInFromGuaranteeBonusToQueue( PhantomArrayList<BonusInformation> theQueue )
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_FROM_GUARANTEE;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            AddBonusToFrontOfQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Per-spin lock-it delay, pushed to the front; InitLockItDelayBonus sets how long it
        /// waits.
        /// </summary>
        private void AddLockitDelayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_DELAY;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            AddBonusToFrontOfQueue( pBonusInfo, theQueue );
        }

        /// <summary>
        /// The lock-it round is a free-spin task whose count comes from iNumInitialLockitSpin, so
        /// SetInitialNumberOfLockItSpin must run first. Its line joins reel set 0's winning lines,
        /// and the scatters are marked on it only when it was chosen on the pick screen.
        /// </summary>
        private void AddLockitBonusToQueue( PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue, bool bComingFromSelection )
        {
            // create bonus info for freespins
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK;
            pBonusInfo.m_bUsePayoutTaskQueue = true;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;                                          // controlled by Bonus Payouts Task Queue
            pBonusInfo.iFreeSpinCount = GetNumberOfLockItSpin();
            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            if( bComingFromSelection )
            {
                SetWinningLinesForBonus( pBonusInfo, true );
            }
            GetReelSet( 0 ).AddWinningLine( pBonusInfo.line );

            // add it to the queue
            if( bAddToFrontOfQueue )
            {
                AddBonusToFrontOfQueue( pBonusInfo, theQueue );
            }
            else
            {
                AddBonusToQueue( pBonusInfo, theQueue );
            }
        }

        /// <summary>
        /// Credit-update step; InitLockItUpdateCreditBonus does the work when it runs.
        /// </summary>
        private void AddLockItUpdateCreditsBonusToQueue( PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false )
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_UPDATE_CREDITS;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0;

            if( bAddToFrontOfQueue )
            {
                AddBonusToFrontOfQueue( pBonusInfo, theQueue );
            }
            else
            {
                AddBonusToQueue( pBonusInfo, theQueue );
            }
        }

        /// <summary>
        /// Retrigger entry; UpdateRetrigger adds the extra spins.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // create bonus info for retrigger
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.RETRIGGER;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0.0f;

            // add it to the queue
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Pick-screen entry, queued at the back after the scatter trigger.
        /// </summary>
        private void AddChooseBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // create bonus info for choose bonus
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)LoteriaElDiablitoHDConstants.BonusIDs.CHOOSE_BONUS;
            pBonusInfo.fTimeToShowTriggered = 0.0f;
            pBonusInfo.fTimeToTransitionOutOf = 0.0f;

            // add it to the queue
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushFront(bonusInfo);
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }

        /// <summary>
        /// Only crowns on the trigger line play their trigger animation; a null line does nothing.
        /// </summary>
        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            if( line == null )
            {
                return;
            }
            PhantomArrayList<HydraSymbol> symbolsInPayline = line.GetSymbolsInPayline();
            for( int j = 0; j < symbolsInPayline.Size(); j++ )
            {
                HydraSymbol symbol = symbolsInPayline.At(j);
                if( this.IsCrownBonusSymbol( symbol.GetIndex() ) )
                {
                    ( symbol as LockItLinkDecoratedSymbol ).StartTriggerAnimationSprite( PhantomUtil.PhantomGetTimeMS() );
                }
            }
        }

        /// <summary>
        /// Empty override, so the base class's free-spin trigger handling does not run for this
        /// game.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
        }

        // Bonus Functions
        public override void InitBonus()
        {
            base.InitBonus();

            // Dispatches by bonus id. Free spins and the lock-it round are handled by the base
            // class and the other overrides.
            int iBonusID = GetCurrentBonusID();

            if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.RETRIGGER)
            {
                InitRetrigger();
            }
            else if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.CHOOSE_BONUS)
            {
                InitChooseBonus();
            }
            else if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.ADD_TO_LOCKIT)
            {
                InitLinkingBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_TALLY )
            {
                InitLockItTallyBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_GUARANTEE )
            {
                InitLockItGuaranteeSpinBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_FROM_GUARANTEE )
            {
                InitLockItTransInFromGuanrateeBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_UPDATE_CREDITS )
            {
                InitLockItUpdateCreditBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_DELAY )
            {
                InitLockItDelayBonus();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            // Mirrors InitBonus: each bonus id has a matching update method that advances
            // iBonusSubstate.
            int iBonusID = GetCurrentBonusID();

            if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.RETRIGGER)
            {
                UpdateRetrigger();
            }
            else if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.CHOOSE_BONUS)
            {
                UpdateChooseBonus();
            }
            else if (iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.ADD_TO_LOCKIT)
            {
                UpdateLinkingBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_TALLY )
            {
                UpdateLockItTallyBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_GUARANTEE )
            {
                UpdateLockItGuaranteeSpinBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_FROM_GUARANTEE )
            {
                UpdateLockItTransInFromGuanrateeBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_UPDATE_CREDITS )
            {
                UpdateLockItUpdateCreditBonus();
            }
            else if( iBonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKIT_TRANSIN_DELAY )
            {
                UpdateLockItDelayBonus();
            }
        }

        /// <summary>
        /// Sets the wait between lock-it spins: 750 ms while spins remain and the grid is not full,
        /// otherwise none.
        /// </summary>
        private void InitLockItDelayBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if( !this.bAllReelsLocked && FreeSpinsRemain() )
            {
                fTime += 750.0f;
            }

            // With insta-spins no timer is queued.
            if( !bInstaSpinsEnabled )
            {
                this.pSprite_Timer.QueueDummyAction( fTime, 0.0f );
            }

        }

        /// <summary>
        /// Finishes once the timer's queue has completed.
        /// </summary>
        private void UpdateLockItDelayBonus()
        {
            if( this.pSprite_Timer.ActionsComplete() )
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// First step of each linking round. With an initial clump report it sets up the math
        /// pattern, crown sprites, transition, music and counter, then waits in substate 0 before
        /// switching reel sets; otherwise it only starts the engine's add-to-lockit step.
        /// </summary>
        private void InitLinkingBonus()
        {
            float timeUntilStart = PhantomUtil.PhantomGetTimeMS();
            ( this.lockitBonusVisuals as LoteriaElDiablitoHDLockitVisuals ).ComingFromSelection = this.bComingFromSelection;

            this.bDoingInitialClumping = false;
            // An initial clump report means this step starts a new lock-it round.
            if( this.grid.InitialClumpReport != null )
            {
                this.bDoingInitialClumping = true;
                SetupMathForLockit( this.grid.MainClump.Cells );

                this.CreateCrownSpritesInTheInitialClump( this.grid.InitialClumpReport );

                // From the base game, the intro particle plays, then 500 ms later the background
                // transition with its sounds, the transition sound coming 1750 ms after the
                // transition starts.
                if( !this.bComingFromSelection )
                {
                    this.pSprite_LockItTransin_IntroParticle.QueueStartAnimation( timeUntilStart );
                    timeUntilStart += 500.0f;

                    // If the transition is set to play flipped, it is flipped back before
                    // starting.
                    if( this.pSprite_LockIt_BGTrans.IsAnimationPlaybackFlipped() )
                    {
                        this.pSprite_LockIt_BGTrans.QueueFlipAnimationPlayback( timeUntilStart );
                    }
                    this.pSprite_LockIt_BGTrans.QueueFadeFromCurrent( timeUntilStart, 1, 0 );
                    this.pSprite_LockIt_BGTrans.QueueStartAnimation( timeUntilStart );
                    this.pSprite_LockIt_BGTrans.QueuePlaySound( timeUntilStart, this.assetmap_LED.pSample_FSIntro );
                    this.pSprite_LockIt_BGTrans.QueuePlaySound( timeUntilStart, this.assetmap_LED.pSample_Bell );
                    this.pSprite_LockIt_BGTrans.QueuePlaySound( timeUntilStart + 1750.0f, this.assetmap_LED.pSample_FSTransIn );

                    timeUntilStart += this.pSprite_LockIt_BGTrans.GetAEComp().GetAnimationDuration();
                }

                // Music layers start 1000 ms after the counter appears.
                this.MusicLayersStart( timeUntilStart + 1000.0f );

                // The counter appears after the transition, and its star loop starts when the
                // counter animation ends.
                this.pSprite_GamesRemain.QueueFadeFromCurrent( timeUntilStart, 1, 0 );
                this.pSprite_GamesRemain.QueueStartAnimation( timeUntilStart );
                this.pSprite_GamesRemainParticle.QueueFadeFromCurrent( timeUntilStart, 1, 0 );
                this.pSprite_GamesRemainParticle.QueueStartAnimation( timeUntilStart );

                timeUntilStart += this.pSprite_GamesRemain.GetAEComp().GetAnimationDuration();
                this.pSprite_GamesRemainingStarLoopParticle.QueueStartAnimation( timeUntilStart );
                this.pSprite_GamesRemainingStarLoopParticle.QueueFadeFromCurrent( timeUntilStart, 1, 0 );

                // Buttons below the granted count are dimmed and the one at count - 1 is lit. With
                // 3 spins, buttons 0-1 dim, button 2 lights, and buttons 3-4 are left as they are.
                this.iPreviousGamesRemainButtonIndex = this.GetNumberOfLockItSpin() - 1;
                for( int i = 0; i < this.iPreviousGamesRemainButtonIndex; i++ )
                {
                    this.pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent( timeUntilStart, 1, 0 );
                    this.pSprite_GamesRemain_Buttons[i].QueueColorShift( timeUntilStart, this.pColor_DisabledButtonColor, this.pColor_DisabledButtonColor, 0 );
                    this.pSprite_GamesRemain_Buttons[i].SetScale( 0.8f );
                }
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].QueueFadeFromCurrent( timeUntilStart, 1, 0 );
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].QueueColorShift( timeUntilStart, this.pColor_EnabledButtonColor, this.pColor_EnabledButtonColor, 0 );
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].QueueStartAnimation( timeUntilStart );
                this.pSprite_GamesRemain_Buttons[this.iPreviousGamesRemainButtonIndex].SetScale( 1 );

                ( this.lockitBonusVisuals as LoteriaElDiablitoHDLockitVisuals ).Reelset = this.pListReelSets.At( this.bComingFromSelection ? (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE : (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN );
                // The visuals reel set is chosen first, so the engine reads crowns from the set
                // they landed on.
                this.lockitBonus.InitAddToLockitBonus();

                if( !bInstaSpinsEnabled )
                {
                    this.pSprite_Timer.QueueDummyAction( timeUntilStart, 0.0f );
                }

                // Substate 0 waits for the timer before the stacked set takes over.
                this.iBonusSubstate = 0;
            }
            else
            {
                // Linking steps after the first go straight to substate 1 and only update the
                // engine.
                this.lockitBonus.InitAddToLockitBonus();
                this.iBonusSubstate = 1;
            }
        }

        /// <summary>
        /// In substate 0, keeps the engine updating through the transition. When the timer
        /// completes, it shows the crown sprites, moves crowns into the stacked set, makes that set
        /// the grid source and switches to substate 1.
        /// </summary>
        private void UpdateLinkingBonus()
        {
            if( this.iBonusSubstate == 0 )
            {
                this.lockitBonus.UpdateAddToLockitBonus();
                if( this.pSprite_Timer.ActionsComplete() )
                {
                    // Crowns become visible only once the stacked set takes over.
                    this.FadeAllCrownSprites( 1.0f );
                    this.CalibrateLockItReelset( this.bComingFromSelection );
                    this.reelsetLockItSource.LockitReelset = pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT );
                    this.iBonusSubstate = 1;
                }
            }
            else if( this.iBonusSubstate == 1 )
            {
                this.lockitBonus.UpdateAddToLockitBonus();
            }
        }

        /// <summary>
        /// All five layers loop at full volume except layer 1, which starts muted. The AudioDummy
        /// action ends state 0.
        /// </summary>
        private void MusicLayersStart( float fTime )
        {
            for( int i = 0; i < 5; i++ )
            {
                this.assetmap_LED.pSamples_MusicFeatureLayers[i].Loop();
                this.assetmap_LED.pSamples_MusicFeatureLayers[i].SetVolume( 100 );
            }
            this.assetmap_LED.pSamples_MusicFeatureLayers[1].SetVolume( 0 );
            this.iMusicLayerState = 0;

            if( !bInstaSpinsEnabled )
            {
                this.pSprite_AudioDummy.QueueDummyAction( fTime, 13000.0f );
            }
        }

        /// <summary>
        /// Updates the audio timer every frame. When state 0's wait ends, layers 2-4 get a 2000 ms
        /// fade-out and state 1 begins. From then on layers return to full volume as main-clump
        /// cells add up: 5 cells for layer 1, 7 for 2, 9 for 3 and 12 for 4, so a single 8-cell
        /// main clump raises layers 1 and 2.
        /// </summary>
        private void MusicLayersUpdate()
        {
            this.pSprite_AudioDummy.Update();
            if( this.iMusicLayerState < 0 )
            {
                return;
            }

            if( this.iMusicLayerState == 0 && this.pSprite_AudioDummy.ActionsComplete() )
            {
                this.iMusicLayerState = 1;

                for( int i = 2; i < 5; i++ )
                {
                    this.assetmap_LED.pSamples_MusicFeatureLayers[i].SetFadeOut( 2000, -1, 16 );
                }
            }

            if( this.iMusicLayerState == 1 )
            {
                int numCells = 0;
                foreach( CellContainer cellContainer in this.allCellContainers )
                {
                    if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS )
                    {
                        numCells += cellContainer.CellCount;
                    }
                }
                if( ( numCells >= 5 ) && ( this.assetmap_LED.pSamples_MusicFeatureLayers[1].GetVolume() < 100 ) )
                {
                    this.assetmap_LED.pSamples_MusicFeatureLayers[1].SetVolume( 100 );
                }
                if( ( numCells >= 7 ) && ( this.assetmap_LED.pSamples_MusicFeatureLayers[2].GetVolume() < 100 ) )
                {
                    this.assetmap_LED.pSamples_MusicFeatureLayers[2].SetVolume( 100 );
                }
                if( ( numCells >= 9 ) && ( this.assetmap_LED.pSamples_MusicFeatureLayers[3].GetVolume() < 100 ) )
                {
                    this.assetmap_LED.pSamples_MusicFeatureLayers[3].SetVolume( 100 );
                }
                if( ( numCells >= 12 ) && ( this.assetmap_LED.pSamples_MusicFeatureLayers[4].GetVolume() < 100 ) )
                {
                    this.assetmap_LED.pSamples_MusicFeatureLayers[4].SetVolume( 100 );
                }
            }
        }

        /// <summary>
        /// Every feature layer fades out over 500 ms, and the state goes back to off.
        /// </summary>
        private void MusicLayersStop( float fTime )
        {
            this.iMusicLayerState = -1;
            for( int i = 0; i < 5; i++ )
            {
                this.assetmap_LED.pSamples_MusicFeatureLayers[i].SetFadeOut( 500 );
            }
        }

        /// <summary>
        /// For each crown moved by the initial clump, reads the symbol at its old cell on the
        /// source set and builds sprites at its new cell. A regular crown copies its credit text
        /// and adds background 0; a jackpot crown clones its first animation as the column's
        /// initial banner, creates the floating banner for its type, records the type and adds
        /// background 1.
        /// </summary>
        private void CreateCrownSpritesInTheInitialClump(ClumpingReport initialClumpReport)
        {
            PhantomSprite pSprite;
            HydraSymbol pSymbol;

            // Crowns come from the guarantee set when lock-it was chosen on the pick screen,
            // otherwise from the main set.
            HydraReelSet mainReelSet = pListReelSets.At(this.bComingFromSelection ? (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE : (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            // Positions are kept so CalibrateLockItReelset can write the crowns into the stacked
            // set later.
            this.CopyCellList( initialClumpReport.NewPositions, this.pList_NewPositionsAfterInitialClump );
            this.CopyCellList( initialClumpReport.OldPositions, this.pList_OldPositionsBeforeInitialClump );
            for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
            {
                pSymbol = mainReelSet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
                int iSymbolType = pSymbol.GetIndex();

                // Cell rows are 1-based, so the sub-row is YIndex - 1.
                PhantomPoint newPosMid = this.GetRectForStackedSubReel( initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1 ).Center();
                if (iSymbolType == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY)
                {
                    PhantomSprite decorator = ( pSymbol as LockItLinkDecoratedSymbol ).GetDecoratorFontSprite();
                    this.crownCreditSprites[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText( decorator.GetText() );

                    pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_LED.ae_Sym_CrownBackground[0], newPosMid, 0);
                    pSprite.GetAEComp().CreateRelativeClipRect( this.cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSYMBOL ) );
                    this.pList_CrownBackground.Add( pSprite );
                }
                else
                {
                    PhantomArrayList<PhantomSprite> animatingSprites = ( pSymbol as LockItLinkDecoratedSymbol ).GetAECompSymbolAnimations();
                    if( animatingSprites.Size() > 0 )
                    {
                        PhantomSprite animSprite = animatingSprites.At( 0 );
                        pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( animSprite.GetAEComp().Clone() as AnimatingAEComposition, newPosMid, 0 );
                        this.pSprites_CrownBannerInitial[initialClumpReport.NewPositions[i].XIndex] = pSprite;
                        // The banner index is the jackpot id minus CROWN_GRAND_JACKPOT, so grand
                        // uses 0 and the others follow in id order.
                        this.pSprite_CrownBannerFloating[initialClumpReport.NewPositions[i].XIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite( this.assetmap_LED.ae_JackpotBannersIdling[iSymbolType - (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT], this.cl_LED.GetMidPoint( (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_CROWNSYMBOL_RECTS_0 ), 0 );
                        this.accumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = iSymbolType;

                        pSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetmap_LED.ae_Sym_CrownBackground[1], newPosMid, 0);
                        pSprite.GetAEComp().CreateRelativeClipRect( this.cl_LED.GetRect( (int)LoteriaElDiablitoHDConstants.COORD_LED.CLIP_REELSYMBOL ) );
                        this.pList_CrownBackground.Add( pSprite );
                    }
                }
            }
        }

        /// <summary>
        /// Sets every crown background, each newly added cell's loop and credit label, and each
        /// initial banner to the given fade. Backgrounds animate only at fade 1 and stop at any
        /// other value.
        /// </summary>
        private void FadeAllCrownSprites(float fade)
        {
            foreach (PhantomSprite crownBackground in this.pList_CrownBackground)
            {
                crownBackground.SetFadeLevel( fade );
                if( fade == 1 )
                {
                    crownBackground.StartAnimation();
                }
                else
                {
                    crownBackground.StopAnimation();
                }
            }

            foreach (CellContainer newCellContainer in this.addedCellContainers)
            {
                foreach (Cell newCell in newCellContainer.Cells)
                {
                    this.pSprites_CrownLoop[newCell.XIndex][newCell.YIndex - 1].SetFadeLevel( fade );
                    this.crownCreditSprites[newCell.XIndex][newCell.YIndex - 1].SetFadeLevel( fade );
                }
            }

            foreach (PhantomSprite banner in this.pSprites_CrownBannerInitial)
            {
                if( banner != null )
                {
                    banner.SetFadeLevel( fade );
                }
            }
        }

        /// <summary>
        /// Returns crown visuals to their pre-bonus state: backgrounds dropped, loops hidden,
        /// stopped and rewound, labels emptied at scale 1, banners nulled and jackpot types set to
        /// -1.
        /// </summary>
        private void ClearCrownSprites()
        {
            this.pList_CrownBackground.Clear();
            this.pSprites_FirstEnabledCrownLoopSprite = null;

            for( int i = 0; i < this.pSprites_CrownLoop.Length; i++ )
            {
                for( int j = 0; j < this.pSprites_CrownLoop[i].Length; j++ )
                {
                    this.pSprites_CrownLoop[i][j].SetFadeLevel( 0 );
                    this.pSprites_CrownLoop[i][j].StopAnimation();
                    this.pSprites_CrownLoop[i][j].GetAEComp().SetStartFrame( 0 );
                    this.pSprites_CrownLoop[i][j].GetAEComp().SetCurrentFrame( 0 );
                }
            }

            for (int i = 0; i < this.crownCreditSprites.Length; i++)
            {
                for (int j = 0; j < this.crownCreditSprites[i].Length; j++)
                {
                    this.crownCreditSprites[i][j].SetFadeLevel( 0 );
                    this.crownCreditSprites[i][j].SetText( string.Empty );
                    this.crownCreditSprites[i][j].SetScale( 1 );
                }
            }

            for( int i = 0; i < this.pSprites_CrownBannerInitial.Length; i++ )
            {
                this.pSprites_CrownBannerInitial[i] = null;
            }

            for( int i = 0; i < this.pSprite_CrownBannerFloating.Length; i++ )
            {
                this.pSprite_CrownBannerFloating[i] = null;
            }

            for( int i = 0; i < this.accumulatedJackpotTypes.Length; i++ )
            {
                this.accumulatedJackpotTypes[i] = -1;
            }
        }

        /// <summary>
        /// Animates credit changes on the stacked set. On the initial clump it introduces the
        /// crowns; on later spins it raises every main-clump crown by one bet, but only when a new
        /// cell joined a main clump.
        /// </summary>
        private void InitLockItUpdateCreditBonus()
        {
            float fTime          = PhantomUtil.PhantomGetTimeMS();
            float fTimeStart     = fTime;
            HydraReelSet mainReelSet = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
            bool bPartOfTheClump = false;

            // Initial clump: every added cell's loop starts now. Each jackpot crown also starts
            // its banner, flies the ghost to the banner point for about 333 ms, then shows its
            // floating banner and a label of 1 × total bet, with 500 ms between jackpots.
            if (this.bDoingInitialClumping)
            {
                foreach (CellContainer newCellContainer in this.addedCellContainers)
                {
                    foreach (Cell newCell in newCellContainer.Cells)
                    {
                        if( this.pSprites_FirstEnabledCrownLoopSprite == null )
                        {
                            this.pSprites_FirstEnabledCrownLoopSprite = this.pSprites_CrownLoop[newCell.XIndex][newCell.YIndex - 1];
                        }

                        this.pSprites_CrownLoop[newCell.XIndex][newCell.YIndex - 1].QueueStartAnimation(fTime);
                        LockItLinkDecoratedSymbol crownSymbol = mainReelSet.GetHydraSymbolImage( newCell.XIndex, newCell.YIndex ) as LockItLinkDecoratedSymbol;
                        if( IsJackpotCrownSymbol( crownSymbol.GetIndex() ) )
                        {
                            this.pSprites_CrownBannerInitial[newCell.XIndex].QueueStartAnimation( fTimeStart );
                            fTimeStart += this.MoveCrownSymbolGhost( fTimeStart, crownSymbol.GetMidPosition(), this.cl_LED.GetMidPoint( (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_CROWNSYMBOL_RECTS_0 ) );
                            this.pSprite_CrownBannerFloating[newCell.XIndex].QueueFadeFromCurrent( fTimeStart, 1, 0 );
                            this.pSprite_CrownBannerFloating[newCell.XIndex].QueueStartAnimation( fTimeStart );

                            // BaseCreditValue counts multiples of the total bet; jackpot crowns
                            // start at 1.
                            crownSymbol.BaseCreditValue = 1;
                            this.crownCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueFadeFromCurrent( fTimeStart, 1, 0 );
                            this.crownCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueScale( fTimeStart, 0, 1, 100 );
                            this.crownCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueChangeText( fTimeStart, HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * GetTotalBetAmount(true), true, m_iBetPerLine >= 100, false, 1 ));
                            fTimeStart += 500.0f;
                        }
                    }
                }
            }
            else
            {
                // Later spins start any loop that is not running at the first loop's current
                // frame, keeping all crowns in step.
                int iStartFrame = 0;
                if( this.pSprites_FirstEnabledCrownLoopSprite != null )
                {
                    iStartFrame = this.pSprites_FirstEnabledCrownLoopSprite.GetAEComp().GetCurrentFrame();
                }

                // Do the creds loop separately.
                foreach (CellContainer newCellContainer in this.addedCellContainers)
                {
                    foreach( CellContainer cellContainer in this.allCellContainers )
                    {
                        if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS )
                        {
                            foreach (Cell newCell in newCellContainer.Cells)
                            {
                                if (cellContainer.ContainsCell(newCell))
                                {
                                    bPartOfTheClump = true;
                                    break;
                                }
                            }
                        }
                        if( bPartOfTheClump )
                        {
                            break;
                        }
                    }
                    if( bPartOfTheClump )
                    {
                        break;
                    }
                }
                    
                // When a new cell joined a main clump, every crown in a main clump gains one bet,
                // scaling out and back in with a count sound, 350 ms apart. For example, a crown
                // at 2 × a 50-penny bet becomes 3 × 50 = 150 pennies. If the whole grid is crowns,
                // values are left for the tally's all-crowns bonus.
                if( bPartOfTheClump )
                {                        
                    // With every cell locked no spins remain, so the counter is hidden.
                    if( this.bAllReelsLocked )
                    {
                        this.FadeOutGamesRemainButton( fTimeStart );
                    }

                    for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                    {
                        for( int reelID = (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
                        {
                            foreach( CellContainer cellContainer in this.allCellContainers )
                            {
                                if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS && cellContainer.ContainsCell( new Cell( reelID, rowID ) ) )
                                {
                                    // Start the animation
                                    if( !pSprites_CrownLoop[reelID][rowID - 1].GetAEComp().IsAnimating() )
                                    {
                                        this.pSprites_CrownLoop[reelID][rowID - 1].GetAEComp().SetStartFrame( iStartFrame );
                                        this.pSprites_CrownLoop[reelID][rowID - 1].QueueStartAnimation( fTime );
                                    }
                                    // Update the Credit Amount
                                    LockItLinkDecoratedSymbol crownSymbol = mainReelSet.GetHydraSymbolImage( reelID, rowID ) as LockItLinkDecoratedSymbol;
                                    if (!AllCrowns())
                                    {
                                        crownSymbol.BaseCreditValue += 1;
                                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTimeStart, 1, 0, 100 );
                                        this.crownCreditSprites[reelID][rowID - 1].QueueFadeFromCurrent( fTimeStart, 1, 0 );
                                        this.crownCreditSprites[reelID][rowID - 1].QueueChangeText( fTimeStart + 100.0f, HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true), true, this.m_iBetPerLine >= 100, false, 1 ) );
                                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTimeStart + 100.0f, 0, 1, 100 );
                                        this.crownCreditSprites[reelID][rowID - 1].QueuePlaySound( fTimeStart + 100.0f, this.assetmap_LED.pSample_FXCount );
                                        fTimeStart += 350.0f;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if( !bInstaSpinsEnabled )
            {
                pSprite_Timer.QueueDummyAction( fTimeStart, 0.0f );      // add a min bonus length (this way it will have reached its final calc)
            }

            this.iBonusSubstate = 0;
        }

        /// <summary>
        /// Substate 0 waits for the timer or a click. A click clears the timer and jumps every
        /// main-clump crown to its end state: loop running from the first loop's frame and label
        /// fully shown at its current credit. Outside the initial clump, and unless every cell is
        /// locked, the counter then returns to full, instantly on a click and animated otherwise.
        /// Substate 1 waits 750 ms more before finishing.
        /// </summary>
        private void UpdateLockItUpdateCreditBonus()
        {
            bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();
            if ( this.iBonusSubstate == 0 && ( this.pSprite_Timer.ActionsComplete() || bMouseButtonDown))
            {
                if ( bMouseButtonDown )
                {
                    // Cleanup any remaining sprites (in case the mouse was clicked before everything was done updating
                    this.pSprite_Timer.ClearActionsQueue();

                    // Credit values were already raised in the init step, so the snap only has to
                    // redraw them.
                    int firstCrownFrame = 0;
                    HydraReelSet mainReelSet = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
                    if( this.pSprites_FirstEnabledCrownLoopSprite != null )
                    {
                        firstCrownFrame = this.pSprites_FirstEnabledCrownLoopSprite.GetAEComp().GetCurrentFrame();
                    }

                    for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                    {
                        for( int reelID = (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
                        {
                            foreach( CellContainer cellContainer in this.allCellContainers )
                            {
                                if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS && cellContainer.ContainsCell( new Cell( reelID, rowID ) ) )
                                {
                                    this.pSprites_CrownLoop[reelID][rowID - 1].ClearActionsQueue();
                                    if( !pSprites_CrownLoop[reelID][rowID - 1].GetAEComp().IsAnimating() )
                                    {
                                        this.pSprites_CrownLoop[reelID][rowID - 1].GetAEComp().SetStartFrame( firstCrownFrame );
                                        this.pSprites_CrownLoop[reelID][rowID - 1].StartAnimation();
                                    }
                                    LockItLinkDecoratedSymbol crownSymbol = mainReelSet.GetHydraSymbolImage( reelID, rowID ) as LockItLinkDecoratedSymbol;
                                    this.crownCreditSprites[reelID][rowID - 1].ClearActionsQueue();
                                    this.crownCreditSprites[reelID][rowID - 1].SetFadeLevel( 1 );
                                    this.crownCreditSprites[reelID][rowID - 1].SetScale( 1 );
                                    this.crownCreditSprites[reelID][rowID - 1].SetText( HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true), true, this.m_iBetPerLine >= 100, false, 1 ) );
                                }
                            }
                        }
                    }
                }
                
                // If we're in lockit, then things don't need to update the buttton
                if( !this.bAllReelsLocked && !this.bDoingInitialClumping )
                {
                    if( bMouseButtonDown )
                    {
                        this.ResetGamesRemainingToMax();
                    }
                    else
                    {
                        this.ChangeGamesRemainButton(PhantomUtil.PhantomGetTimeMS());
                    }
                }

                if( !bInstaSpinsEnabled )
                {
                    pSprite_Timer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS() + 750.0f, 0.0f );      // add a min bonus length (this way it will have reached its final calc)
                }

                this.iBonusSubstate = 1;
            }
            else if( this.iBonusSubstate == 1 && this.pSprite_Timer.ActionsComplete() )
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Switches to the guarantee reel set, makes it the grid source and spins it once.
        /// </summary>
        private void InitLockItGuaranteeSpinBonus()
        {
            this.CalibrateLockItGuaranteeReelset();
            this.reelsetLockItSource.LockitReelset = pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE );
            SpinActiveReels();
            this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.LOCKIT_SUBSTATE_SPIN_REEL;
        }

        /// <summary>
        /// After the guarantee reels stop and a 500 ms wait, stops the pick music, lets the engine
        /// find crowns, snapshots the grid and sets the spin count. The lock-it round, transition
        /// and credit update are each pushed to the front, so they run as credit update,
        /// transition, then lock-it round, and the entry First() returns gets no trigger delay.
        /// </summary>
        private void UpdateLockItGuaranteeSpinBonus()
        {
            if( this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.LOCKIT_SUBSTATE_SPIN_REEL && GetAppropriateReelSet().AllReelsAreDoneSpinning() )
            {
                //Small delay prior to updating the bonus
                if( !bInstaSpinsEnabled )
                {
                    this.pSprite_Timer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS() + 500.0f, 0.0f );
                }
                this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.LOCKIT_SUBSTATE_UPDATE_CREDITS;
            }
            else if( this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.LOCKIT_SUBSTATE_UPDATE_CREDITS && this.pSprite_Timer.ActionsComplete())
            {
                // The pick music keeps looping through the guarantee spin until here.
                this.assetmap_LED.pSample_PickLoop.Stop();
                this.lockitBonus.CheckForAndAddNewLockitCells();

                CopyCellContainerList( this.grid.AddedCells, this.addedCellContainers );
                if( this.grid.ConsolidatedCurrentAndAddedCells != null )
                {
                    CopyCellContainerList( this.grid.ConsolidatedCurrentAndAddedCells, this.allCellContainers );
                }

                this.SetInitialNumberOfLockItSpin();
                this.AddLockitBonusToQueue( this.m_BonusQueue, true, true );
                this.AddLockitTransInFromGuaranteeBonusToQueue( this.m_BonusQueue );
                this.AddLockItUpdateCreditsBonusToQueue( this.m_BonusQueue, true );
                this.lockitBonus.AddAddToLockitBonusToQueue( this.m_BonusQueue, true );
                this.m_BonusQueue.First().fTimeToShowTriggered = 0.0f;

                // The small tally appears here, because CalibrateLockItReelset skips it when
                // coming from the guarantee spin.
                this.pSprite_SmallTally.SetFadeLevel( 1 );
                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Nothing to set up; the update step does its work in one frame.
        /// </summary>
        private void InitLockItTransInFromGuanrateeBonus()
        {
        }

        /// <summary>
        /// Hands the grid source back to the stacked set after the guarantee phase, then finishes.
        /// </summary>
        private void UpdateLockItTransInFromGuanrateeBonus()
        {
            this.reelsetLockItSource.LockitReelset = pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT );
            CheckPayoutStatus();
        }

        /// <summary>
        /// Passes the initial clump's cell positions to the math model as its current pattern, then
        /// resets reel probabilities.
        /// </summary>
        private void SetupMathForLockit(List<Cell> initialClump)
        {
            List<SlotSymbolPosition> pSlotPositions = new List<SlotSymbolPosition>();
            foreach (Cell c in initialClump)
            {
                pSlotPositions.Add(new SlotSymbolPosition(c.XIndex, c.YIndex));
            }
            ( mathModel as LoteriaElDiablitoHDMathModel ).SetCurrentPatternIndex( pSlotPositions );
            mathModel.ResetReelProbs(true);
        }

        /// <summary>
        /// True only when every cell of the stacked set, rows 1..REEL_CROWN_ROWS on every column,
        /// shows a crown. The inner break only skips the rest of that column.
        /// </summary>
        private bool AllCrowns()
        {
            HydraReelSet mainReelSet = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
            bool bAllCrowns = true;

            for( int reelID = 0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
            {
                for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                {
                    if( !this.IsCrownBonusSymbol( mainReelSet.GetSymbolImageIndex( reelID, rowID ) ) )
                    {
                        bAllCrowns = false;
                        break;
                    }
                }
            }
            return bAllCrowns;
        }

        /// <summary>
        /// Stops the music layers. If the whole grid is crowns, every crown gains three bets, one
        /// per step at 0, 1000 and 2000 ms with its own count sound, so a crown at 2 × bet ends at
        /// 5 × bet. The tally intro then plays, and the first substate waits 1500 ms more.
        /// </summary>
        private void InitLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet mainReelSet = this.pListReelSets.At(3);

            this.MusicLayersStop( fTime );

            bool bAllCrowns = this.AllCrowns();

            if( bAllCrowns )
            {
                this.pSprite_Crowns_EndlessStars_Particle.QueueFadeFromCurrent( fTime, 1, 0 );
                this.pSprite_Crowns_EndlessStars_Particle.QueueStartAnimation( fTime );
                for( int reelID = 0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
                {
                    for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                    {
                        LockItLinkDecoratedSymbol crownSymbol = mainReelSet.GetHydraSymbolImage( reelID, rowID ) as LockItLinkDecoratedSymbol;
                        crownSymbol.BaseCreditValue++;
                        this.crownCreditSprites[reelID][rowID - 1].QueueFadeFromCurrent( fTime, 1, 0 );
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime, 1, 0, 100 );
                        this.crownCreditSprites[reelID][rowID - 1].QueueChangeText( fTime + 100.0f, HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true), true, this.m_iBetPerLine >= 100, false, 1 ) );
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 100.0f, 0, 1, 100 );
                        this.pSprite_AudioDummy.QueuePlaySound( fTime + 100.0f, this.assetmap_LED.pSample_FXCount15A );

                        crownSymbol.BaseCreditValue++;
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 1000.0f, 1, 0, 100 );
                        this.crownCreditSprites[reelID][rowID - 1].QueueChangeText( fTime + 1100.0f, HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true), true, this.m_iBetPerLine >= 100, false, 1 ) );
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 1100.0f, 0, 1, 100 );
                        this.pSprite_AudioDummy.QueuePlaySound( fTime + 1100.0f, this.assetmap_LED.pSample_FXCount15B );

                        crownSymbol.BaseCreditValue++;
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 2000.0f, 1, 0, 100 );
                        this.crownCreditSprites[reelID][rowID - 1].QueueChangeText( fTime + 2100.0f, HydraUtil.GetMoneyStringFromPennies( crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true), true, this.m_iBetPerLine >= 100, false, 1 ) );
                        this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 2100.0f, 0, 1, 100 );
                        this.pSprite_AudioDummy.QueuePlaySound( fTime + 2100.0f, this.assetmap_LED.pSample_FXCount15C );
                    }
                }
                fTime += 2000.0f;
            }

            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSample_TallyIntro );
            fTime += 1500.0f;

            if( !bInstaSpinsEnabled )
            {
                this.pSprite_Timer.QueueDummyAction( fTime, 1.0f );      // add a min bonus length (this way it will have reached its final calc)
            }
            this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_SWITCH_SMALL;
        }

        /// <summary>
        /// Tally state machine: collect crowns and jackpots into the free-spin win, hand over to
        /// the big tally, count up while broadcasting the payout, then tear down all lock-it
        /// presentation.
        /// </summary>
        private void UpdateLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Row by row, each main-clump crown adds BaseCreditValue × total bet to the free-spin
            // win, plays a numbered count sound and a random whoosh, flies the ghost and updates
            // the small tally. Steps are about 833 ms apart: the 333 ms flight plus 500 ms.
            if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_SWITCH_SMALL && this.pSprite_Timer.ActionsComplete())
            {
                HydraReelSet mainReelSet = this.pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT );

                this.pSprite_SmallTallyFont.QueueFadeFromCurrent(fTime, 1, 0);
                this.pSprite_SmallTallyGhost.QueueFadeFromCurrent(fTime, 1, 0);
                
                this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSample_TallyDrumLoop, true );
                int tallyCounter = 0;
                for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                {
                    for( int reelID = 0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
                    {
                        foreach( CellContainer cellContainer in this.allCellContainers )
                        {
                            if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS && cellContainer.ContainsCell( new Cell( reelID, rowID ) ) )
                            {
                                LockItLinkDecoratedSymbol crownSymbol = mainReelSet.GetHydraSymbolImage( reelID, rowID ) as LockItLinkDecoratedSymbol;
                                this.m_i64FreeSpinWinAmount += crownSymbol.BaseCreditValue * this.GetTotalBetAmount(true);

                                // One count sample per collected crown in order, so
                                // pSamples_TallyCount needs as many entries as there are crowns.
                                this.crownCreditSprites[reelID][rowID - 1].QueuePlaySound( fTime + 100.0f, this.assetmap_LED.pSamples_TallyCount[tallyCounter++] );
                                // Random.Range with int bounds excludes the upper one, so one of
                                // four whoosh samples, 0-3, plays.
                                this.crownCreditSprites[reelID][rowID - 1].QueuePlaySound( fTime + 175.0f, this.assetmap_LED.pSamples_TallyWhoosh[UnityEngine.Random.Range( 0, 4 )] );
                                this.crownCreditSprites[reelID][rowID - 1].QueueScale( fTime + 100.0f, 1, 0, 300 );

                                fTime += this.MoveCrownSymbolGhost( fTime, crownSymbol.GetMidPosition(), this.cl_LED.GetMidPoint( (int)LoteriaElDiablitoHDConstants.COORD_LED.ARRAY_CROWNSYMBOL_RECTS_0 ) );
                                this.pSprite_SmallTallyFont.QueueChangeText( fTime, HydraUtil.GetMoneyStringFromPennies( this.m_i64FreeSpinWinAmount, true, this.m_iBetPerLine >= 100, false, 1 ) );
                                this.pSprite_SmallTallyGhost.QueueStartAnimation( fTime );

                                this.crownCreditSprites[reelID][rowID - 1].QueueFadeFromCurrent( fTime, 0, 0 );
                                this.crownCreditSprites[reelID][rowID - 1].QueueChangeText( fTime, string.Empty );

                                fTime += 500.0f;
                                // Stops at the first matching container, so a cell is counted once
                                // even if several containers hold it.
                                break;
                            }
                        }
                    }
                }

                // Each recorded jackpot then adds its gold value times the total bet, 500 ms
                // apart, with its floating banner hidden.
                for( int i = 0; i < this.accumulatedJackpotTypes.Length; i++ )
                {
                    if( this.IsJackpotCrownSymbol(this.accumulatedJackpotTypes[i]) )
                    {
                        this.pSprite_CrownBannerFloating[i].QueueFadeFromCurrent( fTime, 0, 0 );
                        this.m_i64FreeSpinWinAmount += ( mathModel as LoteriaElDiablitoHDMathModel ).GetValueForGoldLockItSymbol( this.accumulatedJackpotTypes[i] ) * GetTotalBetAmount(true);
                        this.pSprite_SmallTallyFont.QueueChangeText( fTime, HydraUtil.GetMoneyStringFromPennies( this.m_i64FreeSpinWinAmount, true, this.m_iBetPerLine >= 100, false, 1 ) );
                        this.pSprite_SmallTallyGhost.QueueStartAnimation( fTime );
                        fTime += 500.0f;
                    }
                }

                if( !bInstaSpinsEnabled )
                {
                    this.pSprite_Timer.QueueDummyAction( fTime, 1.0f );
                }
                this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_LARGE_WAIT;
            }
            else if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_LARGE_WAIT)
            {
                // When the collection finishes, or a click interrupts it, every sprite is snapped
                // to its end state; the win was already summed in the previous substate.
                bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();

                if ( this.pSprite_Timer.ActionsComplete() || bMouseButtonDown)
                {
                    if ( bMouseButtonDown )
                    {
                        // Cleanup any remaining sprites (in case the mouse was clicked before everything was done updating
                        HydraReelSet mainReelSet = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
                        this.pSprite_CrownSymbolGhost.ClearActionsQueue();
                        this.pSprite_CrownSymbolGhost.SetFadeLevel( 0 );
                        this.pSprite_SmallTallyFont.ClearActionsQueue();
                        this.pSprite_SmallTallyFont.SetFadeLevel( 1 );
                        this.pSprite_SmallTallyGhost.ClearActionsQueue();
                        this.pSprite_SmallTallyGhost.SetFadeLevel( 0 );
                        for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                        {
                            for( int reelID = 0; reelID < mainReelSet.GetNumberOfReels(); reelID++ )
                            {
                                foreach( CellContainer cellContainer in this.allCellContainers )
                                {
                                    if( cellContainer.CellCount >= (int)LoteriaElDiablitoHDConstants.GUARANTEED_NUM_CELLS_BEFORE_FREESPINS && cellContainer.ContainsCell( new Cell( reelID, rowID ) ) )
                                    {
                                        this.crownCreditSprites[reelID][rowID - 1].ClearActionsQueue();
                                        this.crownCreditSprites[reelID][rowID - 1].SetText( string.Empty );
                                        this.crownCreditSprites[reelID][rowID - 1].SetScale( 0 );
                                        this.crownCreditSprites[reelID][rowID - 1].SetFadeLevel( 0 );
                                        break;
                                    }
                                }
                            }
                        }

                        for (int i = 0; i < this.accumulatedJackpotTypes.Length; i++)
                        {
                            if( this.IsJackpotCrownSymbol(this.accumulatedJackpotTypes[i]) )
                            {
                                this.pSprite_CrownBannerFloating[i].ClearActionsQueue();
                                this.pSprite_CrownBannerFloating[i].SetFadeLevel( 0 );
                            }
                        }

                        this.pSprite_SmallTallyFont.ClearActionsQueue();
                        this.pSprite_SmallTallyFont.SetText( HydraUtil.GetMoneyStringFromPennies( this.m_i64FreeSpinWinAmount, true, this.m_iBetPerLine >= 100, false, 1 ) );
                        this.pSprite_Timer.ClearActionsQueue();
                    }

                    // Trigger a small delay, fade out the tally font, put on the tally gin popping animation, fade the rest of the stuff
                    this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSample_TallyOutro );
                    // Outro sound, then 1500 ms later the small tally gives way to the transition,
                    // and when that ends the big tally appears.
                    this.pSprite_AudioDummy.QueueStopSound( fTime, this.assetmap_LED.pSample_TallyDrumLoop );
                    fTime += 1500.0f;
                    this.pSprite_SmallTallyFont.QueueFadeFromCurrent( fTime, 0, 0 );
                    this.pSprite_SmallTallyFont.QueueChangeText( fTime, string.Empty );
                    this.pSprite_SmallTally.QueueFadeFromCurrent( fTime, 0, 0 );
                    this.pSprite_SmallTallyGhost.QueueFadeFromCurrent( fTime, 0, 0 );

                    this.pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent( fTime, 1, 0 );
                    this.pSprite_SmallToBigTallyTrans.QueueStartAnimation( fTime );
                    fTime += this.pSprite_SmallToBigTallyTrans.GetAEComp().GetAnimationDuration();
                    this.pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent( fTime, 0, 0 );

                    this.pSprite_BigTallyLoop.QueueFadeFromCurrent( fTime, 1, 0 );
                    this.pSprite_BigTallyLoop.QueueStartAnimation( fTime );
                    this.pSprite_BigTallyFont.QueueFadeFromCurrent( fTime, 1, 0 );

                    // The count-up runs from the big tally's appearance for the celebration
                    // manager's duration for the total win.
                    this.tallyCountupStartTime = fTime;
                    this.tallyCountupDuration = ( this.pSlotCelebrationManager as LoteriaElDiablitoHDCelebrations ).GetCountupDurationAccessor( this.m_i64FreeSpinWinAmount );

                    if( !bInstaSpinsEnabled )
                    {
                        this.pSprite_Timer.QueueDummyAction( fTime, 1.0f );
                    }
                    this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_STARTUP;
                }
            }
            else if( this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_STARTUP && this.pSprite_Timer.ActionsComplete() )
            {
                // Timer for the whole count-up, then the total lock-it win is broadcast as
                // START_PAYOUTS.
                if( !bInstaSpinsEnabled )
                {
                    this.pSprite_Timer.QueueDummyAction( fTime + this.tallyCountupDuration, 1.0f );
                }
                SlotEventDispatcher.Broadcast
                    (
                    new SlotEventStartPayouts
                        (
                        this.m_i64FreeSpinWinAmount,
                        this.GetTotalBetAmount(true),
                        m_eCurrentDenomination,
                        this.bDreamWorld,
                        this.m_bDoingFreeSpins,
                        this.PaidForSpin()
                        )
                );
                this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_DO;
            }
            else if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_DO)
            {
                // Counts up each frame. A click or the timer's end shows the full win, stops
                // celebrations and waits 750 ms.
                this.CountupTallyFont();
                bool bMouseButtonDown = PhantomUtil.IsMouseButtonDown();
                if ( bMouseButtonDown || this.pSprite_Timer.ActionsComplete() )
                {
                    this.SetTallyFont( this.m_i64FreeSpinWinAmount );
                    this.pSlotCelebrationManager.StopCelebrations();

                    this.pSprite_Timer.ClearActionsQueue();
                    
                    if( !bInstaSpinsEnabled )
                    {
                        this.pSprite_Timer.QueueDummyAction( PhantomUtil.PhantomGetTimeMS() + 750.0f, 0.0f );
                    }

                    this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_STOPPED;
                }
            }
            else if( this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.TALLY_SUBSTATE_COUNTUP_STOPPED && this.pSprite_Timer.ActionsComplete() )
            {
                // Tear-down: hides the tally sprites, restores the base art, hides lock-it art and
                // the stacked set, resets the ropes and the engine, hides the counter and clears
                // crown sprites before finishing.
                this.pSprite_BigTallyLoop.QueueFadeFromCurrent( fTime, 0, 0 );
                this.pSprite_BigTallyLoop.QueueStopAnimation( fTime );

                this.pSprite_BigTallyFont.QueueFadeFromCurrent( fTime, 0, 0 );
                this.pSprite_BigTallyFont.QueueChangeText( fTime, string.Empty );

                this.pSprite_Crowns_EndlessStars_Particle.QueueStopAnimation( fTime );
                this.pSprite_Crowns_EndlessStars_Particle.QueueFadeFromCurrent( fTime, 0, 0 );


                this.pSprite_BGReelFrame.SetFadeLevel( 1 );
                this.pSprite_BGReelFrame_Sparkle.SetFadeLevel( 1 );
                this.pSprite_InfoText.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGFire.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGFire.StartAnimation();
                this.pSprite_Bkg_Anims_BGRays.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGRays.StartAnimation();

                this.pSprite_LockItReelFrame.SetFadeLevel( 0 );
                this.pSprite_BlackBox.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_LockIt.SetFadeLevel( 0 );
                
                this.pSprite_SmallTally.SetFadeLevel( 0 );
                this.pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT ).SetIsVisible( false );
                this.pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN ).SetIsVisible( true );
                
                this.ropeAnimHandler.ResetRopeSprites();
                this.lockitBonus.Reset();

                this.FadeOutGamesRemainButton( fTime );
                this.FadeAllCrownSprites( 0 );
                this.ClearCrownSprites();

                this.CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Linear count-up: the shown value is win × elapsed / duration, clamped to 0..1. With a
        /// win of 1000 and 4000 ms, 1000 ms in shows 250.
        /// </summary>
        private void CountupTallyFont()
        {
            float currTime = PhantomUtil.PhantomGetTimeMS();
            float fSigmoidValue = ( currTime - this.tallyCountupStartTime ) / this.tallyCountupDuration;

            if( fSigmoidValue > 1 )
            {
                fSigmoidValue = 1.0f;
            }
            else if( fSigmoidValue < 0 )
            {
                fSigmoidValue = 0.0f;
            }

            long value = (long)( this.m_i64FreeSpinWinAmount * fSigmoidValue );
            this.SetTallyFont( value );
        }

        private void SetTallyFont( long value )
        {
            this.pSprite_BigTallyFont.SetText( HydraUtil.GetMoneyStringFromPennies( value, true, this.m_iBetPerLine >= 100, true, 1 ) );
        }

        /// <summary>
        /// Plays the bell, then three speech lines, each starting when the previous one ends. It
        /// then cycles dummy paylines and plays the pre-pay count-up of the free-spin win offset,
        /// with the timer set to end after it.
        /// </summary>
        private void InitChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // get right reel set
            HydraReelSet appropriateReelSet = this.GetAppropriateReelSet();

            // Get the dummy paylines to show the player
            PhantomArrayList<WinningLineInfo> theDummyPaylines = this.GetAppropriateReelSet().GetDummyPaylines(this.GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);

            // Do the choice sounds
            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSample_TriggerBell );
            fTime += 500.0f;
            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[0] );
            fTime += this.assetmap_LED.pSamples_Spch_BonusTriggered[0].GetSampleLength();
            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[1] );
            fTime += this.assetmap_LED.pSamples_Spch_BonusTriggered[1].GetSampleLength();
            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[2] );
            fTime += this.assetmap_LED.pSamples_Spch_BonusTriggered[2].GetSampleLength();

            // clear out the old
            appropriateReelSet.ClearWinningLines();

            // add in the new paylines
            for (int i = 0; i < theDummyPaylines.Size(); i++)
            {
                appropriateReelSet.AddWinningLine(theDummyPaylines.At(i));
            }

            // start paylines
            StartPaylineCycling(0);

            // reset the win offset
            SetFreeSpinWinOffset();

            // Do the pre-pay count-up
            if( !bInstaSpinsEnabled )
            {
                float fCountupDuration = ( this.pSlotCelebrationManager as LoteriaElDiablitoHDCelebrations ).GetCountupDurationAccessor( this.iFreeSpinWinOffset );
                this.pSprite_AudioDummy.QueuePlaySound( fTime, ( this.pSlotCelebrationManager as LoteriaElDiablitoHDCelebrations ).GetCelebrationSampleAccessor() );
                this.pSlotCelebrationManager.DoPrePayCountup(this.iFreeSpinWinOffset, fCountupDuration, fTime );
                fTime += fCountupDuration;
                this.pSprite_Timer.QueueDummyAction( fTime, 1000.0f );
            }
            this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_PAYCYCLE;
        }

        /// <summary>
        /// Pick-screen state machine: show lines and the count-up, show the pick, wait for a
        /// choice, fade out, then finish.
        /// </summary>
        private void UpdateChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iRandomChoice = -1;

            // Advances winning lines at the cycle rate. It moves on when the timer is done and
            // every line has been shown, on a click, or at once with insta-spins, awarding
            // remaining credits and silencing the trigger sounds.
            if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_PAYCYCLE)
            {
                // determine if it's time to move to the next winning payline, if so move to it
                if ( ( fTime - this.m_fPaylineChangedTimer ) > this.m_fPaylineCycleRate && !this.HasShownAllWinningPaylines())
                {
                    AdvanceWinningLines();
                    this.m_fPaylineChangedTimer = fTime;
                }
                
                this.pSlotCelebrationManager.UpdateAccumulator();
                if ( (this.pSprite_Timer.ActionsComplete() && this.HasShownAllWinningPaylines()) || PhantomUtil.IsMouseButtonDown() || this.bInstaSpinsEnabled )
                {
                    this.pSlotCelebrationManager.AwardRemainingCredits();

                    GetAppropriateReelSet().ClearWinningLines();
                    ClearWinningLines();
                    this.pSprite_Timer.ClearActionsQueue();
                    this.pSprite_AudioDummy.ClearActionsQueue();
                    this.pSprite_AudioDummy.QueueStopSound( fTime, this.assetmap_LED.pSample_TriggerBell );
                    this.pSprite_AudioDummy.QueueStopSound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[0] );
                    this.pSprite_AudioDummy.QueueStopSound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[1] );
                    this.pSprite_AudioDummy.QueueStopSound( fTime, this.assetmap_LED.pSamples_Spch_BonusTriggered[2] );
                    this.pSprite_AudioDummy.QueueStopSound( fTime, ( this.pSlotCelebrationManager as LoteriaElDiablitoHDCelebrations ).GetCelebrationSampleAccessor() );

                    this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_START_SELECTION;
                }
            }
            else if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_START_SELECTION)
            {
                // Shows the pick with both highlight layers disabled, loops the pick music and
                // waits 500 ms before accepting a choice.
                if( !bInstaSpinsEnabled )
                {
                    this.pSlotCelebrationManager.UpdateAccumulator();
                    this.pSprite_Pickem.GetAEComp().SetLayerDisabled( (int)LoteriaElDiablitoHDConstants.PICKEM_ANIM_RIGHT_LAYER, true );
                    this.pSprite_Pickem.GetAEComp().SetLayerDisabled( (int)LoteriaElDiablitoHDConstants.PICKEM_ANIM_LEFT_LAYER, true );
                    this.pSprite_Pickem.QueueFadeFromCurrent( fTime, 1, 500.0f );
                    this.pSprite_Pickem.QueueStartAnimation( fTime );
                    this.assetmap_LED.pSample_PickLoop.Loop();

                    this.pSprite_PickemBkgAnim_Fire.QueueFadeFromCurrent( fTime, 1, 500.0f );
                    this.pSprite_PickemBkgAnim_Fire.QueueStartAnimation( fTime );
                    this.pSprite_PickemBkgAnim_Ray.QueueFadeFromCurrent( fTime, 1, 500.0f );
                    this.pSprite_PickemBkgAnim_Ray.QueueStartAnimation( fTime );

                    this.pSprite_Timer.QueueDummyAction( fTime + 500.0f, 100.0f );
                }
                this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_DO_SELECTION;
            }
            else if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_DO_SELECTION)
            {
                // With insta-spins the choice is random: Random.Range(0, 2) returns 0 or 1,
                // compared with the two CHOICE_BONUS constants.
                if( this.pSprite_Timer.ActionsComplete() )
                {
                    if( this.bInstaSpinsEnabled )
                    {
                        iRandomChoice = UnityEngine.Random.Range( 0, 2 );
                    }
                    // Free spins stop the pick music, start free-spin music and light the right
                    // side for 1000 ms before the fade.
                    if ( this.pButton_FS.WasClicked() || iRandomChoice == (int)LoteriaElDiablitoHDConstants.CHOICE_BONUS_FREESPINS)
                    {
                        this.assetmap_LED.pSample_PickLoop.Stop();
                        if( !bInstaSpinsEnabled )
                        {
                            this.assetmap_LED.pSample_Bell.Play();
                            this.pSlotCelebrationManager.StartFreeSpinMusic();
                            this.pSprite_AudioDummy.QueuePlaySound( fTime + 1000.0f, this.assetmap_LED.pSamples_Spch_Loteria[UnityEngine.Random.Range( 0, 2 )] );

                            this.pSprite_PickemGlowRight.StartAnimation();
                            this.pSprite_PickemGlowRight.SetFadeLevel( 1 );
                            this.pSprite_Pickem.GetAEComp().SetLayerDisabled( (int)LoteriaElDiablitoHDConstants.PICKEM_ANIM_RIGHT_LAYER, false );
                            this.pSprite_PickemParticleRight.StartAnimation();
                            this.pSprite_PickemParticleRight.SetFadeLevel( 1 );
                            this.pSprite_Timer.QueueDummyAction( fTime + 1000.0f, 0.0f );
                        }
                        this.AddFreeSpinsBonusToQueue(this.m_BonusQueue);
                        this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_SELECTION_FADE;
                    }
                    else if ( this.pButton_Lockit.WasClicked() || iRandomChoice == (int)LoteriaElDiablitoHDConstants.CHOICE_BONUS_LOCKIT)
                    {
                        // Lock-it lights the left side. The pick music keeps looping into the
                        // guarantee spin, and bComingFromSelection marks where the crowns will
                        // come from.
                        this.assetmap_LED.pSample_Bell.Play();
                        if( !bInstaSpinsEnabled )
                        {
                            this.pSprite_PickemGlowLeft.StartAnimation();
                            this.pSprite_PickemGlowLeft.SetFadeLevel( 1 );
                            this.pSprite_Pickem.GetAEComp().SetLayerDisabled( (int)LoteriaElDiablitoHDConstants.PICKEM_ANIM_LEFT_LAYER, false );
                            this.pSprite_PickemParticleLeft.StartAnimation();
                            this.pSprite_PickemParticleLeft.SetFadeLevel( 1 );
                            this.pSprite_Timer.QueueDummyAction(fTime + 1000.0f, 0.0f);
                        }
                        bComingFromSelection = true;
                        AddLockItGuaranteeSpinBonusToQueue(this.m_BonusQueue);
                        this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_SELECTION_FADE;
                    }
                }
            }
            else if (this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_SELECTION_FADE)
            {
                // Whichever side was chosen, all pick sprites fade over 500 ms and stop when the
                // fade ends.
                if ( this.pSprite_Timer.ActionsComplete() )
                {
                    float delayForFadeOut = 500.0f;
                    this.pSprite_PickemGlowRight.QueueFadeFromCurrent( fTime, 0, delayForFadeOut );
                    this.pSprite_PickemGlowRight.QueueStopAnimation( fTime + delayForFadeOut);
                    this.pSprite_PickemParticleRight.QueueFadeFromCurrent( fTime, 0, delayForFadeOut );
                    this.pSprite_PickemParticleRight.QueueStopAnimation( fTime + delayForFadeOut);

                    this.pSprite_PickemGlowLeft.QueueFadeFromCurrent( fTime, 0, delayForFadeOut );
                    this.pSprite_PickemGlowLeft.QueueStopAnimation( fTime + delayForFadeOut);
                    this.pSprite_PickemParticleLeft.QueueFadeFromCurrent( fTime, 0, delayForFadeOut );
                    this.pSprite_PickemParticleLeft.QueueStopAnimation( fTime + delayForFadeOut);

                    this.pSprite_Pickem.QueueFadeFromCurrent(fTime, 0, delayForFadeOut);
                    this.pSprite_Pickem.QueueStopAnimation(fTime + delayForFadeOut);

                    this.pSprite_PickemBkgAnim_Fire.QueueFadeFromCurrent(fTime, 0, delayForFadeOut);
                    this.pSprite_PickemBkgAnim_Fire.QueueStopAnimation(fTime + delayForFadeOut);
                    this.pSprite_PickemBkgAnim_Ray.QueueFadeFromCurrent(fTime, 0, delayForFadeOut);
                    this.pSprite_PickemBkgAnim_Ray.QueueStopAnimation(fTime + delayForFadeOut);

                    this.iBonusSubstate = (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_ENDTEST;
                }
            }
            else if( this.iBonusSubstate == (int)LoteriaElDiablitoHDConstants.SELECTION_SUBSTATE_ENDTEST )
            {
                CheckPayoutStatus();
            }
        }

        private void InitRetrigger()
        {
        }

        /// <summary>
        /// Adds six free spins and finishes at once.
        /// </summary>
        private void UpdateRetrigger()
        {
            AdjustNumberOfFreeSpins(6, true);
            CheckPayoutStatus();
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            // Free spins replace the main set with a freshly randomised free set and swap base art
            // for free-spin art.
            if (GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS)
            {
                // switch to freespins reelset
                HydraReelSet normalReelSet = pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
                HydraReelSet pReelSet = GetAppropriateReelSet();
                normalReelSet.SetIsActive(false);
                normalReelSet.SetIsVisible(false);
                pReelSet.SetIsActive(true);
                pReelSet.RandomizeReels();
                pReelSet.SetIsVisible(true);

                this.pSprite_BGReelFrame.SetFadeLevel( 0 );
                this.pSprite_BGReelFrame_Sparkle.SetFadeLevel( 0 );
                this.pSprite_InfoText.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGFire.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGFire.StopAnimation();
                this.pSprite_Bkg_Anims_BGRays.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGRays.StopAnimation();
                this.pSprite_Bkg_Anims_FSRays.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_FSRays.StartAnimation();
                this.pSprite_Bkg_Anims_FSFire.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_FSFire.StartAnimation();
                this.pSprite_FSReelFrame.SetFadeLevel( 1 );
            }
        }

        /// <summary>
        /// Shows a randomised guarantee set over the lock-it background, with the black box at fade
        /// 0.4.
        /// </summary>
        private void CalibrateLockItGuaranteeReelset()
        {
            // switch to lockit guarantee reelset
            HydraReelSet normalReelSet = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            HydraReelSet lockitGuaranteeReelset = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE);

            normalReelSet.SetIsActive( false );
            normalReelSet.SetIsVisible( false );
            lockitGuaranteeReelset.SetIsActive( true );
            lockitGuaranteeReelset.RandomizeReels();
            lockitGuaranteeReelset.SetIsVisible(true);

            this.pSprite_BGReelFrame.SetFadeLevel( 0 );
            this.pSprite_BGReelFrame_Sparkle.SetFadeLevel( 0 );
            this.pSprite_InfoText.SetFadeLevel( 0 );
            this.pSprite_Bkg_Anims_BGFire.SetFadeLevel( 0 );
            this.pSprite_Bkg_Anims_BGFire.StopAnimation();
            this.pSprite_Bkg_Anims_BGRays.SetFadeLevel( 0 );
            this.pSprite_Bkg_Anims_BGRays.StopAnimation();

            this.pSprite_LockItReelFrame.SetFadeLevel( 1 );
            this.pSprite_BlackBox.SetFadeLevel( 0.4f );
            this.pSprite_Bkg_Anims_LockIt.SetFadeLevel( 1 );
        }

        /// <summary>
        /// Switches from the source set (guarantee when chosen, otherwise main) to a randomised
        /// stacked set. From the base game the background changes here and the speech line waits
        /// 500 ms. From the guarantee spin the background is already lock-it, and the stacked cells
        /// first copy the guarantee set's symbols.
        /// </summary>
        private void CalibrateLockItReelset(bool bCurrentlyInGuaranteeSpin)
        {
            HydraReelSet normalReelset      = this.pListReelSets.At((bCurrentlyInGuaranteeSpin) ? (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE : (int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            HydraReelSet pLockItReelSet     = this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
            
            normalReelset.SetIsActive( false );
            normalReelset.SetIsVisible( false );
            pLockItReelSet.SetIsActive( true );
            pLockItReelSet.RandomizeReels();

            float fTime = PhantomUtil.PhantomGetTimeMS();

            if( !bCurrentlyInGuaranteeSpin )
            {
                this.pSprite_BGReelFrame.SetFadeLevel( 0 );
                this.pSprite_BGReelFrame_Sparkle.SetFadeLevel( 0 );
                this.pSprite_InfoText.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGFire.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGFire.StopAnimation();
                this.pSprite_Bkg_Anims_BGRays.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_BGRays.StopAnimation();

                this.pSprite_LockItReelFrame.SetFadeLevel( 1 );
                this.pSprite_BlackBox.SetFadeLevel( 0.4f );
                this.pSprite_Bkg_Anims_LockIt.SetFadeLevel( 1 );

                this.pSprite_SmallTally.SetFadeLevel( 1 );

                fTime += 500.0f;
            }
            else
            {
                for( int reelID = (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_0; reelID < (int)LoteriaElDiablitoHDConstants.REELS_LED; reelID++ )
                {
                    for( int reelRowID = 1; reelRowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; reelRowID++ )
                    {
                        pLockItReelSet.SetSymbolType( reelID, reelRowID, normalReelset.GetSymbolImageIndex( reelID, reelRowID ) );
                    }
                }
            }
            this.pSprite_AudioDummy.QueuePlaySound( fTime, this.assetmap_LED.pSample_Spch_BuenaSuerte );

            pLockItReelSet.SetIsVisible(true);
            // The old and new position lists are parallel. Each clumped crown is written to its
            // new cell with its credit value, and that sub-reel is locked.
            for( int i = 0; i < this.pList_NewPositionsAfterInitialClump.Count; i++ )
            {
                Cell newPosition = this.pList_NewPositionsAfterInitialClump[i];
                LockItLinkDecoratedSymbol oldCrown = normalReelset.GetHydraSymbolImage( this.pList_OldPositionsBeforeInitialClump[i].XIndex, this.pList_OldPositionsBeforeInitialClump[i].YIndex ) as LockItLinkDecoratedSymbol;

                ( pLockItReelSet.GetReel( newPosition.XIndex ) as HydraStackedSlotReel ).SetSymbolType( newPosition.YIndex, oldCrown.GetIndex() );
                ( ( pLockItReelSet.GetReel( newPosition.XIndex ) as HydraStackedSlotReel ).GetReelSymbol( newPosition.YIndex ) as LockItLinkDecoratedSymbol ).BaseCreditValue = oldCrown.BaseCreditValue;
                ( pLockItReelSet.GetReel( newPosition.XIndex) as HydraStackedSlotReel ).SetStackedReelLocked( newPosition.YIndex - 1, true );
            }
        }

        /// <summary>
        /// Returns to the base reels. After lock-it the grid source goes back to main and every
        /// sub-reel unlocks, the art having been restored by the tally. After free spins the base
        /// art returns and the free-spin music stops over 250 ms.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            HydraReelSet normalReelSet = pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            HydraReelSet pReelSet = pListReelSets.At(m_iLastFreeSpinsID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK ? (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT : (int)LoteriaElDiablitoHDMathModel.REELSET_LED.FREE );

            normalReelSet.SetIsActive( true );
            normalReelSet.SetIsVisible( true );
            pReelSet.EndPaylineCycle();
            pReelSet.SetIsActive( false );
            pReelSet.SetIsVisible( false );

            if ( m_iLastFreeSpinsID == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                this.reelsetLockItSource.LockitReelset = normalReelSet;
                for( int reelID = (int)LoteriaElDiablitoHDConstants.REEL_LED.REEL_0; reelID < pReelSet.GetNumberOfReels(); reelID++ )
                {
                    HydraStackedSlotReel theReel = pReelSet.GetReel( reelID ) as HydraStackedSlotReel;
                    for( int rowID = 1; rowID <= (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; rowID++ )
                    {
                        theReel.SetStackedReelLocked( rowID - 1, false ); 
                    }
                }
            }
            else
            {
                this.pSprite_BGReelFrame.SetFadeLevel( 1 );
                this.pSprite_BGReelFrame_Sparkle.SetFadeLevel( 1 );
                this.pSprite_InfoText.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGFire.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGFire.StartAnimation();
                this.pSprite_Bkg_Anims_BGRays.SetFadeLevel( 1 );
                this.pSprite_Bkg_Anims_BGRays.StartAnimation();

                this.pSprite_Bkg_Anims_FSRays.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_FSRays.StopAnimation();
                this.pSprite_Bkg_Anims_FSFire.SetFadeLevel( 0 );
                this.pSprite_Bkg_Anims_FSFire.StopAnimation();
                this.pSprite_FSReelFrame.SetFadeLevel( 0 );

                this.pSlotCelebrationManager.StopFreeSpinMusic( 250 );
                this.assetmap_LED.pSample_FSOutro.Play();
            }
        }

        public void EndBonus()
        {
            CheckPayoutStatus();
        }

        // Draw Calls
        public override void UpdateGame()
        {
            base.UpdateGame();

            // Timers and every sprite are updated each frame, hidden or not, so their queued
            // actions keep running.
            this.pSprite_Timer.Update();
            this.pSprite_BonusHitAnimTimer.Update();

            this.pSprite_BGReelFrame.Update();
            this.pSprite_BGReelFrame_Sparkle.Update();
            this.pSprite_InfoText.Update();
            this.pSprite_Bkg_Anims_BGRays.Update();
            this.pSprite_Bkg_Anims_BGFire.Update();

            this.pSprite_FSReelFrame.Update();
            this.pSprite_Bkg_Anims_FSFire.Update();
            this.pSprite_Bkg_Anims_FSRays.Update();

            this.pSprite_Bkg_Anims_LockIt.Update();
            
            this.pButton_Lockit.Update();
            this.pButton_FS.Update();

            this.lockitBonusVisuals.Update();
            this.pSprite_LockIt_BGTrans.Update();
            this.pSprite_LockItReelFrame.Update();
            this.pSprite_GamesRemain.Update();
            this.pSprite_GamesRemainParticle.Update();
            this.pSprite_GamesRemainingStarLoopParticle.Update();
            for( int i = 0; i < this.pSprite_GamesRemain_Buttons.Length; i++ )
            {
                this.pSprite_GamesRemain_Buttons[i].Update();
            }
            this.pSprite_GamesRemain_Stars.Update();

            for( int i = 0; i < this.crownCreditSprites.Length; i++ )
            {
                for( int j = 0; j < this.crownCreditSprites[i].Length; j++ )
                {
                    this.crownCreditSprites[i][j].Update();
                }
            }

            for( int i = 0; i < this.pSprites_CrownLoop.Length; i++ )
            {
                for( int j = 0; j < this.pSprites_CrownLoop[i].Length; j++ )
                {
                    this.pSprites_CrownLoop[i][j].Update();
                }
            }

            foreach( PhantomSprite bg in this.pList_CrownBackground )
            {
                bg.Update();
            }

            foreach( PhantomSprite banner in this.pSprites_CrownBannerInitial )
            {
                if( banner != null )
                {
                    banner.Update();
                }
            }

            foreach( PhantomSprite idlingBanner in this.pSprite_CrownBannerFloating )
            {
                if( idlingBanner != null )
                {
                    idlingBanner.Update();
                }
            }

            this.pSprite_Pickem.Update();
            this.pSprite_PickemGlowRight.Update();
            this.pSprite_PickemGlowLeft.Update();
            this.pSprite_PickemParticleRight.Update();
            this.pSprite_PickemParticleLeft.Update();
            this.pSprite_PickemBkgAnim_Ray.Update();
            this.pSprite_PickemBkgAnim_Fire.Update();

            this.pSprite_SmallTally.Update();
            this.pSprite_BigTallyLoop.Update();
            this.pSprite_SmallToBigTallyTrans.Update();

            this.pSprite_SmallTallyGhost.Update();
            this.pSprite_CrownSymbolGhost.Update();
            this.pSprite_SmallTallyFont.Update();
            this.pSprite_BigTallyFont.Update();

            this.pSprite_BorderOutroParticle.Update();
            this.pSprite_LockItTransin_IntroParticle.Update();
            this.pSprite_LockItTransin_OutroParticle.Update();
            this.pSprite_Crowns_EndlessStars_Particle.Update();

            this.pSprite_BlackBox.Update();

            for( int i = 0; i < this.pSprite_FSMultiplierLoop.Length; i++ )
            {
                this.pSprite_FSMultiplierLoop[i].Update();
            }
            for( int i = 0; i < this.pSprite_FSMultiplierIntro.Length; i++ )
            {
                this.pSprite_FSMultiplierIntro[i].Update();
            }

            // Also advances the audio timer and the music layers.
            this.MusicLayersUpdate();
        }

        /// <summary>
        /// Draw order from back to front: base rays, fire, frame, info text, sparkle, then
        /// free-spin and lock-it layers. Art for inactive modes is drawn at fade 0.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            this.pSprite_Bkg_Anims_BGRays.Draw();
            this.pSprite_Bkg_Anims_BGFire.Draw();

            this.pSprite_BGReelFrame.Draw();
            this.pSprite_InfoText.Draw();
            this.pSprite_BGReelFrame_Sparkle.Draw();


            this.pSprite_Bkg_Anims_FSRays.Draw();
            this.pSprite_Bkg_Anims_FSFire.Draw();
            this.pSprite_FSReelFrame.Draw();

            this.pSprite_Bkg_Anims_LockIt.Draw();
            this.pSprite_LockItReelFrame.Draw();
        }

        /// <summary>
        /// Multiplier animations draw over the paylines.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();

            for( int i = 0; i < this.pSprite_FSMultiplierLoop.Length; i++ )
            {
                this.pSprite_FSMultiplierLoop[i].Draw();
            }
            for( int i = 0; i < this.pSprite_FSMultiplierIntro.Length; i++ )
            {
                this.pSprite_FSMultiplierIntro[i].Draw();
            }
        }

        /// <summary>
        /// Called by the lock-it sets after their first symbols layer.
        /// </summary>
        private void RenderShadowLayer()
        {
            this.pSprite_BlackBox.Draw();
        }

        /// <summary>
        /// Lock-it visuals draw below the transition when it is fully hidden and above it when
        /// fully shown, and not at all in between. The small tally is drawn before the transition
        /// while it is visible and after the counter when it is hidden.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            foreach( PhantomSprite crownBG in this.pList_CrownBackground)
            {
                crownBG.Draw();
            }

            this.pSprite_Crowns_EndlessStars_Particle.Draw();
            if( this.pSprite_LockIt_BGTrans.GetFadeLevel() == 0 )
            {
                this.lockitBonusVisuals.Draw();
            }

            for( int rowID = 0; rowID < this.pSprites_CrownLoop.Length; rowID++ )
            {
                for( int reelID = 0; reelID < this.pSprites_CrownLoop[rowID].Length; reelID++ )
                {
                    this.pSprites_CrownLoop[rowID][reelID].Draw();
                }
            }

            for( int rowID = 0; rowID < this.crownCreditSprites.Length; rowID++ )
            {
                for( int reelID = 0; reelID < this.crownCreditSprites[rowID].Length; reelID++ )
                {
                    this.crownCreditSprites[rowID][reelID].Draw();
                }
            }

            foreach( PhantomSprite banner in this.pSprites_CrownBannerInitial )
            {
                if( banner != null )
                {
                    banner.Draw();
                }
            }

            if( this.pSprite_LockIt_BGTrans.GetFadeLevel() > 0 )
            {
                this.pSprite_SmallTally.Draw();
            }

            this.pSprite_LockIt_BGTrans.Draw();
            this.pSprite_LockItTransin_IntroParticle.Draw();
            this.pSprite_LockItTransin_OutroParticle.Draw();
            if( this.pSprite_LockIt_BGTrans.GetFadeLevel() == 1 )
            {
                this.lockitBonusVisuals.Draw();
            }


            this.pSprite_GamesRemain.Draw();
            this.pSprite_GamesRemainParticle.Draw();
            this.pSprite_GamesRemainingStarLoopParticle.Draw();
            for( int i = 0; i < this.pSprite_GamesRemain_Buttons.Length; i++ )
            {
                this.pSprite_GamesRemain_Buttons[i].Draw();
            }
            this.pSprite_GamesRemain_Stars.Draw();

            this.pSprite_SmallTallyGhost.Draw();
            if( this.pSprite_LockIt_BGTrans.GetFadeLevel() == 0 )
            {
                this.pSprite_SmallTally.Draw();
            }

            foreach (PhantomSprite banner in this.pSprite_CrownBannerFloating )
            {
                if( banner != null )
                {
                    banner.Draw();
                }
            }

            this.pSprite_SmallTallyFont.Draw();

            this.pSprite_BigTallyLoop.Draw();
            this.pSprite_SmallToBigTallyTrans.Draw();
            this.pSprite_BigTallyFont.Draw();

            this.pSprite_CrownSymbolGhost.Draw();

            // Pickem (drawn last)
            this.pSprite_PickemBkgAnim_Ray.Draw();
            this.pSprite_PickemBkgAnim_Fire.Draw();
            this.pSprite_Pickem.Draw();
            this.pSprite_PickemGlowRight.Draw();
            this.pSprite_PickemGlowLeft.Draw();
            this.pSprite_PickemParticleRight.Draw();
            this.pSprite_PickemParticleLeft.Draw();

            this.pSprite_BorderOutroParticle.Draw();
        }

        /// <summary>
        /// Bonus rounds reuse the normal game layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();
        }

        // Debugging Cheats
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Adds the free-spin cheat's fixed stops before the custom buttons.
            this.GenerateFreeSpinsCheat();

            // cheat functions
            pCheatWindow.AddCustomCheat("Kill Bankroll", this.CheatKillBankRoll, false );

            // Force Crown starts uncoloured; its index is kept so CheatForceJackpotSymbol can
            // relabel it.
            pCheatWindow.AddCustomCheat( "Force Crown", this.CheatForceJackpotSymbol, true );
            this.jackpotCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor( this.jackpotCheatButtonIndex, false );
            pCheatWindow.AddCustomCheat( "Land Crown", this.CheatLandCrown, true );
            pCheatWindow.AddCustomCheat( "Reset FS", this.CheatResetFS, true );
        }

        /// <summary>
        /// For each reel, picks a random stop that lands a regular crown, moves the reel there and
        /// cheats all reels to those stops.
        /// </summary>
        private void CheatLandCrown(ButtonEvent e)
        {
            HydraReelSet appropriateReelSet = this.GetAppropriateReelSet();
            int[][] reelStops;

            int reelID;
            reelStops = new int[appropriateReelSet.GetNumberOfReels()][];

            for (reelID = 0; reelID < appropriateReelSet.GetNumberOfReels(); reelID++)
            {
                reelStops[reelID] = new int[1];
                reelStops[reelID][0] = appropriateReelSet.GetReel(reelID).GetRandomReelStopForDesiredLandingSymbol((int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY);
                appropriateReelSet.GetReel(reelID).SetReelPosition(reelStops[reelID][0]);
            }
            appropriateReelSet.CheatAllReels(reelStops);
            appropriateReelSet.SetReelsToCheat();
        }

        /// <summary>
        /// Each press cycles off, regular, grand, major, minor, mini and back to off, updating the
        /// label and colour and telling the math model which crown to land (-1 for none).
        /// </summary>
        private void CheatForceJackpotSymbol(ButtonEvent e)
        {
            LoteriaElDiablitoHDMathModel mathModel = this.mathModel as LoteriaElDiablitoHDMathModel;

            switch (this.iCurrentForcedJackpotCrownSymbol)
            {
                case -1:
                    this.iCurrentForcedJackpotCrownSymbol = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY;
                    this.pCheatWindow.SetCheatTextColor( this.jackpotCheatButtonIndex, true );
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Regular" );
                    break;
                case (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY:
                    this.iCurrentForcedJackpotCrownSymbol = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT;
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Grand" );
                    break;
                case (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT:
                    this.iCurrentForcedJackpotCrownSymbol = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT;
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Major" );
                    break;
                case (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT:
                    this.iCurrentForcedJackpotCrownSymbol = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT;
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Minor" );
                    break;
                case (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT:
                    this.iCurrentForcedJackpotCrownSymbol = (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT;
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Mini" );
                    break;
                case (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT:
                    this.iCurrentForcedJackpotCrownSymbol = -1;
                    this.pCheatWindow.SetCheatTextColor( this.jackpotCheatButtonIndex, false );
                    this.pCheatWindow.SetCheatText( this.jackpotCheatButtonIndex, "Force Crown" );
                    break;
            }
            mathModel.CHEAT_iCrownSymbolToLand = this.iCurrentForcedJackpotCrownSymbol;
        }

        private void CheatResetFS(ButtonEvent e)
        {
            // Reset number of freespins to one so the next time spin is clicked, it will be the last spin
            this.SetNumberOfFreeSpins( 1 );
        }

        /// <summary>
        /// Sets credits to the maximum total bet.
        /// </summary>
        private void CheatKillBankRoll( ButtonEvent e )
        {
            this.m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Fixed reel stops for two free-spin cheat entries, one stop per reel.
        /// </summary>
        private void GenerateFreeSpinsCheat()
        {
            int[][][] pFreespinsCheat = HydraUtil.CreateActiveReelStops( 2, 5 );
            pFreespinsCheat[0][0][0] = 36;
            pFreespinsCheat[0][1][0] = 13;
            pFreespinsCheat[0][2][0] = 68;
            pFreespinsCheat[0][3][0] = 27;
            pFreespinsCheat[0][4][0] = 10;

            pFreespinsCheat[1][0][0] = 11;
            pFreespinsCheat[1][1][0] = 2;
            pFreespinsCheat[1][2][0] = 6;
            pFreespinsCheat[1][3][0] = 5;
            pFreespinsCheat[1][4][0] = 8;

            pCheatWindow.ActivateFreeSpinCheat(pFreespinsCheat);
        }

        // Utility
        private HydraReelSet GetAppropriateReelSet()
        {
            // Lock-it uses the stacked set, the guarantee spin the guarantee set, and free spins
            // the free set; anything else, including the pick and tally steps, uses main.
            if( this.GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK )
            {
                return this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT);
            }
            if( this.GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.LOCKITLINK_GUARANTEE )
            {
                return this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT_GUARANTEE);
            }
            else if (this.GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.FREE_SPINS)
            {
                return this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.FREE);
            }
            else
            {
                return this.pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            }
        }

        /// <summary>
        /// Builds a trigger line on the main set. From the pick it marks every scatter; otherwise
        /// it finds the first row holding at least CONTIGUOUS_CROWNS_NEEDED landed crowns and marks
        /// the crowns in it. The count and symbol list are then set from what was marked.
        /// </summary>
        private void SetWinningLinesForBonus( BonusInformation pBonusInfo, bool isTriggeredFromChoiceBonus )
        {
            PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            HydraReelSet pReelSet = pListReelSets.At((int)LoteriaElDiablitoHDMathModel.REELSET_LED.MAIN);
            WinningLineInfo pWinningLine = pBonusInfo.line;
            int iLandedCrownRow = -1;
            if( !isTriggeredFromChoiceBonus )
            {
                for( int i = 0; i < this.pList_LandedCrownPositions.Length; i++ )
                {
                    if( this.pList_LandedCrownPositions[i].Size() >= (int)LoteriaElDiablitoHDConstants.CONTIGUOUS_CROWNS_NEEDED )
                    {
                        iLandedCrownRow = i + 1;
                        break;
                    }
                }
            }
            // Rows run from 1 through each reel's visible row count.
            for (int reelID = 0; reelID < pReelSet.GetNumberOfReels(); reelID++)
            {
                for (int rowID = 1; rowID < pReelSet.GetNumberOfVisibleRowsForReel(reelID) + 1; rowID++)
                {
                    symbol = pReelSet.GetHydraSymbolImage(reelID, rowID);
                    //If we have bonus symbols on the field tell the payline info that we need to highlight them
                    if( isTriggeredFromChoiceBonus && IsHeartSkullSkeletonBonusSymbol( symbol ) || !isTriggeredFromChoiceBonus && iLandedCrownRow == rowID && this.IsCrownBonusSymbol(symbol.GetIndex()) )
                    {
                        pWinningLine.AddSymbolOfInterest(reelID, rowID);
                        pWinningLine.SetWinningHydraSymbol( symbol );
                        winningSymbols.Add(symbol);
                    }
                }
            }
            pWinningLine.winningSymbolCount = winningSymbols.Size();
            pWinningLine.SetSymbolsInPayline(winningSymbols);
        }

        private bool IsHeartSkullSkeletonBonusSymbol( HydraSymbol symbol )
        {
            int symbolIndex = symbol.GetIndex();
            return symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.ESCALERA_BONUS
                    || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.GRITO_BONUS
                    || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_FREESPIN_LED.CUCHARAS_BONUS;
        }

        private bool IsCrownBonusSymbol( int symbolIndex )
        {
            return symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT;
        }

        private bool IsNormalCrownSymbol( int symbolIndex )
        {
            return symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_REGULAR_MYSTERY;
        }

        private bool IsJackpotCrownSymbol( int symbolIndex )
        {
            return symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_GRAND_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MAJOR_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINOR_JACKPOT
                || symbolIndex == (int)LoteriaElDiablitoHDMathModel.SYMBOL_LED.CROWN_MINI_JACKPOT;
        }

        /// <summary>
        /// Flat strip index for a sub-reel: column + row × REELS_LED; with REELS_LED at 5, column
        /// 4, row 2 gives 14.
        /// </summary>
        private int GetSubReelIDFromPosition( int iColumn, int iRow )
        {
            return iColumn + iRow * (int)LoteriaElDiablitoHDConstants.REELS_LED;
        }

        /// <summary>
        /// Builds new Cell objects, so later changes to the source list do not reach the copy.
        /// </summary>
        private void CopyCellList( List<Cell> from, List<Cell> to )
        {
            to.Clear();
            foreach (Cell cell in from)
            {
                to.Add( new Cell( cell.XIndex, cell.YIndex ) );
            }
        }

        /// <summary>
        /// Replaces the target's contents with Clone() results of each container.
        /// </summary>
        private void CopyCellContainerList( List<CellContainer> from, List<CellContainer> to )
        {
            to.Clear();
            foreach (CellContainer cellContainer in from)
            {
                to.Add(cellContainer.Clone());
            }
        }

        private long GetCurrentBetPerLine()
        {
            return this.m_iBetPerLine;
        }

        /// <summary>
        /// True only when every sub-reel of the stacked set, REELS_LED columns by REEL_CROWN_ROWS
        /// rows, is locked. The first unlocked one returns false.
        /// </summary>
        private bool AreAllReelsLocked()
        {
            HydraStackedReelsReelSet normalReelset = this.pListReelSets.At( (int)LoteriaElDiablitoHDMathModel.REELSET_LED.LOCKIT ) as HydraStackedReelsReelSet;
            for( int reelID = 0; reelID < (int)LoteriaElDiablitoHDConstants.REELS_LED; reelID++ )
            {
                HydraStackedSlotReel theReel = normalReelset.GetReel( reelID ) as HydraStackedSlotReel;
                for( int subreelID = 0; subreelID < (int)LoteriaElDiablitoHDConstants.REEL_CROWN_ROWS; subreelID++ )
                {
                    if( !theReel.GetSubReel( subreelID ).GetIsReelLocked() )
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Queues one ghost flight at fTime: shown, moved from start to end while shrinking from
        /// scale 2 to 1, then hidden. It returns the flight length so callers can chain the next
        /// step after it.
        /// </summary>
        private float MoveCrownSymbolGhost( float fTime, PhantomPoint start, PhantomPoint end)
        {
            // set animation duration to 1/3 of a second (333.33f ms)
            float fAnimationDuration = 1 / 3.0f * 1000;
            this.pSprite_CrownSymbolGhost.QueueFadeFromCurrent( fTime, 1, 0 );
            this.pSprite_CrownSymbolGhost.QueueMove( fTime, start, end, fAnimationDuration );
            this.pSprite_CrownSymbolGhost.QueueScale( fTime, 2, 1, fAnimationDuration );
            this.pSprite_CrownSymbolGhost.QueueFadeFromCurrent( fTime + fAnimationDuration, 0, 0 );

            return fAnimationDuration;
        }
    }
}
