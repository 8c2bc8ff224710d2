using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Math;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Chance;
using RENNOTIA.Foundation.Slot.Hydra.Yahtzee;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
    /// <summary>
    /// Renders all Yahtzee specific logic
    /// -U2D01P03 - setting up reel background and cabinet layers
    /// -U2D01P04 - anims played as bonus round is triggered
    /// -U2D01P05 -init for cup shake
    /// -U2D01P06 -init for dice rolling
    /// -U2D01P07 -init and update for diceToUpdate
    /// -U2D01P10-12 -code for thie sprites list
    /// -U2D01P13-16 -update and set of dice post scoring
    /// -U2D01P17 -wild multiplier
    /// -U2D02P02 -42 Free Roll Intro Screen
    /// -U2D02P05 -42 Yahtzee payout transition bg and foreground
    /// -U2D02P07 -42 Yahtzee Dice Match
    /// -U2D03P02 -Back to Back Yahtzee intro transition
    /// -U2D03P04 -Back to Back Yahtzee reward transition
    /// </summary>
    public partial class YahtzeeSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Overriden base class function, to render new logic
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            //Call base class logic
            base.RenderReelPlateLayer();

            //Set scale, positions for bonus reel plate
            pSprite_BonusReelPlate.SetXScale(reelPlateXScale);
            // The bonus plate takes the base plate's scale, so the two line up during the
            // cross-fade.
            pSprite_BonusReelPlate.SetYScale(reelPlateYScale);
            pSprite_BonusReelPlate.Draw();

            pSprite_RainbowAnim.Draw();

            pSprite_ReelFrame.Draw();
        }

        /// <summary>
        /// Override function to add in Chancey logo render every frame
        /// </summary>
        public override void RenderGameLogoAndInfoBanners()
        {
            //Class Base render function
            base.RenderGameLogoAndInfoBanners();

            //Always render Chancey logo
            pSprite_Logo.Draw();
        }
        /// <summary>
        /// Override function to add in bonus icons, play bonus button function
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            //Class Base render function
            base.RenderPreSymbolLayer();

            //Render bonus icons
            for (int x = 0; x < pSprite_BonusIconsActive.Length; ++x)
            {
                // The inactive icon is drawn under the active one, so the active sprite's fade
                // alone controls which look shows. pSprite_BonusIconsNoneActive must be at least
                // as long as pSprite_BonusIconsActive.
                pSprite_BonusIconsNoneActive[x].Draw();
                pSprite_BonusIconsActive[x].Draw();
            }

            //Render PlayBonus button
            pButton_PlayBonus.Draw();
            pSprite_PlayBonus.Draw();
            for (int y = 0; y < pSprite_PlayBonusTexts.Length; ++y)
            {
                pSprite_PlayBonusTexts[y].Draw();
            }

        }

        /// <summary>
        /// Override to add in bonus sprite animation and glow
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            //Render game render function
            base.RenderSymbolOverlayLayer();

            //Bonus sprite anim + glow
            pSprite_BonusAnim.Draw();
            pSprite_BonusGlow.Draw();
        }


        /// <summary>
        /// override to add in roll and wild symbol anims and wild multiplier overlays
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            //Roll Symbol anims, Wild symbol anims
            for (int y = 0; y < pSprite_RollSymbolAnims.Length; ++y)
            {
                // pSprite_WildSymbolAnims is indexed by pSprite_RollSymbolAnims.Length, so it must
                // be at least that long.
                pSprite_RollSymbolAnims[y].Draw();
                pSprite_WildSymbolAnims[y].Draw();
            }

            // Wild overlays are drawn only when no full-screen feature is running, so they do not
            // show over the bonus, wild multiplier or free roll screens.
            if (doingYahtzeeBonus == false && doingWildMultiplier == false && doing42Yahtzee == false)
            {
                for (int y = 0; y < pSprites_WildMultiplierSymbolOverlay.Length; ++y)
                {
                    pSprites_WildMultiplierSymbolOverlay[y].Draw();
                }
            }
        }
        /// <summary>
        /// override to add in bonus game overlays
        /// </summary>
        public override void RenderGameOverlay()
        {
            //Class Base render function
            base.RenderGameOverlay();

            // The swoosh and corner font are drawn here only outside the features.
            // RenderWildMultiplier draws them itself in its own order.
            if (doingYahtzeeBonus == false && doingWildMultiplier == false && doing42Yahtzee == false)
            {
                //Tumbler Swoosh Render
                pSprite_TumblerSwoosh.Draw();

                //wild multiplier text on Machine
                pSprite_WildMultiplierCornerFont.Draw();
            }

            //Yahtzee Bonus Game Render
            if (doingYahtzeeBonus)
            {
                RenderYahtzeeBonus();
            }

            //42Yahtzee Bonus Game Render
            if (doing42Yahtzee)
            {
                Render42Yahtzee();
            }

            //Wild Multiplier Render 
            if (doingWildMultiplier)
            {
                RenderWildMultiplier();
            }           
        }

        /// <summary>
        /// Draw order sets layering: the black box goes first to dim the game, and the cup shake
        /// goes last so it covers the dice.
        /// </summary>
        public virtual void RenderWildMultiplier()
        {
            //Final Black box to go over rest of the game plus wild multiplier active
            pSprite_BlackBox.Draw();
            pSprite_WildMultiplierActive.Draw();

            //Tumbler Sprites
            pSprite_CornerTumbler.Draw();
            pSprite_TumblerSwoosh.Draw();

            //table frame
            pSprite_TableFrame.Draw();

            //character celebration
            pSprite_CharacterCelebrationAnim.Draw();

            //wild multiplier burst and meter
            pSprite_WildMultiplierBurst.Draw();
            pSprite_WildMultiplierMeter.Draw();

            //wild multiplier and plus
            pSprite_WildMultiplierAndPlus.Draw();

            //wild multiplier dice animations
            for (int y = 0; y < pSprites_WildMultiplierDice.Length; ++y)
            {
                pSprites_WildMultiplierDice[y].Draw();
            }

            //Equal sign and font for wild multiplier
            pSprite_WildMultiplierEqualSign.Draw();
            pSprite_WildMultiplierMessageBarFont.Draw();
            pSprite_WildMultiplierFont.Draw();

            //Corner Font
            pSprite_WildMultiplierCornerFont.Draw();

            //cupshake for multiplier feature
            pSprite_CupShake_WildMultiplier.Draw();
        }

        /// <summary>
        /// Later draws land on top, so the pads sit under the dice, the dice under the cup, the
        /// table frame and the celebration, and the tally sprites cover everything.
        /// </summary>
        public virtual void RenderYahtzeeBonus()
        {
            //We will be stealing Wild Feature Asset bundle for a lot of the stuff here.
            pSprite_BurstAnim.Draw();
            for (int y = 0; y < pSprite_BonusMessages.Length; ++y)
            {
                pSprite_BonusMessages[y].Draw();
            }
            pSprite_PadD.Draw();

            pSprite_PadC.Draw();
            pSprite_PadB.Draw();
            for (int y = 0; y < pSprite_PadDRightGreenSquare.Length; ++y)
            {
                pSprite_PadDRightGreenSquare[y].Draw();
            }
            for (int y = 0; y < pSprite_PadCRightGreenSquare.Length; ++y)
            {
                pSprite_PadCRightGreenSquare[y].Draw();
            }
            for (int y = 0; y < pSprite_PadDLeftGreenSquare.Length; ++y)
            {
                pSprite_PadDLeftGreenSquare[y].Draw();
            }
            for (int y = 0; y < pSprite_PadCLeftGreenSquare.Length; ++y)
            {
                pSprite_PadCLeftGreenSquare[y].Draw();
            }
            for (int y = 0; y < pSprite_PadBLeftGreenSquares.Length; ++y)
            {
                pSprite_PadBLeftGreenSquares[y].Draw();
            }
            for (int y = 0; y < pSprite_PadBRightGreenSquares.Length; ++y)
            {
                pSprite_PadBRightGreenSquares[y].Draw();
            }

            for (int y = 0; y < pSprite_PadBDice.Length; ++y)
            {
                pSprite_PadBDice[y].Draw();
            }
            for (int y = 0; y < pSprite_PadBDiceMultipliers.Length; ++y)
            {
                pSprite_PadBDiceMultipliers[y].Draw();
            }

            pSprite_PadBBaseValue.Draw();

            pSprite_Logo_PadDBonus.Draw();
            pSprite_Logo_PadCBonus.Draw();
            pSprite_ChanceyLogo.Draw();

            for (int y = 0; y < pSprite_PadHands.Length; ++y)
            {
                pSprite_PadHands[y].Draw();
            }
            for (int y = 0; y < pSprite_PadMessages.Length; ++y)
            {
                pSprite_PadMessages[y].Draw();
            }
            //Draw Pad Text
            for (int y = 0; y < pSprite_PadTexts_PadD.Length; ++y)
            {
                pSprite_PadTexts_PadD[y].Draw();
            }
            for (int y = 0; y < pSprite_AmountFont_PadDBonus.Length; ++y)
            {
                pSprite_AmountFont_PadDBonus[y].Draw();
            }
            for (int y = 0; y < pSprite_PadTexts_PadC.Length; ++y)
            {
                pSprite_PadTexts_PadC[y].Draw();
            }
            for (int y = 0; y < pSprite_AmountFont_PadCBonus.Length; ++y)
            {
                pSprite_AmountFont_PadCBonus[y].Draw();
            }

            //Steal Button for cupshake and anim
            pSprite_ButtonCase.Draw();

            //Draw Displaying dice
            for (int y = 0; y < pSprite_BonusDiceDisplay.Length; ++y)
            {
                // pSprite_BonusKeepDiceDisplay shares this index, so it must be at least as long
                // as pSprite_BonusDiceDisplay.
                pSprite_BonusDiceDisplay[y].Draw();
                pSprite_BonusKeepDiceDisplay[y].Draw();
            }

            //Draw dice number displays
            for (int y = 0; y < pSprite_BonusDiceNumberDisplayAnims.Length; ++y)
            {
                pSprite_BonusDiceNumberDisplayAnims[y].Draw();
            }
            // Both dimensions of the 2D texture array are walked, and every cell is drawn.
            for (int y = 0; y < pSprite_BonusDiceNumberDisplayTextures.GetLength(0); ++y)
            {
                for (int z = 0; z < pSprite_BonusDiceNumberDisplayTextures.GetLength(1); ++z)
                {
                    pSprite_BonusDiceNumberDisplayTextures[y, z].Draw();
                }
            }

            //Cup Shake Lid
            pSprite_CupShake.Draw();
            //Cup Shake ChanceyAnim
            pSprite_ChanceyAnimFromCup.Draw();
            //Cup Shake Chance Feature Floating Chancey Logo
            pSprite_CupShakeChanceFeatureAnim.Draw();

            //Table Frame
            pSprite_TableFrame.Draw();

            //Character Celebration Anim
            pSprite_CharacterCelebrationAnim.Draw();

            //Cliprect to hide dice landing torwards the end
            DrawUtils.SetClipRect(pList_YahtzeeCoords.At(162));
            // Only the landing dice and pSprite_ChanceyAnim are clipped to coordinate 162, so they
            // are hidden once they move outside that area.
            for (int y = 0; y < pSprite_LandingDiceAnims.Length; ++y)
            {
                pSprite_LandingDiceAnims[y].Draw();
            }
            pSprite_ChanceyAnim.Draw();
            // The clip rect must be cleared here, or every sprite drawn after this point would
            // also be cut to coordinate 162.
            DrawUtils.UnSetClipRect();

            //Chancey symbol for cup boundary
            int indexOfDiceChancey = -1;
            int indexOfChanceyDiceLocked = -1;
            for (int i = 0; i < rolledDiceStorage.Size(); ++i)
            {
                if (rolledDiceStorage.At(i).coordEnum == 163)
                {
                    indexOfDiceChancey = i;
                }
                rolledDiceStorage.At(i).Draw();
            }

            for (int i = 0; i < lockedDiceStorage.Size(); ++i)
            {
                if (lockedDiceStorage.At(i).coordEnum == 163)
                {
                    indexOfChanceyDiceLocked = i;
                }
                lockedDiceStorage.At(i).Draw();
            }
            // The die sitting at coordinate 163 is drawn a second time after the whole list, so it
            // ends up on top of the other dice. Only the last match found is redrawn, and -1 means
            // there was no match.
            if (indexOfDiceChancey != -1)
            {
                rolledDiceStorage.At(indexOfDiceChancey).Draw();
            }
            // The locked list gets the same treatment as the rolled list: its die at coordinate
            // 163 is drawn again last.
            if (indexOfChanceyDiceLocked != -1)
            {
                lockedDiceStorage.At(indexOfChanceyDiceLocked).Draw();
            }

            //Chancey symbol wild dice
            for (int y = 0; y < pSprite_Chancey.Length; ++y)
            {
                pSprite_Chancey[y].Draw();
            }

            //Info Bar Logo
            pSprite_BonusInfoOne.Draw();

            //Click to start Dice
            for (int y = 0; y < pSprite_ClickToStart.Length; ++y)
            {
                pSprite_ClickToStart[y].Draw();
            }

            //Party bonus transition
            pSprite_PartyBonusTransition.Draw();

            //Tally Sprites
            pSprite_Tally.Draw();
            pSprite_TallyLogo.Draw();
            pSprite_ChanceTally.Draw();
            pSprite_TallyTextWhite.Draw();
            pSprite_TallyTextYellow.Draw();
            pSprite_ChanceTallyTextYellow.Draw();
            pSprite_ChanceTallyTextWhite.Draw();
            pSprite_ChanceTallyBaseValue.Draw();
            pSprite_ChanceTallyChanceMultiplier.Draw();

            return;
        }
        /// <summary>
        /// This follows the same layering rule: the black box is first and the free-roll cup lid is
        /// last.
        /// </summary>
        public void Render42Yahtzee()
        {
            //Final Black box to go over rest of the game plus wild multiplier active
            pSprite_BlackBox.Draw();

            //Tumbler Sprites
            pSprite_CornerTumbler.Draw();
            pSprite_TumblerSwoosh.Draw();

            //Free Roll Freedom title
            pSprite_4ToAYahtzeeFreeRoll.Draw();

            //Draw all the sprites for the bonus
            //Special Pad A First
            //Pad A
            pSprite_PadA.Draw();
            pSprite_B2B_PadC.Draw();

            //Highlights and Backlights
            pSprite_42Yahtzee_PadHighLight_Bot.Draw();
            pSprite_42Yahtzee_PadHighLight_Top.Draw();
            pSprite_B2B_Highlight_Top.Draw();
            pSprite_B2B_Highlight_MidLeft.Draw();
            pSprite_B2B_Highlight_MidRight.Draw();
            pSprite_B2B_Highlight_BotLeft.Draw();
            pSprite_B2B_Highlight_BotRight.Draw();

            //Pad A Content
            pSprite_PadA_Logo.Draw();
            pSprite_PadA_FourOfAKind.Draw();
            pSprite_Text_PadATop.Draw();
            pSprite_Text_PadABot.Draw();

            //Back to Back Texts 
            pSprite_B2B_Text_Back2Back.Draw();
            pSprite_B2B_Text_ThreeOfAKind.Draw();
            pSprite_B2B_Text_FourOfAKind.Draw();

            //Back to Back Sprites
            pSprite_B2B_Text_Yahtzee_Award.Draw();
            pSprite_B2B_Text_4OfK_Award.Draw();
            pSprite_B2B_Text_3OfK_Award.Draw();

            //Table Frame
            pSprite_TableFrame.Draw();

            //Character Celebration Anim
            pSprite_CharacterCelebrationAnim.Draw();

            //Cliprect to hide dice landing torwards the end
            DrawUtils.SetClipRect(pList_YahtzeeCoords.At(29));
            for (int y = 0; y < pSprite_B2B_LandingDice.Length; ++y)
            {
                pSprite_B2B_LandingDice[y].Draw();
            }
            // This closes the clip to coordinate 29 that was opened just above for the
            // back-to-back landing dice.
            DrawUtils.UnSetClipRect();

            //Free Roll Panel
            pSprite_FreeRollPanel.Draw();

            //42 Yahtzee Small dice
            for (int y = 0; y < pSprite_42Yahtzee_GlowSmallDice.Length; ++y)
            {
                pSprite_42Yahtzee_GlowSmallDice[y].Draw();
            }
            for (int y = 0; y < pSprite_42Yahtzee_SmallDice.Length; ++y)
            {
                pSprite_42Yahtzee_SmallDice[y].Draw();
            }

            //Draw the greenish light behind
            pSprite_BigDiceBlueGreen.Draw();

            //Draw Free Roll
            pSprite_FreeRoll.Draw();

            //Draw 42Yahtzee
            pSprite_42Yahtzee_BigDiceOverlay.Draw();
            pSprite_42Yahtzee_LandingDice.Draw();
   
            //Draw 42Yahtzee paper
            pSprite_42Yahtzee_TallyScreen.Draw();
            pSprite_B2B_HappyTallyText.Draw();
            pSprite_42Yahtzee_TallyScreenText.Draw();

            //Cup Shake lid
            pSprite_CupShake_FreeRoll.Draw();
        }
        /// <summary>
        /// Override function to custom handle event for reel landed w/ bonus symbol
        /// </summary>
        /// <param name="reelSetID"></param>
        /// <param name="reelID"></param>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            //Call parent logic
            base.HandleReelLandedEvent(reelSetID, reelID);

            //if reelID is 4, don't call stop reel yet. 3 we need to check for 4 bonus symbols.
            bool bReelIs4 = reelID == 4;
            bool bReelIs3 = reelID == 3;

            //Count the number of roll symbols that have landed so far
            numRollSymbolsLanded += pListReelSets.At(reelSetID).GetNumberOfSymbolsOnReel(reelID, 10);

            //No need to check or to call stop reel 4, it'll happen automatically
            if (bReelIs3 && numRollSymbolsLanded == 4)
            {
                //This is where we can stop the spinning soundtrack
                if (pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack) != null &&
                    pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack).IsPlaying(0))
                {
                    pAssetMap_Yahtzee.pSamples_Norvatix.At(iCurrentNorvaTixSoundTrack).SetFadeOut(250, -1, 8);
                }
                // The anticipation sting is skipped during a skill stop, while the spin track
                // still fades out.
                if (m_bDoingSkillStop == false)
                {
                    pAssetMap_Yahtzee.pSample_PianoAnticipationLong.Play();
                }
                // reelID + 1 here is always reel 4.
                pListReelSets.At(reelSetID).StopReel(reelID + 1, 5000);
                return;
            }
            else if (bReelIs4 == false)
            {
                pListReelSets.At(reelSetID).StopReel(reelID + 1, 250);
                return;
            }
        }

        /// <summary>
        /// Overriden from parent class to trigger play bonus button
        /// Set sprites
        /// </summary>
        /// <param name="bDoPaylinePayouts"></param>
        /// <param name="bDoScatterPayouts"></param>
        /// <param name="bDoBonusOnlyPayout"></param>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            //Call base implementation of function first
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);

            //Enable button, fade in sprite. Individually toggle 
            if (numBonusSymbolsLanded > 0)
            {
                pButton_PlayBonus.SetEnabled(true);
                pSprite_PlayBonus.SetFadeLevel(0f);
                for (int i = 0; i < pSprite_PlayBonusTexts.Length; ++i)
                {
                    // Only the text matching the symbol count is shown. Two symbols light index 1,
                    // for example. A count larger than the array shows no text.
                    if (i == numBonusSymbolsLanded - 1)
                    {
                        pSprite_PlayBonusTexts[i].SetFadeLevel(1f);
                    }
                    else
                    {
                        pSprite_PlayBonusTexts[i].SetFadeLevel(0f);
                    }
                }
            }
        }

        /// <summary>
        /// Implement to reset counter, wild multiplier sprite fade for regular
        /// _for some reason resetting these is making the free spin play w/ collecting
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            //Call base class implementation first
            base.ResetSpinBasedVariables();

            //Our custom logic
            numRollSymbolsLanded = 0;
            for (int d = 0; d < pSprites_WildMultiplierSymbolOverlay.Length; ++d)
            {
                pSprites_WildMultiplierSymbolOverlay[d].SetFadeLevel(0f);
            }
            // 1 is the neutral multiplier between wild features. The corner font and swoosh are
            // hidden until a feature shows them again.
            iWildMultiplierTotal = 1;

            pSprite_WildMultiplierCornerFont.SetFadeLevel(0f);
            pSprite_TumblerSwoosh.SetFadeLevel(0f);
        }
        /// <summary>
        /// Virtual function to fade to bonus reel plate
        /// </summary>
        /// <param name="fDuration"></param>
        public virtual void FadeToBonusReelPlate(float fDuration)
        {
            //Get current time first
            float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
            // Both fades share one start time and duration, so the base plate fades out exactly as
            // the bonus plate fades in.
            spriteReelPlate.QueueFade(fDirtyTime, 1f, 0f, fDuration);
            pSprite_BonusReelPlate.QueueFade(fDirtyTime, 0f, 1f, fDuration);
        }

        /// <summary>
        /// Virtual function to fade back to base reel plate
        /// </summary>
        /// <param name="fDuration"></param>
        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            //Get current time first
            float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
            // This is the reverse cross-fade, again driven from a single timestamp.
            spriteReelPlate.QueueFade(fDirtyTime, 0f, 1f, fDuration);
            pSprite_BonusReelPlate.QueueFade(fDirtyTime, 1f, 0f, fDuration);
        }

        #region Overidden ClassBase logic for custom bonus games
        /// <summary>
        /// Override function w/ custom music to trigger music for 42 Free spins
        /// </summary>
        public override void InitBonusTriggered()
        {
            //Call base logic
            base.InitBonusTriggered();

            //Wait for reel stop, then queue playing sounds
            if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL)
            {
                //Get time for the first time since this is a brand new bonus action. We will queue up the bonus animation
                float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
                // The intro plays at +200 ms and the loop at +5400 ms, so the loop starts 5.2 s
                // after the intro.
                pSprite_SoundTimer.QueuePlaySound(fDirtyTime + 200, pAssetMap_Yahtzee.pSample_FreeRollMusicIntro, false);
                pSprite_SoundTimer.QueuePlaySound(fDirtyTime + 5400, pAssetMap_Yahtzee.pSample_FreeRollMusicLoop, true);
            }
        }

        /// <summary>
        /// Override function, to call parent game layers (cabinet computer) and children for same background
        /// </summary>
        public override void RenderBonusRound()
        {
            //Main Reel Set
            RenderGameLayers();
            return;
        }

        /// <summary>
        /// Overriden function to implement bonus games enum
        /// </summary>
        public override void InitBonus()
        {
            //Call base logic
            base.InitBonus();

            //Bonus for first tumbler land
            if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.LANDED_SYMBOLS)
            {
                // Each ID starts exactly one init routine. IDs not listed get only the base
                // InitBonus.
                InitBonusLanded();
                return;
            }
            //Bonus for info bar transitioning in
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.TRANS_IN)
            {
                InitYahtzeeBonusTransIn();
                return;
            }
            //Bonus for cup shake at pad d
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.CHANCEY_SHAKE)
            {
                InitYahtzeeBonusCupShake();
                return;
            }
            //Bonus for dice rolling all at once
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.DICE_ROLL)
            {
                InitYahtzeeBonusDiceRoll();
                return;
            }
            //Bonus for tally and screen pops up
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_TALLY)
            {
                InitYahtzeeBonusTally();
                return;
            }
            //Bonus with fancy intro and then back to back pad info
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK)
            {
                InitYahtzeeBonusBackToBack();
                return;
            }
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_CHANCE_FEATURE)
            {
                InitYahtzeeBonusChanceFeature();
                return;
            }
            //Bonus for transitioning out and collecting result
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_TRANS_OUT)
            {
                InitYahtzeeBonusTransOut();
                return;
            }
            //Bonus for 42 Yahtzee transition in
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL)
            {
                Init42YahtzeeTransIn();
                return;
            }
            //Bonus for 42 Yahtzee transitioning out
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_TRANSOUT)
            {
                Init42YahtzeeTransOut();
                return;
            }
            //Bonus tally and freespins update for 42 Yahtzee
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.DICE_MATCH)
            {
                Init42YahtzeeDiceMatch();
                return;
            }
            //Bonus tally for Yahtzee flying bonus points up to total tally
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_TALLY)
            {
                Init42YahtzeeTally();
                return;
            }
            //Bonus for total tally with green paper and 4 sets of 5 dice
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_BONUS)
            {
                Init42YahtzeeTotalTally();
                return;
            }
            //Bonus for back to back celebration transition and images
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_INTRO)
            {
                Init42YahtzeeB2BTransIn();
                return;
            }
            //Init for Back to Back calculation of highlighting certain dice
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_CALCULATE)
            {
                Init42YahtzeeB2BCalculateDice();
                return;
            }
            //Init for back 2 back highlighting specific dice
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_HIGHLIGHT)
            {
                Init42YahtzeeB2BHighlightDice();
                return;
            }
            //Init for back 2 back tally
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_TALLY)
            {
                Init42YahtzeeB2BTally();
                return;
            }
            //Init for wild multiplier
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.WILD_MULTIPLIER)
            {
                InitWildMultiplier();
                return;
            }
        }

        /// <summary>
        /// Overriden function to update bonus animations
        /// </summary>
        public override void UpdateBonus()
        {
            //Call base logic
            base.UpdateBonus();

            //Game layers
            UpdateGameLayers();

            //Update First Bonus Game Logic
            if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.LANDED_SYMBOLS)
            {
                // The game layers update every frame before the dispatch. Each branch returns, so
                // only one bonus step runs per call, and an unmatched ID runs nothing further.
                UpdateBonusLanded();
                return;
            }
            //Update transistion in bonus logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.TRANS_IN)
            {
                UpdateYahtzeeBonusTransIn();
                return;
            }
            //Update Cup shake bonus logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.CHANCEY_SHAKE)
            {
                UpdateYahtzeeBonusCupShake();
                return;
            }
                //Update the Dice rolling on all at once
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.DICE_ROLL)
            {
                UpdateYahtzeeBonusDiceRoll();
                return;
            }
                //Update the Tally logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_TALLY)
            {
                UpdateYahtzeeBonusTally();
                return;
            }
                //Update the back to back logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK)
            {
                UpdateYahtzeeBonusBackToBack();
                return;
            }
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_CHANCE_FEATURE)
            {
                UpdateYahtzeeBonusChanceFeature();
                return;
            }
                //Update the transition out logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.YAHTZEE_TRANS_OUT)
            {
                UpdateYahtzeeBonusTransOut();
                return;
            }
                //Update 42 Yahtzee logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL)
            {
                Update42YahtzeeTransIn();
                return;
            }
                //Update transition out w/ these dice
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_TRANSOUT)
            {
                Update42YahtzeeTransOut();
                return;
            }
                //update for dice place (animating small dice to a slot)
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.DICE_MATCH)
            {
                Update42YahtzeeDiceMatch();
                return;
            }
                //update for tally flying numbers.
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_TALLY)
            {
                Update42YahtzeeTally();
                return;
            }
                //update for total tally with 5 dice back to back with win amounts under them
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.FREE_BALL_BONUS)
            {
                Update42YahtzeeTotalTally();
                return;
            }
                //update for back to back sprite init
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_INTRO)
            {
                Update42YahtzeeB2BTransIn();
                return;
            }
                //update for back to back calculation 
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_CALCULATE)
            {
                Update42YahtzeeB2BCalculateDice();
                return;
            }
                //Update for back to back highlighting specific dice
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_HIGHLIGHT)
            {
                Update42YahtzeeB2BHighlightDice();
                return;
            }
                //Update for bonus dice tally logic
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.BACK_TO_BACK_TALLY)
            {
                Update42YahtzeeB2BTally();
                return;
            }
            else if (GetCurrentBonusID() == (int)YahtzeeTask.YahtzeeIndexBonus.WILD_MULTIPLIER)
            {
                UpdateWildMultiplier();
                return;
            }
        }
        #endregion
        #region Bonus Game Init and Update Functions
        /// <summary>
        /// This is called when the first bonus game begins when the first bonus symbol lands.
        /// We call the bonus function to coincide with it but it's not indicating the bonus game has ACTUALLY triggered.
        /// </summary>
        protected virtual void InitBonusLanded()
        {
            float fDirtyTime = PhantomUtil.PhantomGetTimeMS();

            HydraSlotReel pReelWithBonus = pListReelSets.At(0).GetReel(4);

            //Get the reel index for the symbol in the list, show bonus anims on them
            for (int j = 1; j <= pReelWithBonus.GetNumberOfVisibleRows(); ++j)
            {
                HydraSymbol pSymbolCheckBonus = pReelWithBonus.GetReelSymbol(j);
                if (pSymbolCheckBonus.GetIndex() == 9)
                {
                    pSprite_BonusAnim.SetMidPosition(pSymbolCheckBonus.GetMidPosition());
                    pSprite_BonusAnim.QueueFade(fDirtyTime, 1f, 1f);
                    pSprite_BonusAnim.QueueStartAnimation(fDirtyTime);
                }
            }

            //Queue up the Glow half a second later
            fDirtyTime += 500f;
            // The glow coordinate depends on how many bonus symbols have landed: one symbol uses
            // coordinate 19 and three use coordinate 21. This and the indexing below assume
            // numBonusSymbolsLanded is at least 1, or the indexes become -1.
            pSprite_BonusGlow.SetMidPosition(pList_YahtzeeCoords.At(19 + numBonusSymbolsLanded - 1).Center());
            pSprite_BonusGlow.QueueFade(fDirtyTime, 1f, 1f);
            pSprite_BonusGlow.QueueStartAnimation(fDirtyTime);
            fDirtyTime += 500f;

            //Play the chance sound that corresponds to how many bonus symbols landed
            //Play the info sprite
            pAssetMap_Yahtzee.pSamples_BonusSymbols[numBonusSymbolsLanded - 1].Play();
            // The active icon fades in 1 s after the bonus anim starts, following the 500 ms glow
            // delay.
            pSprite_BonusIconsActive[numBonusSymbolsLanded - 1].QueueFade(fDirtyTime, 1f, 250f);

            return;
        }

        /// <summary>
        /// Last frame of the first bonus game that fades out the effects
        /// </summary>
        protected virtual void UpdateBonusLanded()
        {
            // Insta spins end this step at once instead of waiting for the anim and glow to
            // finish.
            if ((pSprite_BonusAnim.ActionsComplete() && pSprite_BonusGlow.ActionsComplete()) ||
                            bInstaSpinsEnabled == true)
            {
                float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
                pSprite_BonusAnim.QueueStopAnimation(fDirtyTime);
                pSprite_BonusAnim.SetFadeLevel(0f);
                pSprite_BonusGlow.QueueStopAnimation(fDirtyTime);
                pSprite_BonusGlow.SetFadeLevel(0f);

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Single frame init for wild multiplier feature
        /// </summary>
        protected virtual void InitWildMultiplier()
        {
            //Set flag to indicate we're in the wild multiplier red screen
            float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
            doingWildMultiplier = true;
            bool bMultiplierIsOne = false;

            //Roll 2 dice sides for calcuation
            //Rig first die
            if (iWildMultiplierDiceOneFaceCheatEnabled)
            {
                iWildMultiplierDiceOneFace = iWildMultiplierDiceOneFaceCheat;
            }
            else //Regular rng first die
            {
                iWildMultiplierDiceOneFace = (mathModel as YahtzeeMathClass).GetRollOfDie();
            }

            //RNG Second Die or rigged second die
            if (iWildMultiplierDiceTwoFaceCheatEnabled)
            {
                iWildMultiplierDiceTwoFace = iWildMultiplierDiceTwoFaceCheat;
            }
            else //Regular rng second die
            {
                iWildMultiplierDiceTwoFace = (mathModel as YahtzeeMathClass).GetRollOfDie();
            }
            
            //Addition or Multiplication?  
            if ((mathModel as YahtzeeMathClass).GetAddOrMultiply())
            {
                bWildMultiplierIsAddition = false;
            }
            else
            {
                bWildMultiplierIsAddition = true;
            }
            //Calculate Total with addition 
            if (bWildMultiplierIsAddition)
            { iWildMultiplierTotal = iWildMultiplierDiceOneFace + iWildMultiplierDiceTwoFace; }
            //Calculate Total with multiplication
            else
            { iWildMultiplierTotal = iWildMultiplierDiceOneFace * iWildMultiplierDiceTwoFace; }


            //Edge case: two faces of one always give the base multipliar of 11.
            if (iWildMultiplierDiceOneFace == 1 && iWildMultiplierDiceTwoFace == 1)
            {
                //Regardless of if it's addition or multiplication. 
                iWildMultiplierTotal = 11; 
                bMultiplierIsOne = true;

            }

            //No anims for insta spins
            if (bInstaSpinsEnabled == true)
            {
                return;
            }

            //Sound and music
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_WildShout);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime + 1400f, pAssetMap_Yahtzee.pSample_WildMusicLoop, true);

            //Fade out the logo faster than usual
            pSprite_Logo.QueueFade(fDirtyTime, 1f, 0f, 250f);

            fDirtyTime += 200f;
            pSprite_WildMultiplierActive.QueueFade(fDirtyTime, 0f, 1f, 250f);
            pSprite_RainbowAnim.QueueFade(fDirtyTime, 1f, 250f);
            pSprite_RainbowAnim.QueueStartAnimation(fDirtyTime);

            fDirtyTime += 1000f;
            pSprite_RainbowAnim.QueueFade(fDirtyTime, 1f, 0f, 250f);

            //Tumbler + Dice Anim in
            pSprite_CornerTumbler.QueueFade(fDirtyTime, 0f, 1f, 250f);
            pSprite_CornerTumbler.QueueTileMapAnimation(fDirtyTime, 0, 28, 16f);

            //Fade in table frame w/ tumbler, character celebration, wild multiplier burst/meter
            pSprite_TableFrame.SetMidPosition(pList_YahtzeeCoords.At(125).Center());
            pSprite_TableFrame.QueueFade(fDirtyTime, 0f, 1f, 1000f);

            //Fade in table frame w/ tumbler, character celebration, wild multiplier burst/meter
            pSprite_CharacterCelebrationAnim.SetMidPosition(pList_YahtzeeCoords.At(126).Center());
            pSprite_CharacterCelebrationAnim.QueueFade(fDirtyTime, 0f, 1f, 1000f);

            pSprite_WildMultiplierBurst.QueueFade(fDirtyTime, 0f, 1f, 1000f);
            pSprite_WildMultiplierMeter.QueueFade(fDirtyTime, 0f, 1f, 1000f);

            //Swoosh around play at 2.5 seconds
            //3.6 sound to play cup shake, 3.5 seconds after in music loop for shake the dice
            //3.8 for cup shake anim + for machine to shake
            fDirtyTime += 1812.500f; //1/4th of a second less for time of this data driven
            pSprite_TumblerSwoosh.QueueFade(fDirtyTime, 0f, 1f, 250f);
            pSprite_TumblerSwoosh.QueueStartAnimation(fDirtyTime);
            fDirtyTime += 125f;
            pSprite_BlackBox.QueueFade(fDirtyTime, 0.6f, 250f);
            fDirtyTime += 375f;
            pSprite_CupShake_WildMultiplier.QueueFade(fDirtyTime, 0f, 1f, 250f);
            pSprite_CupShake_WildMultiplier.QueueStartAnimation(fDirtyTime);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_WildDiceShake, true);
            fDirtyTime += 1000f;
            // The cup fades out at the same moment the first die is dropped.
            pSprite_CupShake_WildMultiplier.QueueFade(fDirtyTime, 1f, 0f, 250f);

            //Bump drop
            RollDiceWildFeature(fDirtyTime, iWildMultiplierDiceOneFace, 0);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_DiceLand[0], true);
            pSprite_SoundTimer.QueueFadeOutSound(fDirtyTime + 1187.5f, 0f, pAssetMap_Yahtzee.pSample_DiceLand[0], false);
            // The shake loop is faded as the first die lands, and each landing sound is faded
            // 1187.5 ms after it starts.
            pSprite_SoundTimer.QueueFadeOutSound(fDirtyTime, 0f, pAssetMap_Yahtzee.pSample_WildDiceShake, false);

            //Second die lands at beginning of shockwave gen so fades in first
            fDirtyTime += 500;
            RollDiceWildFeature(fDirtyTime, iWildMultiplierDiceTwoFace, 1);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_DiceLand[1], true);
            pSprite_SoundTimer.QueueFadeOutSound(fDirtyTime + 1187.5f, 0f, pAssetMap_Yahtzee.pSample_DiceLand[1], false);

            //Sprite transition from dice to plus and multiplication/addition sign
            fDirtyTime += 1000;

            //Fade in with big sprites first
            if (bMultiplierIsOne == false)
            {
                // For a 1 and 1 roll the sign sprite is never faded in, so the rotation and scale
                // queued on it below play unseen.
                pSprite_WildMultiplierAndPlus.QueueFade(fDirtyTime, 0f, 1f, 0f);
            }
            
            //Different rotation for addition vs multipilcation
            int iTotalRotationAmount = 1080;
            if (bWildMultiplierIsAddition)
            {
                iTotalRotationAmount = 1035;
            }
            pSprite_WildMultiplierAndPlus.QueueRotation(fDirtyTime, 1500f, 0f, iTotalRotationAmount);
            pSprite_WildMultiplierAndPlus.QueueScale(fDirtyTime, 1f, 0.6f, 1000f);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_XSpin);

            //For 1 * 1, don't want intermediar message. go straight for it
            if (bMultiplierIsOne == false)
            {
                fDirtyTime += 1500f;
            }
            
            pSprite_WildMultiplierEqualSign.QueueFade(fDirtyTime, 0f, 1f, 0f);
            pSprite_WildMultiplierFont.QueueFade(fDirtyTime, 0f, 1f, 0f);
            // The total is shown with a trailing X, so a total of 12 reads "12X".
            pSprite_WildMultiplierFont.SetText(iWildMultiplierTotal + "X");

            //Misc corner font only shown if not in main game state
            pSprite_WildMultiplierCornerFont.QueueFade(fDirtyTime, 0f, 1f, 0f);
            pSprite_WildMultiplierCornerFont.SetText(iWildMultiplierTotal + "X");

            //Set up the wild multipliers glowing for 1.9 seconds as per data
            SetUpWildMultiplierSymbolOverlays(fDirtyTime);

            //Set up the bottom message bar
            pSprite_WildMultiplierMessageBarFont.QueueFade(fDirtyTime, 0f, 1f, 0f);
            pSprite_WildMultiplierMessageBarFont.SetText(GetWildMultiplierText(bMultiplierIsOne));

            //Play x spin in sound w/ fade
            pSprite_SoundTimer.QueueFadeOutSound(fDirtyTime, 150f, pAssetMap_Yahtzee.pSample_XSpin, false);

            //Start character celebration animation
            pSprite_CharacterCelebrationAnim.QueueStartAnimation(fDirtyTime);

            //Crowd cheer and tally sounds for the celebration
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_en_US_Crowd_CheerMedium[0]);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_TallyAppear);

            // The dummy action on pSprite_Timer marks the end of the feature. UpdateWildMultiplier
            // waits for it before resetting. Counting from the start time, it lands about 10.5 s
            // in, or about 9 s for a 1 and 1 roll.
            fDirtyTime += 3000;
            pSprite_Timer.QueueDummyAction(fDirtyTime, 1f);

            //Fade out the wild music loop
            pSprite_SoundTimer.QueueFadeOutSound(fDirtyTime, 150f, pAssetMap_Yahtzee.pSample_WildMusicLoop, false);
        }

        /// <summary>
        /// Update function for wild multiplier feature. Check for guard on when it's finished and "return to idle"
        /// </summary>
        protected virtual void UpdateWildMultiplier()
        {
            //No anims for insta spins
            if (bInstaSpinsEnabled == true)
            {
                // With insta spins, this step ends on its first update, with no reset or
                // animation.
                CheckPayoutStatus();
                return;
            }
            else
            {
                if (pSprites_WildMultiplierDice[0].ActionsComplete())
                {
                    // Once the die's queued actions finish, it is pinned every frame to frame face
                    // + 11, so a rolled 4 holds on frame 15 and faces 1 to 6 use frames 12 to 17.
                    pSprites_WildMultiplierDice[0].GetAnimatingTileMap().SetCurrentFrame(iWildMultiplierDiceOneFace + 11);
                }
                if (pSprites_WildMultiplierDice[1].ActionsComplete())
                {
                    pSprites_WildMultiplierDice[1].GetAnimatingTileMap().SetCurrentFrame(iWildMultiplierDiceTwoFace + 11);
                }

                //Reset all the sprites
                if (pSprite_Timer.ActionsComplete())
                {
                    float fDirtyTime = PhantomUtil.PhantomGetTimeMS();
                    // This brings back the logo that InitWildMultiplier faded out.
                    pSprite_Logo.QueueFade(fDirtyTime, 0f, 1f, 250f);

                    pSprite_WildMultiplierActive.SetFadeLevel(0f);
                    pSprite_WildMultiplierAndPlus.SetFadeLevel(0f);
                    pSprite_WildMultiplierBurst.SetFadeLevel(0f);
                    pSprite_WildMultiplierEqualSign.SetFadeLevel(0f);
                    pSprite_WildMultiplierFont.SetFadeLevel(0f);
                    pSprite_BlackBox.SetFadeLevel(0f);
                    pSprites_WildMultiplierDice[0].SetFadeLevel(0f);
                    pSprites_WildMultiplierDice[1].SetFadeLevel(0f);
                    pSprite_TableFrame.SetFadeLevel(0f);
                    pSprite_WildMultiplierMeter.SetFadeLevel(0f);
                    pSprite_CornerTumbler.SetFadeLevel(0f);
                    pSprite_CharacterCelebrationAnim.SetFadeLevel(0f);
                    pSprite_WildMultiplierMessageBarFont.SetFadeLevel(0f);

                    // The flag must be cleared before CheckPayoutStatus. While it is set, the wild
                    // overlays, swoosh and corner font are not drawn by the base render paths.
                    doingWildMultiplier = false;
                    
                    CheckPayoutStatus();
                }
            }
            return;
        }

        /// <summary>
        /// Single frame bonus function - or inited bonus game that fades out old UI, cabinet, adds Yahtzee UI/Cabinet, anims
        /// </summary>
        protected virtual void InitYahtzeeBonusTransIn()
        {
            //Normal operation clock
            float fDirtyTime = PhantomUtil.PhantomGetTimeMS();

            //Disable cheating for yahtzee dice since math is pretty mix and match based
            bonusCheatEnabled = false;

            //Base fade out
            for (int y = 0; y < pSprite_BonusIconsActive.Length; ++y)
            {
                pSprite_BonusIconsActive[y].QueueFade(fDirtyTime, 0f, 250f);
                pSprite_BonusIconsNoneActive[y].QueueFade(fDirtyTime, 0f, 250f);
                // pSprite_PlayBonusTexts is indexed by the icon loop's length, so it must be at
                // least as long as pSprite_BonusIconsActive.
                pSprite_PlayBonusTexts[y].SetFadeLevel(0f);
            }

            //Keep track of payout status since we're not queuing for it till it's over
            m_bNeedToCheckPayoutStatus = true;

            doingYahtzeeBonus = true;

            //Remove the bonus button immediately
            pButton_PlayBonus.SetEnabled(false);
            pButton_PlayBonus.SetVisible(false);

            //Reset old win amount in the main slot win meter
            pSlotCelebrationManager.ResetWinAmount();

            //Audio stuff
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_YahtzeeBonusIntro);
            pSprite_SoundTimer.QueuePlaySound(fDirtyTime, pAssetMap_Yahtzee.pSample_YahtzeeBonusBackgroundMusicIntro);
            // The background loop fades in 5.36 s after the intro starts.
            pSprite_SoundTimer.QueueFadeInSound(fDirtyTime + 5360, 50f, pAssetMap_Yahtzee.pSample_YahtzeeBonusBackgroundMusicLoop, true, 100);

            FadeToBonusReelPlate(250f);
            
            pSprite_TableFrame.SetMidPosition(pList_YahtzeeCoords.At(162).Center());
            pSprite_CharacterCelebrationAnim.SetMidPosition(pList_YahtzeeCoords.At(170).Center());
            // The base reel set is both deactivated and hidden for the bonus, so it neither
            // updates nor draws.
            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);

            pSprite_ReelFrame.QueueFade(fDirtyTime, 0f, 250f);
            pSprite_Logo.QueueFade(fDirtyTime, 0f, 250f);
            pSprite_PlayBonus.QueueFade(fDirtyTime, 0f, 250f);

            //Enable these sprites at same time
            pSprite_PartyBonusTransition.QueueFade(fDirtyTime, 1f, 250f);

            //2.5 seconds where the old screen fades out and the new screen fades in
            fDirtyTime += 2500f;
            // The party transition stays up for 2.5 s while the old screen fades out and the new
            // one fades in.
            pSprite_PartyBonusTransition.QueueFade(fDirtyTime, 0f, 250f);

            //Click To Start Pad Animation (fade in button elements)
            pSprite_BonusInfoOne.QueueFade(fDirtyTime, 1f, 250f);
            pSprite_ClickToStart[0].QueueFade(fDirtyTime, 1f, 250f);
            pSprite_PadD.QueueFade(fDirtyTime, 1f, 250f);

            //Load in 5 dice objects, default to showing "Chancey" on it. 
            for (int y = 0; y < 5; ++y)
            {
                // Nothing here clears rolledDiceStorage, so these five dice are appended to
                // whatever it already holds.
                rolledDiceStorage.Add(new YahtzeeBonusDice(y, pAssetMap_Yahtzee.pTextures_DiceLandedLeft,
                                                               pAssetMap_Yahtzee.pTextures_DiceLandedCenter,
                                                               pAssetMap_Yahtzee.pTextures_DiceLandedRight,
                                                               pAssetMap_Yahtzee.pTextures_DiceLockedLeft,
                                                               pAssetMap_Yahtzee.pTextures_DiceLockedCenter,
                                                               pAssetMap_Yahtzee.pTextures_DiceLockedRight));
            }

            //Initilize rolled array to 0. 
            diceLandedSurfaceCounter = new int[6] { 0, 0, 0, 0, 0, 0 };

            //Check in 1 more second for pad click (insta spins will prevent attempted click, this is extra)
            fDirtyTime += 1000f;
            // This timer finishes 3.5 s after the start, which is 1 s after the pad fades in.
            pSprite_Timer.QueueDummyAction(fDirtyTime, 1f);
        }
        #endregion
    }
}
