using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold {
	/// <summary>
	/// Math model for EmpireGold. It picks one mystery reveal choice per spin, maps tall wild clump
	/// pieces to tile map indices, and reads the pay, free-spin and multiplier tables.
	/// </summary>
	public class EmpireGoldMathModel : HydraPhantomMathModel {
		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";
		private const string STR_CONST_CLUMP_CHOICE = "MysterySymbolReplacement";
		private const string STR_CONST_MIXED_PAYS = "MixedPays";
		private const string STR_CONST_UNIFORM_FREE_SPINS_AWARDED = "UniformFreeSpinsAwarded";
		private const string STR_CONST_MIXED_FREE_SPINS_AWARDED = "MixedFreeSpinsAwarded";
		private const string STR_CONST_FS_MULT = "FreeSpinMultiplier";

		/// <summary>
		/// Written in SetHydraClumpSymbols and read by GetRevealSymbolIndex, so a reveal lookup
		/// reflects the most recent spin. Before any spin it is 0, which takes the first case.
		/// </summary>
		private int iNewClumpChoice;

		//this is the order of symbols in the reveal tilemap from left to right
		//red, gold, green, and orange are start at an offset of 4
		//however, the 9 has a single state making it 8 (red), while orange has no 9
		//because of this, we have a "fake" table that we can transition between these states
		private int[] iRevealTableUniqueIDs = { 0, 4, 8, 9 };

		//actual index of the order of symbols
		private int iCheatRevealArrayID = -1;
		public int CheatRevealArrayID {
			get { return iCheatRevealArrayID; }
			// Anything out of range, or any value while cheating is disabled, is stored as -1,
			// meaning no override.
			set { iCheatRevealArrayID = (!bIsCheatingEnabled || value < 0 || value >= iRevealTableUniqueIDs.Length) ? -1 : value; }
		}

		//actual symbol index for what to reveal
		//this is what may be overridden
		public int CheatRevealSymbol {
			get {
				if(!bIsCheatingEnabled || iCheatRevealArrayID < 0 || iCheatRevealArrayID >= iRevealTableUniqueIDs.Length)
					return -1;

				return iRevealTableUniqueIDs[iCheatRevealArrayID];
			}
		}

		public EmpireGoldMathModel() {
			sReelProbKeys.Add(STR_CONST_MAIN);
			sReelProbKeys.Add(STR_CONST_FREE);

			sWeightKeys.Add(STR_CONST_CLUMP_CHOICE);

			sValueKeys.Add(STR_CONST_MIXED_PAYS);
			sValueKeys.Add(STR_CONST_UNIFORM_FREE_SPINS_AWARDED);
			sValueKeys.Add(STR_CONST_MIXED_FREE_SPINS_AWARDED);
			sValueKeys.Add(STR_CONST_FS_MULT);
		}
		
		/// <summary>
		/// The choice is fixed before base.SetHydraClumpSymbols runs, so everything the base
		/// triggers during this spin sees the same reveal.
		/// </summary>
		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins) {
			PhantomWeightTable clumpChoiceTable = GetWeightTable(STR_CONST_CLUMP_CHOICE);
			// Both sources must yield one of 0, 4, 8 or 9 for GetRevealSymbolIndex to map it; any
			// other ID falls to its default branch and returns the symbol unchanged.
			iNewClumpChoice = (CheatRevealSymbol >= 0) ? CheatRevealSymbol : clumpChoiceTable.GetRandomID();

			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel) {
			int iPieceToDrop = -1;

			// Indices -4 to -1 become symbols 18 to 21; any other negative index gives -1.
			if (iClumpIndex < 0) {
				iPieceToDrop = SetTallSymbolClumpPiece(iClumpIndex);
			} else {
				iPieceToDrop = iClumpIndex;
			}

			return iPieceToDrop;
		}

		/// <summary>
		/// Turns a landed symbol index into what the current reveal choice shows. For example,
		/// symbol 19 becomes 1 under choice 0, 5 under choice 4, and 8 under choice 8.
		/// </summary>
		public int GetRevealSymbolIndex(int iSymbolIndex) {
			int iSpecialSymbol = -1;
			switch (iNewClumpChoice) {
				case 0://RED         0, 1, 2, 3 
					iSpecialSymbol = SetTallSymbolPieceToReveal(iSymbolIndex, false);
					break;
				case 4://YELLOW         4, 5, 6, 7
					iSpecialSymbol = SetTallSymbolPieceToReveal(iSymbolIndex, true);
					break;
				case 8://GREEN          8
					iSpecialSymbol = 8;
					break;
				case 9://ORANGE/NO SYM  9
					iSpecialSymbol = 9;
					break;
				default:
					iSpecialSymbol = iSymbolIndex;
					break;
			}

			return iSpecialSymbol;
		}

		public int[] GetMixedPay() {
			// Entry 0 of the MixedPays table is skipped, so this reads entries 1 to 6. The table
			// needs at least 7 entries.
			const int ENTRY_OFFSET = 1;
			const int NUM_MIXED_PAYS = 6;

			int iMixedPayIter = 0;
			int[] iMixedPays = new int[NUM_MIXED_PAYS];

			for (iMixedPayIter = 0; iMixedPayIter < NUM_MIXED_PAYS; iMixedPayIter++) {
				iMixedPays[iMixedPayIter] = GetArrayListValueAt(STR_CONST_MIXED_PAYS, iMixedPayIter + ENTRY_OFFSET);
			}

			return iMixedPays;
		}

		public int GetNumberOfFreeSpins(int nBonusSymbols, bool bIsMixed) {
			string sArrayName = (bIsMixed) ? STR_CONST_MIXED_FREE_SPINS_AWARDED : STR_CONST_UNIFORM_FREE_SPINS_AWARDED;
			// nBonusSymbols is used directly as the index; with 3 bonus symbols it reads entry 3.
			return GetArrayListValueAt(sArrayName, nBonusSymbols);
		}

		public int GetFreeSpinMultiplier() {
			// Only entry 0 of the multiplier table is used.
			int iWinMultiplier = GetArrayListValueAt(STR_CONST_FS_MULT, 0);
			return iWinMultiplier;
		}

		#region Private methods
		/// <summary>
		/// A true flag gives indices 4-7 and a false flag gives 0-3; symbols outside 18-21 pass
		/// through unchanged.
		/// </summary>
		private int SetTallSymbolPieceToReveal(int iRevealSymbolIndex, bool bIsGreen) {
			int iReturnSymbolIndex = -1;

			switch (iRevealSymbolIndex) {
				case 18://axe
					iReturnSymbolIndex = (bIsGreen) ? 4 : 0;
					break;
				case 19://scepter
					iReturnSymbolIndex = (bIsGreen) ? 5 : 1;
					break;
				case 20://necklace
					iReturnSymbolIndex = (bIsGreen) ? 6 : 2;
					break;
				case 21://hourglass
					iReturnSymbolIndex = (bIsGreen) ? 7 : 3;
					break;
				default:
					iReturnSymbolIndex = iRevealSymbolIndex;
					break;
			}

			return iReturnSymbolIndex;
		}

		private int SetTallSymbolClumpPiece(int iTallClumpIndex) {
			int iSymbolIndex = -1;
			// For example, clump index -4 yields 18 and -1 yields 21, the reverse of reel order.
			if (iTallClumpIndex == -4) { //WildTallAxe inspected on reel 4
				iSymbolIndex = 18;
			} else if (iTallClumpIndex == -3) { //WildTallScepter inspected on reel 3
				iSymbolIndex = 19;
			} else if (iTallClumpIndex == -2) { //WildTallNecklce inspected on reel 2
				iSymbolIndex = 20;
			} else if (iTallClumpIndex == -1) { //WildTallHourglass inspected on reel 1
				iSymbolIndex = 21;
			}
			return iSymbolIndex;
		}
		#endregion
	}
}
