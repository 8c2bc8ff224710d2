/*
 * Decides at the start of each spin whether to add randomly placed wilds, and where, and fixes the
 * main reel set's stops so the reels land where that decision assumed. On SPIN_STARTED,
 * InitWildInfo rolls the main stops once and checks them against per-reel bonus stop lists. It
 * then either leaves the wild list empty or rolls a base-4 code whose five digits give the wild
 * count per reel. GetNextReelStop later returns the cached stops for the main set. InitMathVars
 * must run before a spin, because the spin handler reads the bonus lists it fills.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
	public class BillieJeanMathModel : HydraPhantomMathModel
	{
		/// <summary>
		/// Weight table whose rolled ID is read as a five-digit base-4 number, one digit of wild
		/// count per reel.
		/// </summary>
		protected const string WILD_TABLE = "WildsBaseFourSelection";
		protected const string DO_BONUS = "DoWildBonus";
		protected const string FS = "FSCount";
		/// <summary>
		/// ID from the DO_BONUS table that triggers the wild feature in the base game.
		/// </summary>
		protected const int DO_IT = 1;
		/// <summary>
		/// Wild rows are stored one higher than their 0-2 index, so a reel's three possible wilds
		/// sit at rows 1, 2 and 3.
		/// </summary>
		protected const int VISIBLE_ROW_OFFSET = 1;

		protected string[] strBonusReelStops = { "Reel1BonusStops", "Reel2BonusStops", "Reel3BonusStops", "Reel4BonusStops", "Reel5BonusStops" };
		protected List<List<int>> iBonusReelStops;
		/// <summary>
		/// For each reel, its three candidate wild positions; they are reshuffled on each triggered
		/// spin so the first n entries give n distinct random rows.
		/// </summary>
		protected SlotSymbolPosition[][] sspPosibleWilds;
		protected List<SlotSymbolPosition> _sspWildList;
		protected int iWildsBaseFour;
		protected bool _bDoWildBonus;

		/// <summary>
		/// Main-set stops rolled at spin start; GetNextReelStop returns these so the landed result
		/// matches the bonus check.
		/// </summary>
		protected int[] iLandingReelStops = new int[5];
		/// <summary>
		/// Shared loop counters: the constructor, ShuffleWildPos and GetWildCount all overwrite
		/// them.
		/// </summary>
		protected int iReel;
		protected int iRow;

		/// <summary>
		/// When set, the wild feature runs even if the roll fails or a bonus symbol will land.
		/// </summary>
		public bool bCheatWildBonus;

		public BillieJeanMathModel():base()
		{
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free");

			sWeightKeys.Add(WILD_TABLE);
			sWeightKeys.Add(DO_BONUS);

			sFSKeys.Add(FS);
			sFSKeys.Add(FS);

			foreach (string s in strBonusReelStops)
			{
				sValueKeys.Add(s);
			}

			sspPosibleWilds = new SlotSymbolPosition[5][];
			for (iReel = 0; iReel < 5; iReel++)
			{
				sspPosibleWilds[iReel] = new SlotSymbolPosition[3];
				for (iRow = 0; iRow < 3; iRow++)
				{
					sspPosibleWilds[iReel][iRow] = new SlotSymbolPosition(iReel, iRow + VISIBLE_ROW_OFFSET);
				}
			}

			_sspWildList = new List<SlotSymbolPosition>();
		}
		public List<SlotSymbolPosition> sspWildList { get { return _sspWildList; } }
		public bool bDoWildBonus { get { return _bDoWildBonus; } }

		public override void InitMathVars()
		{
			base.InitMathVars();
			InitBonusReelStopLists();
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			if(iReelSetId == (int)BillieJeanSlotEnums.REEL_SET_MAIN )
			{
				return iLandingReelStops[iReel];
			}
			else
			{
				return base.GetNextReelStop(iReelSetId, iReel);
			}
		}

		protected override void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, InitWildInfo);
		}

		private void InitWildInfo(SlotEvent e)
		{
			_sspWildList.Clear();
			_bDoWildBonus = false;
			
			// Must come first: it fills iLandingReelStops, which BonusSymbolWillLand reads.
			StoreBaseGameReelStops();

			var bBonus = BonusSymbolWillLand();

			// && binds tighter than ||, so this reads: free spin, or (rolled DO_IT and no bonus
			// landing), or the cheat flag; in free spins the DO_BONUS table is not rolled at all.
			if ((e as SlotEventSpinStarted).bFreeSpin || (GetWeightTable(DO_BONUS).GetRandomID() == DO_IT) && !bBonus || bCheatWildBonus)
			{
                _bDoWildBonus = true;

                iWildsBaseFour = GetWeightTable(WILD_TABLE).GetRandomID();

                List<int> iAvailableReel = new List<int>() { 0, 1, 2, 3, 4 };

                int iAvailableReelCount = 5;

                ShuffleWildPos();

                int iWildCount = GetWildCount(iWildsBaseFour);

				var iCurrentReelIndex = UnityEngine.Random.Range(0, 5);

				int iLastReel = iAvailableReel[iCurrentReelIndex];

                int iCurrentReel;

                int iCurrentModifier;

                do
				{
					iAvailableReelCount = iAvailableReel.Count;
					// Steps 1 to count-1 places forward, wrapping around, so while more than one
					// reel is left the same reel is not picked twice in a row.
					iCurrentReel = iAvailableReel[iCurrentReelIndex = (iCurrentReelIndex + UnityEngine.Random.Range(1, iAvailableReelCount)) % iAvailableReelCount];

					// Base-4 digit for this reel; for example, code 9 = 2*4+1 gives 1 wild on reel
					// 0 and 2 wilds on reel 1.
					iCurrentModifier = iWildsBaseFour / (int)UnityEngine.Mathf.Pow(4, iCurrentReel) % 4;

					if (iCurrentModifier > 0)
					{
						// A digit d takes the shuffled entry d-1; subtracting 4^reel below lowers
						// the digit, so the next visit takes the entry before it.
						_sspWildList.Add(sspPosibleWilds[iCurrentReel][iCurrentModifier - 1].Clone());

						iCurrentModifier--;
						iWildsBaseFour -= (int)UnityEngine.Mathf.Pow(4, iCurrentReel);

						iLastReel = iCurrentReel;
						iWildCount--;
					}
					else
					{
						// The reel has no wilds left: drop it, then point the index back at the
						// last reel that got a wild so the next step moves away from it.
						iCurrentReel = iLastReel;
						iAvailableReel.RemoveAt(iCurrentReelIndex);

						for (int i = 0; i < iAvailableReel.Count; i++)
						{
							if (iAvailableReel[i] == iCurrentReel)
							{
								iCurrentReelIndex = i;
							}
						}
					}
				} while (iWildCount > 0 );

				int i2;
				int iWildCombination = _sspWildList.Count;
				int i3;

				// Reorders the wild list until none of its first four entries shares a reel with
				// the entry before it.
				while ((i2 = ConsecutiveWildPostition(_sspWildList)) != -1)
				{
					i3 = _sspWildList[i2].reel;

					for (iCurrentReel = 0; iCurrentReel < iWildCombination; iCurrentReel++)
					{
						// Walks the list from an offset equal to the reel number, swapping entry
						// i2 with each entry whose reel differs from the one now at i2.
						int i4 = (iCurrentReel + i3) % iWildCombination;

						if (_sspWildList[i2].reel != _sspWildList[i4].reel)
						{
							SlotSymbolPosition t1 = _sspWildList[i2];

							_sspWildList[i2] = _sspWildList[i4];

							_sspWildList[i4] = t1;
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns the first index from 1 to 3 whose reel equals the previous entry's reel, or -1
		/// if there is none.
		/// </summary>
		private int ConsecutiveWildPostition(List<SlotSymbolPosition> _sspWildList)
		{
			for (int i = 1; i < 4; i++)
			{
				if (_sspWildList[i - 1].reel == _sspWildList[i].reel)
				{
					return i;
				}
			}

			return -1;
		}

		/// <summary>
		/// Fisher-Yates shuffle of each reel's three positions; the clones keep each slot as its
		/// own object.
		/// </summary>
		protected void ShuffleWildPos()
		{
			for (iReel = 0; iReel < 5; iReel++)
			{
				for (iRow = 2; iRow > 0; iRow--)
				{
					int iRow2;

					SlotSymbolPosition t1 = sspPosibleWilds[iReel][iRow2 = UnityEngine.Random.Range(0, iRow + 1)].Clone();

					sspPosibleWilds[iReel][iRow2] = sspPosibleWilds[iReel][iRow].Clone();

					sspPosibleWilds[iReel][iRow] = t1;
				}
			}
		}

		/// <summary>
		/// Sums the five base-4 digits of the iWildsBaseFour field; for example, 9 gives 1 + 2 = 3.
		/// </summary>
		protected int GetWildCount(int iBaseFour)
		{
			int iWildCount = 0;

			for (iReel = 0; iReel < 5; iReel++)
			{
				iWildCount += (iWildsBaseFour / (int)UnityEngine.Mathf.Pow(4, iReel)) % 4;
			}

			return iWildCount;
		}

		/// <summary>
		/// True if any reel's landing stop appears in that reel's bonus stop list;
		/// InitBonusReelStopLists and StoreBaseGameReelStops must have run first.
		/// </summary>
		protected bool BonusSymbolWillLand()
		{
			int iBonusReel = 0;

			bool bBonus = false;

			foreach (int iStop in iLandingReelStops)
			{
				bBonus = bBonus || iBonusReelStops[iBonusReel].Contains(iStop);
				iBonusReel++;
			}

			return bBonus;
		}

		/// <summary>
		/// Copies each reel's bonus-stop value table into a list; the local iReel here indexes
		/// table entries and hides the field.
		/// </summary>
		protected void InitBonusReelStopLists()
		{
			int iBonusReel = 0;
			int iReel = 0;

			iBonusReelStops = new List<List<int>>(5);

			for (iBonusReel = 0; iBonusReel < 5; iBonusReel++)
			{
				iBonusReelStops.Add(new List<int>());

				for (iReel = 0; iReel < GetArrayList(strBonusReelStops[iBonusReel]).ToArray().Length; iReel++)
				{
					iBonusReelStops[iBonusReel].Add(GetArrayListValueAt(strBonusReelStops[iBonusReel], iReel));
				}
			}
		}

		protected void StoreBaseGameReelStops()
		{
			int iReel = 0;

			// Calls base explicitly, because the override would return the cached stops instead of
			// rolling new ones.
			for (iReel = 0; iReel < iReelProbs[(int)BillieJeanSlotEnums.REEL_SET_MAIN].Length; iReel++)
			{
				iLandingReelStops[iReel] = base.GetNextReelStop((int)BillieJeanSlotEnums.REEL_SET_MAIN, iReel);
			}
		}

		public override void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, InitWildInfo);
		}
	}
}
