/*
 * A reel that can swap its strip between base, gold and no-reflector probability arrays and can
 * mark card suits as wild. Strip swaps go through InitReelStrip. After any change to the gold,
 * multiplier or wild state, every held symbol is restyled through UpdateSpecialState, and newly
 * cloned symbols get the same state.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansReel : HydraSlotReel {

		#region Variables

		private bool m_bWild;
		private bool m_bGold;
		private int m_iDebug_ReelStopDisplayRow;

		private int[] m_ReelProbs;
		private int[] m_ReelProbsGold;
		private int[] m_ReelProbsNoReflector;

		/// <summary>
		/// Indexes 1 to 4 map to symbols 6 to 9; index 0 is not read by ShouldSymbolBeWild but is
		/// cleared by ClearWilds.
		/// </summary>
		private bool[] m_WildList = new bool[ 5 ];
		private int m_iMultiplier = 1;

		#endregion
		
		public TempleOfTheMayansReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn) {
			// Kept so that turning gold off, or turning reflectors back on, can restore the base
			// strip.
			m_ReelProbs = reelProbs;
			// By default the debug stop label sits at the slot numbered by the visible row count,
			// the last visible row.
			m_iDebug_ReelStopDisplayRow = this.iVisibleRowCount;
		}

		public override void SetReelStopFont(PhantomFont stopFont) {
			base.SetReelStopFont(stopFont);

			this.pSprite_CheatStop.SetMidPosition(GetSymbolMidPosition(m_iDebug_ReelStopDisplayRow));
		}

		public void Debug_SetReelStopDisplay(int iDisplayRow) {
			m_iDebug_ReelStopDisplayRow = iDisplayRow;
		}

		public void SetGoldProbability(int[] reelProbs) {
			m_ReelProbsGold = reelProbs;
		}

		public void SetNoReflectorProbability(int[] reelProbs) {
			m_ReelProbsNoReflector = reelProbs;
		}

		public override void CloneSymbolAtPoint(int row, int stripIndex) {
			CloneSymbolAtPointWithSymbol (row, this.GetSymbolIDAtReelStop(stripIndex));
		}

		private void CloneSymbolAtPointWithSymbol (int row, int iSymbolID) {
			this.slotSymbolTypes[row] = iSymbolID;
			this.slotSymbols[row] = this.pListSymbols[this.slotSymbolTypes[row]].Clone(false);
			this.slotSymbols[row].SetMidPosition(GetSymbolMidPosition(row));
			(this.slotSymbols[row] as TempleOfTheMayansSymbol).UpdateSpecialState(ShouldSymbolBeWild(iSymbolID), m_bGold, m_iMultiplier);
		}

		public void AdjustSymbolWithRightState(TempleOfTheMayansSymbol Symbol) {
			Symbol.UpdateSpecialState(ShouldSymbolBeWild(Symbol.GetIndex()), m_bGold, m_iMultiplier);
		}

		private bool ShouldSymbolBeWild(int iSymbolID) {
			// The symbols are hard coded to their ID
			//6 -> 9 are heart
			//spade
			//club
			//diamond
			//the m_WildList index is 1 based for all the cards.
			int index = iSymbolID;
			// Example: symbol 8 checks m_WildList[3]. IDs below 6, and IDs from SYMBOL_REFLECTOR
			// up, are never wild.
			if( index >= 6 && index < TempleOfTheMayansSlotEnums.SYMBOL_REFLECTOR && m_WildList[1 + ( index - 6)]) {
				return true;
			}
			return false;
		}

		private void RefreshReelState() {
			for (int iCtSymbols = 0; iCtSymbols < this.slotSymbolTypes.Length; iCtSymbols++) {
				(this.slotSymbols[iCtSymbols] as TempleOfTheMayansSymbol).UpdateSpecialState( ShouldSymbolBeWild(slotSymbolTypes[iCtSymbols]), m_bGold, m_iMultiplier);
			}
		}

		public void SetGold(bool gold, int Multiplier) {
			// The strip is rebuilt only when the gold flag flips. Example: gold stays on while the
			// multiplier goes from 3 to 5, so only the multiplier and symbol styles change.
			// SetGoldProbability must have been called before gold is first turned on.
			if (m_bGold != gold || m_iMultiplier != Multiplier) {
				if (gold) {
					m_iMultiplier = Multiplier;
					if (m_bGold != gold)
						InitReelStrip(m_ReelProbsGold, m_ReelProbsGold.Length);
				} else {
					// Leaving gold always resets the multiplier to 1.
					m_iMultiplier = 1;
					if (m_bGold != gold)
						InitReelStrip(m_ReelProbs, m_ReelProbs.Length);
				}
				m_bGold = gold;
				RefreshReelState();
			}
		}

		public override void Stop (float delay) {
			base.Stop (delay);
			this.bOKToStopSpinning = true;
			this.bHasMadeReelAdjustment = false;
		}

		public void SetReflector (bool bReflector) {
			if (!bReflector) {
				// Needs SetNoReflectorProbability to have been called before reflectors are turned
				// off.
				InitReelStrip (m_ReelProbsNoReflector, m_ReelProbsNoReflector.Length );
			} else {
				InitReelStrip (m_ReelProbs, m_ReelProbs.Length);
			}
		}

		public bool IsGold() {
			return m_bGold;
		}

		public void SetWild(bool wild) {
			// Only reported back by IsWild; symbol wildness comes from m_WildList instead.
			m_bWild = wild;
		}

		public void SetWildElement(int Idx, bool wild) {
			if (m_WildList[Idx] != wild) {
				m_WildList[ Idx ] = wild;
				RefreshReelState();
			}
		}

		public bool IsWild() {
			return m_bWild;
		}

		public void ClearWilds() {
			for (int iCt = 0; iCt < m_WildList.Length; iCt++) {
				m_WildList[ iCt ] = false;
			}
			RefreshReelState();
		}

		public int SymbolIsVisibleAtRow(int iSymbolID) {
			// Scans visible slots 1 to N and returns a 0-based row. Example: a match in slot 2
			// returns 1. Returns -1 when the symbol is not visible.
			for (int ct = 1; ct <= GetNumberOfVisibleRows() ; ct++) {
				if (slotSymbolTypes[ct] == iSymbolID) {
					return ct - 1;
				}
			}
			return -1;
		}

		public bool SymbolIsKeylockAtRow(int Row, bool bClearKeylock = true) {
			// Row is 0-based, and +1 skips the slot above the window. A key counts only while
			// visible, so with clearing on, a second call on the same row returns false.
			TempleOfTheMayansSymbol t = slotSymbols[Row+1] as TempleOfTheMayansSymbol;
			if ( t.GetIndex() == TempleOfTheMayansSlotEnums.SYMBOL_KEY && t.GetVisibility() ) {
				if ( bClearKeylock ) {
					t.SetVisibility(false);
				}
				return true;
			}
			return false;
		}

		public void TriggerSymbolsLanded() {
			for (int ct = 1; ct <= GetNumberOfVisibleRows(); ct++) {
				(slotSymbols[ct] as TempleOfTheMayansSymbol).TriggerSymbolLanded(GetSymbolMidPosition(ct));
			}
		}
	}
}
