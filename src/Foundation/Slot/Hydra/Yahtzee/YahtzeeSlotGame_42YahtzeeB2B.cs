/*
 * Runs the 42 Yahtzee bonus and its back-to-back (B2B) dice roll as a chain of timed presentation
 * steps, and queues those steps after a spin. AddPrePayBonusRoundsToQueue appends BonusInformation
 * entries that differ by iUniqueID, and the B2B entries can also be pushed to the front of a
 * queue. Each step pairs an Init method with an Update method. The Init method queues fades,
 * moves, animations and sounds from one start time and ends by queuing a dummy action on
 * pSprite_Timer. The Update method polls that timer and calls CheckPayoutStatus once it finishes.
 * The steps share state through fields (the B2B dice values, the highest count and its face, the
 * first and second awards, the running win, and a flag that the B2B roll happened), which
 * Init42YahtzeeTransOut turns into the bonus win and then resets.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	//////////////////////////////////////////////////////////////////////////
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Rolls the five B2B dice, then stages the table change: the normal dice fade out, the B2B
		/// table and prize labels fade in, a tumbler and cup shake play, and the dice slide into
		/// place. Times are in milliseconds from one base. With a base of 0, the tumbler starts at
		/// 250, the cup shake at 687.5, and the dice land and the landing sounds begin at 1687.5.
		/// The timer action runs from 2787.5 for 100 ms.
		/// </summary>
		protected virtual void Init42YahtzeeB2BTransIn()
		{
			float queueTime = PhantomUtil.PhantomGetTimeMS();

			// Marks that the B2B roll happened so Init42YahtzeeTotalTally writes the total onto
			// the tally screen. The flag and the dice are both set before the insta spins return,
			// so that path still has values to score even though nothing is shown.
			bHaveDoneB2B_From42YahtzeeBonus = true;

			// Set Dice Up
			for (int i = 0; i < iValueOf_B2B_Dice.Length; i++)
			{
				// Cheat
				if (four2YahtzeeB2B5OAKCheatEnabled)
				{
					// Cheat path: every die gets index 5, so the search in
					// Init42YahtzeeB2BCalculateDice finds a count of 5 and the roll scores as five
					// of a kind.
					iValueOf_B2B_Dice[i] = 5;
				}
				else
				{
					// Each stored value is one less than the roll, giving a zero-based face index.
					// Init42YahtzeeB2BCalculateDice uses it directly as an index into a six-slot
					// counter and as a frame offset, so values must stay in 0 to 5.
					iValueOf_B2B_Dice[i] = (mathModel as YahtzeeMathClass).GetRollOfDie() - 1;
				}
			}

			// Insta spins
			if (bInstaSpinsEnabled)
				return;

			//////////////////////////////////////////////////////////////////////////

			// Buttons Fade out
			pSprite_42Yahtzee_PadHighLight_Top.SetFadeLevel(0.0f);
			pSprite_Text_PadABot.SetFadeLevel(0.0f);
			pSprite_Text_PadATop.SetFadeLevel(0.0f);
			pSprite_PadA_FourOfAKind.SetFadeLevel(0.0f);

			// Fade Out All normal dice
			pSprite_BigDiceBlueGreen.QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
			pSprite_FreeRollPanel.QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
			pSprite_42Yahtzee_BigDiceOverlay.QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
			pSprite_FreeRoll.QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
			pSprite_42Yahtzee_LandingDice.QueueFade(queueTime, 1.0f, 0.0f, 1.0f);			
			// Only the first four entries of the small dice and glow arrays are faded here.
			for (int i = 0; i < 4; i++)
			{
				pSprite_42Yahtzee_SmallDice[i].QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
				pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(queueTime, 1.0f, 0.0f, 1.0f);
			}


			//////////////////////////////////////////////////////////////////////////
			// B2B Table Show
			pSprite_B2B_PadC.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);

			// B2B Footers
			pSprite_B2B_Text_Back2Back.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);
			pSprite_B2B_Text_ThreeOfAKind.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);
			pSprite_B2B_Text_FourOfAKind.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);

			// B2B Footer Amounts
			pSprite_B2B_Text_Yahtzee_Award.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[3], true, false, 2, m_iBetPerLine));
			// Prize table indices used throughout: 3 for five of a kind, 1 for four of a kind, 0
			// for three of a kind. Init42YahtzeeB2BHighlightDice and Init42YahtzeeB2BTally read
			// the same indices for the award and the tally screen.
			pSprite_B2B_Text_4OfK_Award.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[1], true, false, 2, m_iBetPerLine));
			pSprite_B2B_Text_3OfK_Award.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[0], true, false, 2, m_iBetPerLine));
			pSprite_B2B_Text_Yahtzee_Award.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);
			pSprite_B2B_Text_4OfK_Award.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);
			pSprite_B2B_Text_3OfK_Award.QueueFade(queueTime, 0.0f, 1.0f, 1.0f);


			//////////////////////////////////////////////////////////////////////////
			// Tumbler
			queueTime += 250.0f;
			// The corner tumbler is hidden at once while the swoosh fades in over 250 ms on the
			// same queue time and plays the first shake sample.
			pSprite_CornerTumbler.SetFadeLevel(0.0f);
			pSprite_TumblerSwoosh.QueueFade(queueTime, 0.0f, 1.0f, 250.0f);
			pSprite_TumblerSwoosh.QueueStartAnimation(queueTime);
			pSprite_TumblerSwoosh.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_DiceShake[0], false);


			//////////////////////////////////////////////////////////////////////////
			// Cup shake
			queueTime += 437.5f;
			pSprite_CupShake_FreeRoll.QueueFade(queueTime, 0.0f, 1.0f, 250.0f);
			pSprite_CupShake_FreeRoll.QueueStartAnimation(queueTime);			
			// The cup stays up for 1000 ms. The queue time from here on becomes the landing time
			// for the dice and their sounds, and the shake sound fades over 500 ms as the cup
			// fades.
			queueTime += 1000.0f;
			pSprite_CupShake_FreeRoll.QueueFade(queueTime, 1.0f, 0.0f, 250.0f);
			pSprite_CupShake_FreeRoll.QueueFadeOutSound(queueTime, 500.0f, pAssetMap_Yahtzee.pSample_DiceShake[0], false);


			//////////////////////////////////////////////////////////////////////////
			// Claps from dice landing
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_DiceLand[0], false);
			// Seven landing sounds are spread over 800 ms after the cup fades, all queued on the
			// tally text sprite's timeline.
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 150.0f, pAssetMap_Yahtzee.pSample_DiceLand[1], false);
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 300.0f, pAssetMap_Yahtzee.pSample_DiceLand[2], false);
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 450.0f, pAssetMap_Yahtzee.pSample_DiceLand[3], false);
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 500.0f, pAssetMap_Yahtzee.pSample_DiceLand[4], false);
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 650.0f, pAssetMap_Yahtzee.pSample_DiceLand[1], false);
			pSprite_B2B_HappyTallyText.QueuePlaySound(queueTime + 800.0f, pAssetMap_Yahtzee.pSample_DiceLand[0], false);


			//////////////////////////////////////////////////////////////////////////
			// Dice
			for (int i = 0; i < 5; i++)
			{
				// Each B2B die starts its tumble animation and slides over 1000 ms from the shared
				// start point, coordinate 40, to its own slot at coordinate 42 + i. Die 0 lands at
				// 42 and die 4 at 46.
				pSprite_B2B_LandingDice[i].QueueStartAnimation(queueTime);

				// Dice owner of coordinates
				// Moves
				pSprite_B2B_LandingDice[i].QueueMove(queueTime, pList_YahtzeeCoords.At(40).Center(), pList_YahtzeeCoords.At(42 + i).Center(), 1000.0f);
				// A duration of 1 ms makes each die appear almost at once as its move starts.
				pSprite_B2B_LandingDice[i].QueueFade(queueTime, 0.0f, 1.0f, 1.0f);
			}

			// Timer
			queueTime += 1100.0f;
			// The timer action starts 1100 ms after landing begins, 100 ms past the end of the
			// 1000 ms move, so Update42YahtzeeB2BTransIn waits until the dice have settled.
			pSprite_Timer.QueueDummyAction(queueTime, 100.0f);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeB2BTransIn()
		{
			// Every Update method in this file has this form. The step ends when pSprite_Timer has
			// no pending actions, and under insta spins it ends on the first update because the
			// matching Init queued no timer action.
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Init42YahtzeeB2BCalculateDice()
		{
			// Stops each B2B die on the frame for its value, then counts the values to find the
			// largest count of one face and which face it is. These are stored in iB2B_HighestPair
			// and iB2B_WinningDieValue for the highlight, tally and award steps.
			float queueTime = PhantomUtil.PhantomGetTimeMS();

			#region Animate dice into proper frames
			if (!bInstaSpinsEnabled)
			{
				// Dice 1 and 4 use the small-die frame block at value + 6, and the other three use
				// the big-die block at value + 18. With a value of 2, die 1 stops on frame 8 and
				// die 0 on frame 20.
				for (int i = 0; i < 5; i++)
				{
					// Animate in frames respective to dice in B2B -- Smalls are 7 - 12
					if (i == 1 || i == 4)
					{
						pSprite_B2B_LandingDice[i].QueueStopAnimation(queueTime);
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetStaticFrame(iValueOf_B2B_Dice[i] + 6);
						// Static, playback start and current frame are all set to the die's frame
						// so it shows its value once the animation stops. The playback end uses
						// iValueOfLargeDie42Y with the same offset.
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetPlaybackInfo(iValueOf_B2B_Dice[i] + 6, iValueOfLargeDie42Y + 6, 16.0f, true, 0.0f, 0, -1);
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetCurrentFrame(iValueOf_B2B_Dice[i] + 6);
					}
					else // Bigs are 19 - 24
					{
						pSprite_B2B_LandingDice[i].QueueStopAnimation(queueTime);
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetStaticFrame(iValueOf_B2B_Dice[i] + 18);
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetPlaybackInfo(iValueOf_B2B_Dice[i] + 18, iValueOfLargeDie42Y + 18, 16.0f, true, 0.0f, 0, -1);
						pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetCurrentFrame(iValueOf_B2B_Dice[i] + 18);
					}
				}
			}
			#endregion

			#region Calculate if this spin wins a bonus award
			// Main calculation of which highlight to show - whether multiple count the highest or all 3OfKinds etc.
			int iPair = 5;
			int iDiceLooper = 5;
			// Six slots, one per zero-based face index, hold how many dice show that face.
			PhantomArrayList<int> pList_Counter = new PhantomArrayList<int>();

			// Set up empty list
			for (int i = 0; i < 6; i++)
			{
				pList_Counter.Add(0);
			}

			// Count each die by theirvalue
			for (int i = 0; i < 5; i++)
			{
				// The die value is the slot index, so a value outside 0 to 5 would fall outside
				// the six slots.
				int iCount = pList_Counter.At(iValueOf_B2B_Dice[i]);
				iCount++;
				pList_Counter.ReplaceAt(iValueOf_B2B_Dice[i], iCount);
			}

			// Find the highest amount
			bool bFound = false;
			// Searches counts from 5 down to 1 and, for each count, faces from index 5 down to 0,
			// so the first hit is the largest count and, among equal counts, the highest face.
			// Example: dice 2,2,2,4,1 give counts [0,1,3,0,1,0]. No face has 5 or 4, and at count
			// 3 the inner loop reaches index 2 and breaks. Five in-range dice always leave some
			// face with at least 1, so a hit is always found.
			for (iPair = 5; iPair > 0 && !bFound; iPair--)
			{
				for (iDiceLooper = 5; iDiceLooper >= 0; iDiceLooper--)
				{
					if (pList_Counter[iDiceLooper] == iPair)
					{
						bFound = true;
						// The break leaves only the inner loop. The outer loop still runs its
						// iPair-- before testing bFound, so iPair ends one below the count that
						// matched.
						break;
					}
				}
			}
			//////////////////////////////////////////////////////////////////////////
			iPair = iPair + 1;
			// The line above undoes that extra decrement: in the example, iPair leaves the loop as
			// 2 and becomes 3, while iDiceLooper keeps the matched face index 2.
			int iValue = iDiceLooper;
			UnityEngine.Debug.Log("Highest Pair  For B2B = " + iPair.ToString());
			UnityEngine.Debug.Log("iDiceLooper Value = " + iDiceLooper.ToString());

			// Record highest pair
			iB2B_HighestPair = iPair;
			// A highest count of 1 or 2 is stored too; the later steps only award and highlight
			// for 3 or more.
			iB2B_WinningDieValue = iValue;
			#endregion

			// Timer
			if (!bInstaSpinsEnabled)
				pSprite_Timer.QueueDummyAction(queueTime, 1000.0f);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeB2BCalculateDice()
		{
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Init42YahtzeeB2BHighlightDice()
		{
			// Switches the dice that form a win of three or more onto highlighted frames. It then
			// picks the highlight, tally text, crowd sound and award from iB2B_HighestPair.
			float queueTime = PhantomUtil.PhantomGetTimeMS();

			#region Animate Matching dice into Highlighted frames
			if (!bInstaSpinsEnabled)
			{
				for (int i = 0; i < 5; i++)
				{
					// Only dice showing the winning face are switched, and only when that face
					// appears at least three times. With a highest count of 1 or 2, no die
					// changes.
					if (iValueOf_B2B_Dice[i] == iB2B_WinningDieValue && iB2B_HighestPair >= 3)
					{
						// Animate in frames respective to dice in B2B -- Smalls are 25 - 30
						if (i == 1 || i == 4)
						{
							pSprite_B2B_LandingDice[i].QueueStopAnimation(queueTime);
							// Highlighted frames sit 18 above the normal frames set in
							// Init42YahtzeeB2BCalculateDice: value + 24 for the small dice 1 and
							// 4, and value + 36 for the big ones.
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetStaticFrame(iValueOf_B2B_Dice[i] + 24);
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetPlaybackInfo(iValueOf_B2B_Dice[i] + 24, iValueOfLargeDie42Y + 24, 16.0f, true, 0.0f, 0, -1);
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetCurrentFrame(iValueOf_B2B_Dice[i] + 24);
						}
						else // Bigs are 37 - 42
						{
							pSprite_B2B_LandingDice[i].QueueStopAnimation(queueTime);
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetStaticFrame(iValueOf_B2B_Dice[i] + 36);
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetPlaybackInfo(iValueOf_B2B_Dice[i] + 36, iValueOfLargeDie42Y + 36, 16.0f, true, 0.0f, 0, -1);
							pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetCurrentFrame(iValueOf_B2B_Dice[i] + 36);
						}
					}
				}
				// The celebration, highlights, crowd sound and timer below all start 250 ms after
				// the dice switch frames.
				queueTime += 250.0f;
				pSprite_CharacterCelebrationAnim.QueueStartAnimation(queueTime);
			}
			#endregion

			#region Highlight necessary parts and Play matching sounds
			// The award is chosen whether or not insta spins are on; only the visuals and sounds
			// are skipped.
			if (iB2B_HighestPair == 5)
			{
				// Highlight
				if (!bInstaSpinsEnabled)
				{
					pSprite_B2B_Highlight_Top.QueueFade(queueTime, 0.0f, 1.0f, 100.0f);

					// Tally Text
					pSprite_B2B_HappyTallyText.SetText("Total");

					// Cheer
					pSprite_B2B_PadC.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_en_US_Crowd_WinBackToBack, false);
				}
				// Five of a kind writes the running win directly instead of setting a second
				// award. Init42YahtzeeTotalTally only sums the first and second awards when the
				// running win is 0, so a non-zero prizes[3] replaces that sum.
				yahtzee42WinAmount = four2YahtzeePrizes[3];
			}
			else if (iB2B_HighestPair == 4)
			{
				// Highlight
				if (!bInstaSpinsEnabled)
				{
					pSprite_B2B_Highlight_MidRight.QueueFade(queueTime, 0.0f, 1.0f, 100.0f);
					pSprite_B2B_Highlight_MidLeft.QueueFade(queueTime, 0.0f, 1.0f, 100.0f);

					// Tally Text
					pSprite_B2B_HappyTallyText.SetText("4 Of A Kind");

					// Cheer
					pSprite_B2B_PadC.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_en_US_Crowd_FourOfAKind, false);
				}
				// Four of a kind sets the second award, which Init42YahtzeeTotalTally adds to the
				// first award.
				iValueOf_42Y_B2B_SecondAward = four2YahtzeePrizes[1];
			}
			else if (iB2B_HighestPair == 3)
			{
				// Highlight
				if (!bInstaSpinsEnabled)
				{
					pSprite_B2B_Highlight_BotRight.QueueFade(queueTime, 0.0f, 1.0f, 100.0f);
					pSprite_B2B_Highlight_BotLeft.QueueFade(queueTime, 0.0f, 1.0f, 100.0f);

					// Tally Text
					pSprite_B2B_HappyTallyText.SetText("3 Of A Kind");

					// Cheer
					pSprite_B2B_PadC.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_en_US_Crowd_ThreeOfAKind, false);
				}
				iValueOf_42Y_B2B_SecondAward = four2YahtzeePrizes[0];
			}
			else
			{
				// A highest count below 3 sets no award. The second award keeps its prior value,
				// which Init42YahtzeeTransOut resets to 0 at the end of each bonus.
				if (!bInstaSpinsEnabled)
				{
					// Tally Text
					pSprite_B2B_HappyTallyText.SetText(string.Empty);

					// Cheer - No matching ones
					pSprite_B2B_PadC.QueuePlaySound(queueTime, GetRandomNoMatchingCrowdCheer(), false);
				}
			}
			#endregion

			// Timer
			if (!bInstaSpinsEnabled)
				pSprite_Timer.QueueDummyAction(queueTime, 200.0f);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeB2BHighlightDice()
		{
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Init42YahtzeeB2BTally()
		{
			// Flashes the tally text in and out, then shows the award for counts of 3 to 5 on the
			// tally screen and holds it for 2000 ms.
			float queueTime = PhantomUtil.PhantomGetTimeMS();

			//////////////////////////////////////////////////////////////////////////
			// Footer - Tally Text showing
			if (!bInstaSpinsEnabled)
			{
				// The tally text fades in over 500 ms from +500 and out over 500 ms from +1000.
				// The tally screen below starts at +500 along with it.
				queueTime += 500.0f;
				pSprite_B2B_HappyTallyText.QueueFade(queueTime, 0.0f, 1.0f, 500.0f);
				pSprite_B2B_HappyTallyText.QueueFade(queueTime + 500.0f, 1.0f, 0.0f, 500.0f);
			}
			//////////////////////////////////////////////////////////////////////////
			// Tally Screen show
			if (iB2B_HighestPair == 5)
			{
				// For a highest count below 3, none of these branches runs and the tally screen
				// text is left as it was.
				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[3], true, false, 2, m_iBetPerLine));
			}
			else if (iB2B_HighestPair == 4)
			{
				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[1], true, false, 2, m_iBetPerLine));
			}
			else if (iB2B_HighestPair == 3)
			{
				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[0], true, false, 2, m_iBetPerLine));
			}

			if (!bInstaSpinsEnabled)
			{
				pSprite_42Yahtzee_PadHighLight_Bot.QueuePlaySound(queueTime, pAssetMap_Yahtzee.pSample_TallyAppear, false);
				pSprite_42Yahtzee_TallyScreen.QueueFade(queueTime, 0.0f, 1.0f, 500.0f);
				pSprite_42Yahtzee_TallyScreenText.QueueFade(queueTime, 0.0f, 1.0f, 500.0f);
				// The 2000 ms hold starts with the tally screen fade, at +500 when insta spins are
				// off.
				pSprite_Timer.QueueDummyAction(queueTime, 2000.0f);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeB2BTally()
		{
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Init42YahtzeeTotalTally()
		{
			// Settles the running win, shows the Total title, and writes the total onto the tally
			// screen only when the B2B roll ran during this bonus.
			float queueTime = PhantomUtil.PhantomGetTimeMS();

			// Sort the rolling total
			if (yahtzee42WinAmount == 0)
			{
				// With a first award of 500 and a four-of-a-kind second award of 200, the total is
				// 700. A five of a kind has already set the running win, so the sum is skipped.
				yahtzee42WinAmount = iValueOf_42YahtzeeFirstAward + iValueOf_42Y_B2B_SecondAward;
			}

			//////////////////////////////////////////////////////////////////////////
			// Footer - Title Text showing
			if (!bInstaSpinsEnabled)
			{
				pSprite_B2B_HappyTallyText.SetText("Total");
				// The title fades in 500 ms after the step starts, and the timer below holds until
				// +2500 so the total stays on screen.
				pSprite_B2B_HappyTallyText.QueueFade(queueTime + 500.0f, 0.0f, 1.0f, 500.0f);
			}
			//////////////////////////////////////////////////////////////////////////
			// Ticker only
			if (bHaveDoneB2B_From42YahtzeeBonus)
			{
				// The flag is cleared as soon as it is read, so a later 42 Yahtzee bonus without a
				// B2B roll leaves the tally screen text from its own earlier steps.
				bHaveDoneB2B_From42YahtzeeBonus = false;

				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzee42WinAmount, true, false, 2, m_iBetPerLine));
			}

			// Timer
			if (!bInstaSpinsEnabled)
				pSprite_Timer.QueueDummyAction(queueTime + 2500.0f, 1.0f);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeTotalTally()
		{
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Init42YahtzeeTransOut()
		{
			//////////////////////////////////////////////////////////////////////////
			// Set final amount win
			m_i64BonusWinAmount = yahtzee42WinAmount;

			//////////////////////////////////////////////////////////////////////////
			// Pay out bonus line
			pListReelSets.At(0).AddWinningLine(m_CurrentBonusStack.Last().line);

			//////////////////////////////////////////////////////////////////////////
			// Reset the amounts for next time
			iValueOf_42Y_B2B_SecondAward = 0;
			// These resets come after the running win is copied into m_i64BonusWinAmount and the
			// bonus line is added, so they don't change the paid amount. All three start at 0 for
			// the next 42 Yahtzee bonus, which Init42YahtzeeTotalTally relies on when it tests the
			// running win for 0.
			iValueOf_42YahtzeeFirstAward = 0;
			yahtzee42WinAmount = 0;

			// Reset Cheats
			four2YahtzeeB2B5OAKCheatEnabled = false;
			// Clearing both cheats here limits a cheat roll to a single bonus.
			four2YahtzeeB2BCheatEnabled = false;


			// Under insta spins the screen teardown and its timer action are skipped, so
			// Update42YahtzeeTransOut finishes on its first call.
			if (!bInstaSpinsEnabled)
			{
				float queueTime = PhantomUtil.PhantomGetTimeMS();

				// Fade out bonus music
				pSprite_SoundTimer.QueueFadeOutSound(queueTime, 350.0f, pAssetMap_Yahtzee.pSample_FreeRollMusicLoop, false);

				// Fade out elements
				pSprite_BlackBox.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_RainbowAnim.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_CornerTumbler.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_TumblerSwoosh.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_4ToAYahtzeeFreeRoll.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_PadA.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_PadA_Logo.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_PadA_FourOfAKind.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_Text_PadATop.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_Text_PadABot.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_TableFrame.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_FreeRollPanel.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_CharacterCelebrationAnim.QueueFade(queueTime, 0.0f, 250.0f);
				// These loops fade every entry of the small dice and glow arrays, based on the
				// array lengths.
				for (int i = 0; i < pSprite_42Yahtzee_SmallDice.Length; i++)
				{
					pSprite_42Yahtzee_SmallDice[i].QueueFade(queueTime, 0.0f, 250.0f);
				}
				for (int i = 0; i < pSprite_42Yahtzee_GlowSmallDice.Length; i++)
				{
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(queueTime, 0.0f, 250.0f);
				}
				pSprite_BigDiceBlueGreen.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_FreeRoll.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_LandingDice.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_CupShake_FreeRoll.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_BigDiceOverlay.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_PadHighLight_Top.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_PadHighLight_Bot.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_TallyScreen.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_42Yahtzee_TallyScreenText.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_HappyTallyText.QueueFade(queueTime, 0.0f, 250.0f);
				for (int i = 0; i < 5; i++)
				{
					pSprite_B2B_LandingDice[i].QueueFade(queueTime, 1.0f, 0.0f, 250.0f);
					// Points the B2B dice playback back at frames 0 to 5. Otherwise the next
					// roll's tumble in Init42YahtzeeB2BTransIn would play from the highlighted or
					// value frames set during this bonus.
					pSprite_B2B_LandingDice[i].GetAnimatingTileMap().SetPlaybackInfo(0, 5, 16.0f, true, 0.0f, 0, -1);
				}
				pSprite_B2B_PadC.QueueFade(queueTime, 1.0f, 0.0f, 250.0f);
				pSprite_B2B_Highlight_Top.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Highlight_MidRight.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Highlight_MidLeft.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Highlight_BotRight.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Highlight_BotLeft.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_Yahtzee_Award.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_4OfK_Award.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_3OfK_Award.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_Back2Back.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_FourOfAKind.QueueFade(queueTime, 0.0f, 250.0f);
				pSprite_B2B_Text_ThreeOfAKind.QueueFade(queueTime, 0.0f, 250.0f);

				// Fade in the YAHTZEE logo gamelogo
				queueTime += 200.0f;
				// The game logo starts returning 200 ms into the 250 ms fade-out, and the closing
				// timer action is queued at the same time.
				pSprite_Logo.QueueFade(queueTime, 1.0f, 250.0f);

				// Main Timer
				pSprite_Timer.QueueDummyAction(queueTime, 1);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Update42YahtzeeTransOut()
		{
			if (pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled)
			{
				// doing42Yahtzee is cleared only once the exit has finished, before the payout
				// status is checked.
				doing42Yahtzee = false;
				CheckPayoutStatus();
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			// The base class's pre-pay rounds go into the queue first, ahead of every entry added
			// here.
			base.AddPrePayBonusRoundsToQueue(theQueue);

			// The wild multiplier check runs on dummy paylines built from the total bet and the
			// bet per line. Its entry is queued before any bonus-symbol entry.
			if (ShouldDoWildMultiplier(this.pListReelSets.At(0).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, false)))
			{
				AddWildMultiplierToQueue(theQueue);
			}

			// Counts symbol 9 on the reel at index 4. The count is added to numBonusSymbolsLanded,
			// which this method never resets, so the total builds up over calls.
			int theTotalSymbolCount = pListReelSets.At(0).GetReel(4).GetSymbolCountOnReel(9, false);
			if (theTotalSymbolCount > 0)
			{
				numBonusSymbolsLanded += theTotalSymbolCount;
				// One landed entry is queued per call that finds the symbol, however many landed
				// in that call.
				AddBonusSymbolLandedToQueue(theQueue);
			}

			// Next up, yahtzee spins
			if (numBonusSymbolsLanded == 5)
			{
				// The test is for exactly 5, so a total that jumps from 4 to 6 in one call doesn't
				// start the Yahtzee bonus. Its five steps go to the back of the queue in order.
				AddYahtzeeBonusTransInToQueue(theQueue);
				AddYahtzeeBonusCupShakeToQueue(theQueue, false);
				AddYahtzeeBonusDiceRollToQueue(theQueue, false);
				AddYahtzeeBonusTallyToQueue(theQueue, false);
				AddYahtzeeBonusTransOutToQueue(theQueue);
			}

			// Next up, 42 Yahtzee spins
			if (numRollSymbolsLanded == 5)
			{
				// When numRollSymbolsLanded is exactly 5, the 42 Yahtzee entries are queued with
				// IDs 8, 10, 11, 12 and 9, in that order. If both totals are 5, the Yahtzee bonus
				// entries come first.
				Add42YahtzeelTransInToQueue(theQueue);
				Add42YahtzeelDiceMatchToQueue(theQueue);
				Add42YahtzeelTallyToQueue(theQueue);
				Add42YahtzeelTotalTallyToQueue(theQueue);
				Add42YahtzeelTransOutToQueue(theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			// Adds nothing beyond the base class's post-pay rounds.
			base.AddPostPayBonusRoundsToQueue(theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void AddBonusSymbolLandedToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			// Each entry built in this file is a BONUS task that keeps HUD items, shows no
			// triggered text and doesn't use the payout task queue. Entries differ by iUniqueID,
			// and the 42 Yahtzee exit entry also differs by its payline settings. This one uses ID
			// 0.
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 0;
			// Both branches of each ternary give 1.0, so insta spins don't change these times.
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeelTransInToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 8;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeelDiceMatchToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 10;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeeB2BTransInToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			// IDs 13 to 16 belong to the four B2B entries, which unlike the main 42 Yahtzee
			// entries take an addToFront flag.
			transIn.iUniqueID = 13;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			// With addToFront set, AddBonusToFrontOfQueue places the entry ahead of entries
			// already queued instead of after them.
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeeB2BCalculateDiceToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 14;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeeB2BHighlightDiceToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 15;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeeB2BTallyToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 16;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeelTallyToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 11;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeelTotalTallyToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 12;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void Add42YahtzeelTransOutToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			// Unlike the other entries, this one asks for payline info and marks its line as a
			// BONUS winning line. Init42YahtzeeTransOut adds the line of the last entry on
			// m_CurrentBonusStack to the first reel set's winning lines.
			transIn.bNeedsToShowPaylineInfo = true;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 9;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			transIn.line.winningLineType = WMPhoenixReelSlotGamev2.WinningLineTypes.BONUS;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void AddYahtzeeBonusTransInToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			// ID 1 opens the Yahtzee bonus sequence queued by AddPrePayBonusRoundsToQueue.
			transIn.iUniqueID = 1;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			AddBonusToQueue(transIn, theQueue);
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void AddYahtzeeBonusCupShakeToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 2;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			// AddPrePayBonusRoundsToQueue passes false, so there the cup shake goes to the back of
			// the queue after the entry with ID 1.
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}

		//////////////////////////////////////////////////////////////////////////
		protected virtual void AddYahtzeeBonusDiceRollToQueue(PhantomArrayList<WMPhoenixReelSlotGamev2.BonusInformation> theQueue, bool addToFront)
		{
			WMPhoenixReelSlotGamev2.BonusInformation transIn = new WMPhoenixReelSlotGamev2.BonusInformation();
			transIn.bHideHUDItems = false;
			transIn.bNeedsToShowPaylineInfo = false;
			transIn.bNeedToShowTriggeredText = false;
			transIn.eTaskType = WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS;
			transIn.iUniqueID = 4;
			transIn.fTimeToShowTriggered = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.fTimeToTransitionOutOf = bInstaSpinsEnabled ? 1.0f : 1.0f;
			transIn.m_bUsePayoutTaskQueue = false;
			if (addToFront)
			{
				AddBonusToFrontOfQueue(transIn, theQueue);
			}
			else
			{
				AddBonusToQueue(transIn, theQueue);
			}
		}
	}
}
