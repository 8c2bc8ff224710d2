using System;
using System.Collections.Generic;


namespace RENNOTIA.Foundation.Slot.Hydra.Blade.RagingRhino
{
	public class RagingRhinoReelSet : HydraReelSet
	{
		/// Used only for weird FS Offset Spoofing.
		long							i64FSOffsetSpoof = 0;



		#region Constructors...
		/// <summary>
		/// Constructor
		/// </summary>
		public RagingRhinoReelSet()
		{
			// Empty...
		}
		#endregion	// Constructors...

		/// <summary>
		/// Sets the FS Offset Spoofing.
		/// </summary>
		/// <param name="i64Spoof">Long integer for FSOffset</param>
		public void SetFSOffsetSpoof( long i64Spoof )
		{
			// The value is added to the credits shown for lines without a symbol list. It is kept
			// until set again.
			i64FSOffsetSpoof = i64Spoof;
		}

		/// <summary>
		/// Sets the paylines to cycle.
		/// </summary>
		/// <param name="delay">Delay.</param>
		public override void SetPaylinesToCycle( float delay )
		{
			float								fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;

			// Anywhere there is a Payline that is 18x2, Extend and slow down the time it shows the Payline for.
			if( pCurrentWinningLines.Size() > 0 )
				if( pCurrentWinningLines[iCurrentWinningLineIndex].GetWinningHydraSymbol() != null )
					if( pCurrentWinningLines[iCurrentWinningLineIndex].GetWinningHydraSymbol().GetIndex() == 1 )
						fPaylineCycleDelay = 4500.0f;

			bShownAllWinningPaylines = false;

			// Clearing the queue drops any timer left from a previous cycle, so the first line
			// gets the full delay.
			pSprite_PaylineCycleTimer.ClearActionsQueue();
			pSprite_PaylineCycleTimer.QueueDummyAction( fCurrentTimeMS, fPaylineCycleDelay );

			if( pCurrentWinningLines.Size() > 0 ) 
			{
				WinningLineInfo			tempLine = pCurrentWinningLines[iCurrentWinningLineIndex];

				// reset the payline renderer
				paylineRenderer.Reset();
				((HydraSymbolScalingPaylineRenderer)paylineRenderer).SetPaylineCycleRate( fPaylineCycleDelay );

				AnimateSymbolsInPayline( tempLine );

				// HACK: If there is no Symbols List, add the FS offset to the displayed line.
				if( tempLine.GetSymbolsInPayline() == null )
				{
					WinningLineInfo		tempLine2 = tempLine.Clone();
					tempLine2.creditsWon += i64FSOffsetSpoof;
					
					paylineRenderer.CreatePayline( tempLine2 );
				}
				else
				{
					paylineRenderer.CreatePayline(tempLine);
				}	// if( tempLine.GetSymbolsInPayline() == null )

				SetMessageText( tempLine.text, tempLine.payboxColor );
			}	// if( pCurrentWinningLines.Size() > 0 )

			if( bBroadcastLineInfo && 
				iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
			{
				SlotEventShowWinningLine wLine = new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false );
				SlotEventDispatcher.Broadcast( wLine );
			}	// if( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
		}	// public override void SetPaylinesToCycle( float delay )


		/// <summary>
		/// Handles the animating symbols for specified payline.
		/// </summary>
		/// <param name="tempLine">WinninglineInfo Payline object</param>
		private void AnimateSymbolsInPayline( WinningLineInfo tempLine )
		{
			// Lines without positions or symbols, such as the offset-only lines, animate nothing.
			if( tempLine .symbolsOfInterest == null || tempLine.GetSymbolsInPayline() == null )
				return;

			// Check to see if the Payline spans more than two reels....
			if( GetBasePaylineLength(tempLine.symbolsOfInterest) > 2 )
			{
				tempLine.SetAllWinningSymbolsToAnimate();
			}
			else
			{
				for( int i = 0 ; i < tempLine.GetSymbolsInPayline().Size() ; i++ )
					if( tempLine.GetSymbolsInPayline()[i].SymbolIsWild() )
						tempLine.GetSymbolsInPayline()[i].StartAnimation( WinningLineTypes.NORMAL_PAYLINE );
			}	// if( GetBasePaylineLength(tempLine.symbolsOfInterest) > 2 )
		}	// private void AnimateSymbolsInPayline( WinningLineInfo tempLine )


