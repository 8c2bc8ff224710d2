/*
 * Implements the slot math for a five-reel game whose base and free-spin modes each have a plain
 * and an "overlay" reel set. It registers the table keys it needs and draws reel stops. Once per
 * spin it also draws a watermark flag, a multiplier dragon and a multiplier value.
 * SetHydraClumpSymbols stores those draws in fields and then defers to the base, and
 * GetHydraClumpSymbol reads the fields to rewrite single clump symbols. The remaining getters turn
 * dragon counts into pays, spins, credits and multipliers by indexing fixed or loaded arrays.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsInferno
{
	public class DragonsInfernoMathModel : HydraPhantomMathModel
	{
		protected const int DRAGON_HEIGHT = 4; //4 high
		/// <summary>
		/// Indexed by reel set id. Only entry 1 (base overlay) or entry 3 (free overlay) is filled
		/// with a drawn dragon; the others stay -1, meaning no multiplier dragon.
		/// </summary>
		protected int[] iDragonMultiplierSymbol;
		protected int iMultiplierValue;

		protected int iTallSymbolTracker;

		protected bool watermarkOn;

		/// <summary>
		/// While this is anything other than -1, GetMultiplierDragon returns it instead of the
		/// drawn dragon.
		/// </summary>
		private int iCheatMultiplierDragon = -1;

		public DragonsInfernoMathModel()
		{
			sWeightKeys.Add("MultiplierSymbol");
			sWeightKeys.Add("MultiplierValue");
			sWeightKeys.Add("FSMultiplierSymbol");
			sWeightKeys.Add("FSMultiplierValue");
			sWeightKeys.Add("BonusWatermark");

			sValueKeys.Add("MixedPay");
			sValueKeys.Add("Multiplier");
			sValueKeys.Add("CreditAward");

			sFSKeys.Add("InitialSpins");
			sFSKeys.Add("InitialSpins");

			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("MainDragon");
			sReelProbKeys.Add("Free");
			sReelProbKeys.Add("FreeDragon");
			sReelProbKeys.Add("Jackpot");
		}

		public int GetReelEmptyPosition(int iReelSetId, int iReel)
		{
			switch (iReelSetId)
			{
				//dragon multiplier symbols start one space from the bottom, instead of the top.
				case DragonsInfernoSlotEnums.REEL_SET_MAIN_OVERLAY:
				case DragonsInfernoSlotEnums.REEL_SET_FREE_OVERLAY:
					return 7;
				default:
					return 0;
			}
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int iProbsLength = iReelProbs[iReelSetId][iReel].Length;
			int iStep = 1;
			// Overlay reel sets may only stop on every fourth strip position.
			if (iReelSetId == DragonsInfernoSlotEnums.REEL_SET_MAIN_OVERLAY || iReelSetId == DragonsInfernoSlotEnums.REEL_SET_FREE_OVERLAY)
			{
				iStep = 4;
			}

			if (iReelSetId == DragonsInfernoSlotEnums.REEL_SET_JACKPOT)
			{
				int iResult = GetWeightTable("JackpotReelWeights").GetRandomID();
				// The weighted ID gets the same one-place backward shift with wrap-around, so ID 0
				// on a 20-long strip becomes 19.
				return (iResult + -1 + iProbsLength) % iProbsLength;
			}
			// With a strip of 20 and step 4, Random.Range(0, 5) gives 0–4 because the int upper
			// bound is excluded. Times 4 that is 0–16, and subtracting 1 mod 20 yields 19, 3, 7,
			// 11 or 15. With step 1 any position can result.
			return (UnityEngine.Random.Range(0, iProbsLength / iStep) * iStep + -1 + iProbsLength) % iProbsLength;
		}

		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		//Sets the majority of the clump symbols. Other symbols (like multiplier symbols) are taken care of in GetHydraClumpSymbol()
		{
			//Choose the Watermark option. 
			//From GDD: Option 1 is Watermark, Option 2 is No Watermark. The Watermark is located in the middle 12 spaces on the game screen.
			watermarkOn = (GetWeightTable("BonusWatermark").GetRandomID() == 1);
			
			iDragonMultiplierSymbol = new int[] { -1, -1, -1, -1 };
			string sSymbolWTName = bDoingFreeSpins ? "FSMultiplierSymbol" : "MultiplierSymbol";
			// Only the slot for the current mode's overlay set gets a dragon (1 for base, 3 for
			// free). The array is recreated on each call, so a previous spin's dragon never
			// carries over.
			iDragonMultiplierSymbol[bDoingFreeSpins ? 3 : 1] = GetWeightTable(sSymbolWTName).GetRandomID();

			string sWTName = bDoingFreeSpins ? "FSMultiplierValue" : "MultiplierValue";
			// Drawn once per spin and returned by GetMultiplierValue in both modes.
			iMultiplierValue = (pwtWeightTables.Get(sWTName) as PhantomWeightTable).GetRandomID();
			// Both draws are made before the base call, so GetHydraClumpSymbol, which reads them,
			// sees this spin's values.
			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		protected override int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			// iDragonRow is the drawn dragon value d for this reel set, or -1. On reel index 4 the
			// test passes when iClumpIndex equals 4*(d+1)-1. So d = 0, 1 and 2 match clumps 3, 7
			// and 11 (the red, green and blue D pieces) and return 43, 44 and 45. This check runs
			// before the watermark swap, so a multiplier dragon keeps its own id.
			int iDragonRow = iDragonMultiplierSymbol[iReelSetId];
			if (iReel == 4 && iDragonRow != -1 && (iClumpIndex - (DRAGON_HEIGHT * (iDragonRow+1)) + 1) == 0)
			{
				return DragonsInfernoSlotEnums.SYMBOL_DRAGON_RED_D_MULTIPLIER + iDragonRow;
			}

			//change the dragons and BONUS_A through BONUS_D to their Watermark versions if the
			//watermark symbol is on
			if (watermarkOn)
			{
				if ((DragonsInfernoSlotEnums.SYMBOL_DRAGON_RED_A <= iClumpIndex) && 
					(iClumpIndex <= DragonsInfernoSlotEnums.SYMBOL_DRAGON_BLUE_D))
				{
					// Dragon ids 0–11 shift by 21 to their watermark ids 21–32.
					return iClumpIndex + 21;
				}
				else if ((DragonsInfernoSlotEnums.SYMBOL_BONUS_A <= iClumpIndex) &&
						 (iClumpIndex <= DragonsInfernoSlotEnums.SYMBOL_BONUS_D))
				{
					// Bonus ids 17–20 map onto 33–36 in the same order.
					return (iClumpIndex - DragonsInfernoSlotEnums.SYMBOL_BONUS_A) + DragonsInfernoSlotEnums.SYMBOL_WM_BONUS_A;
				}
			}

			return iClumpIndex;
		}

		public int GetMultiplierDragon(bool bDoingFreeSpins)
		{
			if (iCheatMultiplierDragon != -1)
				return iCheatMultiplierDragon;
			
			// 3 and 1 are the free and base overlay reel set ids, the only entries
			// SetHydraClumpSymbols fills.
			int iReelSetId = bDoingFreeSpins ? 3 : 1;
			return iDragonMultiplierSymbol[iReelSetId];
		}

		public int GetMultiplierValue(bool bDoingFreeSpins)
		{
			return iMultiplierValue;
		}

		public int GetSameDragonsPay(int symbolId, int numSymbols)
		{
			int[] pays = {0, 0, 0, 200, 400, 1000};
			// numSymbols must lie in 0–5. Three, four and five give 200, 400 and 1000; fewer give
			// 0.
			return pays[numSymbols];
		}

		public int GetMixedDragonsPay(int numDragons)
		{
			if (numDragons == 0)
				return 0;

			PhantomArrayList mixedPayArray = GetArrayList("MixedPay");
			// A count of n reads MixedPay entry n-1, so one dragon uses the first entry. Zero
			// returns early instead of indexing -1.
			int index = numDragons - 1;
			return mixedPayArray.At(index);
		}

		public int GetFreeSpinAwards(int numGreenDragons)
		{
			// The free-spin table is offset by one, so zero green dragons read entry 1.
			return nFreeSpins[numGreenDragons+1];
		}

		public int GetFreeSpinBonusCredits(int numPurpleDragons)
		{
			PhantomArrayList purpleDragonsArray = GetArrayList("CreditAward");
			// Indexed directly by the count, so entry 0 covers zero purple dragons.
			return purpleDragonsArray.At(numPurpleDragons);
		}

		public int GetFreeSpinMultiplier(int numOrangeDragons)
		{
			PhantomArrayList orangeDragonsArray = GetArrayList("Multiplier");
			// Indexed directly by the count, so entry 0 covers zero orange dragons.
			return orangeDragonsArray.At(numOrangeDragons);
		}
	}
}
