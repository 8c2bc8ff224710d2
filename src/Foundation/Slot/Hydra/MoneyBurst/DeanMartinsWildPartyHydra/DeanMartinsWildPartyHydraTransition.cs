/*
 * Runs the curtain transitions and an eleven-item pick screen around a bonus. Every visual change
 * is queued on sprites with an absolute start time in milliseconds. Each Start… method returns how
 * long its queued sequence lasts, so the caller can chain the next one. With insta-spins enabled,
 * animations are skipped and fades are applied at once. The pick flow is a state machine in
 * iPickemState: StartPickem enters 2, UpdatePickem moves to 3 through WaitForPick once the dummy
 * timer finishes, and a pick calls ChoosePickem, which enters 4. UpdatePickem then enters 1 and
 * returns false, and RemovePickem resets to 0.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
    public class DeanMartinsWildPartyHydraTransition : HydraMoneyBurstTransition
    {
        /// <summary>
        /// Matches the eleven items built in InitAssets on layout rects 60–70 and the eleven prize
        /// values 1–11.
        /// </summary>
        private const int iTotalPickems = 11;

        /// <summary>
        /// Also serves as the milliseconds-per-second factor in CalculateTimeToAnimate, so changing
        /// it changes curtain timings as well as pulse length.
        /// </summary>
        private const float fPulseTime = 1000.0f;

        private PhantomSprite pSprite_Curtains;
        private PhantomSprite pSprite_CurtainsClosed;
        private PhantomSprite pSprite_BonusWon;
        private PhantomSprite pSprite_CreditsWonText;




        private PhantomSprite pSprite_AnimatingDean;
        private PhantomSprite pSprite_PickLogo;

        private PhantomSprite pSprite_PickScreen;

        DeanMartinsWildPartyHydraPickemObject[] pPickem_Items;

        /// <summary>
        /// Never drawn. Its queued dummy actions act only as a timer, and ActionsComplete on it
        /// gates the state changes in UpdatePickem.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer;



        private int iPickemState;

        /// <summary>
        /// Static and written from outside; the game controller sets both. When true, Update and
        /// Draw wrap their work in this draw region.
        /// </summary>
        public static bool CONFIG_UseTransitionSubregion = false;
        public static PhantomRect CONFIG_TransitionSubregionRect;

        private DeanMartinsWildPartyHydraAssetMap assetMap_DeanMartinsWildPartyHydra;

        private int iPickemSymbol;


        #region Shuffling

        /// <summary>
        /// Holds the prize values. ScramblePickem shuffles them, and item i is given prize At(i).
        /// </summary>
        protected PhantomArrayList<int> pListPickemPrizes = new PhantomArrayList<int>();

        #endregion

        override public void InitAssets(AssetMap assetMap, PhantomRect[] sourceCoords, PhantomRect[] destinationCoords)
        {
            assetMap_DeanMartinsWildPartyHydra = assetMap as DeanMartinsWildPartyHydraAssetMap;

            pSprite_Curtains = new PhantomSprite();
            pSprite_Curtains.CreateFromAnimatingTileMap(assetMap_DeanMartinsWildPartyHydra.pAnimTileMap_CurtainsClose);
            pSprite_Curtains.SetFadeLevel(0.0f);
            pSprite_Curtains.SetScale(2);
            pSprite_Curtains.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(0));

            pSprite_CurtainsClosed = new PhantomSprite();
            pSprite_CurtainsClosed.CreateFromPhantomTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_CurtainsClosed);

            pSprite_CurtainsClosed.SetFadeLevel(0.0f);
            pSprite_CurtainsClosed.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(0));

            pSprite_CreditsWonText = new PhantomSprite();
            pSprite_CreditsWonText.CreateFromText(string.Empty, assetMap_DeanMartinsWildPartyHydra.pFont_Talley);
            pSprite_CreditsWonText.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(45));
            pSprite_CreditsWonText.SetDrawWithinWidth(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(45).w);
            pSprite_CreditsWonText.SetFadeLevel(0.0f);

            pSprite_BonusWon = new PhantomSprite();
            pSprite_BonusWon.CreateFromPhantomTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_BonusWon);
            pSprite_BonusWon.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(44));
            pSprite_BonusWon.SetFadeLevel(0.0f);

            pSprite_PickScreen = new PhantomSprite();
            pSprite_PickScreen.CreateFromPhantomTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickScreen);
            pSprite_PickScreen.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(46));
            pSprite_PickScreen.SetFadeLevel(0.0f);

            pSprite_AnimatingDean = new PhantomSprite();
            pSprite_AnimatingDean.CreateFromAnimatingTileMap(assetMap_DeanMartinsWildPartyHydra.pAnimTileMap_PickemDean);

            pSprite_AnimatingDean.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(47));
            pSprite_AnimatingDean.SetFadeLevel(0.0f);

            pSprite_PickLogo = new PhantomSprite();
            pSprite_PickLogo.CreateFromPhantomTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGraphic);
            pSprite_PickLogo.SetMidPosition(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetMidPoint(48));
            pSprite_PickLogo.SetFadeLevel(0.0f);

            iPickemState = 0;

            // Each item gets layout rect 60+i and ChoosePickem as its callback. The last
            // constructor argument is the item index, and ChoosePickem treats its iPrizeID as that
            // index.
            pPickem_Items = new DeanMartinsWildPartyHydraPickemObject[iTotalPickems];

            pPickem_Items[0] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(60),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 0);

            pPickem_Items[1] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(61),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 1);

            pPickem_Items[2] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(62),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 2);

            pPickem_Items[3] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(63),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 3);
            pPickem_Items[4] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(64),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 4);
            pPickem_Items[5] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(65),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 5);
            pPickem_Items[6] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(66),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 6);
            pPickem_Items[7] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(67),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 7);
            pPickem_Items[8] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(68),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 8);
            pPickem_Items[9] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(69),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 9);
            pPickem_Items[10] = new
                DeanMartinsWildPartyHydraPickemObject(assetMap_DeanMartinsWildPartyHydra.cl_DeanMartinsWildPartyHydra.GetRect(70),
                new HydraPickemObject.TransferPrizeInfo(ChoosePickem), 0, 10);


            for (int i = 0; i < iTotalPickems; i++)
            {
                pPickem_Items[i].AddUnpickedTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGlow[0]);
                pPickem_Items[i].AddBackgroundTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGlow[1]);
                pPickem_Items[i].SetBackgroundToFadeAfterReveal(false);
                pPickem_Items[i].InitializePickemObject();
            }

            // The prizes are added here in order as the values 1–11; the later methods only
            // reorder them.
            for (int i = 1; i <= 11; i++)
                pListPickemPrizes.Add(i);

            pSprite_DummyTimer = new PhantomSprite();

            // 12 lies outside the prize values 1–11, so GetPickemSymbol returns it until a pick is
            // made.
            ClearPickemSymbol();

            ClearActionQueuesOnAllComponents();
        }

        public int GetPickemSymbol()
        {
            return iPickemSymbol;
        }

        public void ClearPickemSymbol()
        {
            iPickemSymbol = 12;
        }

        /// <summary>
        /// Besides clearing each sprite's queued actions, this re-adds the reveal animation and the
        /// unpicked, overlay and background textures to every item and reinitialises it.
        /// </summary>
        private void ClearActionQueuesOnAllComponents()
        {
            pSprite_Curtains.ClearActionsQueue();
            pSprite_PickScreen.ClearActionsQueue();
            pSprite_BonusWon.ClearActionsQueue();
            pSprite_CreditsWonText.ClearActionsQueue();
            pSprite_AnimatingDean.ClearActionsQueue();
            pSprite_PickLogo.ClearActionsQueue();
            pSprite_DummyTimer.ClearActionsQueue();

            for (int i = 0; i < iTotalPickems; i++)
            {
                pPickem_Items[i].AddRevealAnimation(assetMap_DeanMartinsWildPartyHydra.
                    pAnimTileMap_PickemReveal);
                pPickem_Items[i].AddUnpickedTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGlow[0]);
                pPickem_Items[i].AddOverlayTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGlow[0]);
                pPickem_Items[i].AddBackgroundTexture(assetMap_DeanMartinsWildPartyHydra.pTexture_PickemGlow[1]);
                pPickem_Items[i].InitializePickemObject();
            }
        }

        public override void Update()
        {
            pSprite_Curtains.Update();

            pSprite_CurtainsClosed.Update();

            pSprite_PickScreen.Update();

            pSprite_BonusWon.Update();
            pSprite_CreditsWonText.Update();

            pSprite_AnimatingDean.Update();

            pSprite_PickLogo.Update();


            pSprite_DummyTimer.Update();

            // The draw region wraps only the pickem item updates, not the sprite updates above.
            if (CONFIG_UseTransitionSubregion)
            {
                DrawUtils.SetDrawRegion(CONFIG_TransitionSubregionRect);
            }

            for (int i = 0; i < iTotalPickems; i++)
            {
                // The insta-spin flag is pushed to every item on each frame, so toggling it takes
                // effect at once.
                pPickem_Items[i].SetInstaSpinsEnabled(bInstaSpinsEnabled);
                pPickem_Items[i].Update();
            }

            if (CONFIG_UseTransitionSubregion)
            {
                DrawUtils.UnSetDrawRegion();
            }
        }

        public void ScramblePickem()
        {
            int i, j;

            // Random.Range with ints excludes the upper bound, so the list is shuffled 17 to 63
            // times.
            int iRepeat = Random.Range(17, 64);

            for (i = 0; i < iRepeat; i++)
            {
                pListPickemPrizes.Shuffle();
            }

            // Resets the picked prize to the out-of-range value 12, as ClearPickemSymbol does.
            iPickemSymbol = 12;

            for (i = 0; i < iTotalPickems; i++)
            {
                // j is a prize value 1–11 used directly as an index, so the reveal animation and
                // gray texture arrays need entries up to index 11.
                j = pListPickemPrizes.At(i);

                pPickem_Items[i].AddPrizeAnimation(assetMap_DeanMartinsWildPartyHydra.
                    pAnimTileMap_PickemRevealSpecific[j]);

                pPickem_Items[i].AddUnpickedPrizeTexture(assetMap_DeanMartinsWildPartyHydra.
                    pTexture_GrayPickems[j]);

                pPickem_Items[i].PulseBackground(fPulseTime, 0.0f);
            }
        }

        public void WaitForPick()
        {
            for (int j = 0; j < iTotalPickems; j++)
            {
                pPickem_Items[j].ActivateButton();
                pPickem_Items[j].SetButtonEnabled(true);
            }

            iPickemState = 3;


            // With insta-spins, a random item is clicked automatically. The loop ends because
            // every button was enabled just above.
            if (bInstaSpinsEnabled)
            {
                int randPickemIndex;
                do
                {
                    randPickemIndex = Random.Range(0, pPickem_Items.Length);
                } while (!pPickem_Items[randPickemIndex].GetButtonEnabled());

                pPickem_Items[randPickemIndex].Handle_AutomatedClick();
            }
        }

        public void StartPickem()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            ScramblePickem();

            iPickemState = 2;

            pSprite_PickScreen.SetFadeLevel(1.0f);
            pSprite_PickLogo.SetFadeLevel(1.0f);

            pSprite_AnimatingDean.SetFadeLevel(1.0f);
            pSprite_AnimatingDean.SetCurrentTile(0);

            // The opening's length is added first, so Dean's animation and the 1 ms dummy action
            // start only once the curtains are open. UpdatePickem waits on that dummy action
            // before calling WaitForPick.
            fStartTime += QueueCurtainOpening(fStartTime);

            pSprite_DummyTimer.ClearActionsQueue();

            // With insta-spins the timer's queue is left empty, so state 2 waits only until the
            // timer reports its actions complete.
            if (!bInstaSpinsEnabled)
            {
                pSprite_AnimatingDean.QueueStartAnimation(fStartTime);
                pSprite_DummyTimer.QueueDummyAction(fStartTime, 1.0f);
            }
        }

        public void RemovePickem(float fStartTime)
        {
            // The state check makes a repeated call a no-op, so the fades are never queued twice.
            if (iPickemState != 0)
            {
                if (!bInstaSpinsEnabled)
                {
                    pSprite_PickScreen.QueueFade(fStartTime, 0.0f, 1.0f);
                    pSprite_PickLogo.QueueFade(fStartTime, 0.0f, 1.0f);
                    pSprite_AnimatingDean.QueueFade(fStartTime, 0.0f, 1.0f);
                }
                else
                {
                    pSprite_PickScreen.SetFadeLevel(0.0f);
                    pSprite_PickLogo.SetFadeLevel(0.0f);
                    pSprite_AnimatingDean.SetFadeLevel(0.0f);
                }

                for (int i = 0; i < iTotalPickems; i++)
                {
                    pPickem_Items[i].FadeOutAssets(fStartTime, 0.0f);
                }

                iPickemState = 0;
            }
        }

        public bool UpdatePickem()
        {
            int i;

            int iMousedOverButton = -1;

            // Returns false only on the frame that moves from state 4 to state 1. Every other path
            // returns true, including idle state 0 and finished state 1.
            if (iPickemState == 4)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    iPickemState = 1;
                    return false;
                }

                return true;
            }
            else if (iPickemState == 2)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    WaitForPick();
                }

                return true;
            }
            else if (iPickemState == 3)
            {
                for (i = 0; i < iTotalPickems; i++)
                {
                    // The first hovered item wins. Each hovered frame restarts a 1000 ms dummy
                    // action, so the timer stays busy while the pointer is over an item and for a
                    // second after it leaves.
                    if (pPickem_Items[i].IsBeingMousedOver())
                    {
                        pSprite_DummyTimer.ClearActionsQueue();
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fPulseTime);
                        }

                        iMousedOverButton = i;

                        break;
                    }
                }

                for (i = 0; i < iTotalPickems; i++)
                {
                    if (iMousedOverButton == i)
                    {
                        pPickem_Items[i].PulseBackground(fPulseTime, 1.0f);
                    }
                    else
                    {
                        // Items that are not hovered resume pulsing only when nothing is hovered
                        // and that timer has run out. Until then they get NoBackgroundPulse at
                        // level 0.
                        if (iMousedOverButton < 0 && pSprite_DummyTimer.ActionsComplete())
                        {
                            pPickem_Items[i].PulseBackground(fPulseTime, 0.0f);
                        }
                        else
                        {
                            pPickem_Items[i].NoBackgroundPulse(0.0f);
                        }
                    }
                }

                return true;
            }

            return true;
        }

        public void ChoosePickem(int iPrizeID, int iPrizeValue, float fRevealDuration)
        {
            // iPrizeID is the index of the picked item, so its prize is that item's entry in the
            // shuffled list.
            iPickemSymbol = pListPickemPrizes.At(iPrizeID);

            int i;
            float fNowTime = PhantomUtil.PhantomGetTimeMS();

            for (i = 0; i < iTotalPickems; i++)
            {
                // The picked item keeps background level 1 and all others drop to 0. Every button
                // is disabled, so no second pick can register.
                pPickem_Items[i].NoBackgroundPulse(((iPrizeID == i) ? (1) : (0)));
                pPickem_Items[i].SetButtonEnabled(false);

                if (iPrizeID == i)
                {
                    pPickem_Items[i].KillAllButReveal();
                }
            }

            assetMap_DeanMartinsWildPartyHydra.pSamplePickemSparkle.Play();

            // Timing example: a 1500 ms reveal picked at time T shows the other items at T+2500.
            // The timer action is set at T+4500, after which UpdatePickem leaves state 4.
            fNowTime += fRevealDuration;
            fNowTime += fPulseTime;

            for (i = 0; i < iTotalPickems; i++)
            {
                // The prizes are unique, so this reveals every item except the picked one.
                if (pListPickemPrizes.At(i) != iPickemSymbol)
                {
                    pPickem_Items[i].ShowUnpicked(fNowTime);
                }
            }

            fNowTime += 2000.0f;

            pSprite_DummyTimer.ClearActionsQueue();

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fNowTime, 1.0f);
            }

            iPickemState = 4;
        }

        private float CalculateTimeToAnimate(AnimatingTileMap pAnim)
        {
            // Converts a frame span to milliseconds, with fPulseTime acting as 1000. For example,
            // 24 frames at 12 frames per second gives 2000 ms.
            return ((pAnim.GetEndFrame() - pAnim.GetStartFrame()) * fPulseTime) / pAnim.GetFrameRate();
        }

        /// <summary>
        /// Returns the time the close takes, which is 0 with insta-spins because nothing is queued.
        /// When the close animation ends, the static closed-curtain image fades in over it.
        /// </summary>
        private float QueueCurtainClosing(float fStartTime)
        {
            float fNowTime = fStartTime;

            if (!bInstaSpinsEnabled)
            {
                pSprite_Curtains.QueueChangeAnimatingTilemap(fStartTime, assetMap_DeanMartinsWildPartyHydra.
                    pAnimTileMap_CurtainsClose);

                pSprite_Curtains.QueueFade(fStartTime, 1.0f, 1.0f);

                pSprite_Curtains.QueueStartAnimation(fStartTime);

                fNowTime += CalculateTimeToAnimate(assetMap_DeanMartinsWildPartyHydra.pAnimTileMap_CurtainsClose);

                pSprite_CurtainsClosed.QueueFade(fNowTime, 1.0f, 1.0f);

            }

            return fNowTime - fStartTime;
        }

        /// <summary>
        /// The closed image fades out at the start and the opening animation plays. The curtain
        /// sprite fades out only after the animation's length has passed. Like closing, this
        /// returns 0 with insta-spins.
        /// </summary>
        private float QueueCurtainOpening(float fStartTime)
        {
            float fNowTime = fStartTime;
            if (!bInstaSpinsEnabled)
            {
                pSprite_CurtainsClosed.QueueFade(fNowTime, 0.0f, 1.0f);

                pSprite_Curtains.QueueChangeAnimatingTilemap(fStartTime, assetMap_DeanMartinsWildPartyHydra.
                    pAnimTileMap_CurtainsOpen);
                pSprite_Curtains.QueueStartAnimation(fStartTime);

                pSprite_Curtains.QueueFade(fStartTime, 1.0f, 1.0f);

                fNowTime += CalculateTimeToAnimate(assetMap_DeanMartinsWildPartyHydra.pAnimTileMap_CurtainsOpen);

                pSprite_Curtains.QueueFade(fNowTime, 0.0f, 1.0f);
            }

            return fNowTime - fStartTime;
        }

        override public float StartTransInOpening(float fStartTime)
        {
            float fNowTime = fStartTime;

            fNowTime += QueueCurtainOpening(fNowTime);

            return fNowTime - fStartTime;
        }

        override public float StartTransInClosing(float fStartTime, int iFreeSpinCount, int iBonusType)
        {
            float fNowTime = fStartTime;

            fNowTime += QueueCurtainClosing(fNowTime);

            // The pick screen is removed when the curtains finish closing. Draw puts the curtains
            // above the pick screen, so its fade-out is hidden behind them.
            RemovePickem(fNowTime);

            return fNowTime - fStartTime;
        }


        override public float StartTransOutOpening(float fStartTime)
        {
            float fNowTime = fStartTime;

            fNowTime += QueueCurtainOpening(fNowTime);

            return fNowTime - fStartTime;
        }

        /// <summary>
        /// The duration is the close time plus 4000 ms. The win banner and amount text fade in once
        /// the curtains have closed, stay for 3000 ms and fade out, with 1000 ms more allowed for
        /// that. With insta-spins both are shown and hidden at once, so the result is the close
        /// time of 0.
        /// </summary>
        override public float StartTransOutClosing(float fStartTime, string sAmountWon)
        {
            float fNowTime = fStartTime;

            fNowTime += QueueCurtainClosing(fNowTime);

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusWon.QueueFade(fNowTime, 1.0f, 250.0f);

                pSprite_CreditsWonText.SetText(sAmountWon);
                pSprite_CreditsWonText.QueueFade(fNowTime, 1.0f, 250.0f);

                fNowTime += 3000;

                pSprite_BonusWon.QueueFade(fNowTime, 0.0f, 250.0f);
                pSprite_CreditsWonText.QueueFade(fNowTime, 0.0f, 250.0f);

                fNowTime += 1000.0f;
            }
            else
            {
                pSprite_BonusWon.SetFadeLevel(1.0f);

                pSprite_CreditsWonText.SetText(sAmountWon);
                pSprite_CreditsWonText.SetFadeLevel(1.0f);

                pSprite_BonusWon.SetFadeLevel(0.0f);
                pSprite_CreditsWonText.SetFadeLevel(0.0f);
            }
            return fNowTime - fStartTime;
        }

        /// <summary>
        /// The draw order sets the layering. The pick screen, Dean, logo and items sit at the
        /// bottom, then the curtains and closed image, with the win text and banner on top.
        /// </summary>
        override public void Draw()
        {
            if (CONFIG_UseTransitionSubregion)
            {
                DrawUtils.SetDrawRegion(CONFIG_TransitionSubregionRect);
            }

            pSprite_PickScreen.Draw();
            pSprite_AnimatingDean.Draw();
            pSprite_PickLogo.Draw();

            for (int i = 0; i < iTotalPickems; i++)
            {
                pPickem_Items[i].Draw();
            }

            pSprite_Curtains.Draw();
            pSprite_CurtainsClosed.Draw();

            pSprite_CreditsWonText.Draw();
            pSprite_BonusWon.Draw();

            if (CONFIG_UseTransitionSubregion)
            {
                DrawUtils.UnSetDrawRegion();
            }
        }
    }
}