		public override void UpdatePaylineCycle()
		{
			float							fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

			if( bCyclePaylines )
			{
				if( pSprite_PaylineCycleTimer.ActionsComplete() )
				{
					// The index is advanced before the bounds check, so the broadcast and the end
					// test both use the new line.
					iCurrentWinningLineIndex++;

					if( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )
					{
						SlotEventShowWinningLine wLine = new SlotEventShowWinningLine( pCurrentWinningLines, iCurrentWinningLineIndex, false );
						SlotEventDispatcher.Broadcast( wLine );
					}	// if( bBroadcastLineInfo && iCurrentWinningLineIndex < pCurrentWinningLines.Size() )


					// We are done showing paylines.
					if( iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1 )
					{
						bShownAllWinningPaylines = true;
					}
					else
					{	// Anywhere there is a Payline that is 18x2, Extend and slow down the time it shows the Payline for.
						if( pCurrentWinningLines.Size() > 0 &&
							pCurrentWinningLines[iCurrentWinningLineIndex].GetWinningHydraSymbol() != null &&
							pCurrentWinningLines[iCurrentWinningLineIndex].GetWinningHydraSymbol().GetIndex() == 1 )
							fPaylineCycleDelay = 4500.0f;
						else
							fPaylineCycleDelay = 2000.0f;

						pSprite_PaylineCycleTimer.QueueDummyAction( fCurrentTimeMS, fPaylineCycleDelay );
					}	// if( iCurrentWinningLineIndex > pCurrentWinningLines.Size() - 1 )

					if( bShownAllWinningPaylines == false )
					{
						WinningLineInfo	tempLine = pCurrentWinningLines[iCurrentWinningLineIndex];

						// Handles the animating the symbols for a Payline....
						AnimateSymbolsInPayline( tempLine );

						// reset the payline renderer
						paylineRenderer.Reset();
						((HydraSymbolScalingPaylineRenderer)paylineRenderer).SetPaylineCycleRate( fPaylineCycleDelay );

						// HACK: Check to see if there is a Symbols List. If there is none, add the FS offset to the displayed line.
						if( tempLine.GetSymbolsInPayline() == null )
						{
							WinningLineInfo		tempLine2 = tempLine.Clone();
							tempLine2.creditsWon += i64FSOffsetSpoof;
							
							paylineRenderer.CreatePayline( tempLine2 );
						}
						else
						{
							paylineRenderer.CreatePayline(tempLine);
						}	// if( tempLine.GetSymbolsInPayline() == null )

						SetMessageText( tempLine.text, tempLine.payboxColor );
					}	// if( bShownAllWinningPaylines == false )
				}	// if( pSprite_PaylineCycleTimer.ActionsComplete() )
			}	// if( bCyclePaylines )
		}	// public override void UpdatePaylineCycle();


		/// <summary>
		/// Gets the length of the base payline.
		/// </summary>
		/// <returns>The base payline length.</returns>
		/// <param name="symbolsOfInterest">Symbols of interest.</param>
		private int GetBasePaylineLength( PhantomArrayList<SlotSymbolPosition> symbolsOfInterest )
		{
			int							i;
			PhantomArrayList<int> 		iReels = new PhantomArrayList<int>();
			
			// Distinct reels are counted, so several rows on one reel count once.
			for( i = 0 ; i < symbolsOfInterest.Size() ; i++ )
			{
				if( !iReels.Contains(symbolsOfInterest[i].reel) )
					iReels.Add( symbolsOfInterest[i].reel );
			}	// for( int i = 0 ; i < symbolsOfInterest.Size() ; i++ )
			
			return iReels.Size();
		}	// private int GetBasePaylineLength( PhantomArrayList<SlotSymbolPosition> symbolsOfInterest )

		/// <summary>
		/// Gets all dummy paylines.
		/// </summary>
		/// <returns>A PhantomArrays List of WinningLineInfo objects.</returns>
		/// <param name="totalBet">The total bet.</param>
		/// <param name="betPerLine">The bet per regular pay line.</param>
		/// <param name="doingFreeSpins">If set to <c>true</c> the game is in freespins.</param>
		public override PhantomArrayList<WinningLineInfo> GetDummyPaylines( long totalBet, long betPerLine, bool doingFreeSpins)
		{
			// The list is cleared first, so each call returns only the current reel state.
			pListDummyPaylines.Clear();
			// This flag is held true only while the payouts are computed, so wins added here are
			// treated as free-spin offset lines. It must be cleared before the lines are sorted
			// and returned.
			bCalculatingFreeSpinWinOffset = true;
			this.DoAnywayPayPayouts();
			this.SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;

			pListDummyPaylines = ReSortWinningLines( pListDummyPaylines );
			return pListDummyPaylines;
		}


