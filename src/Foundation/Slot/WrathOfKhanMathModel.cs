/*
 * Fills the working strips iReelProbs from the source strips iReelProbsCopy for three reel sets.
 * The free set (index 1) also tracks multi-cell ship symbols that leave debris. The constructor
 * maps each ship id from 16 to 31 to the cell offsets it covers. SetShipExploded records a ship by
 * reel and strip index. On the next SetReelProbs, new virtual stops are drawn and
 * UpdateDesbrisLocations turns each recorded ship into debris cells. During free spins the free
 * strips are then rewritten, rotated by those stops. Debris cells become 19, and other ship ids
 * become 5 or 6. ResetShipExplodedList forgets all ships and restores unrotated strips.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot
{
	namespace Hydra.OriginalIP2015HD.WrathOfKhan
	{
		public class WrathOfKhanMathModel : HydraPhantomMathModel
		{
			public WrathOfKhanMathModel()
			{
				this.sReelProbKeys.Add("Main");
				this.sReelProbKeys.Add("Free");
				this.sReelProbKeys.Add("Warp");
				// SetShipExploded and UpdateDesbrisLocations index this dictionary directly, so
				// only these ids can be looked up without a KeyNotFoundException.
				this.dShapeArray.Add(16, new List<int[]>());
				this.dShapeArray.Add(17, new List<int[]>());
				this.dShapeArray.Add(18, new List<int[]>());
				this.dShapeArray.Add(19, new List<int[]>());
				this.dShapeArray.Add(20, new List<int[]>());
				this.dShapeArray.Add(21, new List<int[]>());
				this.dShapeArray.Add(22, new List<int[]>());
				this.dShapeArray.Add(23, new List<int[]>());
				this.dShapeArray.Add(24, new List<int[]>());
				this.dShapeArray.Add(25, new List<int[]>());
				this.dShapeArray.Add(26, new List<int[]>());
				this.dShapeArray.Add(27, new List<int[]>());
				this.dShapeArray.Add(28, new List<int[]>());
				this.dShapeArray.Add(29, new List<int[]>());
				this.dShapeArray.Add(30, new List<int[]>());
				this.dShapeArray.Add(31, new List<int[]>());
				// Each entry is {reel offset, row offset} from the ship's own cell, and new int[2]
				// is {0, 0}, the cell itself. A shape is the union of every Add for its key; for
				// example, 16 ends as {0,0},{0,1},{0,2},{1,1},{1,2},{2,2}.
				this.dShapeArray[16].Add(new int[2]);
				this.dShapeArray[16].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[16].Add(new int[]
				{
					0,
					2
				});
				this.dShapeArray[17].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[17].Add(new int[2]);
				this.dShapeArray[17].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[24].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[24].Add(new int[2]);
				this.dShapeArray[24].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[25].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[26].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[16].Add(new int[]
				{
					1,
					1
				});
				this.dShapeArray[16].Add(new int[]
				{
					1,
					2
				});
				this.dShapeArray[17].Add(new int[]
				{
					1,
					1
				});
				this.dShapeArray[24].Add(new int[]
				{
					1,
					0
				});
				this.dShapeArray[25].Add(new int[2]);
				this.dShapeArray[26].Add(new int[2]);
				this.dShapeArray[18].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[18].Add(new int[2]);
				this.dShapeArray[19].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[19].Add(new int[]
				{
					-1,
					1
				});
				this.dShapeArray[20].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[27].Add(new int[]
				{
					-1,
					-1
				});
				this.dShapeArray[16].Add(new int[]
				{
					2,
					2
				});
				this.dShapeArray[25].Add(new int[]
				{
					1,
					-1
				});
				this.dShapeArray[25].Add(new int[]
				{
					1,
					0
				});
				this.dShapeArray[18].Add(new int[]
				{
					1,
					0
				});
				this.dShapeArray[18].Add(new int[]
				{
					1,
					1
				});
				this.dShapeArray[19].Add(new int[2]);
				this.dShapeArray[19].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[20].Add(new int[2]);
				this.dShapeArray[27].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[27].Add(new int[2]);
				this.dShapeArray[27].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[28].Add(new int[]
				{
					-1,
					-1
				});
				this.dShapeArray[29].Add(new int[]
				{
					-1,
					-1
				});
				this.dShapeArray[29].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[29].Add(new int[]
				{
					-1,
					1
				});
				this.dShapeArray[21].Add(new int[]
				{
					-1,
					-1
				});
				this.dShapeArray[21].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[21].Add(new int[]
				{
					-1,
					1
				});
				this.dShapeArray[22].Add(new int[]
				{
					-2,
					1
				});
				this.dShapeArray[22].Add(new int[]
				{
					-2,
					2
				});
				this.dShapeArray[23].Add(new int[]
				{
					-2,
					3
				});
				this.dShapeArray[30].Add(new int[]
				{
					-2,
					0
				});
				this.dShapeArray[31].Add(new int[]
				{
					-2,
					-1
				});
				this.dShapeArray[20].Add(new int[]
				{
					1,
					0
				});
				this.dShapeArray[27].Add(new int[]
				{
					1,
					-1
				});
				this.dShapeArray[28].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[28].Add(new int[2]);
				this.dShapeArray[28].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[29].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[29].Add(new int[2]);
				this.dShapeArray[29].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[21].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[21].Add(new int[2]);
				this.dShapeArray[21].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[22].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[22].Add(new int[]
				{
					-1,
					1
				});
				this.dShapeArray[22].Add(new int[]
				{
					-1,
					2
				});
				this.dShapeArray[22].Add(new int[]
				{
					-1,
					3
				});
				this.dShapeArray[23].Add(new int[]
				{
					-1,
					3
				});
				this.dShapeArray[30].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[31].Add(new int[]
				{
					-1,
					-1
				});
				this.dShapeArray[31].Add(new int[]
				{
					-1,
					0
				});
				this.dShapeArray[28].Add(new int[]
				{
					1,
					1
				});
				this.dShapeArray[29].Add(new int[]
				{
					1,
					-1
				});
				this.dShapeArray[29].Add(new int[]
				{
					1,
					0
				});
				this.dShapeArray[29].Add(new int[]
				{
					1,
					1
				});
				this.dShapeArray[22].Add(new int[2]);
				this.dShapeArray[22].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[22].Add(new int[]
				{
					0,
					2
				});
				this.dShapeArray[23].Add(new int[2]);
				this.dShapeArray[23].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[23].Add(new int[]
				{
					0,
					2
				});
				this.dShapeArray[23].Add(new int[]
				{
					0,
					3
				});
				this.dShapeArray[30].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[30].Add(new int[2]);
				this.dShapeArray[30].Add(new int[]
				{
					0,
					1
				});
				this.dShapeArray[31].Add(new int[]
				{
					0,
					-1
				});
				this.dShapeArray[31].Add(new int[2]);
				this.dShapeArray[31].Add(new int[]
				{
					0,
					1
				});
				// Both lists hold {reel, strip index} pairs into the free set's source strips.
				this.lDebrisLocation = new List<int[]>();
				this.lShipLocation = new List<int[]>();
			}

			/// <summary>
			/// Copies the free set unrotated, showing ids 16–23 as 5 and 24–31 as 6. Clearing both
			/// lists means the next SetReelProbs places no debris.
			/// </summary>
			public void ResetShipExplodedList()
			{
				for (int i = 0; i < this.iReelProbsCopy[1].Length; i++)
				{
					for (int j = 0; j < this.iReelProbsCopy[1][i].Length; j++)
					{
						int num = this.iReelProbsCopy[1][i][j];
						if (16 <= num && num <= 23)
						{
							num = 5;
						}
						else if (24 <= num && num <= 31)
						{
							num = 6;
						}
						this.iReelProbs[1][i][j] = num;
					}
				}
				this.lDebrisLocation.Clear();
				this.lShipLocation.Clear();
			}

			/// <summary>
			/// Returns the dictionary's own shape list for the ship at visible offset iOffset.
			/// Example: stop 38, offset 3 and length 40 give strip index 41 % 40 = 1. The source
			/// strip is read, so the original ship id is found even while it is displayed as 5 or
			/// 6.
			/// </summary>
			public List<int[]> SetShipExploded(int iReel, int iOffset)
			{
				int num = (iOffset + this.iVirtualReelStops[1][iReel]) % this.iReelProbsCopy[1][iReel].Length;
				List<int[]> result = this.dShapeArray[this.iReelProbsCopy[1][iReel][num]];
				this.lShipLocation.Add(new int[]
				{
					iReel,
					num
				});
				return result;
			}

			/// <summary>
			/// Rebuilds the debris list from every recorded ship, measured against the current
			/// virtual stops.
			/// </summary>
			public void UpdateDesbrisLocations()
			{
				this.lDebrisLocation.Clear();
				foreach (int[] array in this.lShipLocation)
				{
					List<int[]> list = this.dShapeArray[this.iReelProbsCopy[1][array[0]][array[1]]];
					foreach (int[] array2 in list)
					{
						int num = this.iReelProbsCopy[1][array[0] + array2[0]].Length;
						// The ship's visible row is its index minus its reel's stop. Adding the
						// row offset and the target reel's stop gives the target index, and adding
						// the length once keeps small negatives in range. Example: index 7, stop
						// 5, offset {1,-1}, target stop 30, length 40 gives (30+7-5-1+40)%40 = 31.
						this.lDebrisLocation.Add(new int[]
						{
							array[0] + array2[0],
							(this.iVirtualReelStops[1][array[0] + array2[0]] + array[1] - this.iVirtualReelStops[1][array[0]] + array2[1] + num) % num
						});
					}
				}
			}

			/// <summary>
			/// During free spins SetReelProbs writes the free strips already rotated by their stop,
			/// so position 0 shows the drawn stop.
			/// </summary>
			public override int GetNextReelStop(int iReelSetId, int iReel)
			{
				if (iReelSetId == 1)
				{
					return 0;
				}
				return this.iVirtualReelStops[iReelSetId][iReel];
			}

			protected void SetVirtualReelsStops()
			{
				for (int i = 0; i < 3; i++)
				{
					for (int j = 0; j < 5; j++)
					{
						// Unity's integer Random.Range excludes its upper bound, giving 0 to
						// length − 1.
						this.iVirtualReelStops[i][j] = UnityEngine.Random.Range(0, this.iReelProbs[i][j].Length);
					}
				}
			}

			/// <summary>
			/// Stops are drawn before debris is placed, so that debris and the rotation use the
			/// same stops.
			/// </summary>
			protected override void SetReelProbs(bool bDoingFreeSpins)
			{
				this.SetVirtualReelsStops();
				this.UpdateDesbrisLocations();
				for (int i = 0; i < this.iReelProbsCopy.Length; i++)
				{
					int j = 0;
					while (j < this.iReelProbsCopy[i].Length)
					{
						for (int k = 0; k < this.iReelProbsCopy[i][j].Length; k++)
						{
							if (i == 1 && bDoingFreeSpins)
							{
								// Working position k shows source position k plus stop, wrapped;
								// for example, stop 35, length 40 and k 7 give 2.
								int num = (k + this.iVirtualReelStops[i][j]) % this.iReelProbsCopy[i][j].Length;
								int num2 = this.iReelProbsCopy[i][j][num];
								// Matches the {reel, source index} form that
								// UpdateDesbrisLocations stores; 19 overrides any ship id there.
								if (this.lDebrisLocation.Exists((int[] x) => x[0] == j && x[1] == num))
								{
									num2 = 19;
								}
								else if (16 <= num2 && num2 <= 23)
								{
									num2 = 5;
								}
								else if (24 <= num2 && num2 <= 31)
								{
									num2 = 6;
								}
								this.iReelProbs[i][j][k] = num2;
							}
							else if (i != 1)
							{
								this.iReelProbs[i][j][k] = this.iReelProbsCopy[i][j][k];
							}
						}
						j++;
					}
				}
			}

			private const string STR_CONST_MAIN = "Main";

			private const string STR_CONST_FREE = "Free";

			private const string STR_CONST_ENGINE = "Warp";

			private const string STR_CONST_NUM_INITIAL_FREE_SPINS = "Free_Spins_Awarded";

			private const string STR_CONST_NUM_RETRIGGER_FREE_SPINS = "Free_Spins_Awarded";

			private Dictionary<int, List<int[]>> dShapeArray = new Dictionary<int, List<int[]>>();

			private List<int[]> lShipExploded;

			private List<int[]> lDebrisLocation;

			private List<int[]> lShipLocation;

			private const int REEL_SET_COUNT = 5;

			/// <summary>
			/// Virtual stops for sets 0 to 2, five reels each.
			/// </summary>
			private int[][] iVirtualReelStops = new int[][]
			{
				new int[5],
				new int[5],
				new int[5]
			};

			private const int REEL = 0;

			private const int STOP = 1;
		}
	}
}
