/*
 * Picks reel stops for this slot game. Main-set stops are drawn from weight tables chosen by each
 * reel's gold and wild flags, which callers set in bReelIsGold and bReelIsWild before asking for
 * stops. Overlay key stops come from keyLockedReelStops, which SetKeyLockedPositions must fill
 * before those stops are read. Every other reel set goes to the base model, using either the
 * free-spin strips or the no-reflector strips depending on bNoReflector.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansMathModel : HydraPhantomMathModel {

		#region Constants

		private const string STR_CONST_MAIN = "Main";
		private const string STR_CONST_FREE = "Free";
		private const string STR_CONST_KEYS = "Keys";
		private const string STR_CONST_FREE_NO_REFLECTORS = "FreeNoReflectors";
		private const string STR_CONST_SKULL_REELS = "SkullReels";

		private const string STR_CONST_NO_MULT_NO_WILD_PREFIX = "NM_NW_R_";
		private const string STR_CONST_NO_MULT_WILD_PREFIX = "NM_W_R_";
		private const string STR_CONST_MULT_NO_WILD_PREFIX = "M_NW_R_";
		private const string STR_CONST_MULT_WILD_PREFIX = "M_W_R_";

		private const string STR_CONST_NUM_FREE_SPINS_KEY = "NumFreeSpins";
		private const string STR_CONST_MULTIPLIER_KEY = "Multipliers";
		private const string STR_CONST_WEIGHT_KEY_LANDS = "Key_Lock_Reel_";
		private const int HALF_THE_STRIP_PER_WILD_STATE = 2;

		#endregion
		#region Variables

		public bool bNoReflector = false;
		public bool bExcludeReflectorSymbol = false;

		/// <summary>
		/// Read only by GetNextReelStop for the main reel set; index 0 only matters when reel 0
		/// looks at reels 1 to 4.
		/// </summary>
		public bool[] bReelIsGold = new bool[TempleOfTheMayansSlotEnums.REEL_COUNT];
		public bool[] bReelIsWild = new bool[TempleOfTheMayansSlotEnums.REEL_COUNT];

		/// <summary>
		/// Written for reels 1 and up only, so entry 0 keeps its default of 0 and overlay reel 0
		/// always reports stop 0.
		/// </summary>
		private int[] keyLockedReelStops = new int[TempleOfTheMayansSlotEnums.REEL_COUNT];

		#endregion

		public TempleOfTheMayansMathModel() {
			sReelProbKeys.Add( STR_CONST_MAIN );
			sReelProbKeys.Add( STR_CONST_FREE );
			sReelProbKeys.Add( STR_CONST_KEYS );
			sReelProbKeys.Add( STR_CONST_FREE_NO_REFLECTORS );
			sReelProbKeys.Add( STR_CONST_SKULL_REELS );

			sValueKeys.Add(STR_CONST_NUM_FREE_SPINS_KEY);
			sValueKeys.Add (STR_CONST_MULTIPLIER_KEY);

			// Reel 0 registers four weight keys and reels 1 to 4 register five each, counting the
			// key-lock table, so 24 weight keys in all.
			for (int i = 0; i < TempleOfTheMayansSlotEnums.REEL_COUNT; i++) {
				//first reel does not have a weight table
				if (i != 0) {
					sWeightKeys.Add (STR_CONST_WEIGHT_KEY_LANDS + i);
				}
				sWeightKeys.Add (STR_CONST_NO_MULT_NO_WILD_PREFIX + i);
				sWeightKeys.Add (STR_CONST_NO_MULT_WILD_PREFIX + i);
				sWeightKeys.Add (STR_CONST_MULT_NO_WILD_PREFIX + i);
				sWeightKeys.Add (STR_CONST_MULT_WILD_PREFIX + i);
			}
		}

		public int GetMultiplierForWinningSymbolNum(int nUnlockedReelsThroughWinningSymbolCount) {
			return GetArrayListValueAt (STR_CONST_MULTIPLIER_KEY, nUnlockedReelsThroughWinningSymbolCount);
		}

		public override int GetNumberOfInitialFreeSpins (int nBonusSymbols) {
			// Always returns the first entry of the NumFreeSpins list, whatever nBonusSymbols is.
			return GetArrayListValueAt(STR_CONST_NUM_FREE_SPINS_KEY, 0);
		}


		protected override int[][][] SetHydraClumpSymbols( bool bDoingFreeSpins ) {
			return null;
		}

		public override int GetNextReelStop(int iReelSetId, int iReel) {
			int iNextReelStop = -1;
			if ( iReelSetId == TempleOfTheMayansSlotEnums.REEL_SET_MAIN ) {
				int iRand = -1;
				string sReelWeightTable;
				bool bWild = false;
				bool bAnyReelsGold = false;

				// Reel 0 never uses a wild table, because bWild stays false; it takes the
				// multiplier table when any of reels 1 to 4 is gold.
				if (iReel == 0) {
					// Given that this is the first reel, we need to check if any of the other reels is gold when selecting a non gold symbol in the 
					// first reel
					for (int i = 1; i < TempleOfTheMayansSlotEnums.REEL_COUNT; i++) {
						bAnyReelsGold = bAnyReelsGold || bReelIsGold[i];
					}
				} else {
					bWild = bReelIsWild[iReel];
					bAnyReelsGold = bReelIsGold [iReel];
				}

				if (bAnyReelsGold) {
					// Example: reel 3 gold and wild gives "M_W_R_3"; reel 0 with reel 2 gold gives
					// "M_NW_R_0".
					sReelWeightTable = (bWild ? STR_CONST_MULT_WILD_PREFIX : STR_CONST_MULT_NO_WILD_PREFIX) + iReel;
				} else {
					sReelWeightTable = (bWild ? STR_CONST_NO_MULT_WILD_PREFIX : STR_CONST_NO_MULT_NO_WILD_PREFIX) + iReel;
				}

				PhantomWeightTable pWeightTable = GetWeightTable(sReelWeightTable);
				// Both tables wrap by item count, one item per stop of the strip. The count must
				// be non-zero, or the modulo throws.
				int iSum = pWeightTable.GetNumberOfItems();

				// The drawn item is shifted back by one and wrapped. Example: with 20 items, ID 0
				// gives (0 - 1 + 20) % 20 = 19, and ID 5 gives 4.
				iNextReelStop = (pWeightTable.GetRandomID() + iRand + iSum) % iSum;
			}
			else if (iReelSetId == TempleOfTheMayansSlotEnums.REEL_SET_OVERLAY_KEYS) {
				iNextReelStop = keyLockedReelStops[iReel];
			}
			else {
				// Every reel set other than main and overlay keys is redirected here, so the base
				// model only sees the free or no-reflector set.
				int reelSetToUse = bNoReflector ? TempleOfTheMayansSlotEnums.REEL_SET_NO_REFLECTORS : TempleOfTheMayansSlotEnums.REEL_SET_FREE;
				iNextReelStop = base.GetNextReelStop(reelSetToUse, iReel);
			}
			return iNextReelStop;
		}

		public void SetKeyLockedPositions (HydraReelSet pOverlayReelSet, int[] currentKeyPositions) {
			SetReelStopsForOverlayKeyReels (pOverlayReelSet, currentKeyPositions);
		}

		/// <summary>
		/// For each reel from 1 up, it walks the rows from the current key row. Each row draws from
		/// that reel's Key_Lock_Reel_ table, and a draw of 1 locks the key in that row. If no draw
		/// hits, the stop is chosen at random among stops that show no key in rows 1 to 3.
		/// </summary>
		private void SetReelStopsForOverlayKeyReels (HydraReelSet pOverlayReelSet, int[] currentKeyPositions) {
			int iLocGenIndex, iXReel, iXRow, iTemp;
			// Size 4 so that rows 1 to 3 can be indexed directly; slot 0 is never filled.
			PhantomArrayList<int>[] arrayReelClears = new PhantomArrayList<int>[4];
			PhantomArrayList<int> arrayValidStops = new PhantomArrayList<int>();
			PhantomArrayList<int> arrayAllStops = new PhantomArrayList<int>();

			for (iXReel = 1; iXReel < m_iNumberOfReels; iXReel++) {
				iTemp = 0;
				arrayAllStops = new PhantomArrayList<int>();
				iXRow = currentKeyPositions[iXReel];
				for (; iXRow < TempleOfTheMayansSlotEnums.REEL_SET_ROW_COUNT; iXRow++) {
					if ((GetWeightTable (STR_CONST_WEIGHT_KEY_LANDS + iXReel).GetRandomID() == 1)) {
						// Turns the 0-based row into the 1-based row that the reel's landing
						// lookup uses. Example: a start of 1 and a hit on the second draw gives
						// iTemp = 3. A start of 3 or more skips the loop, so iTemp stays 0.
						iTemp = iXRow + 1;
						break;
					}
				}

				// arrayAllStops is rebuilt for each reel. arrayValidStops is not cleared between
				// reels, so entries from earlier reels stay in it.
				int iNumberOfReelStops = pOverlayReelSet.GetReel (iXReel).GetNumberOfStops ();
				for (iLocGenIndex = 0; iLocGenIndex < iNumberOfReelStops; iLocGenIndex++) {
					arrayAllStops.Add (iLocGenIndex);
				}

				iXRow = 1;
				for (; iXRow <= TempleOfTheMayansSlotEnums.REEL_SET_ROW_COUNT; iXRow++) {

					arrayReelClears [iXRow] = pOverlayReelSet.GetReel (iXReel).GetPossibleReelStopsForDesiredLandingSymbolInPosition (TempleOfTheMayansSlotEnums.SYMBOL_KEY, iXRow);

					for (iLocGenIndex = 0; iLocGenIndex < arrayReelClears [iXRow].Size (); iLocGenIndex++) {
						arrayValidStops.Add (arrayReelClears [iXRow].At(iLocGenIndex));
						arrayAllStops.Remove (arrayReelClears [iXRow].At (iLocGenIndex));
					}
				}

				int iLegalOutOfReelClearZoneIndex = -1;
				if (iTemp == 0) {
					// Range with ints excludes its upper bound, so the index stays inside the
					// list. The strip needs at least one stop that shows no key.
					iLegalOutOfReelClearZoneIndex = UnityEngine.Random.Range (0, arrayAllStops.Size ());
					keyLockedReelStops[iXReel] = arrayAllStops.At(iLegalOutOfReelClearZoneIndex);
				} else {
					keyLockedReelStops[iXReel] = GetRandomStopForLockedSymbolInRow ( iXReel, iTemp, pOverlayReelSet );
				}
			}
		}

		private int GetRandomStopForLockedSymbolInRow ( int reel, int row, HydraReelSet pOverlayReelSet ) {
			return pOverlayReelSet.GetReel (reel).GetRandomReelStopForDesiredLandingSymbolInPosition (TempleOfTheMayansSlotEnums.SYMBOL_KEY, row);
		}
	}
}
