/*
 * Builds the bonus-queue entries for the Yahtzee dice bonus and wires up its audio, cheat buttons,
 * winning-line animations, bet-change gating and dice-bonus helpers. EnterYahtzeeBonus appends a
 * fixed run of bonus entries to m_BonusQueue and then hands control to CheckPayoutStatus. The
 * button-permission overrides and GetVetoVote read the same state: m_CurrentBonusStack,
 * m_BonusQueue and numBonusSymbolsLanded. Betting and cash-out controls are blocked while any
 * bonus is queued or running. Once numBonusSymbolsLanded is non-zero, a bet-per-line or max-bet
 * change shows a warning first. Cheat handlers only set reel positions, dice surfaces or flags,
 * which other parts of the game later read.
 */
using System;
using System.Linq;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{ 
    public partial class YahtzeeSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Appends or prepends the dice-tally step, which shows no triggered text and no payline
        /// info. The tally is not routed through the payout task queue.
        /// </summary>
        protected virtual void AddYahtzeeBonusTallyToQueue(PhantomArrayList<BonusInformation> theQueue, bool addToFront)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_DICE_TALLY;
            // Both branches of each conditional give 1.0f, so the show and transition times are
            // the same whether or not insta-spins are enabled.
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            // When addToFront is true, PushFront places the entry ahead of everything already
            // queued, so it runs before them; otherwise it goes to the back.
            if (addToFront)
            {
                AddBonusToFrontOfQueue(pBonusInfo, theQueue);
            }
            else
            {
                AddBonusToQueue(pBonusInfo, theQueue);
            }

        }

        /// <summary>
        /// Queues the back-to-back bonus step. Its flags and timing match the tally entry; only the
        /// unique ID differs.
        /// </summary>
        protected virtual void AddYahtzeeBonusBackToBackToQueue(PhantomArrayList<BonusInformation> theQueue, bool addToFront)
        {
            BonusInformation pBonusInfo = new BonusInformation();


            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_B2B;
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            if (addToFront)
            {
                AddBonusToFrontOfQueue(pBonusInfo, theQueue);
            }
            else
            {
                AddBonusToQueue(pBonusInfo, theQueue);
            }

        }

        /// <summary>
        /// Queues the chance-dice step, with the same front or back choice as the tally entry.
        /// </summary>
        protected virtual void AddYahtzeeBonusChanceFeatureToQueue(PhantomArrayList<BonusInformation> theQueue, bool addToFront)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_CHANCE_DICE;
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            if (addToFront)
            {
                AddBonusToFrontOfQueue(pBonusInfo, theQueue);
            }
            else
            {
                AddBonusToQueue(pBonusInfo, theQueue);
            }
        }

        /// <summary>
        /// Always appends to the back, so the transition out comes after every step already queued.
        /// </summary>
        protected virtual void AddYahtzeeBonusTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            // Unlike the other entries, this one shows payline info and marks its line as a BONUS
            // winning line.
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_TRANS_OUT;
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        // Same as the bonus trans out, but also adds a bonus-only payout event.
        protected virtual void AddYahtzeeBonusTransOutToQueueWithManualPayout(PhantomArrayList<BonusInformation> theQueue)
        {
            // Apart from bAddBonusOnlyPayoutEvent, this builds the same entry as
            // AddYahtzeeBonusTransOutToQueue, with the same unique ID.
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_TRANS_OUT;
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.line.winningLineType = WinningLineTypes.BONUS;
            pBonusInfo.bAddBonusOnlyPayoutEvent = true;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(pBonusInfo, theQueue);
        }


        /// <summary>
        /// Queues the wild multiplier step at the back of the queue. It has no addToFront option.
        /// </summary>
        protected virtual void AddWildMultiplierToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = (int)YahtzeeBonusIDs.YAHTZEE_BONUS_WILD_MULTIPLIER;
            pBonusInfo.fTimeToShowTriggered = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            pBonusInfo.fTimeToTransitionOutOf = (bInstaSpinsEnabled == true) ? 1.0f : 1.0f;
            
            // Like the manual-payout transition out, this entry requests a bonus-only payout
            // event, so the multiplier step produces its own payout.
            pBonusInfo.bAddBonusOnlyPayoutEvent = true;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// The helper that every addToFront path uses. Because it is public virtual, a subclass can
        /// change where front insertions go.
        /// </summary>
        public virtual void AddBonusToFrontOfQueue (BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushFront(bonusInfo);
        }


        #region SETUP

        /// <summary>
        /// The base initialisation runs first, and the 25-line configuration is assigned
        /// afterwards, so it replaces any configuration the base call set.
        /// </summary>
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();

            pPaylineConfiguration = new YahtzeePaylineConfiguration_25_Lines();
        }

        #endregion

        #region AUDIO STUFF

        /// <summary>
        /// The intro track is a single fixed sample from the Yahtzee asset map.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_Yahtzee.pSample_Y_SLOT_INTRO;
        }

        /// <summary>
        /// The reel-spin track plays without a null check, unlike the stop path, so every entry of
        /// pSamples_Norvatix must be set.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            base.StartStoryboardMusic(fFadeInTime);

            pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack).Play();
        }

        /// <summary>
        /// Fades the current track and then moves the index on, so the next StartStoryboardMusic
        /// plays a different track.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            base.StopStoryboardMusic(fFadeOutTime);

            // The null and IsPlaying checks mean a missing or already stopped track is skipped
            // instead of being faded.
            if ((pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack) != null)
                && (pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack).IsPlaying()))
            {
                pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack).SetFadeOut(fFadeOutTime);
            }

            // alternate between the available soundtracks each time you stop :D
            if (iCurrentNorvaTixSoundTrack == (pAssetMap_Yahtzee.pSamples_Norvatix.Size() - 1))
            {
                // The index wraps after the last track. With three tracks, successive stops move
                // it 0 → 1 → 2 → 0.
                iCurrentNorvaTixSoundTrack = 0;
            }
            else
            {
                iCurrentNorvaTixSoundTrack++;
            }

            // A long piano anticipation that is still playing is cut off when the reel music
            // stops.
            if (pAssetMap_Yahtzee.pSample_PianoAnticipationLong.IsPlaying())
            {
                pAssetMap_Yahtzee.pSample_PianoAnticipationLong.Stop();
            }
        }

        #endregion

        // Cheat for landing an arbitrary group of symbols on the reels 
        private void CheatLandBonusSymbol(ButtonEvent e)
        {
            // Each reel gets one stop position. The jagged array has one single-entry row per
            // reel, matching the five reels looped over below.
            int[][] arrPosition = new int[5][];

            arrPosition[0] = new int[1];
            arrPosition[1] = new int[1];
            arrPosition[2] = new int[1];
            arrPosition[3] = new int[1];
            arrPosition[4] = new int[1];

            // Only the first reel set is cheated.
            HydraReelSet reelSet = pListReelSets.At(0);

            arrPosition[0][0] = 13;
            arrPosition[1][0] = 10;
            arrPosition[2][0] = 2;
            arrPosition[3][0] = 11;
            arrPosition[4][0] = 112;


            // Each reel's position is set directly before the whole set is handed the same
            // positions through CheatAllReels and switched to cheat mode with SetReelsToCheat.
            for (int i = 0; i < 5; ++i)
            {
                reelSet.GetReel(i).SetReelPosition(arrPosition[i][0]);
            }

            pListReelSets.At(0).CheatAllReels(arrPosition);
            pListReelSets.At(0).SetReelsToCheat();
        }


        /// <summary>
        /// Forces the next dice bonus to land five identical surfaces by turning on
        /// bonusCheatEnabled and filling cheatDiceSurface with five equal values.
        /// </summary>
        void Cheat5OAK(ButtonEvent e)
        {
            bonusCheatEnabled = true;

            cheatDiceSurface.Clear();

            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
        }

        /// <summary>
        /// Four matching surfaces and one different one, giving a four-of-a-kind result under the
        /// same cheat flag.
        /// </summary>
        void Cheat4OAK(ButtonEvent e)
        {
            bonusCheatEnabled = true;

            cheatDiceSurface.Clear();

            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(5);
            cheatDiceSurface.Add(0);
        }

        /// <summary>
        /// Five distinct surfaces, so no value repeats.
        /// </summary>
        void CheatChanceFeature(ButtonEvent e)
        {
            bonusCheatEnabled = true;
            
            cheatDiceSurface.Clear();

            // vanilla - no YB eligibility
            cheatDiceSurface.Add(0);
            cheatDiceSurface.Add(1);
            cheatDiceSurface.Add(2);
            cheatDiceSurface.Add(3);
            cheatDiceSurface.Add(4);
        }

        /// <summary>
        /// Each press steps cheatDieSurface up by one. After it reaches 5, the next press turns the
        /// cheat off and sets the value back to -1. Starting from -1, presses select 0 through 5,
        /// and the button shows these as 1 through 6.
        /// </summary>
        void CheatChanceDice(ButtonEvent e)
        {
            // Reaching 5 is the wrap point: bonusChanceCheatEnabled clears and the button label
            // and colour return to their default.
            if (cheatDieSurface == 5)
            {
                cheatDieSurface = -1;

                bonusChanceCheatEnabled = false;

                pCheatWindow.SetCheatTextColor(chanceDiceCheatButtonIndex, false);
                pCheatWindow.SetCheatText(chanceDiceCheatButtonIndex, "Chance Feature Dice");
            }
            else
            {
                cheatDieSurface += 1;

                bonusChanceCheatEnabled = true;

                pCheatWindow.SetCheatTextColor(chanceDiceCheatButtonIndex, true);
                // The label adds one to the stored value, so surface 0 displays as "Chance Dice:
                // 1".
                pCheatWindow.SetCheatText(chanceDiceCheatButtonIndex, "Chance Dice: " + (cheatDieSurface + 1).ToString());
            }
        }

        /// <summary>
        /// Uses the same reel-forcing steps as CheatLandBonusSymbol, with its own stop positions,
        /// on reel set 0.
        /// </summary>
        void CheatLandRolls(ButtonEvent e)
        {
            int[][]			arrPosition = new int[5][];

            arrPosition[0]	= new int[1];
            arrPosition[1]	= new int[1];
            arrPosition[2]	= new int[1];
            arrPosition[3]	= new int[1];
            arrPosition[4]	= new int[1];

            HydraReelSet	reelSet = pListReelSets.At(0);

            arrPosition[0][0]	= 23;    
            arrPosition[1][0]	= 0;
            arrPosition[2][0]	= 11;  
            arrPosition[3][0]	= 19;
            arrPosition[4][0]	= 46;

            for (int i = 0; i < 5; ++i)
            {
                reelSet.GetReel(i).SetReelPosition(arrPosition[i][0]);
            }
            
            pListReelSets.At(0).CheatAllReels(arrPosition);
            pListReelSets.At(0).SetReelsToCheat();
        }

        /// <summary>
        /// Lands the forced reel positions first and then arms four2YahtzeeB2BCheatEnabled for code
        /// that reads that flag later.
        /// </summary>
        void Cheat42YB2B(ButtonEvent e)
        {
            CheatLandRolls(e);
            four2YahtzeeB2BCheatEnabled = true;
        }

        /// <summary>
        /// Same as Cheat42YB2B, but arms the separate four2YahtzeeB2B5OAKCheatEnabled flag.
        /// </summary>
        void Cheat42YB2B5OAK(ButtonEvent e)
        {
            CheatLandRolls(e);
            four2YahtzeeB2B5OAKCheatEnabled = true;
        }

        /// <summary>
        /// A three-state toggle. Off → forced (reels are also set) → disabled → off. The two flags
        /// are never both true.
        /// </summary>
        void CheatWildMultiplier (ButtonEvent e)
        {
            // Both flags false means the cheat is off, so this press lands the reels and marks the
            // multiplier as forced.
            if (cheatEnableWildMult == false && cheatDisableWildMult == false)
            {

                int[][] arrPosition = new int[5][];

                arrPosition[0] = new int[1];
                arrPosition[1] = new int[1];
                arrPosition[2] = new int[1];
                arrPosition[3] = new int[1];
                arrPosition[4] = new int[1];

                HydraReelSet reelSet = pListReelSets.At(0);

                arrPosition[0][0] = 0;   // two
                arrPosition[1][0] = 6;    // low A
                arrPosition[2][0] = 20;  // four
                arrPosition[3][0] = 3;    // low A
                arrPosition[4][0] = 110; // five

                for (int i = 0; i < 5; ++i)
                {
                    reelSet.GetReel(i).SetReelPosition(arrPosition[i][0]);
                }

                pListReelSets.At(0).CheatAllReels(arrPosition);
                pListReelSets.At(0).SetReelsToCheat();

                cheatEnableWildMult = true;
                cheatDisableWildMult = false;
                pCheatWindow.SetCheatText(wildMultCheatButtonIndex, "WildMult Forced");
                pCheatWindow.SetCheatTextColor(wildMultCheatButtonIndex, true);
            }
            else if (cheatEnableWildMult == true)
            {
                // Forced moves to disabled. The reels are not touched here, because they were
                // already set on the forcing press.
                cheatEnableWildMult = false;
                cheatDisableWildMult = true;

                pCheatWindow.SetCheatText(wildMultCheatButtonIndex, "WildMult Disabled");
                pCheatWindow.SetCheatTextColor(wildMultCheatButtonIndex, true);
            }
            else
            {
                // Disabled returns to off, clearing both flags and restoring the default label.
                cheatEnableWildMult = false;
                cheatDisableWildMult = false;

                pCheatWindow.SetCheatTextColor(wildMultCheatButtonIndex, false);
                pCheatWindow.SetCheatText(wildMultCheatButtonIndex, "Wild Multiplier");
            }
        }

        /// <summary>
        /// Cycles the left die face through -1 (off) and then 0 to 6. Unlike the chance-dice
        /// button, the label shows the raw stored value.
        /// </summary>
        void CheatWildMultLeftDice(ButtonEvent e)
        {
            // The wrap happens at 6, so seven enabled values (0–6) come before the cheat switches
            // off.
            if (iWildMultiplierDiceOneFaceCheat == 6)
            {
                iWildMultiplierDiceOneFaceCheat = -1;
                iWildMultiplierDiceOneFaceCheatEnabled = false;

                pCheatWindow.SetCheatTextColor(wildMultLeftDiceButtonIndex, false);
                pCheatWindow.SetCheatText(wildMultLeftDiceButtonIndex, "WildMultLeftDice");
            }
            else
            {
                iWildMultiplierDiceOneFaceCheat += 1;
                iWildMultiplierDiceOneFaceCheatEnabled = true;

                pCheatWindow.SetCheatTextColor(wildMultLeftDiceButtonIndex, true);
                pCheatWindow.SetCheatText(wildMultLeftDiceButtonIndex, "WildMultLeftDice " + iWildMultiplierDiceOneFaceCheat.ToString());
            }
        }

        /// <summary>
        /// Mirrors CheatWildMultLeftDice for the right die, using its own face value, enable flag
        /// and button index.
        /// </summary>
        void CheatWildMultRightDice(ButtonEvent e)
        {
            if (iWildMultiplierDiceTwoFaceCheat == 6)
            {
                iWildMultiplierDiceTwoFaceCheat = -1;
                iWildMultiplierDiceTwoFaceCheatEnabled = false;

                pCheatWindow.SetCheatTextColor(wildMultRightDiceButtonIndex, false);
                pCheatWindow.SetCheatText(wildMultRightDiceButtonIndex, "WildMultRightDice");
            }
            else
            {
                iWildMultiplierDiceTwoFaceCheat += 1;
                iWildMultiplierDiceTwoFaceCheatEnabled = true;

                pCheatWindow.SetCheatTextColor(wildMultRightDiceButtonIndex, true);
                pCheatWindow.SetCheatText(wildMultRightDiceButtonIndex, "WildMultRightDice " + iWildMultiplierDiceTwoFaceCheat.ToString());
            }
        }

        /// <summary>
        /// playBonusButtonPressed stops repeated presses from entering the bonus twice. It is set
        /// before EnterYahtzeeBonus queues the bonus steps.
        /// </summary>
        protected void PlayBonusButtonHandler (ButtonEvent be)
        {
            // OkToFirePlayBonusButton also needs the bonus stack and queue to be empty and the
            // countup and spin to be finished.
            if (playBonusButtonPressed == false && OkToFirePlayBonusButton() == true)
            {
                playBonusButtonPressed = true;

                EnterYahtzeeBonus();
            }
        }

        /// <summary>
        /// Starts symbol animations for the line currently being shown. A line with a paying wild
        /// uses the wild animations, even if it is also a roll-symbol line.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine	sevent = e as SlotEventShowWinningLine;
            WinningLineInfo				winningLineInfo = sevent.winningLines.At(sevent.currentShowingIndex);

            float						fCurrentTimeMS_Cache = PhantomUtil.PhantomGetTimeMS();

            // Only positions holding a wild are animated. Sprite index i matches payline position
            // i, so winningSymbolCount must not exceed the sprite array length.
            if (winningLineInfo.ContainsAPayingWildSymbol() == true)
            {
                PhantomArrayList<HydraSymbol> pSymbolList = winningLineInfo.GetSymbolsInPayline();

                for (int i = 0; i < winningLineInfo.winningSymbolCount; ++i)
                {
                    if (pSymbolList.At(i).SymbolIsWild() == true)
                    {
                        pSprite_WildSymbolAnims[i].SetMidPosition(pSymbolList.At(i).GetMidPosition());
                        pSprite_WildSymbolAnims[i].QueueStartAnimation(fCurrentTimeMS_Cache);
                        pSprite_WildSymbolAnims[i].SetFadeLevel(1);

                        // The stop and fade are scheduled 250 ms before the payline cycle interval
                        // ends. With an interval of 3000 and a start time T, both happen at T +
                        // 2750.
                        pSprite_WildSymbolAnims[i].QueueStopAnimation(fCurrentTimeMS_Cache + (float)(GetPaylineCycleInterval()) - 250);
                        pSprite_WildSymbolAnims[i].QueueFade(fCurrentTimeMS_Cache + (float)(GetPaylineCycleInterval()) - 250, 0, 1);

                    }
                }
            }

            else if (winningLineInfo.IsWinningSymbolType((int)YahtzeeSymbolIDs.YAHTZEE_SYMBOL_ROLL))
            {

                PhantomArrayList<HydraSymbol> pSymbolList = winningLineInfo.GetSymbolsInPayline();

                // Every winning position gets a roll animation, whether or not it holds a wild.
                for (int i = 0; i < winningLineInfo.winningSymbolCount; ++i)
                {
                    pSprite_RollSymbolAnims[i].SetMidPosition(pSymbolList.At(i).GetMidPosition());
                    pSprite_RollSymbolAnims[i].QueueStartAnimation(fCurrentTimeMS_Cache);
                    pSprite_RollSymbolAnims[i].SetFadeLevel(1);

                    // Roll animations end 100 ms before the cycle interval, later than the 250 ms
                    // lead used for wilds.
                    pSprite_RollSymbolAnims[i].QueueStopAnimation(fCurrentTimeMS_Cache + (float)(GetPaylineCycleInterval()) - 100);
                    pSprite_RollSymbolAnims[i].QueueFade(fCurrentTimeMS_Cache + (float)(GetPaylineCycleInterval()) - 100, 0, 1);
                }
            }
        }

        /// <summary>
        /// Walks all five positions and stops only the sprites whose fade level is 1, the level the
        /// show handler sets. Their fade level is then dropped to 0 at once.
        /// </summary>
        void HandleClearWinningLine(SlotEvent e)
        {
            float		fCurrentTimeMS_Cache = PhantomUtil.PhantomGetTimeMS();

            for (int i = 0; i < 5; ++i)
            {
                if (pSprite_RollSymbolAnims[i].GetFadeLevel() == 1)
                {
                    pSprite_RollSymbolAnims[i].QueueStopAnimation(fCurrentTimeMS_Cache);
                    pSprite_RollSymbolAnims[i].SetFadeLevel(0);
                }

                if (pSprite_WildSymbolAnims[i].GetFadeLevel() == 1)
                {
                    pSprite_WildSymbolAnims[i].QueueStopAnimation(fCurrentTimeMS_Cache);
                    pSprite_WildSymbolAnims[i].SetFadeLevel(0);
                }
            }
        }

        /// <summary>
        /// Reel 0 uses its own sized rect name. Every other reel uses "Reel" plus its one-based
        /// number, so reel 2 maps to "Reel3".
        /// </summary>
        private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
        {

            if (iReelID == 0)
                return pAssetMap_Yahtzee.pCoords.GetRect("Reel1_142x130");

            return pAssetMap_Yahtzee.pCoords.GetRect("Reel" + (iReelID + 1).ToString());
        }

        #region BASE GAME OVERRIDE - BUTTONS

        /// <summary>
        /// The play-bonus button needs both an empty bonus stack and queue and a completed countup
        /// and spin. It does not defer to any base check.
        /// </summary>
        public virtual bool OkToFirePlayBonusButton ()
		{
			// The same guard opens every OkToFire override below: nothing can fire while any bonus
			// is running or waiting in the queue.
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

            return IsCountupAndSpinCompleted();
		}

        /// <summary>
        /// Once no bonus is pending, the repeat-bet decision falls back to the base class, as do
        /// the other bet overrides that follow.
        /// </summary>
        public override bool OkToFireRepeatBet ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireRepeatBet ();
		}

		public override bool OkToFireMaxBet ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireMaxBet ();
		}

		public override bool OkToFireBetOneCredit ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireBetOneCredit ();
		}

		public override bool OkToFireBetOnePayline ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireBetOnePayline ();
		}

		public override bool OkToFireBetOneLessCredit ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireBetOneLessCredit ();
		}

		public override bool OkToFireBetOneLessPayline ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireBetOneLessPayline ();
		}

        /// <summary>
        /// The paychart cannot be shown or changed while a bonus is pending.
        /// </summary>
        public override bool OkToShowOrChangePaychart()
        {
            if (m_CurrentBonusStack.Size() > 0 || m_BonusQueue.Size() > 0)
            {
                return false;
            }

            return base.OkToShowOrChangePaychart();
        }

        public override bool OkToFireCashOut ()
		{
			if (m_CurrentBonusStack.Size () > 0 || m_BonusQueue.Size() > 0)
			{
				return false;
			}

			return base.OkToFireCashOut ();
		}

		/// <summary>
		/// A warning is needed only when bonus symbols have landed and the change is bet-per-line
		/// or max bet. Payline count, denomination, payback odds and NONE never warn.
		/// </summary>
		public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
		{
			if (numBonusSymbolsLanded > 0)
			{
				if (type == SlotBetChangeTypes.BET_PER_LINE || type == SlotBetChangeTypes.MAX_BET)
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// The base handler runs first. When the player accepts the change, the landed bonus
		/// progress is cleared and its display is hidden.
		/// </summary>
		public override void HandleWarningDecision(SlotEvent e)
		{
			base.HandleWarningDecision (e);
			switch(e.eventType)
			{
				case SlotEventTypes.WARNING_DECISION:
				{
					if (((SlotEventChangeBetWarningDecision)e).bChange)
					{
                        // Resetting the count means WarnOnBetChangeTypeRequest stops warning for
                        // later bet changes.
                        numBonusSymbolsLanded = 0;
						pButton_PlayBonus.SetEnabled(false);
						// Get rid of the symbols
						for (int i = 0; i < pSprite_BonusIconsActive.Length; ++i)
						{
							// Both sprite arrays are indexed by the length of
							// pSprite_BonusIconsActive, so pSprite_PlayBonusTexts must be at least
							// that long.
							pSprite_BonusIconsActive[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 250);
							pSprite_PlayBonusTexts[i].QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 250);
						}

						// The play-bonus sprite fades to level 1 while the active icons and their
						// texts fade to 0.
						pSprite_PlayBonus.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, 250);
					}
					break;
				}
			}
		}

		/// <summary>
		/// Decides whether a bet-related event may go ahead. It maps each event to a bet-change
		/// type and value, denies it when the matching OkToFire check fails, and finally lets the
		/// warning interface intercept bet-per-line or max-bet changes.
		/// </summary>
		public override VetoVote GetVetoVote(SlotEvent e)
		{
			// While the change-bet warning is on screen, every event is denied until the player
			// decides.
			if (IsChangeBetWarningInterfaceVisible() == true)
			{
				return VetoVote.DENY;
			}
			SlotBetChangeTypes 	changeType = SlotBetChangeTypes.NONE;
			long 				changeValue = 0;
			
			// Payback-odds and denomination changes have no permission check here. They only set a
			// change type, which never triggers a warning.
			if (e.eventType == SlotEventTypes.CHANGE_PAYBACK_ODDS)
			{
				changeType = SlotBetChangeTypes.PAYBACK_ODDS;
			}
			else if (e.eventType == SlotEventTypes.CHANGE_PAYLINES_BET)
			{
				if (!(OkToFireBetOnePayline() || OkToFireBetOneLessPayline()))
				{
					// A denied change during SHOWING_PAYOUTS first awards the remaining credits,
					// and then the event is denied.
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					return VetoVote.DENY;
				}
				else if (OkToFireBetOnePayline() || OkToFireBetOneLessPayline())
				{
					// If bet change is not vetoed, think about whether the win 
					// accumulator needs to be reset.  No repeat bet if accumulator != 0.
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
				}
				// Events not matched by any branch keep changeType NONE and changeValue 0, so they
				// end in ALLOW.
				changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;
				changeValue = ((SlotEventChangePaylinesBet)e).paylinesBet;
			}
			else if (e.eventType == SlotEventTypes.REQUEST_LINE_INCREMENT_EXTERNAL)
			{
				// External line increments and decrements depend only on bAllowLineChanging. The
				// bonus-pending checks are not applied to them.
				if (bAllowLineChanging == false)
                {
                    return VetoVote.DENY;
                }

                changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;
			}
			else if (e.eventType == SlotEventTypes.REQUEST_LINE_DECREMENT_EXTERNAL)
			{
                if (bAllowLineChanging == false)
                {
                    return VetoVote.DENY;
                }

                changeType = SlotBetChangeTypes.PAYLINE_BET_COUNT;
			}
			else if (e.eventType == SlotEventTypes.CHANGE_COINS_BET)
			{
				// The coin-bet change is allowed if either the increase or the decrease is
				// permitted.
				if (!(OkToFireBetOneCredit() || OkToFireBetOneLessCredit()))
				{
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					return VetoVote.DENY;
				}
				else if (OkToFireBetOneCredit() || OkToFireBetOneLessCredit())
				{
					// If bet change is not vetoed, think about whether the win 
					// accumulator needs to be reset.  No repeat bet if accumulator != 0.
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
				}
				changeType = SlotBetChangeTypes.BET_PER_LINE;
				changeValue = ((SlotEventChangeCoinsBet)e).coinsBet;
			}
			else if (e.eventType == SlotEventTypes.CHANGE_DENOM)
			{
				changeType = SlotBetChangeTypes.DENOM;
				changeValue = ((SlotEventChangeDenom)e).denom;
			}
			else if (e.eventType == SlotEventTypes.REQUEST_BET_DECREMENT_EXTERNAL)
			{
				// External step requests check only their own direction. The value passed on is
				// the previous or next bet-per-line amount.
				if (!OkToFireBetOneLessCredit())
				{
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					return VetoVote.DENY;
				}

				MaybeConsiderThinkingAboutPossiblyResettingAccumulator();

				changeType = SlotBetChangeTypes.BET_PER_LINE;
				changeValue = GetPreviousBetPerLineAmount ();
			}
			else if (e.eventType == SlotEventTypes.REQUEST_BET_INCREMENT_EXTERNAL)
			{
				if (!OkToFireBetOneCredit())
				{
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					return VetoVote.DENY;
				}

				MaybeConsiderThinkingAboutPossiblyResettingAccumulator();

				changeType = SlotBetChangeTypes.BET_PER_LINE;
				changeValue = GetNextBetPerLineAmount ();
			}
			else if (e.eventType == SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL)
			{
				// A repeat bet that is not permitted can still be allowed when OkayToDoSkillStop
				// is true, so the press can act as a skill stop. changeType stays NONE, so no
				// warning is raised.
				if (!OkToFireRepeatBet())
				{
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					// Insufficient funds are reported only when credits are below the total bet
					// and the countup and spin are finished. The broadcast does not change the
					// vote.
					if (m_iCredits < GetTotalBetAmount(true) && IsCountupAndSpinCompleted())
					{
						SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
					}
					if (OkayToDoSkillStop() == false)
					{
						return VetoVote.DENY;
					}
				}
				else
				{
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
				}
				changeType = SlotBetChangeTypes.NONE;
			}
			else if (e.eventType == SlotEventTypes.REQUEST_MAX_BET_EXTERNAL)
			{
				// Same fallback as repeat bet: a blocked max bet is still allowed when a skill
				// stop is possible.
				if (!OkToFireMaxBet())
				{
					if (m_eGameState == GameStates.SHOWING_PAYOUTS)
					{
						// Someone tried to initiate a bet change with a non-zero accumulated
						// pay.  This is an error condition and the game should not be allowed 
						// to proceed -- our GUI was being updated to show the change but our 
						// internal logic was being vetoed.
						AwardRemainingCredits();
					}
					long duhTotalBetAmount = GetMaxTotalBetAmount(true);
					if (m_iCredits < duhTotalBetAmount && IsCountupAndSpinCompleted())
					{
						SlotEventDispatcher.Broadcast(new SlotEventInsufficientFundsBet());
					}
					if (OkayToDoSkillStop() == false)
					{
						return VetoVote.DENY;
					}
				}
				else
				{
					MaybeConsiderThinkingAboutPossiblyResettingAccumulator();
				}
				// Already at max bet, the request becomes NONE, so it skips the warning and can be
				// pressed again for a skill stop.
				if (GetTotalBetAmount(true) == GetMaxTotalBetAmount(true))
				{
					// RepeatMaxBet should not be blocking -- you should be able to press it
					// repeatedly to get a skill stop.
					changeType = SlotBetChangeTypes.NONE;
				}
				else
				{
					changeType = SlotBetChangeTypes.MAX_BET;
				}
			}
			
			// If a warning is required but pSlotChangeBetWarningInterface is null, the code falls
			// through to ALLOW instead of denying.
			if (WarnOnBetChangeTypeRequest(changeType, changeValue))
			{
				if(pSlotChangeBetWarningInterface != null)
				{
					ShowChangeBetWarningInterface(changeType, changeValue);
					return VetoVote.DENY;
				}
			}
			// Reached when no earlier branch denied the event and no warning intercepted it.
			return VetoVote.ALLOW;
		}

		#endregion

        /// <summary>
        /// Unity's int Random.Range excludes max, so values come from [min, max). Each value is
        /// retried until it is neither a duplicate nor in exclude. exclude must not be null, and
        /// howManyToGenerate must not exceed the values left. For min 0, max 5 and exclude {1,3},
        /// at most three values from {0,2,4} can be drawn; asking for more keeps the retry loop
        /// running forever.
        /// </summary>
        public PhantomArrayList<int> GenerateUniqueRandomNumbers(int min, int max, int howManyToGenerate, PhantomArrayList<int> exclude)
        {
            PhantomArrayList<int> generatedNumbers = new PhantomArrayList<int>();
            for (int i = 0; i < howManyToGenerate; i++)
            {
                int randAttrib;
                do
                {
                    randAttrib = UnityEngine.Random.Range(min, max);
                } while (generatedNumbers.Contains(randAttrib) || exclude.Contains(randAttrib));
                generatedNumbers.Add(randAttrib);
            }
            return generatedNumbers;
        }

        // Looks through dice list and compiles a list of dice coords enums of the items already landed and locked
        private PhantomArrayList<int> GetAlreadyUsedDiceCoordEnums(PhantomArrayList<YahtzeeSlotGame.YahtzeeBonusDice> diceList)
        {
            // Coord enums are added in list order, one for each locked die. Unlocked dice are
            // ignored.
            PhantomArrayList<int> alreadyUsed = new PhantomArrayList<int>();

            for (int i = 0; i < diceList.Size(); ++i)
            {
                if (diceList.At(i).isLocked())
                    alreadyUsed.Add(diceList.At(i).coordEnum);
            }

            return alreadyUsed;
        }

        /// <summary>
        /// Counts locked dice, using the same isLocked test as GetAlreadyUsedDiceCoordEnums.
        /// </summary>
        private int GetNumLockedDice(PhantomArrayList<YahtzeeSlotGame.YahtzeeBonusDice> diceList)
        {
            int numLocked = 0;

            for (int i = 0; i < diceList.Size(); ++i)
            {
                if (diceList.At(i).isLocked())
                    numLocked += 1;
            }

            return numLocked;
        }

        /// <summary>
        /// Finds the surface with the highest count of at least 2, and zeroes the counter of every
        /// other surface as it goes. Ties go to the higher index. Counts [0,2,0,3,2,0] return 3 and
        /// leave [0,0,0,3,0,0], while [0,2,0,0,2,0] returns 4.
        /// </summary>
        private int FindGreatestMatchedDiceSurface()
        {
            // Starting at 0 makes the return value ambiguous. After a return of 0,
            // diceLandedSurfaceCounter[0] is at least 2 only if surface 0 really matched;
            // otherwise it has been zeroed.
            int theGreatest = 0;
            for (int i = 0; i < diceLandedSurfaceCounter.Length; ++i)
            {
                // This skip can only apply at i = 0 with a count of 2 or more, which keeps surface
                // 0's count as the first candidate.
                if (diceLandedSurfaceCounter[i] >= 2 && i == theGreatest)
                    continue;

                // Using >= lets a later surface with an equal count replace the current leader,
                // and the leader's count is cleared.
                if (diceLandedSurfaceCounter[i] >= 2 && diceLandedSurfaceCounter[i] >= diceLandedSurfaceCounter[theGreatest])
                {
                    diceLandedSurfaceCounter[theGreatest] = 0;

                    theGreatest = i;
                }
                else
                {
                    // Counts below 2, or below the current leader, are cleared, so after the loop
                    // only the returned surface can have a non-zero count.
                    diceLandedSurfaceCounter[i] = 0;
                }
            }

            return theGreatest;
        }

        /// <summary>
        /// Clears every surface count before a fresh tally, because FindGreatestMatchedDiceSurface
        /// leaves the winning count in place.
        /// </summary>
        private void ResetDiceLandedSurfaceCounter()
        {
            for (int i = 0; i < diceLandedSurfaceCounter.Length; ++i)
            {
                diceLandedSurfaceCounter[i] = 0;
            }
        }

        /// <summary>
        /// Fills prize slots 2 to 5, one for each number of matching dice. Each prize is the model
        /// prize times m_iBetPerLine times numBonusSymbolsLanded; a prize of 100 with bet 2 and 3
        /// symbols gives 600. Slots 0 and 1 are left unchanged. mathModel must be a
        /// YahtzeeMathClass, or the as-cast yields null and the call throws.
        /// </summary>
        private void InitYahtzeeBonusPrizes()
        {
            
            // The back-to-back check comes before the round number, so it takes priority even in
            // round 1.
            if (doingYahtzeeBonusBackToBack)
            {
                yahtzeeBonusPrizes[5] = (mathModel as YahtzeeMathClass).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_4OAK_2_5_ND_TIME) * m_iBetPerLine * numBonusSymbolsLanded;

            }
            else if (yahtzeeBonusRoundNum == 1)
            {
                yahtzeeBonusPrizes[5] = (mathModel as YahtzeeMathClass).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_YAHTZEE4FREE_CODE_B) * m_iBetPerLine * numBonusSymbolsLanded;
            }
            else
            {
                yahtzeeBonusPrizes[5] = (mathModel as YahtzeeMathClass).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_4OAK_2_5_STD_TIME) * m_iBetPerLine * numBonusSymbolsLanded;
            }

            // Slots 2 to 4 come from GetPrizeForRoll with the match count, whatever the round.
            yahtzeeBonusPrizes[4] = (mathModel as YahtzeeMathClass).GetPrizeForRoll(4) * m_iBetPerLine * numBonusSymbolsLanded;

            yahtzeeBonusPrizes[3] = (mathModel as YahtzeeMathClass).GetPrizeForRoll(3) * m_iBetPerLine * numBonusSymbolsLanded;

            yahtzeeBonusPrizes[2] = (mathModel as YahtzeeMathClass).GetPrizeForRoll(2) * m_iBetPerLine * numBonusSymbolsLanded;
        }

        /// <summary>
        /// Fills slots 0 to 3 scaled only by m_iBetPerLine, without numBonusSymbolsLanded. Slot 3
        /// uses the same key as the back-to-back five-match prize in InitYahtzeeBonusPrizes.
        /// </summary>
        private void Init42YahtzeePrizes()
        {
            four2YahtzeePrizes[3] = (mathModel as YahtzeeMathClass).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_4OAK_2_5_ND_TIME) * m_iBetPerLine;
            four2YahtzeePrizes[2] = (mathModel as YahtzeeMathClass).GetYahtzeePrize((int)YahtzeeMathClass.YahtzeeKeys.EDK_CACHE_2ND_CHANCE_OF_4OAK_2_5) * m_iBetPerLine;
            four2YahtzeePrizes[1] = (mathModel as YahtzeeMathClass).GetPrizeForRoll(4) * m_iBetPerLine;
            four2YahtzeePrizes[0] = (mathModel as YahtzeeMathClass).GetPrizeForRoll(3) * m_iBetPerLine;

        }

        /// <summary>
        /// Payline cycling is ended first. The five bonus steps are then appended to the back in
        /// play order: trans-in, cup shake, dice roll, tally, and the transition out with its
        /// bonus-only payout.
        /// </summary>
        private void EnterYahtzeeBonus ()
        {
            EndPaylineCycling();
            AddYahtzeeBonusTransInToQueue(m_BonusQueue);
            AddYahtzeeBonusCupShakeToQueue(m_BonusQueue, false);
            AddYahtzeeBonusDiceRollToQueue(m_BonusQueue, false);
            AddYahtzeeBonusTallyToQueue(m_BonusQueue, false);
            AddYahtzeeBonusTransOutToQueueWithManualPayout(m_BonusQueue);

            // Called after the queue is filled, so the payout status check sees the queued bonus
            // steps.
            CheckPayoutStatus();
        }

        /// <summary>
        /// Random.Range(0, 2) returns 0 or 1, so each cheer array needs at least two entries. An
        /// argument of 1 picks small and 2 picks medium; any other value picks large.
        /// </summary>
        private PhantomSample GetRandomCheerSample(int iShouldPlay_Small_Med_Lrg_123)
        {
            int iRandChoice = UnityEngine.Random.Range(0, 2);

            if ( iShouldPlay_Small_Med_Lrg_123 == 1)
                return pAssetMap_Yahtzee.pSample_en_US_Crowd_CheerSmall[iRandChoice];

            if (iShouldPlay_Small_Med_Lrg_123 == 2)
                return pAssetMap_Yahtzee.pSample_en_US_Crowd_CheerMedium[iRandChoice];

            return pAssetMap_Yahtzee.pSample_en_US_Crowd_CheerLarge[iRandChoice];
        }

        /// <summary>
        /// Picks from indices 0 to 4, so the no-match reaction array needs at least five entries.
        /// </summary>
        private PhantomSample GetRandomNoMatchingCrowdCheer()
        {
            int iRandChoice = UnityEngine.Random.Range(0, 5);

            return pAssetMap_Yahtzee.pSample_en_US_Crowd_ReactionNoMatch[iRandChoice];
        }

        /// <summary>
        /// Chooses between the A and B root-for arrays with equal odds. Both are indexed by the
        /// same number and must cover it.
        /// </summary>
        private PhantomSample GetYahtzeeBonus_RootForNumberSample(int iNumberToRootFor)
        {
            int iRandChoice = UnityEngine.Random.Range(0, 2);

            if (iRandChoice == 0)
                return pAssetMap_Yahtzee.pSample_en_US_Crowd_RootForA[iNumberToRootFor];

            return pAssetMap_Yahtzee.pSample_en_US_Crowd_RootForB[iNumberToRootFor];
        }

        /// <summary>
        /// Unlike the bonus version, this has no random choice: one sample for each number.
        /// </summary>
        private PhantomSample Get42Yahtzee_RootForNumberSample(int iNumberToRootFor)
        {
            return pAssetMap_Yahtzee.pSample_en_US_Crowd_FreeRollNeed[iNumberToRootFor];
        }


        // wild multiplier
        private void RollDiceWildFeature(float fTime, int landingDiceFace, int whichDice)
        {

            // fade wild multiplier dice in
            pSprites_WildMultiplierDice[whichDice].QueueFade(fTime, 0, 1, 500);

            // setup dice animation
            pSprites_WildMultiplierDice[whichDice].GetAnimatingTileMap().SetPlaybackInfo(0, 5, 16, true);

            // define and start dice animation
            pSprites_WildMultiplierDice[whichDice].QueueStartAnimation(fTime);

            // slide dice from middle to folder
            pSprites_WildMultiplierDice[whichDice].QueueMove(fTime, pList_YahtzeeCoords.At((int)YahtzeeBonusCoords.WILD_MULT_DICE_START_POS).Center(), pList_YahtzeeCoords.At((int)YahtzeeBonusCoords.WILD_MULT_FOLDER_POS_ONE + whichDice).Center(), 1125);
            // fTime is a local copy, so moving it forward affects only the stop time below and not
            // the caller. whichDice also offsets WILD_MULT_FOLDER_POS_ONE, so each die's folder
            // coordinate must follow it in the enum.
            fTime += 1125; // roll push back

            // The animation stops when the 1125 ms slide finishes.
            pSprites_WildMultiplierDice[whichDice].QueueStopAnimation(fTime);
        }
    }
}
