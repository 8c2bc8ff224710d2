/*
 * Plays the visuals and sounds of the Clue pick'em bonus on the 5 by 4 reel grid, driven through
 * the IPickemBonusMediaController calls. The constructor takes the prize list and the first prize
 * to reveal, then builds every sprite once. PlayIntro shows the card backs, each PlayShowPicked
 * reveals the held prize on the chosen cell and fetches the next one from the list, and
 * ShouldPickAgain reports whether one was fetched. Free-spin prizes add to a running counter shown
 * in the reel overlay, and Update and Draw pass each frame on to the sprites.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue
{
	public class CluePickemMediaController : IPickemBonusMediaController
	{
		/// <summary>
		/// Remaining prizes; PlayShowPicked pulls the next one with GetNext after each reveal.
		/// </summary>
		private PhantomPickemPrizeList ppp_mcPrizeList;
		/// <summary>
		/// Prize the next pick reveals; ShouldPickAgain treats null as the end of picking.
		/// </summary>
		private PhantomPickemPrize ppp_mcCurrentWinningPrize;
		
		private ClueAssetMap assetMap_mcClue;
		
		/// <summary>
		/// Carries only queued sounds and is never drawn.
		/// </summary>
		private PhantomSprite pSprite_Sounds = new PhantomSprite();
		private PhantomSprite pSprite_ReelOverlay;
		private PhantomSprite pSprite_Pick;
		private PhantomSprite pSprite_PickAgain;
		private PhantomSprite pSprite_SpinsText;
		private PhantomSprite pSprite_PickTrigger;
		
		/// <summary>
		/// One card texture per prize code, indexed by iPrizeType, so its size matches PRIZE_COUNT
		/// (24).
		/// </summary>
		private PhantomSprite[] pSprites_Cards = new PhantomSprite[24];
		/// <summary>
		/// Indexed [reel][row] with rows 1 to 4, so slot 0 of each inner array stays null and every
		/// loop must start j at 1.
		/// </summary>
		private PhantomSprite[][] pSprites_SymToCard = new PhantomSprite[5][];
		private PhantomSprite[][] pSprites_CardPick = new PhantomSprite[5][];
		
		private PhantomPoint     pPoint_WorldMid = new PhantomPoint(0.5f,0.5f);

		private HydraReelSet            pSetmc;
		
		private bool bHasPickedOnce = false;
		/// <summary>
		/// Total spins won in this bonus, shown through pSprite_SpinsText.
		/// </summary>
		private int iNumberOfFreeSpinsRounds = 0;

		public CluePickemMediaController(ClueAssetMap assetMap_Clue, PhantomPickemPrizeList ppp_PrizeList, List<PhantomRect> pListRects_PickemRects, long lBetPerLine, PhantomPickemPrize ppp_CurrentWinningPrize, bool bDoingFreeSpins, HydraReelSet pSet) : base()
		{
			assetMap_mcClue = assetMap_Clue;
			ppp_mcPrizeList = ppp_PrizeList;
			ppp_mcCurrentWinningPrize = ppp_CurrentWinningPrize;
			pSetmc = pSet;

			InitPhantomSprites();
		}
		
		private void InitPhantomSprites()
		{
			// AECOMP SPRITES:
			// Compositions
			// AE_Clue_FG1ReelOverlay
			// AE_FG1_CardPick
			// FG1_SymToCard
			////////////////////////////////////////
			int i = 0;
			int j = 0;
			
				
			// The spins text is sized to the overlay layer it replaces, so the number takes that
			// layer's place in the overlay animation.
			int iLayerID = ClueSlotEnums.LAYERS_Clue_FG1ReelOverlay_ATTACH_SpinsFont;
			float fMaxLayerWidth = assetMap_mcClue.pAEComp_Clue_FG1ReelOverlay_AECompData.GetLayer(iLayerID).GetDrawWidth();
			pSprite_SpinsText = PhantomSpriteFactory.CreateFontSprite(	assetMap_mcClue.pFont_SpinsFont,
			                                                          	new PhantomPoint(),
			                                                          	1.0f,
			                                                          	iNumberOfFreeSpinsRounds.ToString(),
			                                                          	fMaxLayerWidth);

			pSprite_ReelOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(	assetMap_mcClue.pAEComp_Clue_FG1ReelOverlay_AECompData,
			                                                                   	pPoint_WorldMid,
																				0.0f);

			pSprite_ReelOverlay.GetAEComp().ReplaceLayerWithPhantomSprite(iLayerID,pSprite_SpinsText);

			pSprite_Pick = PhantomSpriteFactory.CreateParticleSprite(	assetMap_mcClue.pParticle_PickSymbol,
			                                                          	pPoint_WorldMid,
			                                                          	1.0f,
			                                                          	true,
			                                                          	true);
			
			pSprite_PickAgain = PhantomSpriteFactory.CreateParticleSprite(	assetMap_mcClue.pParticle_PickAgain,
			                                                               	pPoint_WorldMid,
			                                                              	1.0f,
			                                                              	true,
			                                                              	true);
			
			pSprite_PickTrigger = PhantomSpriteFactory.CreateParticleSprite(assetMap_mcClue.pParticle_PickTrigger,
			                                                              	pPoint_WorldMid,
			                                                              	1.0f,
			                                                              	true,
			                                                              	true);
			
			// Card textures come from the asset map in prize-code order.
			for (i = 0; i < 24; i++)
			{
				pSprites_Cards[i] = PhantomSpriteFactory.CreateTextureSprite(	assetMap_mcClue.pTextures_Cards[i],
				                                                             	new PhantomPoint(),
				                                                             	1.0f);
			}
			
			for (i = 0; i < 5; i++)
			{
				pSprites_SymToCard[i] = new PhantomSprite[5];
				pSprites_CardPick[i] = new PhantomSprite[5];
				
				for (j = 1; j <= 4; j++)
				{
					// Each cell gets its own Clone of the compositions so cells can animate on
					// separate timelines.
					pSprites_SymToCard[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite((assetMap_mcClue.pAEComp_FG1_SymToCard_AECompData.Clone() as AnimatingAEComposition),
					                                                                         pSetmc.GetSymbolMidPosition(i,j),
					                                                                         0.0f);
					pSprites_CardPick[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite((assetMap_mcClue.pAEComp_FG1_CardPick_AECompData.Clone() as AnimatingAEComposition),
					                                                                           pSetmc.GetSymbolMidPosition(i,j),
					                                                                           0.0f);
					pSprites_CardPick[i][j].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
				}
			}
		}
		
		//////////////////////////////
		// IPickemBonusMediaController Interface
		//////////////////////////////
		public float PlayIntro(float fTime)
		{
			int i = 0;
			int j = 0;
			
			pSprite_Sounds.QueuePlaySound(fTime, assetMap_mcClue.pSample_CLPickemMusic,true);

			// The overlay fades in over 150 while the card backs appear at once and start
			// animating at random offsets.
			pSprite_ReelOverlay.QueueFade(fTime,0.0f,1.0f,150.0f);
			pSprite_Pick.QueueStartAnimation(fTime);
			
			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					// Start offsets run from 0 to 500, which is why the intro reports 500 as its
					// length.
					float fRandTime = UnityEngine.Random.Range(0.0f,500.0f);
					pSprites_SymToCard[i][j].QueueFade(fTime,0.0f,1.0f,0.0f);
					pSprites_SymToCard[i][j].QueueStartAnimation(fTime + fRandTime);
				}
			}
			
			return 500.0f;
		}
		
		/// <summary>
		/// Nothing to animate here; fTime minus itself always reports a length of 0, as in
		/// PlayShowUnpicked and PlayPayAndLeave.
		/// </summary>
		public float PlayActivateButtons(float fTime)
		{
			float fLocalTime = fTime;
			
			return fTime - fLocalTime;
		}
		
		public float PlayShowPicked(float fTime, int iWinningID)
		{
			// Pick IDs run reel by reel, four rows each: ID 13 gives reel 3 and row 2 (13%4+1),
			// the same layout as the math model's position IDs.
			int i = (iWinningID - iWinningID % 4)/4;
			int j = iWinningID % 4 + 1;
			// Puts the held prize's card texture into the cell's reveal layer before the reveal
			// plays.
			pSprites_CardPick[i][j].GetAEComp().ReplaceLayerWithPhantomSprite(
				ClueSlotEnums.LAYERS_FG1_CardPick_ATTACH_Pick,
				pSprites_Cards[ppp_mcCurrentWinningPrize.iPrizeType]);
			pSprites_CardPick[i][j].QueueFade(fTime,0.0f,1.0f,150.0f);
			pSprites_CardPick[i][j].QueueStartAnimation(fTime);
			
			// Only the first pick swaps the initial prompt particle for the pick-again one.
			if (!bHasPickedOnce)
			{
				pSprite_Pick.ClearActionsQueue();
				pSprite_Pick.QueueStopAnimation(fTime);
				pSprite_PickAgain.QueueStartAnimation(fTime);
				
				bHasPickedOnce = true;
			}
			
			// Prize codes 0 to 2 are free spins worth code+1, so code 2 adds 3 to the counter.
			if (ppp_mcCurrentWinningPrize.iPrizeType <= 2)
			{
				iNumberOfFreeSpinsRounds += ppp_mcCurrentWinningPrize.iPrizeType+1;
				pSprite_SpinsText.SetText(iNumberOfFreeSpinsRounds.ToString());
				
				pSprite_Sounds.QueuePlaySound(fTime,assetMap_mcClue.pSample_CLAddFreeSpin);
			}
			else if (ppp_mcCurrentWinningPrize.iPrizeType >= ClueSlotEnums.PRIZE_GREEN &&
				ppp_mcCurrentWinningPrize.iPrizeType <= ClueSlotEnums.PRIZE_WHITE)
			{
				// Suspect, weapon and room cards each get their own sound, with the trigger
				// particle moved to the picked cell.
				pSprite_Sounds.QueuePlaySound(fTime,assetMap_mcClue.pSample_CLPeoplePooper);
				
				pSprite_PickTrigger.SetMidPosition(pSetmc.GetSymbolMidPosition(i,j));
				pSprite_PickTrigger.QueueStartAnimation(fTime);
			}
			else if (ppp_mcCurrentWinningPrize.iPrizeType >= ClueSlotEnums.PRIZE_WRENCH &&
				ppp_mcCurrentWinningPrize.iPrizeType <= ClueSlotEnums.PRIZE_KNIFE)
			{
				pSprite_Sounds.QueuePlaySound(fTime,assetMap_mcClue.pSample_CLWeaponPooper);
				
				pSprite_PickTrigger.SetMidPosition(pSetmc.GetSymbolMidPosition(i,j));
				pSprite_PickTrigger.QueueStartAnimation(fTime);
			}
			else if (ppp_mcCurrentWinningPrize.iPrizeType >= ClueSlotEnums.PRIZE_BALLROOM &&
				ppp_mcCurrentWinningPrize.iPrizeType <= ClueSlotEnums.PRIZE_STUDY)
			{
				pSprite_Sounds.QueuePlaySound(fTime,assetMap_mcClue.pSample_CLRoomPooper);
				
				pSprite_PickTrigger.SetMidPosition(pSetmc.GetSymbolMidPosition(i,j));
				pSprite_PickTrigger.QueueStartAnimation(fTime);
			}
			
			// Fetched after the reveal so the next call shows the following prize and
			// ShouldPickAgain can test it.
			ppp_mcCurrentWinningPrize = ppp_mcPrizeList.GetNext();
			
			// The length of this cell's reveal animation is reported as the step's duration.
			return pSprites_CardPick[i][j].GetAEComp().GetAnimationDuration();
		}
		
		public float PlayShowUnpicked(float fTime)
		{
			float fLocalTime = fTime;
			return fTime - fLocalTime;
		}
		
		public float PlayOutro(float fTime)
		{
			// The outro reports a fixed 1500 after clearing the pick-again particle.
			float fLocalTime = fTime + 1500.0f;
			
			pSprite_PickAgain.ClearActionsQueue();
			pSprite_PickAgain.QueueKillParticles(fTime);
			
			return fLocalTime - fTime;
		}
		
		public void StopSounds(float fTime)
		{
			pSprite_Sounds.QueueFadeOutSound(fTime,150,assetMap_mcClue.pSample_CLPickemMusic,false);
		}
		
		/// <summary>
		/// Stops the particles and fades every grid cell and the overlay out from their current
		/// alpha, clearing queued actions first so earlier queued steps do not play over the reset.
		/// </summary>
		public void ResetSprites(float fTime)
		{
			int i = 0;
			int j = 0;
			
			
			pSprite_Pick.ClearActionsQueue();
			pSprite_Pick.QueueStopAnimation(fTime);
			
			pSprite_PickAgain.ClearActionsQueue();
			pSprite_PickAgain.QueueStopAnimation(fTime);
			
			pSprite_PickTrigger.ClearActionsQueue();
			pSprite_PickTrigger.QueueStopAnimation(fTime);
			
			pSprite_ReelOverlay.ClearActionsQueue();
			pSprite_ReelOverlay.QueueFadeFromCurrent(fTime,0.0f,0);
			
			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_SymToCard[i][j].ClearActionsQueue();
					pSprites_SymToCard[i][j].QueueFadeFromCurrent(fTime,0.0f,0);
					
					pSprites_CardPick[i][j].ClearActionsQueue();
					pSprites_CardPick[i][j].QueueFadeFromCurrent(fTime,0.0f,0);
				}
			}
		}

		public float PlayPayAndLeave(float fTime)
		{
			float fLocalTime = fTime;
			
			return fTime - fLocalTime;
		}
		
		public void DeInit()
		{
		}
		
		public bool ShouldPickAgain(int iWinningID)
		{
			// True while PlayShowPicked has fetched a further prize.
			if (ppp_mcCurrentWinningPrize != null) return true;
				
			return false;
		}
		
		public void ResetGFX()
		{
		}
		
		public void Update()
		{
			int i = 0;
			int j = 0;
			
			pSprite_Pick.Update();
			pSprite_PickAgain.Update();
			pSprite_PickTrigger.Update();
			
			pSprite_Sounds.Update();
			
			// Card textures and the spins text are updated here but not drawn directly; they reach
			// the screen through the composition layers they replaced.
			for (i = 0; i < 24; i++)
			{
				pSprites_Cards[i].Update();
			}
			
			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_SymToCard[i][j].Update();
					pSprites_CardPick[i][j].Update();
				}
			}
			
			pSprite_ReelOverlay.Update();
			pSprite_SpinsText.Update();
		}
		
		public void Draw()
		{
			int i = 0;
			int j = 0;
			
			// Draw order sets layering: card backs, then reveals, then the overlay, then the
			// particles on top.
			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_SymToCard[i][j].Draw();
				}
			}
			
			for (i = 0; i < 5; i++)
			{
				for (j = 1; j <= 4; j++)
				{
					pSprites_CardPick[i][j].Draw();
				}
			}
			
			pSprite_ReelOverlay.Draw();
			
			pSprite_Pick.Draw();
			pSprite_PickAgain.Draw();
			pSprite_PickTrigger.Draw();
		}
	}
}
