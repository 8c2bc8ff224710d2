/*
 * Supplies the slot math for this game on top of HydraPhantomMathModel. The constructor registers
 * keys for reel strips, weight tables and value lists; SetHydraClumpSymbols fills a base-game
 * crown symbol per reel and row and draws the lock-it selection stop. SetCurrentPatternIndex turns
 * landed crown cells into a bitmask, finds the matching pattern and copies one strip per window
 * cell into the lock-it feature reel set. The remaining getters look up crown values, jackpot
 * values and free-spin multipliers.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
	public class LoteriaElDiablitoHDMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// The game's names for the symbol and reel set IDs of LoteriaElDiablitoHDSlotEnums.
		/// </summary>
		public enum SYMBOL_LED { VALIENTE_WILD = LoteriaElDiablitoHDSlotEnums.SYM_WILD_DEVIL, ESCALERA_BONUS = LoteriaElDiablitoHDSlotEnums.SYM_BONUS_HEART, GRITO_BONUS, CUCHARAS_BONUS, CROWN_REGULAR_MYSTERY, CROWN_GRAND_JACKPOT, CROWN_MAJOR_JACKPOT, CROWN_MINOR_JACKPOT, CROWN_MINI_JACKPOT, MAX_COUNT }
		public enum SYMBOL_FREESPIN_LED { VALIENTE_WILD = LoteriaElDiablitoHDSlotEnums.SYM_WILD_DEVIL, ESCALERA_BONUS = LoteriaElDiablitoHDSlotEnums.SYM_BONUS_HEART, GRITO_BONUS, CUCHARAS_BONUS, MAX_COUNT }
		public enum REELSET_LED { MAIN = LoteriaElDiablitoHDSlotEnums.REEL_SET_MAIN, FREE, LOCKIT_GUARANTEE, LOCKIT }

		/// <summary>
		/// Index of LockItFeature, the fourth reel probability key, in iReelProbsCopy.
		/// </summary>
		const int LOCK_IT_FEATURE_REELSET = 3;

		const string CROWN_VALUE_BG_NOT_REEL_3 = "BG_Crown_Value_Not_Reel_3";
		const string CROWN_VALUE_BG_REEL_3 = "BG_Crown_Value_Reel_3";
		const string CROWN_VALUE_FS = "FS_Crown_Value";

		const string FS_MULTIPLIER = "FSMultiplier";

		const string JACKPOT_VALUES = "JackpotValue";
		const string PATTERN_TO_REEL_MAP_PREFIX = "PatternMapping_";
		/// <summary>
		/// Pattern maps are read as PatternMapping_1 to PatternMapping_18.
		/// </summary>
		const int PATTERN_COUNT = 18;
		const string PATTERN_TO_WINDOW_MAP = "PatternBitFlags";

		const string LOCK_IT_REEL_PREFIX = "CrownReel_";

		PhantomWeightTable pinkCrownReel3Table;
		PhantomWeightTable pinkCrownNonReel3Table;

		/// <summary>
		/// 5 reels by 10 rows; GetHydraClumpSymbol reads it for negative clump indices.
		/// </summary>
		int[][] crownSymbolIDsPerReel;

		int iLockItSelectReelStop;

		/// <summary>
		/// Strip IDs a pattern map may name; only CrownReel_ keys with these suffixes are
		/// registered.
		/// </summary>
		int[] LOCK_IT_REEL_INDICES = { 0, 3, 5, 6, 7, 9, 10, 11, 12, 13, 14 };

		int[] currentLockItReelState;

		int iCurrentPatternIndex;
		
		/// <summary>
		/// A value of 0 or more replaces every drawn crown on reel index 2 only.
		/// </summary>
		public int CHEAT_iCrownSymbolToLand = -1; // if you want to force the symbol, do it here

		public LoteriaElDiablitoHDMathModel()
		{
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free");
			sReelProbKeys.Add("LockItSelect");
			sReelProbKeys.Add("LockItFeature");

			sWeightKeys.Add(CROWN_VALUE_BG_NOT_REEL_3);
			sWeightKeys.Add(CROWN_VALUE_BG_REEL_3);
			sWeightKeys.Add(CROWN_VALUE_FS);

			crownSymbolIDsPerReel = new int[5][];
			for (int reel = 0; reel < 5; reel++)
			{
				crownSymbolIDsPerReel[reel] = new int[10];
			}

			sValueKeys.Add(FS_MULTIPLIER);

			sValueKeys.Add(JACKPOT_VALUES);

			sValueKeys.Add(PATTERN_TO_WINDOW_MAP);

			for (int i = 1; i <= PATTERN_COUNT; i++)
			{
				sValueKeys.Add(PATTERN_TO_REEL_MAP_PREFIX + i);
			}

			for (int i = 0; i < LOCK_IT_REEL_INDICES.Length; i++)
			{
				sValueKeys.Add(LOCK_IT_REEL_PREFIX + LOCK_IT_REEL_INDICES[i]);
			}

			sFSKeys.Add("FSCount");
			sFSKeys.Add("FSCount");

			currentLockItReelState = new int[15];
		}

		public override void InitMathVars()
		{
			base.InitMathVars();

			// get the crowns
			pinkCrownReel3Table = mathLoader.GetWeightTable(CROWN_VALUE_BG_REEL_3);
			pinkCrownNonReel3Table = mathLoader.GetWeightTable(CROWN_VALUE_BG_NOT_REEL_3);

			// remove the negative values
			for (int i = -4; i < 0; i++)
			{
				pinkCrownReel3Table.Remove(i);
				pinkCrownNonReel3Table.Remove(i);
				
			}


		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			// Set up clumps (crowns, basically)
			if (!bDoingFreeSpins)
			{
				for (int reel = 0; reel < crownSymbolIDsPerReel.Length; reel++)
				{
					for (int row = 0; row < crownSymbolIDsPerReel[reel].Length; row++)
					{
						int iRandomValue = GetWeightTable(reel == 2 ? CROWN_VALUE_BG_REEL_3 : CROWN_VALUE_BG_NOT_REEL_3).GetRandomID(); 
						if (CHEAT_iCrownSymbolToLand <= -1 || reel != 2) // cheat check
                        {
							// A positive result is a plain crown; otherwise 14 - v - 1 maps 0 to
							// 13, -1 to GRAND 14, -2 to MAJOR 15, -3 to MINOR 16 and -4 to MINI
							// 17.
							crownSymbolIDsPerReel[reel][row] = (iRandomValue > 0) ? LoteriaElDiablitoHDSlotEnums.SYM_BONUS_CROWN :
							    (LoteriaElDiablitoHDSlotEnums.SYM_BONUS_CROWN_GRAND - iRandomValue - 1);
						} else 
                            crownSymbolIDsPerReel[reel][row] = CHEAT_iCrownSymbolToLand;

					}
				}
			}

			// Drawn on every call, free spins included, and returned by GetNextReelStop for all
			// reels of the selection set.
			iLockItSelectReelStop = GetRandomStopForReel(LoteriaElDiablitoHDSlotEnums.REEL_SET_LOCKIT_SELECTION, 0);

			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			if (iClumpIndex < 0)
			{
				// Negative indices encode rows: -1 reads row 0, -3 reads row 2.
				int clumpSlot = -iClumpIndex - 1;

				return crownSymbolIDsPerReel[iReel][clumpSlot];
			}
			else
			{
				return base.GetHydraClumpSymbol(iClumpIndex, iReelSetId, iReel);
			}
		}

		protected void SetUpLockItReels()
		{
			for (int reel = 0; reel < currentLockItReelState.Length; reel++)
			{
				int iIndex;
				int[] reelStrip = GetLockItReelStrip(currentLockItReelState[reel]);

				for (iIndex = 0; iIndex < reelStrip.Length; iIndex++)
				{
					// Overwrites only the first strip-length entries of each reel; the rest keep
					// earlier values.
					iReelProbsCopy[LOCK_IT_FEATURE_REELSET][reel][iIndex] = reelStrip[iIndex];
				}
			}
		}

		protected int[] GetLockItReelStrip(int iRequestedID)
		{
			return GetArrayList(LOCK_IT_REEL_PREFIX + iRequestedID).ToArray();
		}

		public void SetCurrentPatternIndex(List<SlotSymbolPosition> listCrownPositions)
		{
			int iReel;
			int iCalculatedValue = 0; 
			int iTotalPatterns;

			int[] PATTERN_ID_TO_BIT = GetArrayList(PATTERN_TO_WINDOW_MAP).ToArray();

			foreach (var pos in listCrownPositions)
			{
				// Each cell sets bit reel + (row - 1) * 5 with rows from 1: reel 0 row 1 gives 1,
				// reel 2 row 2 gives 128.
				iCalculatedValue += (int)Mathf.Pow(2, (pos.reel + ((pos.row - 1) * 5)));
			}

			iCurrentPatternIndex = -1;

			iTotalPatterns = PATTERN_ID_TO_BIT.Length;

			// Despite the counter name this walks patterns; if several match, the last one wins.
			for (iReel = 0; iReel < iTotalPatterns; iReel++)
			{
				if (PATTERN_ID_TO_BIT[iReel] == iCalculatedValue)
				{
					iCurrentPatternIndex = iReel;
				}
			}

			//Safety defualt value
			if (iCurrentPatternIndex == -1)
			{
				Debug.Log( "Weird, pattern not found." );
				iCurrentPatternIndex = 0;
			}

			for (iReel = 0; iReel < currentLockItReelState.Length; iReel++)
			{
				// Pattern keys start at 1, hence the +1; entry iReel is the strip ID for that
				// window cell.
				currentLockItReelState[iReel] = GetArrayListValueAt( PATTERN_TO_REEL_MAP_PREFIX + (iCurrentPatternIndex + 1), iReel );
			}

			SetUpLockItReels();
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			if (iReelSetId == LoteriaElDiablitoHDSlotEnums.REEL_SET_LOCKIT_SELECTION)
			{
				return iLockItSelectReelStop;
			}

			return base.GetNextReelStop(iReelSetId, iReel);
		}

		public int GetValueForNormalLockItSymbol(bool bDoingFeatureSelect, int iReelID)
		{
			if (bDoingFeatureSelect)
			{
				return GetWeightTable(CROWN_VALUE_FS).GetRandomID();
			}
			else
            {
				return iReelID == 2 ? pinkCrownReel3Table.GetRandomID() : pinkCrownNonReel3Table.GetRandomID();
            }
		}

		public int GetValueForGoldLockItSymbol(int iSymbolID)
		{
			// Gold crown IDs 14 to 17 map to jackpot list entries 0 to 3.
			return GetArrayListValueAt(JACKPOT_VALUES, iSymbolID - LoteriaElDiablitoHDSlotEnums.SYM_BONUS_CROWN_GRAND);
		}

		public int GetFSMultiplier(int iNumWildSymbols)
		{
			// The wild count is used directly as the list index.
			return GetArrayListValueAt(FS_MULTIPLIER, iNumWildSymbols);
		}
	}
}
