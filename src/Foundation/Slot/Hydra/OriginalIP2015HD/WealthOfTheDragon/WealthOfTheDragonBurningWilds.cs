/*
 * Runs the burning-wilds feature as a state machine that the caller drives once Prep has supplied
 * a reel-by-row grid of flags. Init queues sounds, the reel shrink animation and a scale-down of
 * the shared control sprite. Update then moves through performing, burning, changed and changing,
 * and each step waits for pSpriteTimer's queued dummy action to finish. Every flagged position
 * becomes a wild. With insta-spins on, all animation is skipped and only the symbol change runs.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	internal class WealthOfTheDragonBurningWilds
	{
		/// <summary>
		/// States are numbered out of flow order: a normal run goes INIT, PERFORMING, BURNING,
		/// CHANGED, CHANGING, ENDING, which is 0, 1, 5, 4, 2, 3.
		/// </summary>
		private const int STATE_INIT 		= 0;
		private const int STATE_PERFORMING	= 1;
		private const int STATE_BURNING		= 5;
		private const int STATE_CHANGING	= 2;
		private const int STATE_ENDING 		= 3;
		private const int STATE_CHANGED		= 4;

		private const float SHRINK_DURATION_DIVISOR = 7.5f;

		private const float SHRINK_START_TIME = 1150;//ms

		private int iState;
		
		private PhantomSprite pSprite_SoundController = new PhantomSprite();
		
		private bool[][] bArraySymbolPositionsToChange;
		
		private float fShrinkAnimDuration;
		
		private PhantomSprite pSprite_ControlFromMain;
		
		private PhantomRect[] pRectArray_ReelRects;
		
		private HydraReelSet pReelSet;
		
		/// <summary>
		/// Holds only dummy actions and serves as a wait; each state moves on once its queued
		/// actions complete.
		/// </summary>
		private PhantomSprite pSpriteTimer;
		
		WealthOfTheDragonAssetMap pAssetMap;
		
		private PhantomSprite pSprite_ReelShrinker;
		
		private PhantomSprite pSprite_FireBreath;
		
		private PhantomSprite pSprite_DragonFire;
		
		private System.Collections.Generic.List<PhantomSprite> pSpriteList_BurnAnimations;
		
		private bool bInstaSpinsEnabled;

		public WealthOfTheDragonBurningWilds( HydraReelSet pSet , WealthOfTheDragonAssetMap pAMap , PhantomSprite pSprite_Control , bool bFreeSpins , bool bInstaSpinning )
		{
			pReelSet = pSet;
			pAssetMap = pAMap;
			pSpriteTimer = new PhantomSprite();
			pSpriteList_BurnAnimations = new System.Collections.Generic.List<PhantomSprite>();
			CreateBonusGraphics( bFreeSpins );
			pSprite_ControlFromMain = pSprite_Control;
			bInstaSpinsEnabled = bInstaSpinning;
		}

		public bool IsFinished
		{
			get
			{
				return iState == STATE_ENDING ;
			}
		}

		/// <summary>
		/// Must run before the burn and change steps, which index this grid directly; the array
		/// reference is stored, not copied.
		/// </summary>
		public void Prep( bool[][] bSymbolPositionsToChange )
		{
			bArraySymbolPositionsToChange = bSymbolPositionsToChange;
		}

		public void Init()
		{
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			pSpriteList_BurnAnimations.Clear();
			
			fShrinkAnimDuration = pSprite_ReelShrinker.GetAEComp().GetAnimationDuration();
			
			if( bInstaSpinsEnabled )
			{
				iState = STATE_PERFORMING;
				return;
			}
			
			pSprite_SoundController.QueuePlaySound( fCurrentTime, pAssetMap.pSample_WDActivateCreateWilds );
			
			pSprite_ReelShrinker.QueueFade( fCurrentTime, pSprite_ReelShrinker.GetFadeLevel(), 1.0f , 0 );
			
			pSprite_ReelShrinker.QueueStartAnimation( fCurrentTime );
			
			pSprite_DragonFire.QueueStartAnimation( fCurrentTime );

			pSprite_FireBreath.QueueStartAnimation( fCurrentTime );

			pSprite_SoundController.QueuePlaySound( fCurrentTime + 1750f, pAssetMap.pSample_WDCreateWilds );
			
			pSprite_ControlFromMain.QueueScale(fCurrentTime + SHRINK_START_TIME , 1.0f , 0.7f , fShrinkAnimDuration / SHRINK_DURATION_DIVISOR);
			
			fCurrentTime += fShrinkAnimDuration / SHRINK_DURATION_DIVISOR + SHRINK_START_TIME;
			
			iState = STATE_PERFORMING;
			
			// With a 15000 ms shrink animation the scale runs 2000 ms from now + 1150 and ends at
			// now + 3150. Subtracting the 2300 ms that Update then waits before BurnSymbols puts
			// the timer at now + 850, so burning starts as the scale-down ends.
			fCurrentTime = fCurrentTime - 2300;
			
			pSpriteTimer.QueueDummyAction( fCurrentTime ,0.0f);
		}
		
		private void ScaleAndInterpolateSymbols()
		{
			if( bInstaSpinsEnabled )
				return;
			
			for( int iReel = 0 ; iReel < 5 ; iReel++ )
			{
				for( int iRow = 0 ; iRow < 6 ; iRow++ )
				{
					pReelSet.GetHydraSymbolImage( iReel , iRow ).pSprite_Controller = pSprite_ControlFromMain;
				}						
			}
		}

		public void Update() 
		{
			pSpriteTimer.Update();

			if( iState == STATE_PERFORMING && pSpriteTimer.ActionsComplete() )
			{
				// Insta-spins queue no timing actions, so the burn callback is skipped and,
				// further down in this same call, ChangeSymbols runs as soon as the timer reports
				// complete.
				if( bInstaSpinsEnabled )
				{
					iState = STATE_BURNING;
				}
				else
				{
					// BurnSymbols fires 2300 ms from now through HydraTime, while the timer below
					// holds BURNING until 400 ms before the shrink animation ends: for 15000 ms
					// that is 15000 − 3150 − 400 = 11450 ms after this point.
					HydraTime.StartTimer( 2300f , false , -1 , BurnSymbols );
					
					iState = STATE_BURNING;
					
					//bring the sym_1 shrinker up a little early...
					pSpriteTimer.QueueDummyAction( HydraTime.Time + fShrinkAnimDuration - (fShrinkAnimDuration / SHRINK_DURATION_DIVISOR + SHRINK_START_TIME) - 400 , 0.0f);
				}
			}
			
			if( iState == STATE_BURNING )
			{
				if( pSpriteTimer.ActionsComplete() )
				{
					iState = STATE_CHANGED;
					ChangeSymbols();
				}
			}
			else if ( iState == STATE_CHANGED )
			{
				if(pSpriteTimer.ActionsComplete() )
				{
					iState = STATE_CHANGING;
				}
			}
			else if(iState == STATE_CHANGING )
			{
				ActuallyChangeSymbolsOver();
			}

			pSprite_SoundController.Update();
		}
		
		public void UpdateGraphics()
		{
			pSprite_ReelShrinker.Update();

			foreach(PhantomSprite pSprite in pSpriteList_BurnAnimations)
			{
				pSprite.Update();
			}
			
			pSprite_DragonFire.Update();
		}

		public void Draw()
		{
			pSprite_ReelShrinker.Draw();
			
			pSprite_SoundController.Draw();
		}

		public void End()
		{
			pSprite_ReelShrinker.SetFadeLevel(0.0f);
			
			iState = STATE_INIT;
		}
		
		private void ChangeSymbols()
		{
			float fcurTime = PhantomUtil.PhantomGetTimeMS();
			
			for(int iReel = 0; iReel < bArraySymbolPositionsToChange.Length; iReel++ )
			{
				for(int iRow = 0; iRow < bArraySymbolPositionsToChange[iReel].Length; iRow++ )
				{
					if( bArraySymbolPositionsToChange[iReel][iRow] == true )
					{
						pReelSet.SetSymbolType( iReel, iRow + 1 , WealthOfTheDragonSlotEnums.SYMBOL_WILD );

					}
				}
			}
			
			// The animated path waits 2300 ms more and, from 1650 ms on, scales the control sprite
			// back from 0.7 to full size over an eighth of the shrink length (1875 ms for 15000
			// ms).
			if( bInstaSpinsEnabled == false )
			{
				pSpriteTimer.QueueDummyAction( fcurTime + 2300 ,0.0f);
				pSprite_ControlFromMain.QueueScale(fcurTime + 1650 , 0.7f , 1.0f , fShrinkAnimDuration / 8);	
			}
		}
		
		private void ActuallyChangeSymbolsOver()
		{
			for(int iReel = 0; iReel < bArraySymbolPositionsToChange.Length; iReel++ )
			{
				for(int iRow = 0; iRow < bArraySymbolPositionsToChange[iReel].Length; iRow++ )
				{
					if( bArraySymbolPositionsToChange[iReel][iRow] == true )
					{
						pReelSet.SetSymbolType( iReel, iRow + 1 , WealthOfTheDragonSlotEnums.SYMBOL_WILD );
					}
				}
			}
			
			iState = STATE_ENDING;
		}

		private void CreateBonusGraphics( bool bDoingFreeSpins )
		{
			if( bInstaSpinsEnabled )
				return;
			
			pSprite_ReelShrinker = pAssetMap.GetReelShrinkingSprite( bDoingFreeSpins );

			pSprite_FireBreath = pAssetMap.GetFireBreathingParticleEffect();
			
			pSprite_DragonFire = pAssetMap.GetDragonFireSprite();
			pSprite_DragonFire.SetMidPosition( new PhantomPoint( 0.5f , 0.5f ) );
			// Puts the fire-breath effect into the dragon fire composition's attach layer, so
			// drawing the dragon fire also draws the breath.
			pSprite_DragonFire.GetAEComp().ReplaceLayerWithPhantomSprite( WealthOfTheDragonSlotEnums.LAYERS_Reels_DragonFire_ATTACH_DragonFireEFX , pSprite_FireBreath );

			pRectArray_ReelRects = new PhantomRect[WealthOfTheDragonSlotEnums.NUMBER_OF_REELS];
			
			for(int i = 0 ; i < pRectArray_ReelRects.Length ; i++)
			{
				// Reel coordinates are listed backwards, so index i reads COORDS_Reel1_70Scale −
				// i: i = 0 gives 11 (Reel1) and i = 4 gives 7 (Reel5). Width and height are then
				// scaled by 0.7.
				pRectArray_ReelRects[i] = pAssetMap.pCoordLoader_WealthOfTheDragon.GetRect( WealthOfTheDragonSlotEnums.COORDS_Reel1_70Scale - i  );
				
				pRectArray_ReelRects[i].w = pRectArray_ReelRects[i].w * 0.7f;
				pRectArray_ReelRects[i].h = pRectArray_ReelRects[i].h * 0.7f;
			}
		}

		public void DrawBreath()
		{
			foreach(PhantomSprite pSprite in pSpriteList_BurnAnimations)
			{
				pSprite.Draw();
			}
			
			pSprite_DragonFire.Draw();
		}
		
		/// <summary>
		/// Called by HydraTime after its delay; creates one burn sprite per flagged cell, sized to
		/// 0.7 and centred on that symbol's image at reel-set row iRow + 1. Each is shown at full
		/// fade at once and added to the list that UpdateGraphics and DrawBreath tick, which Init
		/// clears.
		/// </summary>
		private void BurnSymbols()
		{
			float fCurrentTime = HydraTime.Time;
			
			for(int iReel = 0; iReel < bArraySymbolPositionsToChange.Length; iReel++ )
			{
				for(int iRow = 0; iRow < bArraySymbolPositionsToChange[iReel].Length; iRow++ )
				{
					if( bArraySymbolPositionsToChange[iReel][iRow] == true )
					{
						PhantomSprite pSprite = pAssetMap.GetBurnAnimation(iReel, iRow);
						pSprite.SetScale(0.7f);
						PhantomPoint pBasePoint = pReelSet.GetHydraSymbolImage(iReel, iRow + 1).GetMidPosition();
						
						pSprite.SetFadeLevel(0);
						pSprite.QueueFade(fCurrentTime, 0.0f, 1.0f , 0.0f);
						pSprite.QueueStartAnimation(fCurrentTime);
						pSprite.SetMidPosition(pBasePoint);
						
						pSpriteList_BurnAnimations.Add(pSprite);
					}
				}
			}
		}
		
		/// <summary>
		/// x is the rect's centre; y steps by the 0.7-scaled symbol height from half a symbol above
		/// rect.y. With rect y 100 and symbol height 200 the step is 140, the top is 30, and row 2
		/// lands at 310.
		/// </summary>
		private PhantomPoint GetScaledMidPos( PhantomRect pRect , int iRow )
		{
			PhantomPoint pPoint = new PhantomPoint( 0.0f , 0.0f );
			
			pPoint.x = pRect.Center().x;

			float fSymbolHeight = pReelSet.GetReel(0).slotSymbols[0].GetSymbolHeight() * 0.7f;
			float fTopYBoundary = pRect.y -  fSymbolHeight / 2;
			
			pPoint.y = fTopYBoundary + iRow * fSymbolHeight;
			
			return pPoint;
		}
	}
}