		/// <summary>
		/// Sets the payouts on the symbols, note that these are grid / oblong displacement wins and are not actual modelled anywhere by normal payline logic.
		/// </summary>
		/// <param name="payingSymbols">The payouts for the symbols in the payouts array.</param>
		public override void SetPayingSymbols( PhantomArrayList<HydraSymbol> payingSymbols )
		{
			pList_PayingHydraSymbols = payingSymbols;
		}	// public override void SetPayingSymbols()

		/// <summary>
		/// Set the payouts of the game.
		/// </summary>
		public override void DoAnywayPayPayouts()
		{
			// Each paying symbol is evaluated on its own, so one spin can produce a winning line
			// for several symbols.
			for( int i = 0 ; i < pList_PayingHydraSymbols.Size() ; ++i )
			{									//number of hits
				int				iMatchLength = 0;
				int 			j;
				int				k;
				int[]			hitCounts = new int[GetNumberOfReels()];
				int[]			iWildsOnReel = new int[GetNumberOfReels()];
				
				for( j = 0; j < iWildsOnReel.Length; ++j )
				{
					iWildsOnReel[j] = 0;
				}

				PhantomArrayList<HydraSymbol> 	tempWinningSymbolImages = new PhantomArrayList<HydraSymbol>();
				PhantomArrayList<SlotSymbolPosition>	symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
				
				HydraSymbol				currentSymbol = pList_PayingHydraSymbols[i];
				j=0;
				
				// The match length counts consecutive reels from the left that hold the symbol or
				// a wild it accepts, and stops at the first reel with neither. Example: hits on reels 0, 1
				// and 3 give a length of 2.
				for(; j < GetNumberOfReels(); j++)
				{
					if( ( GetNumberOfSymbolsOnReel(j, currentSymbol.GetIndex()) > 0 ) || 
						( currentSymbol.WildsCountAsThis() && AreTherePaylineContributingWildsOnReel(j) ) )
					{
						iMatchLength++;
					}
					else
					{
						break;
					}
				}
				
				if( iMatchLength > 0 )
				{
					// win payout
					long 			lPayout = currentSymbol.GetSymbolPay( iMatchLength );
					
					// has a payout
					if( lPayout != 0 ) 
					{
						
						j = 0;
						// go through the reels of interest and find the symbols on them, then add them into the tempImageIDList
						for(; j < iMatchLength; j++)
						{
							hitCounts[j] = GetNumberOfSymbolsOnReel(j, currentSymbol.GetIndex() );
							// Wilds are counted on top of the symbol hits only for a non-wild
							// symbol that accepts wilds.
							if( currentSymbol.WildsCountAsThis() && !currentSymbol.SymbolIsWild() )
								hitCounts[j] += GetNumberOfWildsOnReel(j);
							
							// Visible rows are numbered from 1, matching GetNumberOfWildsOnReel
							// and AreTherePaylineContributingWildsOnReel.
							for(k = 1; k <= GetNumberOfVisibleRowsForReel(j); k++)
							{
								HydraSymbol		whatSymbolImageIsThis = GetHydraSymbolImage(j, k);

								if( CanSymbolSubstituteForThisSymbol(currentSymbol, whatSymbolImageIsThis) )
								{
									int				iSymbolWildMultiplier = whatSymbolImageIsThis.GetWildOnlyMultiplier();

									if(iSymbolWildMultiplier >= 2)
										iWildsOnReel[j] = iSymbolWildMultiplier - 1;

									tempWinningSymbolImages.Add(whatSymbolImageIsThis);
									symbolsOfInterest.Add(new SlotSymbolPosition(j, k));
								}
							}	//end of going through rows on reels of interest
						}	// for(; j < NumOfReelsToPay; j++)
						
						// The first reel's count gets no wild-multiplier bonus, since the loop
						// below starts at reel 1.
						int				hitCount = hitCounts[0];
						
						for(j = 1; j < iMatchLength; j++)
						{
							// A wild with a multiplier of 2 or more adds multiplier minus 1 extra
							// ways on its reel. The value is overwritten, not summed, so two
							// multiplier wilds on one reel count only the last one read. Example:
							// 2 symbols plus 1 wild (x3) gives 3 + 2 = 5 ways on that reel.
							hitCount *= (hitCounts[j] + iWildsOnReel[j] );
						}
						
						// The payout is pay for the match length times the product of ways times
						// the bet per line. Example: pay 5, ways 2*3*1 = 6, bet 10 gives 300.
						long			lPayValue = ((long)lPayout * (long)hitCount) * m_iBetPerLine;
						
						// A zero total, such as zero ways, adds no line.
						if(lPayValue > 0)
						{
							lPayValue *= this.GetMultiplierForPayout ();
							
							WinningLineInfo newLine = new WinningLineInfo();
							newLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
							newLine.paylineIndex = currentSymbol.GetIndex();
							newLine.winningSymbolCount = tempWinningSymbolImages.Size();
							newLine.text = "derp!";
							newLine.creditsWon = lPayValue;
							newLine.payboxColor = new PhantomColor (0.98f, 0.0f, 0.482f, 1);
							newLine.SetSymbolsInPayline(tempWinningSymbolImages);
							// The first collected image comes from reel 0, because each included
							// reel had at least one match. The cycle code reads this symbol's
							// index to choose the longer display time.
							newLine.SetWinningHydraSymbol(tempWinningSymbolImages[0]);
							newLine.AddWinningSymbol(currentSymbol.GetIndex());
							
							for(j = 0; j < symbolsOfInterest.Size(); j++)
							{
								newLine.AddSymbolOfInterest(symbolsOfInterest[j].reel, symbolsOfInterest[j].row);
							}
							
							this.AddWinningLine(newLine);
						}
					}
				}
			}
		}	// public override void DoAnywayPayPayouts()


