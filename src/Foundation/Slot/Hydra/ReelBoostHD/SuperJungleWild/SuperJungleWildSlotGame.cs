/*
 * Drives one slot game on two reel sets: set 0 with the base symbols and paylines, and set 1 with
 * the free-spin symbols and fsPaylines. Every piece of code that picks a set uses
 * m_bDoingFreeSpins ? 1 : 0. Each spin, ResetSpinBasedVariables clears the per-spin state.
 * SetupPostSpinVariables then scans the dummy paylines for runs of leading wilds, storing wild
 * positions and the longest run. HandleReelLandedEvent uses that run length to extend reel
 * anticipation and shows the per-reel bonus-landing overlays, and InitHeatMeterBonus spawns
 * particle overlays at the stored wild positions. The init overrides read the asset map created in
 * InitializeAssetMaps, so they must run after it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using FoundationCommon;

namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild {
    public class SuperJungleWildSlotGame : HydraReelBoostSlotGameHD
    {
        /// <summary>
        /// Created in InitializeAssetMaps and read by almost every other init and sound method, so
        /// none of them can run before it.
        /// </summary>
        private SuperJungleWildAssetMap pAssetMap_SJW;

        /// <summary>
        /// Fourteen symbols per set, where the array index is also the symbol id passed to
        /// HydraSymbol and to the pay lookup; the base set feeds reel set 0 and the free set feeds
        /// reel set 1.
        /// </summary>
        private HydraSymbol[] pSymbols_Base;
        private HydraSymbol[] pSymbols_Free;

        /// <summary>
        /// Only one infotext is enabled at a time: the base one outside free spins, the free one
        /// from CalibrateFreeSpins until HandleFreeSpinsEnded.
        /// </summary>
        private HydraInfotext pInfotext_Base;
        private HydraInfotext pInfotext_Free;

        /// <summary>
        /// One overlay sprite per reel, sized from reel set 0 and indexed by reel id in both sets.
        /// Several bonus symbols on one reel share the same sprite.
        /// </summary>
        private PhantomSprite[] pSprites_BonusLandingOverlay;
        /// <summary>
        /// Holds the cloned compositions behind the overlay sprites, in the same order, so their
        /// loop flag can be switched together.
        /// </summary>
        private List<AnimatingAEComposition> pAEComps_BonusLandingOverlay;

        /// <summary>
        /// The outer list has one entry per reel and is filled once in InitPostAssetVariables. The
        /// inner lists are emptied at every spin reset and drawn clipped to their reel.
        /// </summary>
        private List<List<PhantomSprite>> pList_WildOverlaySprites;
        /// <summary>
        /// Keyed by SlotSymbolPosition.ToString(), so a wild that several paylines pass through is
        /// stored only once.
        /// </summary>
        private Dictionary<String, SlotSymbolPosition> pDict_WildPositions;

        /// <summary>
        /// Not drawn; it only carries the queued trigger sound, which fires because
        /// UpdateGameObjects updates the sprite every frame.
        /// </summary>
        private PhantomSprite pSprite_TriggerSound;

        private bool bIsAnticipatingWilds;
        /// <summary>
        /// The longest run of leading wilds on any dummy payline this spin, counted only when the
        /// run has at least 2 wilds; otherwise it is 0. Reels with an id below it keep anticipation
        /// going.
        /// </summary>
        private int nMaxReelToAnticipate;

        /// <summary>
        /// Computed once from the particle emitters. It is used to schedule when the wild overlays
        /// are removed.
        /// </summary>
        private float fMaxWildLifetime;

        //-----------------------------------------------------------------------------------------------------------
        // Init functions
        //-----------------------------------------------------------------------------------------------------------

        public SuperJungleWildSlotGame() : base(){
        }

        public override String GetSlotName()
        {
            return "Super Jungle Wild";
        }

        /// <summary>
        /// Creates the containers that InitPostAssetVariables fills and that the per-spin code
        /// clears, so they must exist before either of those runs.
        /// </summary>
        public override void InitPreAssetVariables(){
            //===================================================================
            // Change or add anything you want to create/initialize BEFORE the
            // asset map, asset loader, and slot setup is created in here
            //===================================================================

            base.InitPreAssetVariables();

            pList_WildOverlaySprites = new List<List<PhantomSprite>>();
            pDict_WildPositions = new Dictionary<String, SlotSymbolPosition>();

            pSprite_TriggerSound = new PhantomSprite();
        }


        protected override void InitializeAssetMaps(){
            base.InitializeAssetMaps();

            //create the asset map
            pAssetMap_SJW = new SuperJungleWildAssetMap(atlas);

            //add the asset map to the loader
            assetMapManager.Add(pAssetMap_SJW);
        }

        //****************************** HydraAssetLoader extension functions **************************************

        public override void InitPhantomTextures(){
            base.InitPhantomTextures();

            // Replaces the reel plate drawables set by the base class with this game's base and
            // free-spin plates.
            reelPlateDrawable = pAssetMap_SJW.pTexture_BGReelplate;
            freeSpinReelPlateDrawable = pAssetMap_SJW.pTexture_FSReelplate;
        }


        /// <summary>
        /// Reads the reel count of reel set 0, so that set must already be in pListReelSets when
        /// this runs.
        /// </summary>
        public override void InitPhantomSprites(){
            base.InitPhantomSprites();

            //****BONUS LANDING ANIMATIONS****
            pSprites_BonusLandingOverlay = new PhantomSprite[pListReelSets.At(0).GetNumberOfReels()];
            pAEComps_BonusLandingOverlay = new List<AnimatingAEComposition>();
            for(int i = 0; i < pSprites_BonusLandingOverlay.Length; i++){
                pSprites_BonusLandingOverlay[i] = new PhantomSprite();

                // Each reel gets its own clone, so its timing, looping and fading are independent
                // of the other reels.
                AnimatingAEComposition pAEComp = pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.Clone() as AnimatingAEComposition;

                pAEComps_BonusLandingOverlay.Add(pAEComp);

                pSprites_BonusLandingOverlay[i].CreateFromAnimatingTileMap(pAEComp);
                // Starts hidden; DoAnyBonusSymbolLanded and HandleShowNewWinningLine fade it in
                // when it is needed.
                pSprites_BonusLandingOverlay[i].SetFadeLevel(0.0f);
            }
        }

        protected override void InitCheatWindow(){
            base.InitCheatWindow();

            // Builds two cheat lists, index 0 for the base game and index 1 for free spins. Each
            // list holds six one-element arrays whose values, chosen by isBase, are passed
            // unchanged to ActivateFreeSpinCheat.
            int i;
            bool isBase;
            int[][][] aCheatLists = new int[2][][];
            for(i = 0; i < aCheatLists.Length; i++){
                isBase = (i == 0);
                aCheatLists[i] = new int[6][];
                aCheatLists[i][0] = new int[1];
                aCheatLists[i][1] = new int[1];
                aCheatLists[i][2] = new int[1];
                aCheatLists[i][3] = new int[1];
                aCheatLists[i][4] = new int[1];
                aCheatLists[i][5] = new int[1];
                aCheatLists[i][0][0] = (isBase ? 0 : 114);
                aCheatLists[i][1][0] = (isBase ? 4 : 101);
                aCheatLists[i][2][0] = (isBase ? 5 : 7);
                aCheatLists[i][3][0] = (isBase ? 106 : 0);
                aCheatLists[i][4][0] = (isBase ? 59 : 1);
                aCheatLists[i][5][0] = (isBase ? 31 : 0);
            }

            pCheatWindow.ActivateFreeSpinCheat(aCheatLists);
        }

        //****************************** HydraPhantomAnimationMap extension functions **************************************

        private void SetBonusLandingAnimationToLoop(){
            // Called from ResetSpinBasedVariables, so the landing animation loops during a spin.
            // SetBonusLandingAnimationToNotLoop turns looping off again when a bonus line is
            // shown.
            foreach(AnimatingAEComposition pAEComp in pAEComps_BonusLandingOverlay) {
                pAEComp.SetLoopFlag(true);
            }
        }

        private void SetBonusLandingAnimationToNotLoop(){
            foreach(AnimatingAEComposition pAEComp in pAEComps_BonusLandingOverlay) {
                pAEComp.SetLoopFlag(false);
            }
        }

        public override void InitCelebrations(){
            base.InitCelebrations();

            // The bonus-end play delay is 30% of the tally sample length; for example, a length of
            // 2000 gives 600.
            pCelebrations_ReelBoost.SetBonusEndPlayDelay(pAssetMap_SJW.pSample_BONUS_TALLY.GetSampleLength() * 0.3f);
        }

        protected override void InitSymbolLists(){
            base.InitSymbolLists();

            pSymbols_Base = new HydraSymbol[14];
            pSymbols_Free = new HydraSymbol[14];

            int i;
            HydraPhantomMathModel pMathModel = mathModel as HydraPhantomMathModel;
            // Every symbol in both sets gets the width and height of this one rect.
            PhantomRect pRect = assetMap_ReelBoost.coordLoader_ReelBoost.GetRect(7);
            for(i = 0; i < pSymbols_Base.Length; i++){
                pSymbols_Base[i] = new HydraSymbol(i, pAssetMap_SJW.pAnims_SymbolBase[i], pRect.w, pRect.h);
                pSymbols_Base[i].SetSymbolPay(pMathModel.GetHydraSymbolPays(i));
                pSymbols_Free[i] = new HydraSymbol(i, pAssetMap_SJW.pAnims_SymbolFree[i], pRect.w, pRect.h);
                pSymbols_Free[i].SetSymbolPay(pMathModel.GetHydraSymbolPays(i));

                // Only the base animation array is checked. A symbol with no base animation gets a
                // fresh clone of the bonus composition in both sets, so the two sets never share
                // one instance.
                if(pAssetMap_SJW.pAnims_SymbolBase[i] == null) {
                    pSymbols_Base[i].SetAECompAsSymbolAnimation(pAssetMap_SJW.pAEComp_BonusAnimation_AECompData.Clone() as AnimatingAEComposition);
                    pSymbols_Free[i].SetAECompAsSymbolAnimation(pAssetMap_SJW.pAEComp_BonusAnimation_AECompData.Clone() as AnimatingAEComposition);
                }
            }

            //wilds
            //wild for two_DT_B
            pSymbols_Base[ 0].SetWildBehavior(true, true);
            // Symbols 0 and 3 also get render behavior; symbols 1 and 2 are set up only as wilds.
            pSymbols_Base[ 0].SetRenderBehavior(true, true);

            //wild for two_DT_J
            pSymbols_Base[ 1].SetWildBehavior(true, true);

            //wild for two_T_B
            pSymbols_Base[ 2].SetWildBehavior(true, true);

            //wild for two_T_J
            pSymbols_Base[ 3].SetWildBehavior(true, true);
            pSymbols_Base[ 3].SetRenderBehavior(true, true);

            //scatters
            pSymbols_Base[13].SetWildBehavior(false, false);
            pSymbols_Base[13].SetRenderBehavior(true, true);
            pSymbols_Base[13].SetIsScatterSymbol(true);
            pSymbols_Base[13].SetIsBonusSymbol(true);
            // The symbol's animation time is matched to the length of the bonus-hit composition
            // that the landing overlays play over it.
            pSymbols_Base[13].SetAnimationDuration(pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.GetAnimationDuration());

            //wilds
            //wild for two_DT_B
            pSymbols_Free[ 0].SetWildBehavior(true, true);
            // The free set is configured the same way as the base set, symbol for symbol.
            pSymbols_Free[ 0].SetRenderBehavior(true, true);

            //wild for two_DT_J
            pSymbols_Free[ 1].SetWildBehavior(true, true);

            //wild for two_T_B
            pSymbols_Free[ 2].SetWildBehavior(true, true);

            //wild for two_T_J
            pSymbols_Free[ 3].SetWildBehavior(true, true);
            pSymbols_Free[ 3].SetRenderBehavior(true, true);

            //scatters
            pSymbols_Free[13].SetWildBehavior(false, false);
            pSymbols_Free[13].SetRenderBehavior(true, true);
            pSymbols_Free[13].SetIsScatterSymbol(true);
            pSymbols_Free[13].SetIsBonusSymbol(true);
            pSymbols_Free[13].SetAnimationDuration(pAssetMap_SJW.pAEComp_BonusHitAnimation_AECompData.GetAnimationDuration());
        }


        protected override void InitReelSets() {
            // Ids 0 and 1 are the indices that every m_bDoingFreeSpins ? 1 : 0 lookup expects. The
            // free set's paylines must be the same fsPaylines table that SetupPostSpinVariables
            // uses to turn payline positions into rows.
            HydraPhantomMathModel pMathModel = mathModel as HydraPhantomMathModel;

            //init reel sets
            InitReelSet(0, m_iBetPerLine, pSymbols_Base, paylines, paylineColors, pMathModel.GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, fsPaylines, paylineColors, pMathModel.GetReelProbsForSet(1));
        }


        public override void InitInfotexts() {
            base.InitInfotexts();

            //create base infotext
            pInfotext_Base = new HydraInfotext(1, 3);
            // The base infotext checks for updates on the SPIN_ENDED slot event.
            pInfotext_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_ENDED);
            //create free spin infotext
            pInfotext_Free = new HydraInfotext(1, 1);
            // Stays disabled until CalibrateFreeSpins enables it.
            pInfotext_Free.SetEnabled(false);

            //create sprites for base infotext
            for(int i = 0; i < pAssetMap_SJW.pTextures_InfoText.Length; i++) {
                PhantomSprite theTextSprite = new PhantomSprite();
                // All base infotext sprites share mid point 0; the free-spin sprite uses mid point
                // 1.
                theTextSprite.SetMidPosition(pAssetMap_SJW.pCoords.GetMidPoint(0));
                theTextSprite.CreateFromPhantomTexture(pAssetMap_SJW.pTextures_InfoText[i]);
                pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(theTextSprite, null, null);
            }

            //create sprite for free spin infotext
            PhantomSprite pTextSprite = new PhantomSprite();
            pTextSprite.SetMidPosition(pAssetMap_SJW.pCoords.GetMidPoint(1));
            pTextSprite.CreateFromPhantomTexture(pAssetMap_SJW.pTexture_FSInfoText);
            pInfotext_Free.AddInfotextSpriteAndTransitionDelegates(pTextSprite, null, null);
        }


        public override void InitMathModel() {
            base.InitMathModel();

            // Replaces any model the base call created. InitSymbolLists and InitReelSets cast this
            // model to HydraPhantomMathModel, so this must run before them. The math loader must
            // be set before InitMathVars reads it.
            mathModel = new SuperJungleWildMathModel();

            //give the math model all the math files
            mathModel.SetMathLoader(pAssetMap_SJW.pMaths);

            //init the math model with variables from the math files
            //[NOTE] if there are any variables that DO NOT come from the
            //       math files that need to be initialized, that is done in here
            mathModel.InitMathVars();
        }


        public override void InitPostAssetVariables(){
            base.InitPostAssetVariables();

            // Adds one inner list per reel of set 0; RenderSymbolOverlayLayer uses each list's
            // index as a reel id.
            int nNumReels = pListReelSets.At(0).GetNumberOfReels();
            for(int i = 0; i < nNumReels; i++){
                pList_WildOverlaySprites.Add(new List<PhantomSprite>());
            }

            // Needs the wild particle asset, which is already loaded at this stage.
            fMaxWildLifetime = GetMaxLifeForWildParticle();
        }

        public override void InitPaycharts(){
            // Doesn't call the base method; the paychart is built from scratch, with one page per
            // help composition in array order.
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());

            //add help screen pages
            for(int i = 0; i < pAssetMap_SJW.pAEComps_HelpPages.Length; i++){
                PhantomSprite thePage = new PhantomSprite();

                thePage.CreateFromAnimatingTileMap(pAssetMap_SJW.pAEComps_HelpPages[i]);

                m_pPaychartObject.AddPaychartPageSprite(thePage);
            }
        }

        //-----------------------------------------------------------------------------------------------------------
        // Update functions
        //-----------------------------------------------------------------------------------------------------------

        public override void UpdateGameObjects(){
            base.UpdateGameObjects();

            pInfotext_Base.Update();
            pInfotext_Free.Update();

            // Updating the sprites every frame is what advances their queued fades, sounds and
            // animations; anything left out of this loop would never fire its queue.
            pSprite_TriggerSound.Update();

            foreach(PhantomSprite pSprite_BonusLanding in pSprites_BonusLandingOverlay){
                pSprite_BonusLanding.Update();
            }

            foreach(List<PhantomSprite> pList_WildOverlaySpritesForReel in pList_WildOverlaySprites){
                foreach(PhantomSprite pSprite in pList_WildOverlaySpritesForReel){
                    pSprite.Update();
                }
            }
        }

        //-----------------------------------------------------------------------------------------------------------
        // Render functions
        //-----------------------------------------------------------------------------------------------------------

        public override void RenderReelFrameLayer() {
            // Infotexts are drawn before the base frame layer, so anything the base layer draws
            // covers them.
            pInfotext_Base.Draw();
            pInfotext_Free.Draw();
            base.RenderReelFrameLayer();
        }

        public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();

            // Clip rects come from the reel set currently in play.
            int nSetIndex = m_bDoingFreeSpins ? 1 : 0;
            HydraReelSet pReelSet = pListReelSets.At(nSetIndex);

            for(int i = 0; i < pSprites_BonusLandingOverlay.Length; i++){
                // Each reel's overlay is clipped to that reel, so a large landing animation can't
                // spill over neighbouring reels.
                DrawUtils.SetClipRect(pReelSet.GetReel(i).GetClipRect());
                pSprites_BonusLandingOverlay[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            //We want to draw the wilds in reverse order so that the farthest reel to the right is drawn under the overlapping reels
            for(int i = pList_WildOverlaySprites.Count - 1; i > -1; i--){
                DrawUtils.SetClipRect(pReelSet.GetReel(i).GetClipRect());
                // The inner list is also walked backwards, so sprites added later are drawn under
                // earlier ones.
                for(int j = pList_WildOverlaySprites[i].Count - 1; j > -1; j--){
                    pList_WildOverlaySprites[i][j].Draw();
                }
                DrawUtils.UnSetClipRect();
            }
        }

        public override void CalibrateFreeSpins() {
            base.CalibrateFreeSpins();
            // Swaps which infotext is shown when free spins start; HandleFreeSpinsEnded swaps it
            // back.
            pInfotext_Base.SetEnabled(false);
            pInfotext_Free.SetEnabled(true);
        }


        public override void AddSlotEventListeners() {
            base.AddSlotEventListeners();

            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler(HandleFreeSpinsEnded));
        }

        public override void RemoveSlotEventListeners() {
            base.RemoveSlotEventListeners();

            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, new SlotEventDispatcher.EventHandler(HandleFreeSpinsEnded));

            // The infotexts are removed from slot events here as well; base infotext subscribed to
            // SPIN_ENDED in InitInfotexts.
            pInfotext_Base.RemoveSlotEventListeners();
            pInfotext_Free.RemoveSlotEventListeners();
        }

        //-----------------------------------------------------
        // Functions to respond to slot events
        //-----------------------------------------------------
        void HandleFreeSpinsEnded(SlotEvent e) {
            //turn back on infotext on free spins ending, for some reason if you
            //maintain the hydra state and play free spins then your infotext
            //never switches over
            pInfotext_Base.SetEnabled(true);
            pInfotext_Free.SetEnabled(false);
        }

        //-----------------------------------------------------
        // Load/Reset/InitReelSet functions
        //-----------------------------------------------------
        protected override PhantomSample[] GetStoryboardSampleArray() {
            return pAssetMap_SJW.pSamples_NorvaTixs;
        }

        protected override void ResetSpinBasedVariables(){
            base.ResetSpinBasedVariables();

            // Starts each spin true; HandleReelLandedEvent recomputes it as each reel lands.
            bIsAnticipatingWilds = true;
            SetBonusLandingAnimationToLoop();

            foreach(PhantomSprite pSprite_BonusLanding in pSprites_BonusLandingOverlay){
                // Hides the overlays left over from the last spin.
                pSprite_BonusLanding.SetFadeLevel(0.0f);
            }

            for(int i = 0; i < pList_WildOverlaySprites.Count; i++){
                pList_WildOverlaySprites[i].Clear();
            }
            // Without this, the wilds from the previous spin would also get particle overlays.
            pDict_WildPositions.Clear();
        }

        public override void SetupPostSpinVariables(){
            base.SetupPostSpinVariables();

            int nSetIndex = m_bDoingFreeSpins ? 1 : 0;
            HydraReelSet pReelSet = pListReelSets.At(nSetIndex);
            // Evaluates the current outcome as payline results at the total bet, whether or not
            // the lines pay.
            PhantomArrayList<WinningLineInfo> pDummyPayline = pReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, m_bDoingFreeSpins);

            WinningLineInfo pLine;
            PhantomArrayList<HydraSymbol> pLineSymbols;
            HydraSymbol pSymbol;
            int j;
            int nMaxToAnticipate = 0;
            int nToAnticipate;
            bool passedWild;
            // Uses the same payline table as the active reel set, so paylineArr[line][reel] gives
            // the row of that reel on the line.
            int[][] paylineArr = m_bDoingFreeSpins ? fsPaylines : paylines;

            // For each line, counts the wilds from reel 0 up to the first non-wild and records
            // every wild among the winning symbols. Example: with W W W A W and winningSymbolCount
            // 5, nToAnticipate is 3 and wilds are recorded at reels 0, 1, 2 and 4.
            for(int i = 0; i < pDummyPayline.Size(); i++){
                pLine = pDummyPayline.At(i);
                passedWild = false;
                pLineSymbols = pLine.GetSymbolsInPayline();

                nToAnticipate = 0;
                // Walks only the first winningSymbolCount symbols of the line, so wilds beyond
                // that count are neither counted nor recorded.
                for(j = 0; j != pLine.winningSymbolCount; j++){
                    pSymbol = pLineSymbols.At(j);
                    if(pSymbol.SymbolIsWild() && !passedWild){
                        nToAnticipate++;
                        AddWildLocation(j, paylineArr[pLine.paylineIndex][j]);
                    } else {
                        if(pSymbol.SymbolIsWild()){
                            AddWildLocation(j, paylineArr[pLine.paylineIndex][j]);
                        }
                        passedWild = true;
                    }
                }

                // A single leading wild never counts. If no line starts with at least two wilds,
                // the maximum stays 0 and no wild anticipation happens.
                if(nToAnticipate > 1 && nToAnticipate > nMaxToAnticipate){
                    nMaxToAnticipate = nToAnticipate;
                }
            }

            nMaxReelToAnticipate = nMaxToAnticipate;
        }

        private void AddWildLocation(int nReel, int nRow){
            SlotSymbolPosition pPosition = new SlotSymbolPosition(nReel, nRow);
            String strPosition = pPosition.ToString();

            if(!pDict_WildPositions.ContainsKey(strPosition)){
                pDict_WildPositions.Add(pPosition.ToString(), pPosition);
            }
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID) {
            //do base functionality checks
            base.HandleReelLandedEvent(iSetID, iReelID);

            HydraReelSet pReelSet = pListReelSets.At(iSetID);
            // see if this reel has any wilds, if it does then anticipate the next reel
            bIsAnticipatingWilds = ShouldGameAnticipateWilds(pReelSet, iReelID);
            if(bIsAnticipatingWilds && iReelID >= 1){
                DoReelAnticipation(iSetID, iReelID + 1);
            } else if (iNumberOfBonusSymbolsLanded < 2){
                m_bDoingAnticipation = false;
                StopAllAnticipations();
            }

            // Runs whatever the anticipation choice was.
            DoAnyBonusSymbolLanded(iSetID, iReelID);
        }

        protected override void PlayBonusLanding(int iSetID, int iReelID, HydraSymbol pSymbol) {
            float fTimeToPlay = PhantomUtil.PhantomGetTimeMS();
            // Picks the trigger sound by how many bonus symbols have landed, clamped to the last
            // sample. For example, with 4 samples and 5 landed, index 3 is used.
            int iSampleIndex = Mathf.Min(iNumberOfBonusSymbolsLanded, pAssetMap_SJW.pSamples_BONUS_TRIGGERs.Length - 1);
            pSprites_BonusLandingOverlay[iReelID].QueuePlaySound(fTimeToPlay, pAssetMap_SJW.pSamples_BONUS_TRIGGERs[iSampleIndex]);
        }

        private void DoAnyBonusSymbolLanded(int iSetID, int iReelID) {
            HydraReelSet pReelSet = pListReelSets.At(iSetID);
            HydraSymbol pSymbol;
            float fTimeToPlay = PhantomUtil.PhantomGetTimeMS();
            // Checks rows 1 through the visible row count, inclusive, of the reel that just
            // landed.
            for(int i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); i++){
                pSymbol = pReelSet.GetHydraSymbolImage(iReelID, i);
                if(pSymbol.IsBonusSymbol()){
                    pSymbol.AddOverlayAnimationSprite(pSprites_BonusLandingOverlay[iReelID]);
                    // Uses the same argument layout as FadePayDetails, so this jumps from 0 to 1
                    // at once, then starts the animation at the same time.
                    pSprites_BonusLandingOverlay[iReelID].QueueFade(fTimeToPlay, 0.0f, 1.0f, 0.0f);
                    pSprites_BonusLandingOverlay[iReelID].QueueStartAnimation(fTimeToPlay);
                }
            }
        }

        private bool ShouldGameAnticipateWilds(HydraReelSet pSet, int nReelId){
            // Depends only on the run length stored by SetupPostSpinVariables for this spin.
            return (nReelId < nMaxReelToAnticipate);
        }

        private int GetNumberOfWildsLandedThisSpin(HydraReelSet pSet, int nReelId){
            // Adds up the counts of symbol ids 0, 1 and 3 on the given reel.
            return (pSet.GetNumberOfSymbolsOnReel(nReelId, 0) +
                    pSet.GetNumberOfSymbolsOnReel(nReelId, 1) +
                    pSet.GetNumberOfSymbolsOnReel(nReelId, 3));
        }

        protected override PhantomSample GetFreeSpinMusicSample() {
            return pAssetMap_SJW.pSample_JMain_Loop;
        }

        protected override void PlayBonusTriggeredOnSymbol(HydraSymbol pSymbol, int iSetID) {
            // Removes this symbol's overlay and hides every landing overlay, so the trigger
            // animation plays on the symbol alone.
            pSymbol.ClearOverlayAnimationSprites();

            foreach(PhantomSprite pSprite_BonusLanding in pSprites_BonusLandingOverlay){
                pSprite_BonusLanding.SetFadeLevel(0.0f);
            }

            // Several symbols can trigger at once; this check keeps them from restarting the
            // shared sample.
            if(!pAssetMap_SJW.pSample_SYMBOL_ANIMATION.IsPlaying()){
                pAssetMap_SJW.pSample_SYMBOL_ANIMATION.Play();
            }
        }

        protected override void PlayBonusIntroLoopSample(){
            pAssetMap_SJW.pSample_JLoopGroove.Loop();
        }

        protected override void PlayBonusTallySample(){
            pAssetMap_SJW.pSample_BONUS_TALLY.Play();
        }

        protected override PhantomSample GetBonusEndSample(){
            return pAssetMap_SJW.pSample_BONUS_END;
        }

        protected override float GetBonusEndSampleDuration(){
            // The duration always follows whichever sample GetBonusEndSample returns.
            return GetBonusEndSample().GetSampleLength();
        }

        protected override void StopBonusIntroLoopSample(){
            pAssetMap_SJW.pSample_JLoopGroove.Stop();
        }

        //-----------------------------------------------------
        // Functions to respond to HydraReelSlotGame states
        //-----------------------------------------------------
        protected override void HandleShowNewWinningLine(SlotEvent e) {
            base.HandleShowNewWinningLine(e);
            SlotEventShowWinningLine pShowWinLineEvent = e as SlotEventShowWinningLine;
            float fTimeToStart = PhantomUtil.PhantomGetTimeMS();
            // Each further symbol starts 250 ms after the previous one; with three symbols the
            // starts are t, t + 250 and t + 500.
            float fDelayTime = 250.0f;

            WinningLineInfo pLine = pShowWinLineEvent.winningLines.At(pShowWinLineEvent.currentShowingIndex);
            // Only lines with payline index -1 are handled here; these lines are not tied to a row
            // of the payline table.
            if(pLine.paylineIndex == -1){
                // Looping is turned off so each overlay plays its animation once per symbol.
                SetBonusLandingAnimationToNotLoop();

                for(int i = 0; i < pLine.winningSymbolCount; i++){
                    HydraSymbol pSymbol = pLine.GetSymbolsInPayline().At(i);
                    SlotSymbolPosition pSymbol_Position = pLine.symbolsOfInterest.At(i);

                    //clear any wild behavior sprites
                    pSymbol.ClearOverlayAnimationSprites();

                    //stop the symbol animation
                    pSymbol.StopAnimation();
                    pSymbol.SetAnimationEnabled(false);

                    //play the animation on the overlay sprite for the corresponding symbol
                    pSprites_BonusLandingOverlay[pSymbol_Position.reel].ClearActionsQueue();
                    pSprites_BonusLandingOverlay[pSymbol_Position.reel].SetMidPosition(pSymbol.GetMidPosition());
                    pSprites_BonusLandingOverlay[pSymbol_Position.reel].QueueFade(fTimeToStart, 0.0f, 1.0f, 0.0f);
                    pSprites_BonusLandingOverlay[pSymbol_Position.reel].QueueStartAnimation(fTimeToStart);

                    fTimeToStart += fDelayTime;
                }
            }
        }


        protected override void InitHeatMeterBonus() {
            base.InitHeatMeterBonus();

            // Runs after the base heat-meter setup and places particles at the wild positions that
            // SetupPostSpinVariables stored for the current spin.
            CreateWildOverlaySprites();
        }

        private void CreateWildOverlaySprites(){
            int nSetIndex = m_bDoingFreeSpins ? 1 : 0;
            HydraReelSet pSet = pListReelSets.At(nSetIndex);
            float fTimeToSpawn = PhantomUtil.PhantomGetTimeMS();

            foreach(String strPosition in pDict_WildPositions.Keys){
                SlotSymbolPosition pPosition = pDict_WildPositions[strPosition];
                HydraSymbol pSymbol = pSet.GetHydraSymbolImage(pPosition.reel, pPosition.row);
                PhantomSprite pSprite = new PhantomSprite();
                // Each wild gets its own particle clone, so particles start independently of one
                // another.
                pSprite.CreateFromParticleSystem(pAssetMap_SJW.pParticle_WildSymbol.Clone());
                pSymbol.AddOverlayAnimationSprite(pSprite);
                pSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
                // Removal is scheduled at spawn time plus fMaxWildLifetime, so the overlay stays
                // until the longest-lived particle can have finished.
                pSymbol.AddHydraActionToQueue(new HydraSymbolActionRemoveOverlayAnimation(true, false, false, fTimeToSpawn + fMaxWildLifetime, 0.0f));
            }
        }

        private float GetMaxLifeForWildParticle(){
            float fMaxLife = 0.0f;

            // Takes the largest emitter start offset plus its maximum particle lifetime. For
            // example, emitters with (100, 400) and (0, 450) give 500.
            for(int i = 0; i < pAssetMap_SJW.pParticle_WildSymbol.emitters.Size(); i++){
                NewPhantomParticleEmitter pEmitter = pAssetMap_SJW.pParticle_WildSymbol.emitters.At(i);
                fMaxLife = Mathf.Max(pEmitter.emitterStartTimeOffset + pEmitter.particleLifetimeMax, fMaxLife);
            }

            return fMaxLife;
        }

        protected override float GetTimeToShowTriggeredForBonus(int iBonusID) {
            switch(iBonusID){
                // 97 is the id that AddRetriggerBonusToQueue assigns. The triggered state shows
                // for 10 with insta-spins enabled, and for 3000 otherwise.
                case 97:
                    return bInstaSpinsEnabled ? 10 : 3000;
                default:
                    return base.GetTimeToShowTriggeredForBonus(iBonusID);
            }
        }

        protected override void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue){
            //have TRIGGERED!!! continue to show for three seconds
            //Then go to free spins.
            //STORY:
            //Set up a custom bonus to show triggered for three seconds and then
            //go to free spins.
            BonusInformation pTriggeredInfo = new BonusInformation();
            pTriggeredInfo.bHideHUDItems = false;
            pTriggeredInfo.bNeedsToShowPaylineInfo = false;
            pTriggeredInfo.bNeedToShowTriggeredText = true;
            pTriggeredInfo.eTaskType = BonusRoundTasks.BONUS;
            pTriggeredInfo.iUniqueID = 97;
            // Both timings go through the overrides, so the case for id 97 applies here.
            pTriggeredInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(pTriggeredInfo.iUniqueID);
            pTriggeredInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(pTriggeredInfo.iUniqueID);
            pTriggeredInfo.m_bUsePayoutTaskQueue = false;
            pTriggeredInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            //put the bonus symbols in the line
            HydraReelSet pFreeSpinSet = pListReelSets.At(1);
            // Always scans the free-spin reel set, whatever mode is current.
            HydraReelSetIterator pIterator = new HydraReelSetIterator(pFreeSpinSet, false); //don't need wilds
            PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
            while(pIterator.GetNext()){
                if(pIterator.pSymbol.IsBonusSymbol()){
                    bonusSymbols.Add(pIterator.pSymbol);
                }
            }

            // The line's symbol count equals the number of bonus symbols found, which may be zero.
            pTriggeredInfo.line.winningSymbolCount = bonusSymbols.Count;
            pTriggeredInfo.line.SetSymbolsInPayline(bonusSymbols);

            AddBonusToQueue(pTriggeredInfo, theQueue);
        }

        protected override void PlayBonusTriggeredSample(){
            // make the TRIGGERED!!! sound effect
            float fTimeToPlay = PhantomUtil.PhantomGetTimeMS() + pAssetMap_SJW.pSample_SYMBOL_ANIMATION.GetSampleLength();
            pSprite_TriggerSound.QueuePlaySound(fTimeToPlay, assetMap_HydraBase.pSAmple_ZBELL_03a2);
        }

        public override PhantomSample GetIntroMusic(){
            return pAssetMap_SJW.pSample_Game_Intro;
        }

        public override void HandleOpenPaycharts(){
            base.HandleOpenPaycharts();

            //play help sample
            assetMap_HydraBase.pSample_help.Play();
        }

        protected override void FadePayDetails(float fStartTime, float fStartFade, float fEndFade, float fDuration){
            base.FadePayDetails(fStartTime, fStartFade, fEndFade, fDuration);

            foreach(PhantomSprite pSprite_BonusLanding in pSprites_BonusLandingOverlay){
                // Hides every landing overlay at the pay-detail fade start time, going from 1 to 0
                // at once.
                pSprite_BonusLanding.QueueFade(fStartTime, 1.0f, 0.0f, 0.0f);
            }
        }
    }
}
