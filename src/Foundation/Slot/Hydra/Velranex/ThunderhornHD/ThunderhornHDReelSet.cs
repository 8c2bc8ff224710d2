/*
 * Pays wins in any-way style. For each paying symbol that shows on reel 0, it counts the matching
 * symbols on each reel from left to right until a reel has none. Wilds count as matches where the
 * symbol accepts them, and the run becomes one winning line. The number of ways is the product of
 * the per-reel counts, and it multiplies the symbol's pay for the run length.
 */
using RENNOTIA.Foundation.Slot.Hydra.Dynasty.Riches12Joker;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
    public class ThunderhornHDReelSet : HydraAnywayPayReelSet
    {
        public ThunderhornHDReelSet()
            : base()
        {
        }

	    public override void DoPaylinePayouts()
	    {
		    int i, j;
		
            HydraSymbol[] symbolsOnReel0 = GetReel( 0 ).slotSymbols;

		    for( i = 0; i < pList_PayingHydraSymbols.Size(); i++ )
		    {
			    HydraSymbol hydraSymbol = pList_PayingHydraSymbols.At( i );

			    // Only the slots between the first and last slot of reel 0 are checked; break
			    // stops at the first match, so each paying symbol yields at most one line.
			    for( j = 1; j < symbolsOnReel0.Length - 1; j++ )
			    {
				    if( hydraSymbol.GetIndex() == symbolsOnReel0[ j ].GetIndex() || symbolsOnReel0[ j ].SymbolIsWild() && hydraSymbol.WildsCountAsThis() )
				    {
					    MakeAnypayWinningLine( hydraSymbol );
					    break;
				    }
			    }
		    }
	    }

	    private void	MakeAnypayWinningLine( HydraSymbol payingSymbol )
	    {
		    int iLinePayMultipliers = 1;
		
		    int reelIndex = 0;

		    int visibleOnCurrentReel = 0;

		    int visibleRow = 1;

		    // Accumulates the product of the per-reel match counts, starting from 1.
		    int wildCount = 1;

		    int payingSymbolIndex = payingSymbol.GetIndex();

            int iBasePayout;
            long iActualPayout;

		    HydraSlotReel hydraReel;
		    HydraSymbol currentSymbol;

		    WinningLineInfo winningLineInfo = new WinningLineInfo();

		    PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();

		    for( reelIndex = 0; reelIndex < GetNumberOfReels(); reelIndex++ )
		    {
                hydraReel = GetReel( reelIndex );

			    visibleOnCurrentReel = 0;

			    // Reads rows 1 to iVisibleRowCount and skips slot 0.
			    for( visibleRow = 1; visibleRow < hydraReel.iVisibleRowCount + 1; visibleRow++ )
			    {
				    currentSymbol = hydraReel.slotSymbols[ visibleRow ];

				    if( payingSymbolIndex != currentSymbol.GetIndex() )
				    {
					    // A symbol that does not match still counts when it is wild and the paying
					    // symbol accepts wilds.
					    if( payingSymbol.WildsCountAsThis() == false || currentSymbol.SymbolIsWild() == false )
					    {
						    continue;
					    }
				    }

                    visibleOnCurrentReel++;

				    symbolsInPayline.Add( currentSymbol );

				    winningLineInfo.AddSymbolOfInterest( reelIndex, visibleRow );
			    }

			    if ( visibleOnCurrentReel > 0 )
			    {
				    wildCount *= visibleOnCurrentReel;
			    }
			    else
			    {
				    // At the first reel with no match, reelIndex equals the number of consecutive
				    // reels matched and serves as the pay lookup; for example, counts 2, 1, 3 and
				    // then 0 stop at reelIndex 3, giving 2 × 1 × 3 = 6 ways and GetSymbolPay(3).
				    if( payingSymbol.GetSymbolPay( reelIndex ) <= 0 )
				    {
                        return;
				    }

				    break;
			    }
		    }

		    // When every reel matches, the loop ends with reelIndex at the reel count, which then
		    // becomes the pay index.
		    if( payingSymbol.GetSymbolPay( reelIndex ) <= 0 )
		    {
			    return;
		    }

		    int iGlobalMultiplier = GetMultiplierForPayout();
		    int iSideMultiplier = GetMultiplierForPayline( symbolsInPayline, symbolsInPayline.Size());
		    iLinePayMultipliers = iGlobalMultiplier * iSideMultiplier;

		    // The total multiplier is global × side × ways; for example, 1 × 2 × 6 = 12.
		    winningLineInfo.iPaylineMultiplier = iLinePayMultipliers * wildCount;

            iBasePayout = payingSymbol.GetSymbolPay( reelIndex );
            iActualPayout = iBasePayout * m_iBetPerLine * winningLineInfo.iPaylineMultiplier;

            winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
		    winningLineInfo.paylineIndex = payingSymbolIndex; // Hack for displaying Mult of it, look at ThunderhornHDPaylineLineSymbol
		    winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
		    
            winningLineInfo.text = GetLinePayTextForPayline( -1, iActualPayout, winningLineInfo.iPaylineMultiplier );
		    winningLineInfo.creditsWon = iActualPayout;

		    winningLineInfo.payboxColor = new PhantomColor( 0.98f, 0.0f, 0.482f, 1.0f );
		    winningLineInfo.SetSymbolsInPayline( symbolsInPayline );
		    winningLineInfo.SetWinningHydraSymbol( payingSymbol );
		    winningLineInfo.AddWinningSymbol( payingSymbolIndex );

		    AddWinningLine( winningLineInfo );

		    // Line-pay events are broadcast only for real results, not while
		    // bCalculatingFreeSpinWinOffset is set.
		    if( bCalculatingFreeSpinWinOffset == false )
		    {
                SlotEventDispatcher.Broadcast( new SlotEventLinePay( payingSymbol.GetSymbolRank(), reelIndex, true ) );
		    }
	    }
    }


}
