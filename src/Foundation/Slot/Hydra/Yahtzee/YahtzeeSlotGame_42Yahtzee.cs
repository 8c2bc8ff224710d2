/*
 * Runs the Chance feature of the Yahtzee bonus, the exit from that bonus back to the base game,
 * and the opening phases of the 42 Yahtzee feature. Each phase is a pair of methods. The Init
 * method queues timed sprite fades, moves, animations and sounds from the current time, and ends
 * by queuing a dummy action on pSprite_Timer. The Update method is polled, and once that timer's
 * actions are complete or insta-spins are on, it calls CheckPayoutStatus. State carries across
 * phases: yahtzeeBonusWinAmount is set in the Chance feature and paid out in the exit, and the two
 * 42 Yahtzee die faces rolled in the trans-in are read by the dice-match and tally phases. A
 * matched 42 Yahtzee roll appends the back-to-back phases to m_BonusQueue.
 */
using System.Xml.Serialization;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using RENNOTIA;

namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	public partial class YahtzeeSlotGame : HydraReelSlotGame
	{
		//--------------------
		//Yahtzee Bonus Chance - Initialize transition to Yahtzee Bonus
		protected virtual void InitYahtzeeBonusChanceFeature()
		{
			// colorTimeMS works as a schedule cursor: each queued action starts at its current
			// value, and adding to it pushes later steps back.
			float colorTimeMS = PhantomUtil.PhantomGetTimeMS();
			int i;
			// The base value is feature bet times bet per line times bonus symbols landed, for
			// example 2 × 5 × 3 = 30, shown later as pennies.
			long betValue = m_iFeatureBet * m_iBetPerLine * numBonusSymbolsLanded;
			int surface;
				
			// cheatDieSurface is used as is, so it must already be zero-based. The math model's
			// roll is one-based and is shifted down by one.
			if(bonusChanceCheatEnabled == true)
				surface = cheatDieSurface;
			else
				surface = (mathModel as YahtzeeMathClass).GetRollOfDie() - 1;//(0-5)
			
			// The win is the base value times the multiplier for the rolled face, for example 30 ×
			// 4 = 120. surface also indexes pSprite_Chancey and both green-square arrays, so each
			// of those needs an entry for every face.
			yahtzeeBonusWinAmount = betValue * ChanceMultiplier[surface];

			//Background Manipulation
			pSprite_PadD.QueueFade(colorTimeMS, 0.0f, 150f);
			pSprite_Logo_PadDBonus.QueueFade(colorTimeMS, 0.0f, 250f);	
			pSprite_PadHands[1].QueueFade(colorTimeMS, 0.0f, 250f);	
			pSprite_ChanceyLogo.QueueFade(colorTimeMS, 0.0f, 250f);	
			for(i = 0 ; i < pSprite_PadTexts_PadD.Length ; ++i)   				
				 pSprite_PadTexts_PadD[i].QueueFade(colorTimeMS, 0.0f, 250f);
			for(i = 0 ; i < pSprite_AmountFont_PadDBonus.Length ; ++i)   				
				 pSprite_AmountFont_PadDBonus[i].QueueFade(colorTimeMS, 0.0f, 250f);
			// The keep-dice and number-anim arrays are indexed with the same i, so each must be at
			// least as long as pSprite_BonusDiceDisplay.
			for(i = 0 ; i < pSprite_BonusDiceDisplay.Length ; i ++)
			{
				pSprite_BonusDiceDisplay[i].QueueFade(colorTimeMS, 1.0f, 250f);
				pSprite_BonusKeepDiceDisplay[i].QueueFade(colorTimeMS, 0.0f, 250f);
				pSprite_BonusDiceNumberDisplayAnims[i].QueueFade(colorTimeMS, 0.0f, 250f);
			}
			for(i = 0 ; i < pSprite_PadMessages.Length ; ++i)
				pSprite_PadMessages[i].QueueFade(colorTimeMS, 0.0f, 250f);
			for(i = 0 ; i < pSprite_PadTexts_PadD.Length ; ++i)
				pSprite_PadTexts_PadD[i].QueueFade(colorTimeMS, 0.0f, 250f);
			for(i = 0 ; i < pSprite_AmountFont_PadDBonus.Length ; ++i)
				pSprite_AmountFont_PadDBonus[i].QueueFade(colorTimeMS, 0.0f, 250f);
			
			pAssetMap_Yahtzee.pSample_ChanceySFX.Play();
			
			//New Background setup for Chance FeatureBonus
			pSprite_BonusMessages[3].QueueFade(colorTimeMS, 1.0f, 250f);	
			pSprite_PadB.QueueFade(colorTimeMS, 1.0f, 250f);	
			// Pad B shows the unmultiplied base value, and the multiplier labels beside it show
			// what each face would multiply it by.
			pSprite_PadBBaseValue.SetText(YahtzeeUtil.GetMoneyStringFromPennies(betValue, true, false, 2, m_iBetPerLine));
			pSprite_PadBBaseValue.QueueFade(colorTimeMS, 1.0f, 250f);	
           	// Each label reads ChanceMultiplier[i] plus "X", so ChanceMultiplier needs at least as
           	// many entries as there are labels.
           	for(i = 0 ; i < pSprite_PadBDiceMultipliers.Length ; i ++)
			{
				pSprite_PadBDiceMultipliers[i].SetText(ChanceMultiplier[i].ToString() + "X");
				pSprite_PadBDiceMultipliers[i].QueueFade(colorTimeMS, 1.0f, 250f);
			}
			for(i = 0 ; i < pSprite_PadBDice.Length ; i ++)
				pSprite_PadBDice[i].QueueFade(colorTimeMS, 1.0f, 250f );
			pSprite_CupShakeChanceFeatureAnim.QueueFade(colorTimeMS, 1.0f, 250f );
			// The 300 ms offset lets the 250 ms fade-ins finish before the shake sound and cup
			// animation begin.
			colorTimeMS += 300;
			// The shake sample is picked by yahtzeeBonusRoundNum-1, so the round number must be at
			// least 1 when this runs.
			pSprite_SoundTimer.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_DiceShake[yahtzeeBonusRoundNum-1], true);
			pSprite_CupShakeChanceFeatureAnim.QueueStartAnimation(colorTimeMS);
			
			// Advancing by the cup animation's length makes the shake sound stop just as the cup
			// finishes.
			colorTimeMS  += pSprite_CupShakeChanceFeatureAnim.GetAnimatingTileMap().GetAnimationDuration();
			
			pSprite_SoundTimer.QueueStopSound(colorTimeMS, pAssetMap_Yahtzee.pSample_DiceShake[yahtzeeBonusRoundNum-1]);
			
			pSprite_ChanceyAnimFromCup.QueueFade(colorTimeMS, 1.0f, 250f );
			//Moving Chancey Anim from cup
			pSprite_ChanceyAnimFromCup.QueueMove(colorTimeMS, pList_YahtzeeCoords.At(264).Center() , pList_YahtzeeCoords.At(263).Center(), pSprite_ChanceyAnimFromCup.GetAnimatingTileMap().GetAnimationDuration());
			pSprite_ChanceyAnimFromCup.QueueStartAnimation(colorTimeMS);
			
			// Holds the emerging Chancey animation on screen for 3000 ms before the table frame
			// and celebration appear.
			colorTimeMS += 3000;
			
			pSprite_ChanceyAnimFromCup.QueueFade(colorTimeMS, 0.0f, 250f );
			pSprite_CupShakeChanceFeatureAnim.QueueFade(colorTimeMS, 0.0f, 250f );
			//Table frame for characters
			pSprite_TableFrame.QueueFade(colorTimeMS, 1.0f, 250f );
			pSprite_CharacterCelebrationAnim.QueueFade(colorTimeMS, 1.0f, 250f );

			
			pSprite_ChanceyAnim.QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_ChanceyAnim.QueueStartAnimation(colorTimeMS);
			// After the Chancey animation runs its full length, it is swapped for the static
			// Chancey sprite of the rolled face using 1 ms fades.
			colorTimeMS += pSprite_ChanceyAnim.GetAnimatingTileMap().GetAnimationDuration();

			pSprite_ChanceyAnim.QueueFade(colorTimeMS, 0.0f, 1.0f );
			pSprite_Chancey[surface].QueueFade(colorTimeMS, 1.0f, 1.0f);

			colorTimeMS += 700;
			// 700 ms later, both green squares on the rolled face's row light up.
			pSprite_PadBLeftGreenSquares[surface].QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_PadBRightGreenSquares[surface].QueueFade(colorTimeMS, 1.0f, 250f);

			colorTimeMS += 2000; // hold for 2 seconds
			
			//New Tally
			pSprite_ChanceTally.SetYScale(1.4f);
			pSprite_ChanceTally.QueueFade(colorTimeMS, 1.0f, 250f );
			pSprite_ChanceTallyTextYellow.SetText("Chance");
			pSprite_ChanceTallyTextYellow.QueueFade(colorTimeMS, 1.0f, 250f );
			// The white tally line shows the final win, and the two lines below break it down into
			// base value and multiplier.
			pSprite_ChanceTallyTextWhite.SetText(YahtzeeUtil.GetMoneyStringFromPennies(yahtzeeBonusWinAmount, true, false, 2, m_iBetPerLine));

			pSprite_ChanceTallyTextWhite.QueueFade(colorTimeMS, 1.0f, 250f );
			pSprite_ChanceTallyBaseValue.SetText("Base Value = " + YahtzeeUtil.GetMoneyStringFromPennies(betValue, true, false, 2, m_iBetPerLine));
			pSprite_ChanceTallyBaseValue.QueueFade(colorTimeMS, 1.0f, 250f );
			pSprite_ChanceTallyChanceMultiplier.SetText("Chance Multiplier = " + ChanceMultiplier[surface].ToString() + "X");
			pSprite_ChanceTallyChanceMultiplier.QueueFade(colorTimeMS, 1.0f, 250f );
			
			colorTimeMS += 5000; // Extend the display duration
			
			// Earlier timer actions are cleared, so the dummy action that ends at the final cursor
			// value is the one UpdateYahtzeeBonusChanceFeature waits on.
			pSprite_Timer.ClearActionsQueue();
			pSprite_Timer.QueueDummyAction(colorTimeMS, 1.0f);
		}
		
		//--------------------
		//Yahtzee Bonus Chance - Transition out of Yahtzee Bonus
		protected virtual void UpdateYahtzeeBonusChanceFeature()
		{
			// Polled each update. It proceeds once the Chance sequence has finished, or at once
			// under insta-spins.
			if(pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled == true)
			{
				float colorTimeMS = PhantomUtil.PhantomGetTimeMS();
				int i;

				pSprite_BonusMessages[3].QueueFade(colorTimeMS, 0.0f, 250f );	
				pSprite_ChanceTally.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_ChanceTallyTextYellow.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_ChanceTallyTextWhite.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_PadB.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_PadBBaseValue.QueueFade(colorTimeMS, 0.0f, 250f );
				for(i = 0 ; i < pSprite_PadBDiceMultipliers.Length ; i ++)
					pSprite_PadBDiceMultipliers[i].QueueFade(colorTimeMS, 0.0f, 250f );
				for(i = 0 ; i < pSprite_PadBDice.Length ; i ++)
					pSprite_PadBDice[i].QueueFade(colorTimeMS, 0.0f, 250f );
				for(i = 0 ; i < pSprite_PadBRightGreenSquares.Length ; i ++)
					pSprite_PadBRightGreenSquares[i].QueueFade(colorTimeMS, 0.0f, 250f );
				for(i = 0 ; i < pSprite_PadBLeftGreenSquares.Length ; i ++)
					pSprite_PadBLeftGreenSquares[i].QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_TableFrame.QueueFade(colorTimeMS, 0.0f, 250f );
				for(i = 0 ; i < pSprite_Chancey.Length ; i ++)
					pSprite_Chancey[i].QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_CharacterCelebrationAnim.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_ChanceTallyBaseValue.QueueFade(colorTimeMS, 0.0f, 250f );
				pSprite_ChanceTallyChanceMultiplier.QueueFade(colorTimeMS, 0.0f, 250f );
				// The fade-outs are only queued before CheckPayoutStatus is called, so they play
				// out while control moves on.
				CheckPayoutStatus();
			}
		}
		
		//--------------------
		//Yahtzee Bonus - Transition back to base game
		protected virtual void InitYahtzeeBonusTransOut()
		{
			float colorTimeMS = PhantomUtil.PhantomGetTimeMS();
			// One fade length is shared by every step here, and it also sets when the exit timer
			// finishes.
			int colorFadeDurationMS = 250;
			int i;
			
			//Background Manipulation
			for(i = 0 ; i < pSprite_BonusIconsNoneActive.Length ; ++i)
				pSprite_BonusIconsNoneActive[i].QueueFade(colorTimeMS, 1.0f, colorFadeDurationMS);
			for(i = 0 ; i < pSprite_BonusDiceDisplay.Length ; i ++)
			{
				pSprite_BonusDiceDisplay[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
				pSprite_BonusKeepDiceDisplay[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
				pSprite_BonusDiceNumberDisplayAnims[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			}
			
			
			// GetLength(0) and GetLength(1) walk every cell of the two-dimensional texture grid.
			for(i = 0 ; i < pSprite_BonusDiceNumberDisplayTextures.GetLength(0) ; ++i){
				for(int j = 0 ; j < pSprite_BonusDiceNumberDisplayTextures.GetLength(1) ; ++j){
					pSprite_BonusDiceNumberDisplayTextures[i,j].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
				}
			}
			
			pSprite_ButtonCase.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			pButton_PlayBonus.SetVisible(true);	
		
			//reset all vars in preparation for next bonus
			doingYahtzeeBonusBackToBack = false;
			playBonusButtonPressed = false;
			cashOutButtonPressed = false;
			numBonusSymbolsLanded = 0;
			yahtzeeBonusRoundNum = 0;
			
			rolledDiceStorage.Clear();
			lockedDiceStorage.Clear();
			
			ResetDiceLandedSurfaceCounter();
			
			//Award Payout
			m_i64BonusWinAmount = yahtzeeBonusWinAmount;
			m_CurrentBonusStack.Last().line.creditsWon = m_i64BonusWinAmount;
			// The credited bonus line is registered as a winning line on the first reel set.
			pListReelSets.At(0).AddWinningLine(m_CurrentBonusStack.Last().line);
			yahtzeeBonusWinAmount = 0;
			
			// The bonus music loop fades out over 500 ms.
			pSprite_SoundTimer.QueueFadeOutSound(colorTimeMS, 500, pAssetMap_Yahtzee.pSample_YahtzeeBonusBackgroundMusicLoop, false );
			
			// The base reel plate fades back in, and the first reel set is made active and visible
			// again immediately.
			FadeBackToBaseReelPlate(250);
			pListReelSets.At(0).SetIsActive(true);
			pListReelSets.At(0).SetIsVisible(true);
			
			pSprite_ReelFrame.QueueFade(colorTimeMS, 1.0f, colorFadeDurationMS);
			
			pSprite_Logo.QueueFade(colorTimeMS, 1.0f, colorFadeDurationMS);
			pSprite_PlayBonus.QueueFade(colorTimeMS, 1.0f, colorFadeDurationMS);

			pSprite_PadD.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			pSprite_ChanceyLogo.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			pSprite_Logo_PadDBonus.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);			
			for(i = 0 ; i < pSprite_PadHands.Length ; ++i)
				 pSprite_PadHands[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);			
			for(i = 0 ; i < pSprite_PadMessages.Length ; ++i)
				 pSprite_PadMessages[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			//Chancey
			for(i = 0 ; i < pSprite_PadTexts_PadD.Length ; ++i)
				 pSprite_PadTexts_PadD[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			for(i = 0 ; i < pSprite_AmountFont_PadDBonus.Length ; ++i)
				 pSprite_AmountFont_PadDBonus[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			//Pad C
			pSprite_PadC.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			pSprite_Logo_PadCBonus.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);			
			for(i = 0 ; i < pSprite_PadTexts_PadC.Length ; ++i)
				 pSprite_PadTexts_PadC[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			for(i = 0 ; i < pSprite_AmountFont_PadCBonus.Length ; ++i)
				 pSprite_AmountFont_PadCBonus[i].QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			//Pad B
			pSprite_PadB.QueueFade(colorTimeMS, 0.0f, colorFadeDurationMS);
			// Every fade here starts at the same time, so a timer ending one fade length later
			// finishes when they all have.
			colorTimeMS += colorFadeDurationMS;
			
			pSprite_Timer.QueueDummyAction(colorTimeMS, 1.0f);
		}

		//--------------------
		//Yahtzee Bonus - Transition back to base game
		protected virtual void UpdateYahtzeeBonusTransOut()
		{
			// It completes when the exit fades are done, or at once under insta-spins.
			if(pSprite_Timer.ActionsComplete() == true || bInstaSpinsEnabled == true)
			{
				//Make sure to let the game know your done with the bonus
				doingYahtzeeBonus = false;
				
				CheckPayoutStatus();
				// This broadcasts the amount set in InitYahtzeeBonusTransOut, so that method must
				// have run first.
				SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(m_i64BonusWinAmount));
			}
		}
		
		//--------------------
		//Yahtzee Bonus Transition - //42 Yahtzee
		protected virtual void Init42YahtzeeTransIn()
		{
			float colorTimeMS = PhantomUtil.PhantomGetTimeMS();
			// Marks the 42 Yahtzee feature as active before anything else runs.
			doing42Yahtzee = true;
			//Do we cheat
			Init42YahtzeePrizes();
			
			// Either cheat forces both dice to face index 5, which guarantees a match and so the
			// Yahtzee path.
			if(four2YahtzeeB2BCheatEnabled == true || four2YahtzeeB2B5OAKCheatEnabled == true)
			{
				iValueOfSmallDice_42Y 	= 5;
				iValueOfLargeDie42Y 	= 5;
			}
			else
			{
				// Two independent rolls, each shifted to a zero-based face.
				iValueOfSmallDice_42Y	= (mathModel as YahtzeeMathClass).GetRollOfDie() - 1;
				iValueOfLargeDie42Y 	= (mathModel as YahtzeeMathClass).GetRollOfDie() - 1;
			}
			
			//Calc win
			yahtzee42WinAmount = 0;		
			// Equal faces pay four2YahtzeePrizes[2]; otherwise four2YahtzeePrizes[1] is paid. For
			// example, small 3 and large 3 pays index 2. The tally text is set before the
			// insta-spin return, so the value is ready even when the animation is skipped.
			if(iValueOfLargeDie42Y == iValueOfSmallDice_42Y)
			{
				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[2], true, false, 2, m_iBetPerLine));
				iValueOf_42YahtzeeFirstAward = four2YahtzeePrizes[2];
			}
			else
			{
				pSprite_42Yahtzee_TallyScreenText.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[1], true, false, 2, m_iBetPerLine));					
				iValueOf_42YahtzeeFirstAward = four2YahtzeePrizes[1];
			}
			
			// Under insta-spins, nothing is animated and no timer action is queued.
			// Update42YahtzeeTransIn then advances on the flag alone.
			if(bInstaSpinsEnabled == true)
			{
				return;
			}
			
			//Dice
			pSprite_42Yahtzee_LandingDice.GetAnimatingTileMap().SetPlaybackInfo(0, 5, 16, true, 0,0, -1);	
			
			pSprite_Logo.QueueFade(colorTimeMS, 0.0f, 250f);
			colorTimeMS += 200;
			pSprite_4ToAYahtzeeFreeRoll.QueueFade(colorTimeMS, 1.0f, 250f);

			//Swoop
			pSprite_RainbowAnim.QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_RainbowAnim.QueueStartAnimation(colorTimeMS);	
			pSprite_RainbowAnim.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_Swoop);

			colorTimeMS += 1500;
			pSprite_RainbowAnim.QueueFade(colorTimeMS, 0.0f, 250f);				
	
			//Tumbler
			pSprite_CornerTumbler.QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_CornerTumbler.QueueStartAnimation(colorTimeMS);
			pSprite_CornerTumbler.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_en_US_Crowd_FreeRoll1);
			
			//squares move from a little to the left to normal
			pSprite_PadA.QueueFade(colorTimeMS, 1.0f, 250f);
			// Pad A pieces slide in from one pad width to the left. Start x is the target centre x
			// minus the width of coordinate 117, for example a centre of 400 and a width of 200
			// gives 200. All five pieces use that same offset.
			float pSprite_PadA_width = pList_YahtzeeCoords.At(117).w;
			PhantomPoint start = new PhantomPoint(pList_YahtzeeCoords.At(117).Center().x - pSprite_PadA_width, pList_YahtzeeCoords.At(117).Center().y);
			pSprite_PadA.QueueMove(colorTimeMS, start , pList_YahtzeeCoords.At(117).Center(), 500);
			
			pSprite_PadA_Logo.QueueFade(colorTimeMS, 1.0f, 250f);
			start = new PhantomPoint(pList_YahtzeeCoords.At(120).Center().x - pSprite_PadA_width, pList_YahtzeeCoords.At(120).Center().y);
			pSprite_PadA_Logo.QueueMove(colorTimeMS, start , pList_YahtzeeCoords.At(120).Center(), 500);
			
			pSprite_PadA_FourOfAKind.QueueFade(colorTimeMS, 1.0f, 250f);
			start = new PhantomPoint(pList_YahtzeeCoords.At(122).Center().x - pSprite_PadA_width, pList_YahtzeeCoords.At(122).Center().y);
			pSprite_PadA_FourOfAKind.QueueMove(colorTimeMS, start , pList_YahtzeeCoords.At(122).Center(), 500);	

			//Pad text
			//wins
			pSprite_Text_PadATop.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[2], true, false, 2, m_iBetPerLine));	
			// The pad prize texts go from 0 to 1 over 1 ms, so they appear at once while still
			// sliding.
			pSprite_Text_PadATop.QueueFade(colorTimeMS, 0.0f, 1.0f, 1);
			start = new PhantomPoint(pList_YahtzeeCoords.At(123).Center().x - pSprite_PadA_width, pList_YahtzeeCoords.At(123).Center().y);
			pSprite_Text_PadATop.QueueMove(colorTimeMS, start , pList_YahtzeeCoords.At(123).Center(), 500);	
			
			pSprite_Text_PadABot.SetText(YahtzeeUtil.GetMoneyStringFromPennies(four2YahtzeePrizes[1], true, false, 2, m_iBetPerLine));	
			pSprite_Text_PadABot.QueueFade(colorTimeMS, 0.0f, 1.0f, 1);
			start = new PhantomPoint(pList_YahtzeeCoords.At(124).Center().x - pSprite_PadA_width, pList_YahtzeeCoords.At(124).Center().y);
			pSprite_Text_PadABot.QueueMove(colorTimeMS, start , pList_YahtzeeCoords.At(124).Center(), 500);

			//Table Frame
			pSprite_TableFrame.SetMidPosition(pList_YahtzeeCoords.At(29).Center());
			pSprite_TableFrame.QueueFade(colorTimeMS, 1.0f, 500f);			
			pSprite_CharacterCelebrationAnim.SetMidPosition(pList_YahtzeeCoords.At(30).Center());
			pSprite_CharacterCelebrationAnim.QueueFade(colorTimeMS, 1.0f, 500f);	
			
			//Dice
			pSprite_BigDiceBlueGreen.SetCurrentTile(0);
			pSprite_BigDiceBlueGreen.QueueFade(colorTimeMS, 1.0f, 500f);		
			pSprite_FreeRoll.QueueFade(colorTimeMS, 1.0f, 500f);
			pSprite_FreeRollPanel.QueueFade(colorTimeMS, 1.0f, 500f);
			// All four small dice show the small-die face. The fixed count of 4 requires at least
			// four sprites in the array.
			for(int i = 0 ; i < 4 ; ++i)
			{
				pSprite_42Yahtzee_SmallDice[i].SetCurrentTile(iValueOfSmallDice_42Y);				
				pSprite_42Yahtzee_SmallDice[i].QueueFade(colorTimeMS, 1.0f, 500f);						
			}
	
			//Tumbler Sounds
			pSprite_CornerTumbler.QueueFadeOutSound(colorTimeMS + 3000, 250, pAssetMap_Yahtzee.pSample_DiceShake[0]);
			pSprite_CornerTumbler.QueuePlaySound(colorTimeMS + 3000, pAssetMap_Yahtzee.pSample_DiceLand[0]);
			pSprite_CornerTumbler.QueuePlaySound(colorTimeMS + 3250, pAssetMap_Yahtzee.pSample_DiceLand[1]);
			pSprite_CornerTumbler.QueuePlaySound(colorTimeMS + 3500, pAssetMap_Yahtzee.pSample_DiceLand[2]);
			// The swoosh starts 1812.5 ms after the pads slide in.
			colorTimeMS += 1812.5f;
			
			//Tumbler Up and Dice Spin
			pSprite_TumblerSwoosh.QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_TumblerSwoosh.QueueStartAnimation(colorTimeMS);
			colorTimeMS += 125;
			
			pSprite_BlackBox.QueueFade(colorTimeMS, 0.6f, 250f);
			colorTimeMS += 375;
			
			//Cups Start And Fade In
			pSprite_CornerTumbler.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_DiceShake[0]);
			pSprite_CupShake_FreeRoll.QueueFade(colorTimeMS, 1.0f, 250f);
			pSprite_CupShake_FreeRoll.QueueStartAnimation(colorTimeMS);
			colorTimeMS += 1000;
			
			//Tumbler Back Down
			pSprite_TumblerSwoosh.QueueFade(colorTimeMS, 0.0f, 1f);
			pSprite_CharacterCelebrationAnim.QueueStartAnimation(colorTimeMS + 250 );
			pSprite_CupShake_FreeRoll.QueueFadeOutSound(colorTimeMS + 500, 150, pAssetMap_Yahtzee.pSample_DiceShake[0]);
			pSprite_CupShake_FreeRoll.QueueFade(colorTimeMS + 500, 1.0f, 0.0f, 250f);
			
			colorTimeMS += 1000;

			//Dice Fly Off and Cups Away
			pSprite_42Yahtzee_LandingDice.QueueMove(colorTimeMS, pList_YahtzeeCoords.At(40).Center(), pList_YahtzeeCoords.At(41).Center(), 1000);
			pSprite_42Yahtzee_LandingDice.QueueFade(colorTimeMS, 0.0f, 1.0f, 100);
			pSprite_42Yahtzee_LandingDice.QueueStartAnimation(colorTimeMS);
				
			//Land Sound
			pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS, Get42Yahtzee_RootForNumberSample(iValueOfSmallDice_42Y));
			pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_DiceLand[0]);
			pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS + 400, pAssetMap_Yahtzee.pSample_DiceLand[1]);
			pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS + 750, pAssetMap_Yahtzee.pSample_DiceLand[2]);
			pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS + 1000, pAssetMap_Yahtzee.pSample_DiceLand[3]);
			colorTimeMS += 1000;
			
			// The timer completes when the dice finish flying.
			pSprite_Timer.QueueDummyAction(colorTimeMS, 1.0f);
		}
		
		//--------------------
		//Yahtzee Bonus Transition - 
		protected virtual void Update42YahtzeeTransIn()
		{
			if(pSprite_Timer.ActionsComplete() == true || bInstaSpinsEnabled == true)
			{
				CheckPayoutStatus();
			}
		}

		//--------------------
		//Yahtzee Bonus Transition - 
		protected virtual void Init42YahtzeeDiceMatch()
		{
			float colorTimeMS = PhantomUtil.PhantomGetTimeMS();

			// Under insta-spins, every visual is skipped and only the 1200 ms padding is added to
			// the timer.
			if(bInstaSpinsEnabled != true)
			{
				//Landing Dice Change	
				pSprite_42Yahtzee_LandingDice.QueueStopAnimation(colorTimeMS);
				// The large die's frame is its face plus 24, for example face 2 gives frame 26.
				// The static frame, the loop range and the current frame are all pinned to it so
				// the die rests on that face.
				pSprite_42Yahtzee_LandingDice.GetAnimatingTileMap().SetStaticFrame(iValueOfLargeDie42Y + 24);
				pSprite_42Yahtzee_LandingDice.GetAnimatingTileMap().SetPlaybackInfo(iValueOfLargeDie42Y+24, iValueOfLargeDie42Y+24, 16, true, 0, 0, -1);	
				pSprite_42Yahtzee_LandingDice.GetAnimatingTileMap().SetCurrentFrame(iValueOfLargeDie42Y + 24);
				
				//Character Celebration
				pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS, GetRandomCheerSample(2));
				// 500 ms after the cheer, the Yahtzee crowd line plays on a match and the
				// four-of-a-kind line plays otherwise.
				if(iValueOfLargeDie42Y == iValueOfSmallDice_42Y)
					pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS + 500, pAssetMap_Yahtzee.pSample_en_US_Crowd_Yahtzee);
				else
					pSprite_42Yahtzee_LandingDice.QueuePlaySound(colorTimeMS + 500, pAssetMap_Yahtzee.pSample_en_US_Crowd_FourOfAKind);
				
				pSprite_CharacterCelebrationAnim.QueueStartAnimation(colorTimeMS);

				
				//Rings
				if(iValueOfSmallDice_42Y == iValueOfLargeDie42Y){
					colorTimeMS += 500;
					pSprite_BigDiceBlueGreen.SetCurrentTile(1);	
				}
				colorTimeMS += 500;
				pSprite_42Yahtzee_BigDiceOverlay.SetCurrentTile(iValueOfLargeDie42Y);
				// The overlay's start is 1500 ms before the cursor: the start time minus 1000
				// without a match, and minus 500 with one.
				pSprite_42Yahtzee_BigDiceOverlay.QueueFade(colorTimeMS-1500, 0.0f, 1.0f, 50);
				
				
				// A match highlights the top pad row (the Yahtzee prize) and plays a sound;
				// otherwise the bottom row is highlighted.
				if(iValueOfSmallDice_42Y == iValueOfLargeDie42Y){
					colorTimeMS += 500;
					pSprite_42Yahtzee_PadHighLight_Top.QueueFade(colorTimeMS, 1.0f, 1.0f);
					pSprite_42Yahtzee_PadHighLight_Top.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_en_US_BeforeBackToBack);
				}else{
					colorTimeMS += 500;
					pSprite_42Yahtzee_PadHighLight_Bot.QueueFade(colorTimeMS, 1.0f, 1.0f);					
				}
					
				int i;
				
				//Small Dice Glow
				colorTimeMS += 250;
				for(i = 0 ; i < 4 ; ++i)
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(colorTimeMS, 0.0f, 1.0f, 250);
				colorTimeMS += 250;		
				for(i = 0 ; i < 4 ; ++i)
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(colorTimeMS, 1.0f, 0.0f, 250);
				colorTimeMS += 250;	
				for(i = 0 ; i < 4 ; ++i)
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(colorTimeMS, 0.0f, 1.0f, 250);
				colorTimeMS += 250;	
				for(i = 0 ; i < 4 ; ++i)
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(colorTimeMS, 1.0f, 0.0f, 250);
				colorTimeMS += 250;	
				for(i = 0 ; i < 4 ; ++i)
					pSprite_42Yahtzee_GlowSmallDice[i].QueueFade(colorTimeMS, 0.0f, 1.0f, 250);
				
				// Holds the result for 3000 ms before the timer may complete.
				colorTimeMS += 3000;
			}
			
			//Small Padding
			colorTimeMS += 1200;
			
			pSprite_Timer.QueueDummyAction(colorTimeMS, 1.0f);
		}

		//--------------------
		//Yahtzee Bonus Transition - 
		protected virtual void Update42YahtzeeDiceMatch()
		{
			if(pSprite_Timer.ActionsComplete() == true || bInstaSpinsEnabled == true)
			{
				CheckPayoutStatus();
			}
		}
	
		//--------------------
		//Yahtzee Bonus Transition - 
		protected virtual void Init42YahtzeeTally()
		{
			float colorTimeMS = PhantomUtil.PhantomGetTimeMS();

			if(bInstaSpinsEnabled != true)
			{
				pSprite_SoundTimer.QueuePlaySound(colorTimeMS, pAssetMap_Yahtzee.pSample_TallyAppear);
			
				// The tally title follows the same match test that chose the first award.
				if(iValueOfSmallDice_42Y == iValueOfLargeDie42Y)
					pSprite_B2B_HappyTallyText.SetText("Yahtzee");
				else
					pSprite_B2B_HappyTallyText.SetText("4 Of A Kind");
				
				// The title fades in over 500 ms and starts fading out 1000 ms later.
				pSprite_B2B_HappyTallyText.QueueFade(colorTimeMS, 0, 1, 500);
				pSprite_B2B_HappyTallyText.QueueFade(colorTimeMS + 1000, 1, 0, 500);
				
				pSprite_42Yahtzee_TallyScreen.QueueFade(colorTimeMS, 0, 1, 500);			
				pSprite_42Yahtzee_TallyScreenText.QueueFade(colorTimeMS, 0, 1, 500);			
			}
			
			// Only on a match does the tally screen fade out after 2500 ms, and the four
			// back-to-back phases are appended to m_BonusQueue in the order tally, highlight,
			// calculate, trans-in. Without a match, the tally screen is left showing.
			if(iValueOfLargeDie42Y == iValueOfSmallDice_42Y)
			{
				if(bInstaSpinsEnabled != true)
				{
					pSprite_42Yahtzee_TallyScreen.QueueFade(colorTimeMS + 2500, 1, 0, 500);
					pSprite_42Yahtzee_TallyScreenText.QueueFade(colorTimeMS + 2500, 1, 0, 500);
				}
					
				//42Yahtzee Approriate Queue
				Add42YahtzeeB2BTallyToQueue(m_BonusQueue, true);
				Add42YahtzeeB2BHighlightDiceToQueue(m_BonusQueue, true);
				Add42YahtzeeB2BCalculateDiceToQueue(m_BonusQueue, true);
				Add42YahtzeeB2BTransInToQueue(m_BonusQueue, true);
			}

			if(bInstaSpinsEnabled != true)
			{
				// The timer completes 2000 ms in, before the 2500 ms tally fade-out is scheduled
				// to begin.
				pSprite_Timer.QueueDummyAction(colorTimeMS + 2000, 250f);
			}
		}
		
		//--------------------
		//Yahtzee Bonus Transition - 
		protected virtual void Update42YahtzeeTally()
		{
			// It advances once the tally timer finishes, or at once under insta-spins, which queue
			// no timer action.
			if(pSprite_Timer.ActionsComplete() == true || bInstaSpinsEnabled == true)
			{
				CheckPayoutStatus();
			}
		}		
	}
}
