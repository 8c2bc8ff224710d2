/*
 * Runs the dice bonus as a series of Init/Update step pairs: a "click to start" prompt, a cup
 * shake driven by mouse drag, a dice roll that holds the most common face, a tally that decides
 * which steps come next, and a back-to-back round entered after five of a kind. Each Init queues
 * timed sprite fades, moves, animations and sounds from the current PhantomGetTimeMS time, and
 * often parks a dummy action on pSprite_Timer as a delay. The matching Update polls
 * ActionsComplete and calls CheckPayoutStatus once the step is done; bInstaSpinsEnabled skips the
 * wait. The steps share lockedDiceStorage, rolledDiceStorage, diceLandedSurfaceCounter,
 * yahtzeeBonusRoundNum, doingYahtzeeBonusBackToBack and yahtzeeBonusWinAmount, and each step reads
 * what the previous one left there.
 */
using System;
using System.Collections;
using UnityEngine;
using Facebook.MiniJSON;
using System.Collections.Generic;
using RENNOTIA.Foundation.Utility;



namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
	//==========================================================================
// Protected Functions
	//==========================================================================
		protected virtual void UpdateYahtzeeBonusTransIn()
		{
			// Nothing happens until the transition sprite has finished its queued actions, unless
			// insta-spins are on.
			if (pSprite_PartyBonusTransition.ActionsComplete() || (bInstaSpinsEnabled == true))
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				
				// handle the "Click to start" fading sequence
				if (pSprite_ClickToStart[1].ActionsComplete() == true)
				{
					// The blink is queued again only after the previous cycle has drained. Each
					// cycle blinks five times, visible for 200 ms and hidden for 300 ms using
					// near-instant fades, and a dummy action at +6000 ms keeps the queue busy, so
					// the cycle repeats about every six seconds.
					pSprite_ClickToStart[1].QueueFade(fTime, 1.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 200.0f, 0.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 500.0f, 1.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 700.0f, 0.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 1000.0f, 1.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 1200.0f, 0.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 1500.0f, 1.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 1700.0f, 0.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 2000.0f, 1.0f, 1.0f);
					pSprite_ClickToStart[1].QueueFade(fTime + 2200.0f, 0.0f, 1.0f);
					pSprite_ClickToStart[1].QueueDummyAction(fTime + 6000.0f, 1.0f);
				}
				
				// A mouse release only starts the bonus once pSprite_Timer has no pending actions;
				// insta-spins bypass both checks.
				if ((PhantomUtil.IsMouseButtonUp() == true && pSprite_Timer.ActionsComplete() == true) || (bInstaSpinsEnabled == true))
				{
					// Clearing the blink queue first stops a pending fade-in from showing the
					// prompt again after the fade-out below.
					pSprite_ClickToStart[1].ClearActionsQueue();
					pSprite_BonusInfoOne.QueueFade(fTime, 0.0f, 250.0f);
					pSprite_ClickToStart[0].QueueFade(fTime, 0.0f, 250.0f);
					pSprite_ClickToStart[1].QueueFade(fTime, 0.0f, 250.0f);
					
					for (int bonusDisplayDice = 0; bonusDisplayDice < pSprite_BonusDiceDisplay.Length; bonusDisplayDice++)
					{
						pSprite_BonusDiceDisplay[bonusDisplayDice].QueueFade(fTime, 1.0f, 250.0f);
					}
					pSprite_ButtonCase.QueueFade(fTime, 1.0f, 250.0f);
					pSprite_Logo_PadDBonus.QueueFade(fTime, 1.0f, 250.0f);
					pSprite_ChanceyLogo.QueueFade(fTime, 1.0f, 250.0f);
					
					// CheckPayoutStatus is called once, on the frame of the release, to leave this
					// step.
					CheckPayoutStatus();
				}
			}
		}
		
		
		/// <summary>
		/// Sets up one cup-shake step. The back-to-back path leaves yahtzeeBonusRoundNum unchanged
		/// and shows the PadC table. A normal roll increments the round before
		/// InitYahtzeeBonusPrizes runs and shows the PadD table. Both paths then start the burst
		/// and cup intro and arm the idle replay timer.
		/// </summary>
		protected virtual void InitYahtzeeBonusCupShake()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_BonusMessages[0].QueueFade(fTime, 1.0f, 250.0f);
			int loopBoundary;
			
			if (doingYahtzeeBonusBackToBack == true)
			{
				InitYahtzeeBonusPrizes();
				
				// Set PadC
				pSprite_PadHands[0].QueueFade(fTime, 1.0f, 250.0f);
				loopBoundary = pSprite_PadTexts_PadC.Length;
				
				for (int i = 0; i < loopBoundary; i++)
				{
					pSprite_PadTexts_PadC[i].QueueFade(fTime, 1.0f, 250.0f);
				}
				
				// yahtzeeBonusPrizes is indexed by how many dice end up held, as the tally reads
				// yahtzeeBonusPrizes[lockedDiceStorage.Size()]. The three PadC rows therefore show
				// the prizes for five, four and three held dice.
				pSprite_AmountFont_PadCBonus[0].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[5], true, false, 2, m_iBetPerLine));
				pSprite_AmountFont_PadCBonus[1].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[4], true, false, 2, m_iBetPerLine));
				pSprite_AmountFont_PadCBonus[2].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[3], true, false, 2, m_iBetPerLine));
				
				loopBoundary = pSprite_AmountFont_PadCBonus.Length;
				for (int i = 0; i < loopBoundary; i++)
				{
					pSprite_AmountFont_PadCBonus[i].QueueFade(fTime, 1.0f, 250.0f);
				}
			}
			else
			{
				// The round is 1 on the first roll, so the PadD hand hint is shown only then and
				// is faded on later rounds if still fully visible.
				yahtzeeBonusRoundNum++;
				InitYahtzeeBonusPrizes();
				
				// Set PadD
				if (yahtzeeBonusRoundNum == 1)
				{
					pSprite_PadHands[1].QueueFade(fTime, 1.0f, 250.0f);
				}
				else if (pSprite_PadHands[1].GetFadeLevel() == 1.0f)
				{
					pSprite_PadHands[1].QueueFade(fTime, 0.0f, 250.0f);	
				}
				
				// Round n hides message n-1 and shows message n. Round 3 reads index 3, so
				// pSprite_PadMessages needs at least four entries.
				if (pSprite_PadMessages[yahtzeeBonusRoundNum - 1].GetFadeLevel() == 1.0f)
				{
					pSprite_PadMessages[yahtzeeBonusRoundNum - 1].QueueFade(fTime, 0.0f, 250.0f);
				}
				
				pSprite_PadMessages[yahtzeeBonusRoundNum].QueueFade(fTime, 1.0f, 250.0f);
				
				loopBoundary = pSprite_PadTexts_PadD.Length;
				for (int i = 0; i < loopBoundary; i++)
				{
					pSprite_PadTexts_PadD[i].QueueFade(fTime, 1.0f, 250.0f);
				}
				
				// PadD rows show the prizes for four, three and two held dice, and the fourth row
				// shows the five-of-a-kind prize.
				pSprite_AmountFont_PadDBonus[0].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[4], true, false, 2, m_iBetPerLine));
				pSprite_AmountFont_PadDBonus[1].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[3], true, false, 2, m_iBetPerLine));
				pSprite_AmountFont_PadDBonus[2].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[2], true, false, 2, m_iBetPerLine));
				pSprite_AmountFont_PadDBonus[3].SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusPrizes[5], true, false, 2, m_iBetPerLine));
				
				loopBoundary = pSprite_AmountFont_PadDBonus.Length;
				for (int i = 0; i < loopBoundary; i++)
				{
					pSprite_AmountFont_PadDBonus[i].QueueFade(fTime, 1.0f, 250.0f);
				}
			}
			
			// Start the burst animation
			pSprite_BurstAnim.QueueFade(fTime, 1.0f, 250.0f);
			pSprite_BurstAnim.QueueStartAnimation(fTime);
			
			// Start the cup shake animation
			pSprite_CupShake.SetMidPosition(pList_YahtzeeCoords.At(171).Center());
			pSprite_CupShake.QueueFade(fTime, 1.0f, 250.0f);
			// The intro plays frames 0 to 15 once. The update switches to a looping 3 to 10 range
			// while the cup is held, and to 10 to 15 on release.
			pSprite_CupShake.GetAnimatingTileMap().SetLoopFlag(false);
			pSprite_CupShake.GetAnimatingTileMap().SetStartFrame(0);
			pSprite_CupShake.GetAnimatingTileMap().SetEndFrame(15);
			pSprite_CupShake.QueueStartAnimation(fTime);
			
			// The 5000 ms dummy on pSprite_Timer sets the idle replay period: while the cup waits,
			// the update replays the burst and cup animations each time this dummy drains.
			fTime += 5000.0f;
			pSprite_Timer.ClearActionsQueue();
			pSprite_Timer.QueueDummyAction(fTime, 1.0f);
		}
		
		
		/// <summary>
		/// Handles the cup every frame with two flags. cupClicked becomes true on a press inside
		/// rect 171 and stays true until the step ends. cupReleased becomes true on release or
		/// after 15 seconds of holding. Once released, the step ends only after the cup's final
		/// frames finish playing.
		/// </summary>
		protected virtual void UpdateYahtzeeBonusCupShake()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// Wait for all the actions to resolve for user input
			if ((cupReleased == true && pSprite_CupShake.ActionsComplete() == true) || (bInstaSpinsEnabled == true))
			{
				// Both flags are reset so the next cup-shake step waits for a new press.
				cupClicked = false;
				cupReleased = false;
				
				// The shake sample is chosen per round, with round 1 using index 0, matching the
				// sample looped when the cup was picked up.
				pAssetMap_Yahtzee.pSample_DiceShake[yahtzeeBonusRoundNum - 1].Stop();
				// Clear out the queue
				pSprite_CupShake.QueueFade(fTime, 0.0f, 250.0f);
				// Clearing pSprite_Timer drops the pending idle replay dummy before leaving the
				// step.
				pSprite_Timer.ClearActionsQueue();
				
				CheckPayoutStatus();
			}
			else if (cupReleased == false)
			{
				// Check User Input
				PhantomPoint inputPoint = PhantomUtil.GetCurrentMouseCoord();
				PhantomRect cupRect = pList_YahtzeeCoords.At(171);

				// Conditions to add to Mouse Up / User Pickup Cup
				bool cupIsTouched = (PhantomUtil.IsPointInRect(inputPoint, cupRect) && PhantomUtil.IsMouseButtonDown());
				
				if (cupIsTouched == true)
				{
					// The offset between the cup centre and the press point keeps the cup from
					// jumping under the cursor. For example, a cup centre x of 400 and a press at
					// 380 give an offset of 20, so a cursor at 500 places the cup at 520.
					cupClickedXOffset = pSprite_CupShake.GetMidPosition().x - inputPoint.x;
					cupClickedYOffset = pSprite_CupShake.GetMidPosition().y - inputPoint.y;
					
					pAssetMap_Yahtzee.pSample_DiceShake[yahtzeeBonusRoundNum - 1].Loop();
					
					pSprite_SoundTimer.QueuePlaySound(fTime, GetRandomCheerSample(2));
					
					// This queues the drag lead switch after 15 seconds.
					pSprite_CupClickTimer.QueueDummyAction(fTime + 15000.0f, 1.0f);
				}
				
				// OR-ing keeps cupClicked true after the first press, even on frames where the
				// cursor is outside the rect.
				cupClicked = (cupClicked || cupIsTouched);
				
				// Move the Cup to User Mouse Position
				if (cupClicked == true && PhantomUtil.IsMouseButtonBeingHeld() == true)
				{
					// Play the start animation sequence when holding down the mouse
					if (pSprite_CupShake.GetAnimatingTileMap().Loops() == false)
					{
						// The loop range is set only while Loops() reports false, so it is applied
						// once per hold rather than every frame.
						pSprite_CupShake.GetAnimatingTileMap().SetLoopFlag(true);
						pSprite_CupShake.GetAnimatingTileMap().SetStartFrame(3);
						pSprite_CupShake.GetAnimatingTileMap().SetEndFrame(10);
					}
					
					// Restart the animation if complete
					if (pSprite_CupShake.ActionsComplete() == true)
					{
						pSprite_CupShake.QueueStartAnimation(fTime);
					}
					
					// Rect 1 bounds the cup centre. With x 100 and w 200, a target x of 50 is
					// clamped to 100 and 350 to 300; y is clamped to y..y+h in the same way.
					PhantomRect selectionRect = pList_YahtzeeCoords.At(1);
					float newCupPositionX = PhantomUtil.GetCurrentMouseCoord().x + cupClickedXOffset;
					float newCupPositionY = PhantomUtil.GetCurrentMouseCoord().y + cupClickedYOffset;
					
					if (newCupPositionX < selectionRect.x) // left wall
					{
						newCupPositionX = selectionRect.x;
					}
					else if (newCupPositionX > (selectionRect.x + selectionRect.w)) // right wall
					{
						newCupPositionX = selectionRect.x + selectionRect.w;
					}
					
					if (newCupPositionY < selectionRect.y) // Bottom Wall
					{
						newCupPositionY = selectionRect.y;
					}
					else if (newCupPositionY > (selectionRect.y + selectionRect.h)) // Top Wall
					{
						newCupPositionY = selectionRect.y + selectionRect.h;
					}
					
					pSprite_CupShake.SetMidPosition(newCupPositionX, newCupPositionY);
				}
				
				// Start the burst animation and re-queue the timer
				if (pSprite_Timer.ActionsComplete() == true)
				{
					// Runs whether or not the cup is held. It replays only the animations that
					// have finished, then re-arms the 5000 ms period.
					if (pSprite_BurstAnim.ActionsComplete() == true)
					{
						pSprite_BurstAnim.QueueStartAnimation(fTime);
					}
					
					if (pSprite_CupShake.ActionsComplete() == true)
					{
						pSprite_CupShake.QueueStartAnimation(fTime);
					}
	
					pSprite_Timer.QueueDummyAction(fTime + 5000.0f, 1.0f);
				}
				
				if (cupClicked == true)
				{
					// Release is forced when the 15-second CupClickTimer dummy drains, so holding
					// the cup indefinitely still ends the step.
					if (PhantomUtil.IsMouseButtonUp() == true || pSprite_CupClickTimer.ActionsComplete() == true)
					{
						// Queue the cup shake up switch
						pSprite_CupShake.GetAnimatingTileMap().SetLoopFlag(false);
						pSprite_CupShake.GetAnimatingTileMap().SetStartFrame(10);
						pSprite_CupShake.GetAnimatingTileMap().SetEndFrame(15);
						cupReleased = true;
					}
				}
			}
		}
		
		
		/// <summary>
		/// Rolls every die in rolledDiceStorage and counts faces across held and new dice. The dice
		/// showing the most common face are held when the count meets the threshold: two on a
		/// normal roll, three on back-to-back. The method ends by arming pSprite_Timer with the
		/// delay that UpdateYahtzeeBonusDiceRoll waits on.
		/// </summary>
		protected virtual void InitYahtzeeBonusDiceRoll()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			PhantomPoint diceStartPosition;
			float diceMovementTableY;

			pSprite_BonusMessages[0].QueueFade(fTime, 0.0f, 250.0f);
			pSprite_TableFrame.QueueFade(fTime, 1.0f, 250.0f);
			pSprite_CharacterCelebrationAnim.QueueFade(fTime, 1.0f, 250.0f);
			
			// The counter is rebuilt from zero: held dice are counted here first, then each new
			// face inside the loop below.
			ResetDiceLandedSurfaceCounter();
			int loopBoundary = lockedDiceStorage.Size();
			for (int i = 0; i < loopBoundary; i++)
			{
				lockedDiceStorage.At(i).QueueFadeLocked(fTime, 1.0f, 250.0f);
				diceLandedSurfaceCounter[lockedDiceStorage.At(i).number]++;
			}
			
			// Instance audio element
			if (lockedDiceStorage.IsEmpty() == false)
			{
				// All held dice share one face, because only dice equal to the winning face are
				// moved into lockedDiceStorage below. The first held die therefore gives the held
				// number.
				pSprite_SoundTimer.QueuePlaySound(fTime, GetYahtzeeBonus_RootForNumberSample(lockedDiceStorage.At(0).number));
			}
			
			loopBoundary = rolledDiceStorage.Size();
			
			// Landing spots are distinct coordinate entries between 163 and 170, one per rolled
			// die, excluding the spots that held dice already use.
			PhantomArrayList<int> landingRectangleList = GenerateUniqueRandomNumbers(163, 170, loopBoundary, GetAlreadyUsedDiceCoordEnums(lockedDiceStorage));
			
			for (int i = 0; i < loopBoundary; i++)
			{
				YahtzeeBonusDice die = rolledDiceStorage.At(i);
				diceMovementTableY = pList_YahtzeeCoords.At(162).y + pList_YahtzeeCoords.At(162).h;
				diceStartPosition = pList_YahtzeeCoords.At(landingRectangleList.At(i)).Center();

				// if there is still a number that is showing for the die, fade it
				if (die.number != -1)
				{
					// A face left over from a previous roll is hidden before the new face texture
					// appears.
					pSprite_BonusDiceNumberDisplayTextures[die.diceID, die.number].QueueFade(fTime, 0.0f, 1.0f);
				}

				// set the die's new statistics
				int rollOfDie;
				if (bonusCheatEnabled == true)
				{
					// The cheat list is indexed by diceID, not by position in rolledDiceStorage.
					rollOfDie = cheatDiceSurface.At(die.diceID);
				}
				else
				{
					// The model's roll is shifted down by one, so faces are 0-based indexes into
					// diceLandedSurfaceCounter and the texture grid; a returned 1 becomes 0.
					rollOfDie = (mathModel as YahtzeeMathClass).GetRollOfDie() - 1;	
				}
				// Unity's integer Range excludes the maximum, giving orientation 0, 1 or 2.
				int randomOrientation = UnityEngine.Random.Range(0, 3);
				
				// The counter is rebuilt each roll from the held dice and the new faces.
				// FindGreatestMatchedDiceSurface therefore sees held dice from earlier rolls
				// together with the new ones.
				diceLandedSurfaceCounter[rollOfDie]++;
				die.SetNumberAndOrientation(rollOfDie, randomOrientation);
				die.SetMidPosition(diceStartPosition, landingRectangleList.At(i));
				
				// play the animation for which number the die they are bouncing randomly across
				pSprite_BonusDiceNumberDisplayAnims[die.diceID].QueueFade(fTime, 1.0f, 250.0f);
				// The spinning number animation runs for 500 ms, then the texture for the rolled
				// face fades in when the die lands.
				pSprite_BonusDiceNumberDisplayAnims[die.diceID].QueueStartAnimation(fTime);
				pSprite_BonusDiceNumberDisplayAnims[die.diceID].QueueStopAnimation(fTime + 500.0f);
				pSprite_BonusDiceNumberDisplayAnims[die.diceID].QueueFade(fTime + 500.0f, 0.0f, 1.0f);
				
				// Fade the number display after the die "landed"
				pSprite_BonusDiceNumberDisplayTextures[die.diceID, rollOfDie].QueueFade(fTime + 500.0f, 1.0f, 1.0f);
				
				// start the landing animation sequence
				pSprite_LandingDiceAnims[i].QueueFade(fTime, 1.0f, 250.0f);
				// Landing animations and land samples are indexed by position in
				// rolledDiceStorage, not by diceID, so both arrays need an entry for each rolled
				// die.
				pSprite_LandingDiceAnims[i].SetMidPosition(new PhantomPoint(diceStartPosition.x, diceMovementTableY));	// go from table to start position
				pSprite_LandingDiceAnims[i].QueueMove(fTime, diceStartPosition, 500.0f);	// queue the move to the start position from where the dice shot out of
				pSprite_LandingDiceAnims[i].QueueStartAnimation(fTime);
				pSprite_LandingDiceAnims[i].QueueStopAnimation(fTime + 500.0f);
				pSprite_LandingDiceAnims[i].QueueFade(fTime + 500.0f, 0.0f, 1.0f);
				
				// Instance audio element
				pSprite_SoundTimer.QueuePlaySound(fTime, pAssetMap_Yahtzee.pSample_DiceLand[i]);
				
				die.QueueFadeLanded(fTime + 500.0f, 1.0f, 1.0f);
				
				// Each die starts 100 ms after the previous one. With five dice, the last starts
				// at +400 ms and lands at +900 ms.
				fTime += 100.0f;
			}
			
			int mostMatchingRoll = FindGreatestMatchedDiceSurface();
			int mostMatchingRollCount = diceLandedSurfaceCounter[mostMatchingRoll];
			
			// After the loop, fTime is the start time plus 100 ms per die plus 500. With five dice
			// the celebration begins at +1000 ms, just after the last landing.
			fTime += 500.0f;
			// Start the character windup to celebrate a matching roll.
			pSprite_CharacterCelebrationAnim.QueueStartAnimation(fTime);
			
			// A normal roll needs at least two matching faces, and back-to-back needs at least
			// three.
			if ((mostMatchingRollCount >= 2 && doingYahtzeeBonusBackToBack == false) || (mostMatchingRollCount >= 3 && doingYahtzeeBonusBackToBack == true))
			{
				// Play the roll correct PA audio and animation sequence
				if (doingYahtzeeBonusBackToBack == true && mostMatchingRollCount == 5)
				{
					// plays the 5 of a kind clip
					pSprite_Timer.QueuePlaySound(fTime, pAssetMap_Yahtzee.pSample_en_US_Crowd_WinBackToBack);
				}
				else
				{
					pSprite_SoundTimer.QueuePlaySound(fTime, GetRandomCheerSample(UnityEngine.Random.Range(1, 4)));
				}
				
				if (doingYahtzeeBonusBackToBack == true)
				{
					// Square indexes are offset by the threshold. Back-to-back counts 3, 4 and 5
					// map to indexes 0, 1 and 2. Normal counts 2 to 5 map to indexes 1 to 4, and
					// index 0 is the no-match square lit below.
					pSprite_PadCRightGreenSquare[mostMatchingRollCount - 3].QueueFade(fTime, 1.0f, 100.0f);
				}
				else
				{
					pSprite_PadDRightGreenSquare[mostMatchingRollCount - 1].QueueFade(fTime, 1.0f, 100.0f);
				}
				
				// Left squares are lit only for counts below five.
				if (mostMatchingRollCount < 5)
				{
					if (doingYahtzeeBonusBackToBack == true)
					{
						pSprite_PadCLeftGreenSquare[mostMatchingRollCount - 3].QueueFade(fTime, 1.0f, 100.0f);
					}
					else
					{
						pSprite_PadDLeftGreenSquare[mostMatchingRollCount - 1].QueueFade(fTime, 1.0f, 100.0f);
					}
				}
				
				// Lock the dice, move the dice, and fade the dice
				if (lockedDiceStorage.IsEmpty() == false && lockedDiceStorage.At(0).number != mostMatchingRoll)
				{
					while (lockedDiceStorage.IsEmpty() == false)
					{
						YahtzeeBonusDice die = lockedDiceStorage.At(0);
						die.QueueFadeLocked(fTime, 0.0f, 100.0f);
						die.QueueFadeLanded(fTime, 1.0f, 100.0f);
						pSprite_BonusDiceDisplay[die.diceID].QueueFade(fTime, 1.0f, 100.0f);
						pSprite_BonusKeepDiceDisplay[die.diceID].QueueFade(fTime, 0.0f, 100.0f);
						die.Lock(false);
						rolledDiceStorage.Add(die);
						lockedDiceStorage.RemoveAt(0);
					}
				}
				
				// Every rolled die matching the best face moves to lockedDiceStorage. The i--
				// revisits the slot that RemoveAt shifted the next die into. Each hold adds 400
				// ms, so the holds play one after another.
				for (int i = 0; i < rolledDiceStorage.Size(); i++)
				{
					YahtzeeBonusDice die = rolledDiceStorage.At(i);
					
					if (die.number == mostMatchingRoll)
					{
						pSprite_SoundTimer.QueuePlaySound(fTime, pAssetMap_Yahtzee.pSample_Hold);
						die.QueueFadeLocked(fTime, 1.0f, 100.0f);
						die.QueueFadeLanded(fTime, 0.0f, 100.0f);
						pSprite_BonusDiceDisplay[die.diceID].QueueFade(fTime, 0.0f, 100.0f);
						pSprite_BonusKeepDiceDisplay[die.diceID].QueueFade(fTime, 1.0f, 100.0f);
						die.Lock(true);
						fTime += 400.0f;
						lockedDiceStorage.Add(die);
						rolledDiceStorage.RemoveAt(i);
						i--;
					}
				}
			}
			else if (doingYahtzeeBonusBackToBack == false)	// Play a generic cheer
			{
				// A normal roll with no match lights the index-0 squares; dice held from earlier
				// rolls stay held.
				pSprite_SoundTimer.QueuePlaySound(fTime, GetRandomNoMatchingCrowdCheer());
				pSprite_PadDRightGreenSquare[0].QueueFade(fTime, 1.0f, 100.0f);
				pSprite_PadDLeftGreenSquare[0].QueueFade(fTime, 1.0f, 100.0f);
			}
			else if (doingYahtzeeBonusBackToBack == true)
			{
				// Plays a quiet crowd roar, since it is the third roll
				pSprite_SoundTimer.QueuePlaySound(fTime, GetRandomNoMatchingCrowdCheer());
			}
			
			// Add delay to view the dice prior to advancing state
			fTime += 2000.0f;
			// pSprite_Timer is cleared so that only this 2000 ms delay gates
			// UpdateYahtzeeBonusDiceRoll.
			pSprite_Timer.ClearActionsQueue();
			pSprite_Timer.QueueDummyAction(fTime, 1.0f);
		}
		
		
		protected virtual void UpdateYahtzeeBonusDiceRoll()
		{
			if ((pSprite_Timer.ActionsComplete() == true) || (bInstaSpinsEnabled == true))
			{
				CheckPayoutStatus();
			}
		}
		
		
		/// <summary>
		/// Hides the table and dice, shows any win, and adds the next steps to m_BonusQueue. On a
		/// normal roll, five held dice queue a back-to-back round, round 3 with nothing held queues
		/// the chance feature, and other cases below round 3 queue another roll. Back-to-back and
		/// the round 3 result with held dice queue nothing.
		/// </summary>
		protected virtual void InitYahtzeeBonusTally()
		{
			float timeStamp = PhantomUtil.PhantomGetTimeMS();
			
			// Fade Away
			pSprite_TableFrame.QueueFade(timeStamp, 0.0f, 250.0f);
			pSprite_CharacterCelebrationAnim.QueueFade(timeStamp, 0.0f, 250);
			
			int loops = rolledDiceStorage.Size();
			for (int i = 0; i < loops; i++)
			{
				rolledDiceStorage.At(i).QueueFadeLanded(timeStamp, 0.0f, 250.0f);
			}
			
			loops = lockedDiceStorage.Size();
			for (int i = 0; i < loops; i++)
			{
				lockedDiceStorage.At(i).QueueFadeLocked(timeStamp, 0.0f, 250.0f);
			}
			
			// Show Tally Information, queue appropriate actions
			if (doingYahtzeeBonusBackToBack == true)
			{
				pSprite_Tally.QueueFade(timeStamp, 1.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 1.0f, 250.0f);
				pSprite_TallyTextYellow.SetText("Total");
				pSprite_TallyTextYellow.QueueFade(timeStamp, 1.0f, 250.0f);

				// In back-to-back, five of a kind replaces the total with the five-of-a-kind
				// prize. Fewer dice add yahtzeeBonusPrizes[count] to the amount set by the first
				// five of a kind, which InitYahtzeeBonusBackToBack leaves untouched.
				if (lockedDiceStorage.Size() == 5)
				{
					yahtzeeBonusWinAmount = yahtzeeBonusPrizes[lockedDiceStorage.Size()];
				}
				else
				{
					yahtzeeBonusWinAmount += yahtzeeBonusPrizes[lockedDiceStorage.Size()];
				}

				pSprite_TallyTextWhite.SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusWinAmount, true, false, 2, m_iBetPerLine));
				pSprite_TallyTextWhite.QueueFade(timeStamp, 1.0f, 250.0f);

				// The tally panel stays up for 5000 ms. The same offset also delays the
				// green-square fades and the pSprite_Timer dummy at the end.
				timeStamp += 5000.0f;
				pSprite_Tally.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextYellow.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextWhite.QueueFade(timeStamp, 0.0f, 250.0f);
			}
			else if (lockedDiceStorage.Size() == 5)
			{
				AddYahtzeeBonusTallyToQueue(m_BonusQueue, true);
				AddYahtzeeBonusDiceRollToQueue(m_BonusQueue, true);
				AddYahtzeeBonusCupShakeToQueue(m_BonusQueue, true);
				AddYahtzeeBonusBackToBackToQueue(m_BonusQueue, true);
				
				// Instance audio element
				pSprite_SoundTimer.QueuePlaySound(timeStamp, pAssetMap_Yahtzee.pSample_en_US_Crowd_Yahtzee);
				
				pSprite_Tally.QueueFade(timeStamp, 1.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 1.0f, 250.0f);
				
				// Only a five of a kind on the first roll sets and shows the yellow caption; later
				// rounds do neither here.
				if (yahtzeeBonusRoundNum == 1)
				{
					pSprite_TallyTextYellow.SetText("On 1st Roll");
					pSprite_TallyTextYellow.QueueFade(timeStamp, 1.0f, 250.0f);
				}
				
				yahtzeeBonusWinAmount = yahtzeeBonusPrizes[lockedDiceStorage.Size()];
				pSprite_TallyTextWhite.SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusWinAmount, true, false, 2,m_iBetPerLine));
				pSprite_TallyTextWhite.QueueFade(timeStamp, 1.0f, 250.0f);

				timeStamp += 5000.0f;
				pSprite_Tally.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextYellow.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextWhite.QueueFade(timeStamp, 0.0f, 250.0f);
			}
			else if (yahtzeeBonusRoundNum == 3 && lockedDiceStorage.IsEmpty() == true)
			{
				// This branch shows no tally and does not advance timeStamp, so the square fades
				// and the timer below fire at once.
				AddYahtzeeBonusChanceFeatureToQueue(m_BonusQueue, true);
			}
			else if (yahtzeeBonusRoundNum == 3 && lockedDiceStorage.IsEmpty() == false)
			{
				// Instance audio element
				pSprite_SoundTimer.QueuePlaySound(timeStamp, pAssetMap_Yahtzee.pSample_TallyAppear);
				
				pSprite_Tally.QueueFade(timeStamp, 1.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 1.0f, 250.0f);
				
				int lockedDiceSize = lockedDiceStorage.Size();
				
				// Dice are locked only when at least two match, and five was handled above, so
				// sizes 2 to 4 cover the results here.
				if (lockedDiceSize == 2)
				{
					pSprite_TallyTextYellow.SetText("One Pair");
				}
				else if (lockedDiceSize == 3)
				{
					pSprite_TallyTextYellow.SetText("Three of a Kind");
				}
				else if (lockedDiceSize == 4)
				{
					pSprite_TallyTextYellow.SetText("Four of a Kind");
				}
				
				pSprite_TallyTextYellow.QueueFade(timeStamp, 1.0f, 250.0f);
				
				yahtzeeBonusWinAmount = yahtzeeBonusPrizes[lockedDiceSize];
				
				pSprite_TallyTextWhite.SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusWinAmount, true, false, 2, m_iBetPerLine));
				pSprite_TallyTextWhite.QueueFade(timeStamp, 1.0f, 250.0f);

				timeStamp += 5000.0f;
				pSprite_Tally.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyLogo.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextYellow.QueueFade(timeStamp, 0.0f, 250.0f);
				pSprite_TallyTextWhite.QueueFade(timeStamp, 0.0f, 250.0f);
			}
			else
			{
				// The remaining cases queue another tally, dice roll and cup shake without showing
				// a tally.
				AddYahtzeeBonusTallyToQueue(m_BonusQueue, true);
				AddYahtzeeBonusDiceRollToQueue(m_BonusQueue, true);
				AddYahtzeeBonusCupShakeToQueue(m_BonusQueue, true);
			}
			
			// Fade all right/left greensquares, resets state of the bonus
			loops = pSprite_PadDRightGreenSquare.Length;
			for (int i = 0; i < loops; i++)
			{
				if (pSprite_PadDRightGreenSquare[i].GetFadeLevel() == 1.0f)
				{
					pSprite_PadDRightGreenSquare[i].QueueFade(timeStamp, 0.0f, 100.0f);
				}
			}

			loops = pSprite_PadDLeftGreenSquare.Length;
			for (int i = 0; i < loops; i++)
			{
				if (pSprite_PadDLeftGreenSquare[i].GetFadeLevel() == 1.0f)
				{
					pSprite_PadDLeftGreenSquare[i].QueueFade(timeStamp, 0.0f, 100.0f);
				}
			}

			loops = pSprite_PadCRightGreenSquare.Length;
			for (int i = 0; i < loops; i++)
			{
				if (pSprite_PadCRightGreenSquare[i].GetFadeLevel() == 1.0f)
				{
					pSprite_PadCRightGreenSquare[i].QueueFade(timeStamp, 0.0f, 100.0f);
				}
			}

			loops = pSprite_PadCLeftGreenSquare.Length;
			for (int i = 0; i < loops; i++)
			{
				if (pSprite_PadCLeftGreenSquare[i].GetFadeLevel() == 1.0f)
				{
					pSprite_PadCLeftGreenSquare[i].QueueFade(timeStamp, 0.0f, 100.0f);
				}
			}
			
			// The dummy at timeStamp makes UpdateYahtzeeBonusTally wait 5000 ms when a tally was
			// shown, and pass almost at once otherwise.
			pSprite_Timer.QueueDummyAction(timeStamp, 1.0f);
		}
		
		protected virtual void UpdateYahtzeeBonusTally()
		{
			if ((pSprite_Timer.ActionsComplete() == true) || (bInstaSpinsEnabled == true))
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Switches the bonus into back-to-back mode. It turns off the cheat, sets the flag the
		/// other steps branch on, and swaps the PadD table for PadC. It then resets the dice and
		/// number displays and returns the held dice to the rolled pool, so the next roll uses all
		/// of them. yahtzeeBonusWinAmount and yahtzeeBonusRoundNum are left as they are.
		/// </summary>
		protected virtual void InitYahtzeeBonusBackToBack()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// First reset the cheat for the bonus
			bonusCheatEnabled = false;
			
			// Second flag the back to back bonus
			doingYahtzeeBonusBackToBack = true;
			
			// The counter is cleared here as well as at each roll.
			ResetDiceLandedSurfaceCounter();

			// Bonus Structure Changes
			// Fade PadD Stuff
			pSprite_PadD.QueueFade(fTime, 0.0f, 150.0f);
			pSprite_Logo_PadDBonus.QueueFade(fTime, 0.0f, 250.0f);
			pSprite_PadHands[1].QueueFade(fTime, 0.0f, 250.0f);
			pSprite_ChanceyLogo.QueueFade(fTime, 0.0f, 250.0f);
			int loopBoundary = pSprite_PadTexts_PadD.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_PadTexts_PadD[i].QueueFade(fTime, 0.0f, 250.0f);
			}
			loopBoundary = pSprite_AmountFont_PadDBonus.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_AmountFont_PadDBonus[i].QueueFade(fTime, 0.0f, 250.0f);
			}
			
			// Every die goes back to its plain display, with keep markers and number animations
			// hidden.
			loopBoundary = pSprite_BonusDiceDisplay.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_BonusDiceDisplay[i].QueueFade(fTime, 1.0f, 250.0f);
				pSprite_BonusKeepDiceDisplay[i].QueueFade(fTime, 0.0f, 250.0f);
				pSprite_BonusDiceNumberDisplayAnims[i].QueueFade(fTime, 0.0f, 250.0f);
			}
			
			// Hides every face texture of every die, walking both dimensions of the 2D array.
			loopBoundary = pSprite_BonusDiceNumberDisplayTextures.GetLength(0);
			for (int i = 0; i < loopBoundary; i++)
			{
				for (int j = 0; j < pSprite_BonusDiceNumberDisplayTextures.GetLength(1); j++)
				{
					pSprite_BonusDiceNumberDisplayTextures[i, j].QueueFade(fTime, 0.0f, 250.0f);
				}
			}

			loopBoundary = pSprite_PadMessages.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_PadMessages[i].QueueFade(fTime, 0.0f, 250.0f);
			}

			loopBoundary = pSprite_PadTexts_PadD.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_PadTexts_PadD[i].QueueFade(fTime, 0.0f, 250.0f);
			}

			loopBoundary = pSprite_AmountFont_PadDBonus.Length;
			for (int i = 0; i < loopBoundary; i++)
			{
				pSprite_AmountFont_PadDBonus[i].QueueFade(fTime, 0.0f, 250.0f);
			}
			
			// Queue Fade
			pSprite_PadC.QueueFade(fTime, 1.0f, 250.0f);
			pSprite_Logo_PadCBonus.QueueFade(fTime, 1.0f, 250.0f);
			
			// Instance audio element
			pSprite_SoundTimer.QueuePlaySound(fTime, pAssetMap_Yahtzee.pSample_en_US_BeforeBackToBack);
			
			// ----------------------
			// Back to back bonus logic, unlock all held dice and return them to the rolled storage
			while (lockedDiceStorage.IsEmpty() == false)
			{
				// Held dice are drained from the front until none remain; each is unlocked and
				// appended to rolledDiceStorage.
				YahtzeeBonusDice die = lockedDiceStorage.At(0);
				die.Lock(false);
				rolledDiceStorage.Add(die);
				lockedDiceStorage.RemoveAt(0);
			}
		}
		
		/// <summary>
		/// This step does not wait: it calls CheckPayoutStatus on its first update, and the PadC
		/// fades keep playing during the next step.
		/// </summary>
		protected virtual void UpdateYahtzeeBonusBackToBack()
		{
			// Counts as a complete track
			CheckPayoutStatus();
		}
		
	//==========================================================================
	}
}
