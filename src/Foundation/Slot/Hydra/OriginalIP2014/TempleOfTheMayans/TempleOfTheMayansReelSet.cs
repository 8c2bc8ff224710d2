/*
 * Gives a payline the largest unapplied multiplier among its winning symbols, and mirrors cheat
 * reel shifts to CheatinBuddy before shifting its own reels.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansReelSet : HydraReelSet {

		public HydraReelSet CheatinBuddy;

		public TempleOfTheMayansReelSet() {
		}

		public override int GetMultiplierForPayline(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount) {
			int reelMultiplier = 1;

			for (int symbolsCheckedForPayline = 0; symbolsCheckedForPayline < winningSymbolCount; symbolsCheckedForPayline++ ) {
				// Example: multipliers 1, 3 and 5 over three winning symbols give 5. A count of 0
				// gives 1.
				reelMultiplier = Mathf.Max(reelMultiplier, (paylineSymbols.At(symbolsCheckedForPayline) as TempleOfTheMayansSymbol).GetUnappliedPaylineMultiplier());
			}
			return reelMultiplier;
		}

		public override void CheatShiftReel (int reel, int symbolsToShift, float fLastYPosition) {
			if (CheatinBuddy != null) {
				CheatinBuddy.CheatShiftReel (reel, symbolsToShift, fLastYPosition);
			}
			base.CheatShiftReel (reel, symbolsToShift, fLastYPosition);
		}
	}
}
