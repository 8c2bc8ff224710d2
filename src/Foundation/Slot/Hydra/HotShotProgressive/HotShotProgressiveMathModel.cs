/*
 * Builds the pay tables and reel behaviour for a slot model with six reel sets: set 0 is the main
 * game and sets 1 to 5 are feature games. InitMathVars fills a nested dictionary keyed by set ID
 * and the three symbol IDs on a payline. Each set gets explicit combination pays first, then
 * mixed-symbol pays; the helper methods write a mixed pay only when it beats the pay already
 * stored, so the order of writes decides which pay survives. CreateReelProbs loads each set's reel
 * strips and InitWeightTables loads matching per-reel weight tables. GetNextReelStop draws a stop
 * from these, and GetPayForReelStops turns three stops into symbol IDs and looks up their pay,
 * giving 0 for any combination never written. A set's position in each array is its set ID across
 * all three structures.
 */
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive
{
	public class HotShotProgressiveMathModel : PhantomMathModel
	{
		/// <summary>
		/// Indexed [reel set][reel]: set 0 holds five tables and sets 1 to 5 hold three each,
		/// matching the strips loaded into iReelProbs.
		/// </summary>
		private PhantomWeightTable[][] pwt_ReelStops;
		/// <summary>
		/// Maps set ID, then the reel 1, reel 2 and reel 3 symbols, to a pay; order matters, so
		/// 18-23-18 and 18-18-23 are separate entries.
		/// </summary>
		private Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> pDictPayoutsForGiGFeatures;

		public HotShotProgressiveMathModel()
			: base()
		{
			// One slot per reel set, 0 for the main game and 1 to 5 for the features;
			// CreateReelProbs fills exactly six.
			iReelProbs = new int[6][][];
			iReelProbsCopy = new int[6][][];
		}

		public override void InitMathVars()
		{
			base.InitMathVars();

			// for each special feature set, create a hashmap for the possible combinations
			pDictPayoutsForGiGFeatures = new Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>>();
			// Set IDs 0 to 5 line up with the reel sets loaded elsewhere.
			for (int iSetID = 0; iSetID < 6; iSetID++)
			{
				pDictPayoutsForGiGFeatures[iSetID] = new Dictionary<int, Dictionary<int, Dictionary<int, int>>>();
				// The first two symbol levels are pre-created for IDs 0 to 47 so the pay methods
				// can assign through plain indexers; a combination whose first or second symbol is
				// 48 or above would throw KeyNotFoundException, while third-level keys are added
				// on assignment.
				for (int symbolIndex1 = 0; symbolIndex1 < 48; symbolIndex1++)
				{
					pDictPayoutsForGiGFeatures[iSetID][symbolIndex1] = new Dictionary<int, Dictionary<int, int>>();
					for (int symbolIndex2 = 0; symbolIndex2 < 48; symbolIndex2++)
					{
						pDictPayoutsForGiGFeatures[iSetID][symbolIndex1][symbolIndex2] = new Dictionary<int, int>();
					}
				}
				// InitPaysForSet has no case for set 0, so every main-set lookup returns 0.
				InitPaysForSet(iSetID);
			}
		}

		private void InitPaysForSet(int iSetID)
		{
			switch (iSetID)
			{
			case 1:
				InitPaysForBlazingSevens();
				break;
			case 2:
				InitPaysForDiamondLine();
				break;
			case 3:
				InitPaysForDoubleJackpot();
				break;
			case 4:
				InitPaysForTripleJackpot();
				break;
			case 5:
				InitPaysForSevenTimesPays();
				break;
			}
		}

		/// <summary>
		/// Set 1 uses symbol IDs 12 to 16: three of a kind pays 10, 10, 5, 4 and 3; mixed lines of
		/// only 12, 13 and 14 pay 2, and mixed lines of only 15 and 16 pay 1.
		/// </summary>
		private void InitPaysForBlazingSevens()
		{
			int setID;
			int k;
			int j;
			setID = 1;
			// sevens
			k = 12;
			// x2
			j = 13;
			// x5
			int n = 14;
			// x4
			int i = 15;
			// x3
			int o = 16;
			// three sevens
			pDictPayoutsForGiGFeatures[setID][k][k][k] = 10;
			pDictPayoutsForGiGFeatures[setID][j][j][j] = 10;
			// three x5
			pDictPayoutsForGiGFeatures[setID][n][n][n] = 5;
			// three x4
			pDictPayoutsForGiGFeatures[setID][i][i][i] = 4;

			// three x3
			pDictPayoutsForGiGFeatures[setID][o][o][o] = 3;

			// These loops write directly, with no check of the stored pay. The test rejects only
			// triples whose three symbols all match, so the three-of-a-kind pays above survive,
			// while 12-12-13 still gets 2; 24 of the 27 triples are written.
			int[] possibleSymbols3 = {n, j, k};
			// x5, x2, and sevens
			for (int i1 = 0; i1 < possibleSymbols3.Length; i1++)
			{
				for (int j1 = 0; j1 < possibleSymbols3.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbols3.Length; k1++)
					{
						// make sure we don't have any repeats
						if (possibleSymbols3[i1] != possibleSymbols3[j1] || possibleSymbols3[j1] != possibleSymbols3[k1] || possibleSymbols3[i1] != possibleSymbols3[k1])
						{
							pDictPayoutsForGiGFeatures[setID][possibleSymbols3[i1]][possibleSymbols3[j1]][possibleSymbols3[k1]] = 2;
						}
					}
				}
			}

			// Of the 8 ordered triples of 15 and 16, the 2 all-matching ones are skipped and the
			// other 6 pay 1.
			int[] possibleSymbols2 = {o, i};
			// x3 and x4
			for (int i1 = 0; i1 < possibleSymbols2.Length; i1++)
			{
				for (int j1 = 0; j1 < possibleSymbols2.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbols2.Length; k1++)
					{
						// make sure we don't have any repeats
						if (possibleSymbols2[i1] != possibleSymbols2[j1] || possibleSymbols2[j1] != possibleSymbols2[k1] || possibleSymbols2[i1] != possibleSymbols2[k1])
						{
							pDictPayoutsForGiGFeatures[setID][possibleSymbols2[i1]][possibleSymbols2[j1]][possibleSymbols2[k1]] = 1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Set 2 uses IDs 18 to 25. Fixed top pays go in first. Three passes then pay 5 for lines
		/// with 18 or 19 on the outer reels and 18, 19 or one extra symbol (25, then 23, then 24)
		/// in the middle. Last, 20, 21 and 22 get their own pays.
		/// </summary>
		private void InitPaysForDiamondLine()
		{
			int i1;
			int j1;
			int setID = 2;
			int k = 18;
			int m = 23;
			int q = 19;
			int p = 24;
			int n = 20;
			int o = 21;
			int l = 22;
			int r = 25;

			// These go in before the 5-pay passes, whose only-raise check leaves them untouched.
			pDictPayoutsForGiGFeatures[setID][k][m][k] = 50;

			pDictPayoutsForGiGFeatures[setID][k][k][k] = 25;

			pDictPayoutsForGiGFeatures[setID][q][p][q] = 15;

			pDictPayoutsForGiGFeatures[setID][q][q][q] = 10;

			// Only index 2 is swapped between passes, so each pass changes just the extra symbol
			// allowed on the middle reel.
			int[] possibleSymbolIDs = {k, q, r};
			int desiredPay = 5;
			int payValue = 0;
			// Skipping the index-2 symbol on the outer reels confines it to the middle. For
			// example, i1=0, j1=2, k1=1 gives 18-25-19; it has no stored pay, so it becomes 5.
			for (i1 = 0; i1 < possibleSymbolIDs.Length; i1++)
			{
				// skip the symbol placed in the last slot of this pass
				if (possibleSymbolIDs[i1] == r)
				{
					continue;
				}

				for (j1 = 0; j1 < possibleSymbolIDs.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbolIDs.Length; k1++)
					{
						// skip the symbol placed in the last slot of this pass
						if (possibleSymbolIDs[k1] == r)
						{
							continue;
						}

						// make sure we don't have any repeats
						if (possibleSymbolIDs[i1] != possibleSymbolIDs[j1] || possibleSymbolIDs[j1] != possibleSymbolIDs[k1] || possibleSymbolIDs[i1] != possibleSymbolIDs[k1])
						{
							// check to make sure this combination isn't one that we've already set a higher pay for
							// since the different combinations are also defined uniquely ( k,l,k != k,k,l)
							// we may not want to overwrite a combination that has been set higher by the specific set
							payValue = GetPayForSymbolIDs(setID, new int[]{possibleSymbolIDs[i1], possibleSymbolIDs[j1], possibleSymbolIDs[k1]});
							// A missing combination reads as 0, so any combination not yet written
							// takes the pass's pay.
							if (payValue < desiredPay)
							{
								pDictPayoutsForGiGFeatures[setID][possibleSymbolIDs[i1]][possibleSymbolIDs[j1]][possibleSymbolIDs[k1]] = desiredPay;
							}
						}
					}
				}
			}

			// Lines of only 18 and 19 come up again here, already at 5, and are left alone.
			possibleSymbolIDs[2] = m;
			desiredPay = 5;
			for (i1 = 0; i1 < possibleSymbolIDs.Length; i1++)
			{
				// skip the symbol placed in the last slot of this pass
				if (possibleSymbolIDs[i1] == m)
				{
					continue;
				}

				for (j1 = 0; j1 < possibleSymbolIDs.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbolIDs.Length; k1++)
					{
						// skip the symbol placed in the last slot of this pass
						if (possibleSymbolIDs[k1] == m)
						{
							continue;
						}

						// make sure we don't have any repeats
						if (possibleSymbolIDs[i1] != possibleSymbolIDs[j1] || possibleSymbolIDs[j1] != possibleSymbolIDs[k1] || possibleSymbolIDs[i1] != possibleSymbolIDs[k1])
						{
							// check to make sure this combination isn't one that we've already set a higher pay for
							// since the different combinations are also defined uniquely ( k,l,k != k,k,l)
							// we may not want to overwrite a combination that has been set higher by the specific set
							payValue = GetPayForSymbolIDs(setID, new int[]{possibleSymbolIDs[i1], possibleSymbolIDs[j1], possibleSymbolIDs[k1]});
							// This pass reaches 18-23-18 (i1=0, j1=2, k1=0); its stored 50 is not
							// below 5, so it stays 50.
							if (payValue < desiredPay)
							{
								pDictPayoutsForGiGFeatures[setID][possibleSymbolIDs[i1]][possibleSymbolIDs[j1]][possibleSymbolIDs[k1]] = desiredPay;
							}
						}
					}
				}
			}

			possibleSymbolIDs[2] = p;
			desiredPay = 5;
			for (i1 = 0; i1 < possibleSymbolIDs.Length; i1++)
			{
				// skip the symbol placed in the last slot of this pass
				if (possibleSymbolIDs[i1] == p)
				{
					continue;
				}

				for (j1 = 0; j1 < possibleSymbolIDs.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbolIDs.Length; k1++)
					{
						// skip the symbol placed in the last slot of this pass
						if (possibleSymbolIDs[k1] == p)
						{
							continue;
						}

						// make sure we don't have any repeats
						if (possibleSymbolIDs[i1] != possibleSymbolIDs[j1] || possibleSymbolIDs[j1] != possibleSymbolIDs[k1] || possibleSymbolIDs[i1] != possibleSymbolIDs[k1])
						{
							// check to make sure this combination isn't one that we've already set a higher pay for
							// since the different combinations are also defined uniquely ( k,l,k != k,k,l)
							// we may not want to overwrite a combination that has been set higher by the specific set
							payValue = GetPayForSymbolIDs(setID, new int[]{possibleSymbolIDs[i1], possibleSymbolIDs[j1], possibleSymbolIDs[k1]});
							// Likewise 19-24-19 keeps its 15.
							if (payValue < desiredPay)
							{
								pDictPayoutsForGiGFeatures[setID][possibleSymbolIDs[i1]][possibleSymbolIDs[j1]][possibleSymbolIDs[k1]] = desiredPay;
							}
						}
					}
				}
			}

			// IDs 20, 21 and 22 share no entries with the passes above.
			pDictPayoutsForGiGFeatures[setID][n][n][n] = 4;

			pDictPayoutsForGiGFeatures[setID][o][o][o] = 3;

			pDictPayoutsForGiGFeatures[setID][l][l][l] = 2;

			possibleSymbolIDs[0] = n;
			possibleSymbolIDs[1] = o;
			possibleSymbolIDs[2] = l;

			desiredPay = 1;
			// Writes 1 directly to the 24 mixed triples; the three all-matching ones keep 4, 3 and
			// 2.
			for (i1 = 0; i1 < possibleSymbolIDs.Length; i1++)
			{
				for (j1 = 0; j1 < possibleSymbolIDs.Length; j1++)
				{
					for (int k1 = 0; k1 < possibleSymbolIDs.Length; k1++)
					{
						// make sure we don't have any repeats
						if (possibleSymbolIDs[i1] != possibleSymbolIDs[j1] || possibleSymbolIDs[j1] != possibleSymbolIDs[k1] || possibleSymbolIDs[i1] != possibleSymbolIDs[k1])
						{
							pDictPayoutsForGiGFeatures[setID][possibleSymbolIDs[i1]][possibleSymbolIDs[j1]][possibleSymbolIDs[k1]] = desiredPay;
						}
					}
				}
			}
		}

		/// <summary>
		/// Set 3 uses IDs 27 to 32, with 27 in the seven role. After the explicit pays,
		/// SetupPaysForMixedSymbols calls fill wider groups in falling pay order; since that helper
		/// only raises, a combination covered by several calls keeps the largest of their pays.
		/// </summary>
		private void InitPaysForDoubleJackpot()
		{
			int setID = 3;
			int sevenIndex = 27;
			int redIndex = 28;
			int blueIndex = 29;
			int goldIndex = 30;

			int blackBarIndex = 31;
			int barIndex = 32;

			// 3 7's = 100
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][sevenIndex] = 100;
			// 7-7-RED, 7-RED-7, RED-7-7 = 100
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][redIndex] = 100;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][sevenIndex] = 100;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][sevenIndex] = 100;

			// 7-7-BLUE, 7-BLUE-7, BLUE-7-7 = 80
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][blueIndex] = 80;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][sevenIndex] = 80;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][sevenIndex] = 80;

			// 7-7-GOLD, 7-GOLD-7, GOLD-7-7 = 60
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][goldIndex] = 60;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][sevenIndex] = 60;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][sevenIndex] = 60;

			// RED-RED-7, RED-7-RED, 7-RED-RED = 50
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][sevenIndex] = 50;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][redIndex] = 50;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][redIndex] = 50;

			// BLUE-BLUE-7, BLUE-7-BLUE, 7-BLUE-BLUE = 40
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][sevenIndex] = 40;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][blueIndex] = 40;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][blueIndex] = 40;

			// 7-7-BLACK, 7-BLACK-7, BLACK-7-7 = 40
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][blackBarIndex] = 40;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blackBarIndex][sevenIndex] = 40;
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][sevenIndex][sevenIndex] = 40;

			// GOLD-GOLD-7, GOLD-7-GOLD, 7-GOLD-GOLD = 30
			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][sevenIndex] = 30;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][goldIndex] = 30;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][goldIndex] = 30;

			// RED-RED-RED = 25
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][redIndex] = 25;

			// BLUE-BLUE-BLUE = 20
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][blueIndex] = 20;

			// BLACK-BLACK-7, BLACK-7-BLACK, 7-BLACK-BLACK = 20
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][blackBarIndex][sevenIndex] = 20;
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][sevenIndex][blackBarIndex] = 20;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blackBarIndex][blackBarIndex] = 20;

			// 7-7-BAR, 7-BAR-7, BAR-7-7 = 20
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][barIndex] = 20;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][sevenIndex] = 20;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][sevenIndex] = 20;

			// GOLD-GOLD-GOLD = 15
			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][goldIndex] = 15;

			// BLACK-BLACK-BLACK = 10
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][blackBarIndex][blackBarIndex] = 10;

			// BAR-BAR-7, BAR-7-BAR, 7-BAR-BAR = 10
			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][sevenIndex] = 10;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][barIndex] = 10;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][barIndex] = 10;

			// all other combinations
			int[] symbols3 = {redIndex, blueIndex, goldIndex};
			int payout3 = 6;
			// With one special symbol, each ordered pair from the group is placed around a 27 in
			// all three slots. Red 28 and blue 29 give 28-29-27, 28-27-29 and 27-28-29, each set
			// to 6, while 28-28-27 keeps 50.
			SetupPaysForMixedSymbols(setID, symbols3, payout3, 3, new int[]{sevenIndex});

			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][barIndex] = 5;

			int[] symbols2 = {blackBarIndex, barIndex};
			int payout2 = 4;
			// 31-31-27 keeps 20 and 32-32-27 keeps 10, so only mixed pairs such as 31-32-27 take
			// 4.
			SetupPaysForMixedSymbols(setID, symbols2, payout2, 3, new int[]{sevenIndex});

			payout3 = 3;
			// With no special symbol, every ordered triple is visited, including all-matching
			// ones, which keep higher pays (28-28-28 stays 25).
			SetupPaysForMixedSymbols(setID, symbols3, payout3, 3, null);

			payout2 = 2;
			SetupPaysForMixedSymbols(setID, symbols2, payout2, 3, null);

			int[] symbols5 = {redIndex, blueIndex, goldIndex, blackBarIndex, barIndex};
			int payout5 = 2;
			// Any two of the five non-seven symbols with one 27, for example 28-31-27, take 2
			// unless already higher.
			SetupPaysForMixedSymbols(setID, symbols5, payout5, 3, new int[]{sevenIndex});

			// all remaining combinations
			payout5 = 1;
			// Every ordered triple of 28 to 32 ends with at least 1; for example 28-31-32, which
			// no earlier call reached, gets exactly 1.
			SetupPaysForMixedSymbols(setID, symbols5, payout5, 3, null);
		}

		/// <summary>
		/// Set 4 follows the same scheme on IDs 34 to 39, with 34 in the seven role, and uses its
		/// own pays and call order.
		/// </summary>
		private void InitPaysForTripleJackpot()
		{
			int setID = 4;
			int sevenIndex = 34;
			int redIndex = 35;
			int blueIndex = 36;
			int goldIndex = 37;

			int blackBarIndex = 38;
			int barIndex = 39;

			// 3 7's = 1000
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][sevenIndex] = 1000;

			// 7-7-RED, 7-RED-7, RED-7-7 = 180
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][redIndex] = 180;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][sevenIndex] = 180;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][sevenIndex] = 180;

			// 7-7-BLUE, 7-BLUE-7, BLUE-7-7 = 135
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][blueIndex] = 135;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][sevenIndex] = 135;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][sevenIndex] = 135;

			// 7-7-GOLD, 7-GOLD-7, GOLD-7-7 = 90
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][goldIndex] = 90;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][sevenIndex] = 90;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][sevenIndex] = 90;

			// RED-RED-7, RED-7-RED, 7-RED-RED = 60
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][sevenIndex] = 60;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][redIndex] = 60;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][redIndex] = 60;

			// BLUE-BLUE-7, BLUE-7-BLUE, 7-BLUE-BLUE = 45
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][sevenIndex] = 45;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][blueIndex] = 45;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][blueIndex] = 45;

			// 7-7-BLACK, 7-BLACK-7, BLACK-7-7 = 45
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][blackBarIndex] = 45;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blackBarIndex][sevenIndex] = 45;
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][sevenIndex][sevenIndex] = 45;

			// 7-7-BAR, 7-BAR-7, BAR-7-7 = 36
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][barIndex] = 36;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][sevenIndex] = 36;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][sevenIndex] = 36;

			// GOLD-GOLD-7, GOLD-7-GOLD, 7-GOLD-GOLD = 30
			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][sevenIndex] = 30;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][goldIndex] = 30;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][goldIndex] = 30;

			// RED-RED-RED = 20
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][redIndex] = 20;

			// BLUE-BLUE-BLUE = 15
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][blueIndex] = 15;

			// BLACK-BLACK-7, BLACK-7-BLACK, 7-BLACK-BLACK = 15
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][blackBarIndex][sevenIndex] = 15;
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][sevenIndex][blackBarIndex] = 15;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blackBarIndex][blackBarIndex] = 15;

			// BAR-BAR-7, BAR-7-BAR, 7-BAR-BAR = 12
			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][sevenIndex] = 12;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][barIndex] = 12;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][barIndex] = 12;

			// GOLD-GOLD-GOLD = 10
			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][goldIndex] = 10;

			// all other combinations
			int[] symbols3 = {redIndex, blueIndex, goldIndex};
			int payout3 = 9;
			SetupPaysForMixedSymbols(setID, symbols3, payout3, 3, new int[]{sevenIndex});

			int[] symbols2 = {blackBarIndex, barIndex};
			int payout2 = 6;
			SetupPaysForMixedSymbols(setID, symbols2, payout2, 3, new int[]{sevenIndex});

			// These direct writes come before the pay-2 call over 38 and 39, which then finds 5
			// and 4 stored and keeps them.
			pDictPayoutsForGiGFeatures[setID][blackBarIndex][blackBarIndex][blackBarIndex] = 5;
			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][barIndex] = 4;

			payout3 = 3;
			SetupPaysForMixedSymbols(setID, symbols3, payout3, 3, null);

			int[] symbols5 = {redIndex, blueIndex, goldIndex, blackBarIndex, barIndex};
			int payout5 = 3;
			// A pair of the five with one 34, for example 35-38-34, takes 3; pairs paid higher
			// above keep their pays.
			SetupPaysForMixedSymbols(setID, symbols5, payout5, 3, new int[]{sevenIndex});

			payout2 = 2;
			SetupPaysForMixedSymbols(setID, symbols2, payout2, 3, null);

			payout5 = 1;
			SetupPaysForMixedSymbols(setID, symbols5, payout5, 3, null);
		}

		/// <summary>
		/// Set 5 uses IDs 41 to 47, with 41 in the seven role and 46 as scatterWild. Its mixed
		/// calls pass up to two special symbols, and HandleSpecificMixedPayoutType places them in
		/// every slot order.
		/// </summary>
		private void InitPaysForSevenTimesPays()
		{
			int setID = 5;
			int sevenIndex = 41;
			int redIndex = 42;
			int blueIndex = 43;
			int goldIndex = 44;
			int barIndex = 45;
			int scatterWild = 46;
			int blackBarIndex = 47;

			// 3 7's = 10000
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][sevenIndex] = 10000;

			// 7-7-RED, 7-RED-7, RED-7-7 = 1225
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][redIndex] = 1225;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][sevenIndex] = 1225;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][sevenIndex] = 1225;

			// 7-7-BLUE, 7-BLUE-7, BLUE-7-7 = 735
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][blueIndex] = 735;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][sevenIndex] = 735;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][sevenIndex] = 735;

			// 7-7-GOLD, 7-GOLD-7, GOLD-7-7 = 490
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][goldIndex] = 490;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][sevenIndex] = 490;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][sevenIndex] = 490;

			// 7-7-BAR, 7-BAR-7, BAR-7-7 = 245
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][barIndex] = 245;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][sevenIndex] = 245;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][sevenIndex] = 245;

			// RED-RED-7, RED-7-RED, 7-RED-RED = 175
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][sevenIndex] = 175;
			pDictPayoutsForGiGFeatures[setID][redIndex][sevenIndex][redIndex] = 175;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][redIndex][redIndex] = 175;

			// 7-7-REDWILD, 7-REDWILD-7, REDWILD-7-7 = 147
			pDictPayoutsForGiGFeatures[setID][sevenIndex][sevenIndex][scatterWild] = 147;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][scatterWild][sevenIndex] = 147;
			pDictPayoutsForGiGFeatures[setID][scatterWild][sevenIndex][sevenIndex] = 147;

			// BLUE-BLUE-7, BLUE-7-BLUE, 7-BLUE-BLUE = 105
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][sevenIndex] = 105;
			pDictPayoutsForGiGFeatures[setID][blueIndex][sevenIndex][blueIndex] = 105;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][blueIndex][blueIndex] = 105;

			// GOLD-GOLD-7, GOLD-7-GOLD, 7-GOLD-GOLD = 70
			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][sevenIndex] = 70;
			pDictPayoutsForGiGFeatures[setID][goldIndex][sevenIndex][goldIndex] = 70;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][goldIndex][goldIndex] = 70;

			// BAR-BAR-7, BAR-7-BAR, 7-BAR-BAR = 35
			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][sevenIndex] = 35;
			pDictPayoutsForGiGFeatures[setID][barIndex][sevenIndex][barIndex] = 35;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][barIndex][barIndex] = 35;

			// RED-RED-RED = 25
			pDictPayoutsForGiGFeatures[setID][redIndex][redIndex][redIndex] = 25;

			// REDWILD-REDWILD-7, REDWILD-7-REDWILD, 7-REDWILD-REDWILD = 21
			pDictPayoutsForGiGFeatures[setID][scatterWild][scatterWild][sevenIndex] = 21;
			pDictPayoutsForGiGFeatures[setID][scatterWild][sevenIndex][scatterWild] = 21;
			pDictPayoutsForGiGFeatures[setID][sevenIndex][scatterWild][scatterWild] = 21;

			// BLUE-BLUE-BLUE = 15
			pDictPayoutsForGiGFeatures[setID][blueIndex][blueIndex][blueIndex] = 15;

			// all other combinations
			int[] mixedSymbols5 = {redIndex, blueIndex, goldIndex, barIndex, blackBarIndex};
			int payout5 = 14;
			// Two specials leave one free slot. For red 42, this writes the six orders of 46, 41
			// and 42, such as 46-41-42 and 42-41-46, at 14.
			SetupPaysForMixedSymbols(setID, mixedSymbols5, payout5, 3, new int[]{scatterWild, sevenIndex});

			pDictPayoutsForGiGFeatures[setID][goldIndex][goldIndex][goldIndex] = 10;

			int[] symbols3 = {blueIndex, goldIndex, barIndex};
			int payout3 = 7;
			// Pairs of 43, 44 and 45 with one 41 pay 7 unless already higher; 43-43-41 keeps 105.
			SetupPaysForMixedSymbols(setID, symbols3, payout3, 3, new int[]{sevenIndex});

			pDictPayoutsForGiGFeatures[setID][barIndex][barIndex][barIndex] = 5;
			pDictPayoutsForGiGFeatures[setID][scatterWild][scatterWild][scatterWild] = 3;

			payout5 = 2;
			// Passing 46 twice fills both special slots with 46, so for 42 it writes 46-46-42,
			// 46-42-46 and 42-46-46. Each order is reached twice, and the second visit finds 2
			// already stored.
			SetupPaysForMixedSymbols(setID, mixedSymbols5, payout5, 3, new int[]{scatterWild, scatterWild});

			payout5 = 1;
			// One 46 with any pair of the five, for example 42-43-46, 42-46-43 and 46-42-43, pays
			// 1.
			SetupPaysForMixedSymbols(setID, mixedSymbols5, payout5, 3, new int[]{scatterWild});

			int[] symbols3_2 = {blueIndex, goldIndex, barIndex};
			int payout3_2 = 1;
			// Covers triples of 43, 44 and 45 with no special symbol. Lines such as 42-43-44,
			// which no call in this set reaches, read 0.
			SetupPaysForMixedSymbols(setID, symbols3_2, payout3_2, 3, null);
		}

		/// <summary>
		/// Enumerates every ordered choice of free symbols, by index into possibleSymbols, for the
		/// slots the specials leave open, and hands each choice to HandleSpecificMixedPayoutType to
		/// add the specials and write the pay. With payoutLength 3 this means all N cubed triples
		/// with no special, all N squared pairs with one special, and each single symbol with two.
		/// </summary>
		private void SetupPaysForMixedSymbols(int iSetID, int[] possibleSymbols, int desiredMixedPay, int payoutLength, int[] specialSymbolIDs)
		{
			int i, j, k;

			int[] possibleSymbolIndices = new int[payoutLength];
			if (specialSymbolIDs != null)
			{
				// For example, payoutLength 3 with one special leaves 2 free slots. More specials
				// than payoutLength gives a negative size, and the allocation throws.
				possibleSymbolIndices = new int[payoutLength - specialSymbolIDs.Length];
			}

			for (i = 0; i < possibleSymbols.Length; i++)
			{
				// handle case where there are 3 values for the mixed combos
				if (possibleSymbolIndices.Length > 1)
				{
					for (j = 0; j < possibleSymbols.Length; j++)
					{
						// handle the case where there are 3 restricted mixed combos
						if (possibleSymbolIndices.Length == 3)
						{
							for (k = 0; k < possibleSymbols.Length; k++)
							{
								// The same array is refilled for every call, so the callee must
								// use it before returning.
								possibleSymbolIndices[0] = i;
								possibleSymbolIndices[1] = j;
								possibleSymbolIndices[2] = k;

								HandleSpecificMixedPayoutType(iSetID, possibleSymbols, possibleSymbolIndices, desiredMixedPay, payoutLength, specialSymbolIDs);
							}
						}
						else if (possibleSymbolIndices.Length == 2)
						{
							// handle the case where there are 2 restricted mixed combos

							possibleSymbolIndices[0] = i;
							possibleSymbolIndices[1] = j;

							HandleSpecificMixedPayoutType(iSetID, possibleSymbols, possibleSymbolIndices, desiredMixedPay, payoutLength, specialSymbolIDs);
						}
					}
				}
				else
				{
					// Two specials with payoutLength 3 leave one free slot, so each symbol is
					// tried once.
					if (possibleSymbolIndices.Length == 1)
					{
						possibleSymbolIndices[0] = i;
					}

					HandleSpecificMixedPayoutType(iSetID, possibleSymbols, possibleSymbolIndices, desiredMixedPay, payoutLength, specialSymbolIDs);
				}
			}
		}

		/// <summary>
		/// Turns one choice of free symbols into concrete paylines and writes desiredMixedPay to
		/// each one only when its stored pay is lower. It handles zero, one or two specials, and
		/// the write uses exactly three positions, so free slots plus specials must total three.
		/// </summary>
		private void HandleSpecificMixedPayoutType(int iSetID, int[] possibleSymbols, int[] possibleSymbolIndices, int desiredMixedPay, int payoutLength, int[] specialSymbolIDs)
		{
			int i, j, k;

			// prep our possible list
			PhantomArrayList<int> possibleList = new PhantomArrayList<int>();

			// prep our actual symbol id array
			int[] arrTempSymbolIDs;

			int existingPayValue;

			// if we didn't have a special symbol, or only one
			if (specialSymbolIDs == null || specialSymbolIDs.Length <= 1)
			{
				int specialSymbolID = -1;
				if (specialSymbolIDs != null && specialSymbolIDs.Length == 1)
				{
					specialSymbolID = specialSymbolIDs[0];
				}

				// Each pass inserts the special one slot further left: free symbols a and b with
				// special s give a-b-s, then a-s-b, then s-a-b.
				int insertionIndex = payoutLength - 1;

				// build possible version out of all remaining possible symbol combos
				for (i = 0; i < payoutLength; i++)
				{
					possibleList.Clear();
					for (j = 0; j < possibleSymbolIndices.Length; j++)
					{
						possibleList.Add(possibleSymbols[possibleSymbolIndices[j]]);
					}
					// insert our special symbol
					if (specialSymbolID != -1)
					{
						possibleList.Insert(insertionIndex, specialSymbolID);
					}
					insertionIndex--;

					// rebuild an array from this list
					arrTempSymbolIDs = new int[possibleList.Size()];
					for (j = 0; j < possibleList.Size(); j++)
					{
						arrTempSymbolIDs[j] = possibleList.At(j);
					}

					// A combination not yet written reads as 0 and so always takes the pay.
					existingPayValue = GetPayForSymbolIDs(iSetID, arrTempSymbolIDs);

					if (existingPayValue < desiredMixedPay)
					{
						pDictPayoutsForGiGFeatures[iSetID][arrTempSymbolIDs[0]][arrTempSymbolIDs[1]][arrTempSymbolIDs[2]] = desiredMixedPay;
					}
					// Without a special there is only one order to build, because the caller's
					// loops already supply the other orders.
					if (specialSymbolID == -1)
					{
						break;
					}
				}
			}
			else if (specialSymbolIDs != null && specialSymbolIDs.Length == 2)
			{
				// build possible version out of all remaining possible symbol combos
				for (i = 0; i < 3; i++)
				{
					// Puts specialSymbolIDs[0] in slot i, specialSymbolIDs[1] in slot j and the
					// free symbol in the remaining slot, covering all six (i, j) placements; for
					// example, i=1, j=2 builds free-s0-s1.
					for (j = 0; j < 3; j++)
					{
						if (i != j)
						{
							possibleList.Clear();
							if (i == 0)
							{
								possibleList.Add(specialSymbolIDs[0]);
								if (j == 1)
								{
									possibleList.Add(specialSymbolIDs[1]);
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
								}
								else
								{
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
									possibleList.Add(specialSymbolIDs[1]);
								}
							}
							else if (i == 1)
							{
								if (j == 0)
								{
									possibleList.Add(specialSymbolIDs[1]);
									possibleList.Add(specialSymbolIDs[0]);
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
								}
								else
								{
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
									possibleList.Add(specialSymbolIDs[0]);
									possibleList.Add(specialSymbolIDs[1]);
								}
							}
							else if (i == 2)
							{
								if (j == 0)
								{
									possibleList.Add(specialSymbolIDs[1]);
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
									possibleList.Add(specialSymbolIDs[0]);
								}
								else
								{
									AddPossibleSymbolsToList(possibleList, possibleSymbols, possibleSymbolIndices);
									possibleList.Add(specialSymbolIDs[1]);
									possibleList.Add(specialSymbolIDs[0]);
								}
							}

							// rebuild an array from this list
							arrTempSymbolIDs = new int[possibleList.Size()];
							for (k = 0; k < possibleList.Size(); k++)
							{
								arrTempSymbolIDs[k] = possibleList.At(k);
							}

							existingPayValue = GetPayForSymbolIDs(iSetID, arrTempSymbolIDs);

							if (existingPayValue < desiredMixedPay)
							{
								pDictPayoutsForGiGFeatures[iSetID][arrTempSymbolIDs[0]][arrTempSymbolIDs[1]][arrTempSymbolIDs[2]] = desiredMixedPay;
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Converts the chosen indices back to symbol IDs and appends them in order.
		/// </summary>
		private void AddPossibleSymbolsToList(PhantomArrayList<int> pList, int[] possibleSymbolIDs, int[] possibleSymbolIndices)
		{
			for (int i = 0; i < possibleSymbolIndices.Length; i++)
			{
				pList.Add(possibleSymbolIDs[possibleSymbolIndices[i]]);
			}
		}

		/// <summary>
		/// Loads one weight table per reel for every set, after the base tables.
		/// </summary>
		public override void InitWeightTables()
		{
			base.InitWeightTables();

			pwt_ReelStops = new PhantomWeightTable[6][];

			int i, j;
			string strBaseReelName;

			// The array position is the set ID and must stay aligned with arrayOfBaseGames in
			// CreateReelProbs and with the pay set IDs.
			string[] arrReelSets = {
				"Main",
				"MiniB7s",
				"MiniDL",
				"MiniDJ",
				"MiniTJ",
				"Mini7X"
			};

			for (i = 0; i < arrReelSets.Length; i++)
			{
				int reelCount = 3;
				strBaseReelName = arrReelSets[i] + "WeightedReel_";
				if (i == 0)
				{
					reelCount = 5;
				}

				pwt_ReelStops[i] = new PhantomWeightTable[reelCount];
				string weightedReelName = strBaseReelName;
				for (j = 0; j < reelCount; j++)
				{
					weightedReelName = strBaseReelName;
					// Reel names count from 1, so set 2, reel index 1, loads MiniDLWeightedReel_2.
					weightedReelName += (j + 1).ToString();
					pwt_ReelStops[i][j] = mathLoader.GetWeightTable(weightedReelName);
				}
			}
		}

		/// <summary>
		/// Loads each set's strips, where iReelProbs[set][reel][stop] is the symbol ID at that
		/// stop. It also builds iReelProbsCopy element by element in newly allocated arrays, so
		/// later changes to iReelProbs do not reach the copy.
		/// </summary>
		protected override void CreateReelProbs()
		{
			int i;
			int j;
			int k;

			string[] arrayOfBaseGames = {
				// main
				"Main",
				// special games
				"Translated Blazing Sevens Reels",
				"Translated Diamond Line Reels",
				"Translated Double JP Triple B7 Reels",
				"Translated Triple JP Triple B7 Reels",
				"Translated B7s 7x Pay Reels"
			};
			for (i = 0; i < arrayOfBaseGames.Length; i++)
			{
				iReelProbs[i] = mathLoader.GetReelProbs(arrayOfBaseGames[i]);
				iReelProbsCopy[i] = new int[iReelProbs[i].Length][];
				for (j = 0; j < iReelProbs[i].Length; j++)
				{
					iReelProbsCopy[i][j] = new int[iReelProbs[i][j].Length];
					for (k = 0; k < iReelProbs[i][j].Length; k++)
					{
						iReelProbsCopy[i][j][k] = iReelProbs[i][j][k];
					}
				}
			}
		}

		/// <summary>
		/// Returns the live strips, not the copy, so changes made through the result alter what
		/// GetPayForReelStops and GetNextReelStop read.
		/// </summary>
		public int[][] GetReelProbsForSet(int iSetID)
		{
			return iReelProbs[iSetID];
		}

		/// <summary>
		/// Uses the ID drawn from the reel's weight table as a stop index and, for the main set
		/// only, shifts it back one with wraparound. On a 20-stop main reel, ID 0 gives (0 + 20 -
		/// 1) % 20 = 19 and ID 5 gives 4; feature sets return the ID modulo the strip length.
		/// Adding numReelStops keeps the sum from going negative, and an empty strip divides by
		/// zero.
		/// </summary>
		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			int numReelStops = iReelProbs[iReelSetId][iReel].Length;
			int resultIndex = pwt_ReelStops[iReelSetId][iReel].GetRandomID();
			int reelRowBias = 1;
			if (iReelSetId != 0)
			{
				reelRowBias = 0;
			}
			return (resultIndex + numReelStops - reelRowBias) % numReelStops;
		}

		/// <summary>
		/// Checks each dictionary level with ContainsKey, so an unknown set or symbol at any level
		/// yields 0 rather than throwing. Only the first three array entries are read, and an array
		/// shorter than three throws IndexOutOfRangeException.
		/// </summary>
		private int GetPayForSymbolIDs(int iSetID, int[] symbolIDsInPayline)
		{
			Dictionary<int, Dictionary<int, Dictionary<int, Dictionary<int, int>>>> pay_data = pDictPayoutsForGiGFeatures;

			Dictionary<int, Dictionary<int, Dictionary<int, int>>> reelSetsData = null;
			Dictionary<int, Dictionary<int, int>> symbol1Data = null;
			Dictionary<int, int> symbol2Data = null;
			int pay = 0;

			int symbolIDReel1 = symbolIDsInPayline[0];
			int symbolIDReel2 = symbolIDsInPayline[1];
			int symbolIDReel3 = symbolIDsInPayline[2];

			if (pay_data.ContainsKey(iSetID))
			{
				reelSetsData = pay_data[iSetID];
			}

			if (reelSetsData != null && reelSetsData.ContainsKey(symbolIDReel1))
			{
				symbol1Data = reelSetsData[symbolIDReel1];
			}

			if (symbol1Data != null && symbol1Data.ContainsKey(symbolIDReel2))
			{
				symbol2Data = symbol1Data[symbolIDReel2];
			}

			if (symbol2Data != null && symbol2Data.ContainsKey(symbolIDReel3))
			{
				pay = symbol2Data[symbolIDReel3];
			}

			return pay;
		}

		/// <summary>
		/// Maps the stops of the first three reels to symbol IDs and looks up their pay. For set 0,
		/// reels 4 and 5 are not consulted, and since no set 0 pays are written, the result there
		/// is always 0.
		/// </summary>
		public override int GetPayForReelStops(int iSetID, int[] reelStops)
		{
			int symbolIDReel1 = iReelProbs[iSetID][0][reelStops[0]];
			int symbolIDReel2 = iReelProbs[iSetID][1][reelStops[1]];
			int symbolIDReel3 = iReelProbs[iSetID][2][reelStops[2]];

			int[] arrSymbolIDsInPayline = {symbolIDReel1, symbolIDReel2, symbolIDReel3};

			return GetPayForSymbolIDs(iSetID, arrSymbolIDsInPayline);
		}
	}
}
