/*
 * Builds, times and draws the lockit sprites and rope animation for the lock-it bonus. On the
 * initial clumping each crown at an old cell gets a sprite, plus a text or decorator copy, that
 * moves to its new cell; then the transition plays, the copies are hidden and the rope animation
 * starts. Later additions only restart the rope animation. Each sequence ends by queuing a dummy
 * action on a timer sprite at its finish time, which IsCompleted checks, and Update must run each
 * frame for queued actions to progress.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
	public class LoteriaElDiablitoHDLockitVisuals : ILockitBonusVisuals
	{
		LockItLinkRopeAnimationHandler ropeAnimHandler;

		/// <summary>
		/// Indexed [reel][row] with rows counted from 1; each reel gets two extra slots, and index
		/// 0 and the last stay null.
		/// </summary>
		PhantomPoint[][] positions;

		System.Collections.Generic.List<PhantomSprite> lockitSprites;

		/// <summary>
		/// Never drawn; its queued actions only mark when the current sequence ends.
		/// </summary>
		PhantomSprite pSprite_DummyTimer;

		PhantomSprite pSprite_Transition;
		PhantomSprite pSprite_TransitionOutParticle;

		PhantomTexture lockitTexture;

		/// <summary>
		/// When true the transition animation and its particle are skipped, so the crowns are
		/// hidden as soon as they finish moving.
		/// </summary>
		bool bComingFromSelection;

		HydraReelSet reelset;

		PhantomFont font;

		public LoteriaElDiablitoHDLockitVisuals( HydraReelSet reelset, PhantomTexture texture, PhantomSprite transition, PhantomSprite transoutParticle, PhantomFont font, LockItLinkRopeAnimationHandler ropeAnimHandler )
		{
			lockitTexture = texture;
			this.reelset = reelset;
			this.font = font;

			positions = new PhantomPoint[reelset.GetNumberOfReels()][];
			for (int x = 0; x < reelset.GetNumberOfReels(); x++)
			{
				positions[x] = new PhantomPoint[reelset.GetNumberOfVisibleRowsForReel(x) + 2];
				for (int y = 1; y <= reelset.GetNumberOfVisibleRowsForReel(x); y++)
				{
					positions[x][y] = reelset.GetSymbolMidPosition(x, y);
				}
			}
			pSprite_Transition = transition;

			pSprite_TransitionOutParticle = transoutParticle;

			lockitSprites = new System.Collections.Generic.List<PhantomSprite>();

			pSprite_DummyTimer = new PhantomSprite();

			this.ropeAnimHandler = ropeAnimHandler;
		}

		public bool ComingFromSelection
		{
			get { return bComingFromSelection; }
			set { bComingFromSelection = value; }
		}

		public HydraReelSet Reelset
		{
			get { return reelset; }
			set { reelset = value; }
		}

		public void Reset()
		{
			// Clears only the lockit sprites; rope sprites are cleared by ResetRopeAnim.
			lockitSprites.Clear();
		}
		public void ResetRopeAnim()
		{
			ropeAnimHandler.ResetRopeSprites();
		}

		public void AddNewLockits( System.Collections.Generic.List<CellContainer> addedCells, System.Collections.Generic.List<CellContainer> allClumps, ClumpingReport initialClumpReport )
		{
			UnityEngine.Debug.Log("We have " + allClumps.Count + " clumps");
			// A clump report means first clumping, which runs the full move-and-transition
			// sequence; otherwise only the new cells are checked.
			if ( initialClumpReport != null )
			{
				CreateInitialLockitVisuals(initialClumpReport, allClumps );
			}
			else
			{
				AddAdditionalLockits(addedCells, allClumps );
			}
		}

		private void CreateInitialLockitVisuals( ClumpingReport initialClumpReport, System.Collections.Generic.List<CellContainer> allClumps )
		{
			PhantomPoint oldPos, newPos;
			PhantomSprite pSprite;
			HydraSymbol pSymbol;

			int iSymbolIndex;

			float fGapBtwnBaseAndMoveTime = 250;
			float fTimeToStart = PhantomUtil.PhantomGetTimeMS() + fGapBtwnBaseAndMoveTime;

			float fMoveDuration = 750;

			// Moves wait 250 ms plus one transition length: with a 1200 ms transition they start
			// at now+1450 and end at now+2200.
			fTimeToStart += pSprite_Transition.GetAEComp().GetAnimationDuration();

			//Move Crowns
			for (int i=0; i< initialClumpReport.OldPositions.Count; i++)
			{
				// Old and new positions are paired by list index, so both lists must have the same
				// length.
				oldPos = positions[ initialClumpReport.OldPositions[i].XIndex ][ initialClumpReport.OldPositions[i].YIndex ];
				newPos = positions[ initialClumpReport.NewPositions[i].XIndex ][ initialClumpReport.NewPositions[i].YIndex ];

				//Create and set up the crown lockit
				pSprite = new PhantomSprite();
				pSprite.CreateFromPhantomTexture(lockitTexture);
				pSprite.SetMidPosition(oldPos);
				pSprite.QueueMove(fTimeToStart, oldPos, newPos, fMoveDuration);
				lockitSprites.Add(pSprite);

				pSymbol = GetSymbolFromCell(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
				iSymbolIndex = pSymbol.GetIndex();

				//If we are a crown represented by text, add some text
				if ( iSymbolIndex == LoteriaElDiablitoHDSlotEnums.SYM_BONUS_CROWN )
				{
					PhantomSprite textBase = (pSymbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite();

					pSprite = new PhantomSprite();
					pSprite.CreateFromText(textBase.GetText(), font);
					pSprite.SetDrawWithinWidth( pSymbol.GetSymbolWidth() );
					pSprite.SetMidPosition(oldPos);
					pSprite.QueueMove(fTimeToStart, oldPos, newPos, fMoveDuration);

					lockitSprites.Add(pSprite);
				}
				else //we are a crown represented by decorator
				{
					// If the symbol has no decorator animation, only the crown sprite is added for
					// it.
					PhantomArrayList<PhantomSprite> decoratorSprites = (pSymbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();

					if (decoratorSprites.Size() > 0)
					{
						PhantomSprite decoAE = decoratorSprites.At(0);

						pSprite = new PhantomSprite();
						pSprite.CreateFromAnimatingTileMap(decoAE.GetAEComp());
						pSprite.SetMidPosition(oldPos);
						pSprite.QueueMove(fTimeToStart, oldPos, newPos, fMoveDuration);

						lockitSprites.Add(pSprite);
					}
				}
			}
			fTimeToStart += fMoveDuration;

			//Play the transition anim and stuff
			if ( !bComingFromSelection )
			{
				pSprite_Transition.QueueFlipAnimationPlayback(fTimeToStart);
				pSprite_Transition.QueueStartAnimation(fTimeToStart);
				// The particle starts two thirds into the transition, and the transition fades out
				// over 100 ms once its full length has passed.
				fTimeToStart += pSprite_Transition.GetAEComp().GetAnimationDuration() / 3.0f * 2.0f;
				pSprite_TransitionOutParticle.QueueStartAnimation(fTimeToStart);
				fTimeToStart += pSprite_Transition.GetAEComp().GetAnimationDuration() / 3.0f;
				pSprite_Transition.QueueFadeFromCurrent( fTimeToStart, 0,100 );
			}

			//hide the crowns (so the transition anim covers them)
			foreach (var pSpriteLockit in lockitSprites)
			{
				// Zero duration hides every lockit sprite at once, after the transition or, when
				// coming from selection, right after the move.
				pSpriteLockit.QueueFadeFromCurrent(fTimeToStart, 0, 0);
			}

			fTimeToStart += fGapBtwnBaseAndMoveTime;

			// Clears ropes from any earlier sequence before the new ones are drawn.
			ropeAnimHandler.ResetRopeSprites();

			// Start the rope animation
			fTimeToStart += ropeAnimHandler.StartRopeAnimation(fTimeToStart, allClumps);

			// In the 1200 ms example without selection the rope starts at now+3650, and the timer
			// fires once the rope duration has also passed.
			pSprite_DummyTimer.QueueDummyAction( fTimeToStart, 0 );

			initialClumpReport = null;
		}

		private void AddAdditionalLockits( System.Collections.Generic.List<CellContainer> addedCells, System.Collections.Generic.List<CellContainer> allClumps )
		{
			// Ends all three loops at the first added cell found in a clump of at least three, so
			// the rope animation restarts once, from now, for all clumps.
			bool bStartedClumpPay = false;
			foreach (var pContainer in addedCells)
			{
				foreach(var pClump in allClumps)
				{
					// Start the rope animation
					if (pClump.CellCount >= 3)
					{
						foreach( var pCell in pContainer.Cells)
						{
							if ( pClump.ContainsCell(pCell) )
							{
								float timeToFinishDrawingClump = PhantomUtil.PhantomGetTimeMS();
								ropeAnimHandler.ResetRopeSprites();
								timeToFinishDrawingClump += ropeAnimHandler.StartRopeAnimation(timeToFinishDrawingClump, allClumps);

								pSprite_DummyTimer.QueueDummyAction(timeToFinishDrawingClump, 0);
								bStartedClumpPay = true;
								break;
							}
						}
					}
					if (bStartedClumpPay)
					{
						break;
					}
				}
				if (bStartedClumpPay)
				{
					break;
				}
			}
		}

		public void Update()
		{
			// The timer must be updated for its queued action to complete.
			pSprite_DummyTimer.Update();

			foreach( var pLockitSprite in lockitSprites )
			{
				pLockitSprite.Update();
			}

			//update the rope anim handler
			ropeAnimHandler.Update();
		}

		public void Draw()
		{
			// Ropes are drawn after the lockits, so they appear on top.
			foreach (var pLockitSprite in lockitSprites)
			{
				pLockitSprite.Draw();
			}

			// Draw the clumps
			ropeAnimHandler.Draw();
		}

		public bool IsCompleted()
		{
			return pSprite_DummyTimer.ActionsComplete();
		}

		/*
		 * Helper functions
		 */
		private HydraSymbol GetSymbolFromCell(int x, int y)
		{

			return reelset.GetHydraSymbolImage(x, y);
		}
	}
}