		/// <summary>
		/// Sees if a symbol is a substitute for this symbol passed into the method.
		/// </summary>
		/// <returns><c>true</c> if this symbol are substitute for thissymbol, otherwise returns <c>false</c>.</returns>
		/// <param name="thisSymbol">The symbol to test a substitution against.</param>
		/// <param name="possibleSubstituteSymbol">This symbol sees if it can substitute for thisSymbol.</param>
		protected bool CanSymbolSubstituteForThisSymbol( HydraSymbol thisSymbol, HydraSymbol possibleSubstituteSymbol )
		{
			// A symbol matches itself by index. A wild substitutes only when the target symbol
			// allows wilds.
			return 	( thisSymbol.GetIndex() == possibleSubstituteSymbol.GetIndex() ) || 
				( thisSymbol.WildsCountAsThis() && possibleSubstituteSymbol.SymbolIsWild() );
		}	// protected bool CanSymbolSubstituteForThisSymbol( HydraSymbol thisSymbol, HydraSymbol possibleSubstituteSymbol )


		/// <summary>
		/// Gets the number of Wild Hydra Symbols for reel.
		/// </summary>
		/// <returns>The number of wilds on reel.</returns>
		/// <param name="iReelID">The Index of the reel.</param>
		protected override int GetNumberOfWildsOnReel(int iReelID)
		{
			int				i;
			int				count = 0;
			
			for(i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if(IsSymbolWild(iReelID, i))
				{
					count++;
				}
			}	// for(i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			
			return count;
		}	// protected override int GetNumberOfWildsOnReel(int iReelID)


		/// <summary>
		/// Determines if there is a Wild that is a payline contributing symbol on the reel.
		/// </summary>
		/// <returns><c>true</c> if are therewild on reel; otherwise, <c>false</c>.</returns>
		/// <param name="iReelID">The Index of the reel.</param>
		protected override bool AreTherePaylineContributingWildsOnReel(int iReelID)
		{
			int				count = 0;
			
			for(int i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			{
				if( GetHydraSymbolImage(iReelID, i).SymbolIsWild() )
				{
					count++;
				}
			}	// for(int i = 1; i <= GetNumberOfVisibleRowsForReel(iReelID); i++)
			
			return (count > 0);
		}	// protected override bool AreTherePaylineContributingWildsOnReel(int iReelID)


		/// <summary>
		/// Sets the attached payline renderer cycle rate.
		/// </summary>
		/// <param name="fCycleRate">Cycle rate.</param>
		public void SetAttachedPaylineRendererCycleRate( float fCycleRate )
		{
			((HydraSymbolScalingPaylineRenderer)paylineRenderer).SetPaylineCycleRate( fCycleRate );
		}	// public void SetAttachedPaylineRendererCycleRate( float fCycleRate )
	}	// public class RagingRhinoReelSet : HydraReelSet
}	// namespace RENNOTIA.Foundation.Slot.Hydra.Blade.RagingRhino
