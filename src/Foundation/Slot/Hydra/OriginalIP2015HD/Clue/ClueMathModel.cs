/*
 * Rolls the hidden outcomes for the Clue slot's features before each spin and holds them for
 * callers. SetHydraClumpSymbols drives it. In the base game it draws how many random wilds to
 * place and builds the whole pick'em prize sequence. On every spin it draws the room-wheel
 * multiplier, then defers to the base class. Results stay in fields until read through
 * GetListOfRandomWilds, GetBonusPickemPrizeList and GetRoomWheelBonusMultiplier, so reads reflect
 * the latest roll, and public CHEAT_ fields replace a roll when set above -1.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue
{
	public class ClueMathModel : HydraPhantomMathModel
	{
		// For declaring weight tables in order to call GetWeightTable()
		// For each: create one, add a Reel_Prob_Key in loadProbKeys(), add a Weight_Key to the save in loadWeightKeys()
		/////////////////////////
		private const string BG_RANDOM_WILDS_TABLE				= "BG_Random_Wilds";
		private const string FS_ROOM_WHEEL_TABLE				= "FS_Room_Wheel";
		private const string PICKEM_SCENARIO_TABLE				= "Pick_Scenario";
		private const string PICKEM_BONUS_SPINS_TABLE			= "Pick_Bonus_Spin_Weights";
		
		// For declaring value lists in order to call GetValue() and GetArrayListValueAt()
		// For each: create one, add a Value_Key to the save in LoadValueKeys()
		/////////////////////////
		private const string BONUS_PICK_QUANTITIES			= "Pick_Field_Quantities";
		
		// Acquired Data Members
		/////////////////////////
		private int numRandomWilds	= 0;
		private int iPickemScenario	= 0;
		private int iWheelMultiplier = 0;
		private List<SlotSymbolPosition> list_RandomWildPositions = new List<SlotSymbolPosition>();
		
		private PhantomPickemPrizeList ppplBonusResult = new PhantomPickemPrizeList();
		
		/// <summary>
		/// Twenty equally weighted board position IDs (reel*ROWS_COUNT + row-1), refilled for each
		/// GetListOfRandomWilds call and emptied as positions are drawn so no position repeats
		/// within one call.
		/// </summary>
		private PhantomWeightTable randomPositions		= new PhantomWeightTable();
		/// <summary>
		/// Suspect, weapon and room card pools with weight 1 per prize ID; drawing removes an ID,
		/// so cards within one prize list are distinct until ResetCardTables refills them.
		/// </summary>
		private PhantomWeightTable randomSuspects		= new PhantomWeightTable();
		private PhantomWeightTable randomWeapons		= new PhantomWeightTable();
		private PhantomWeightTable randomRooms			= new PhantomWeightTable();
		
		/// <summary>
		/// Test overrides: any value above -1 replaces the matching random draw, and -1 leaves it
		/// random.
		/// </summary>
		public int CHEAT_numRandomWilds                 = -1;
		public int CHEAT_iPrizeToWin                    = -1;
		public int CHEAT_iWheelMultiplier               = -1;
		public int CHEAT_numFreeSpins                   = -1;


		/////////////////////////
		public ClueMathModel()
		{
			// Reel probability keys, listed in the same order as the REEL_SET_ constants in
			// ClueSlotEnums.
			sReelProbKeys.Add("Main");
			sReelProbKeys.Add("Free_Suspect");
			sReelProbKeys.Add("Free_Weapon");
			sReelProbKeys.Add("Free_Room");
			sReelProbKeys.Add("Free_Weapon_Overlay");
			
			sWeightKeys.Add(BG_RANDOM_WILDS_TABLE);
			sWeightKeys.Add(FS_ROOM_WHEEL_TABLE);
			sWeightKeys.Add(PICKEM_SCENARIO_TABLE);
			sWeightKeys.Add(PICKEM_BONUS_SPINS_TABLE);
			
			sValueKeys.Add(BONUS_PICK_QUANTITIES);
			
			ResetCardTables();
		}

		protected void ResetCardTables()
		{
			int i = 0;
			for (i = 0; i < 6; i++)
			{
				// Removing before adding resets each card to weight 1 whether or not an earlier
				// draw took it out.
				randomSuspects.Remove(ClueSlotEnums.PRIZE_GREEN + i);
				randomSuspects.Add(ClueSlotEnums.PRIZE_GREEN + i,1);
				
				randomWeapons.Remove(ClueSlotEnums.PRIZE_WRENCH + i);
				randomWeapons.Add(ClueSlotEnums.PRIZE_WRENCH + i,1);
			}
			
			// Nine rooms against six suspects and six weapons, matching PRIZE_BALLROOM through
			// PRIZE_STUDY.
			for (i = 0; i < 9; i++)
			{
				randomRooms.Remove(ClueSlotEnums.PRIZE_BALLROOM + i);
				randomRooms.Add(ClueSlotEnums.PRIZE_BALLROOM + i,1);
			}
		}
		
		protected void ResetRandomPositionTable()
		{
			for (int i = 0; i < 20; i++)
			{
				randomPositions.Remove(i);
				randomPositions.Add(i,1);
			}
		}
		
		//-------------------------------//
		// Data Sets
		//-------------------------------//
		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			// Random wilds and the pick list are only rerolled outside free spins, so during free
			// spins the values from the last base spin stay in place.
			if (!bDoingFreeSpins)
			{
				SetUpRandomWilds();
				SetUpPickemPrizeList();
			}
			
			RollRoomWheelMultiplier();
			
			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}

		//-------------------------------//
		// Weight Getters
		//-------------------------------//
		protected void RollRoomWheelMultiplier()
		{
            iWheelMultiplier = CHEAT_iWheelMultiplier > -1 ? CHEAT_iWheelMultiplier : GetWeightTable 
                (FS_ROOM_WHEEL_TABLE).GetRandomID();
		}
		
		protected void SetUpRandomWilds()
		{
            numRandomWilds = CHEAT_numRandomWilds > -1? CHEAT_numRandomWilds : GetWeightTable(BG_RANDOM_WILDS_TABLE).GetRandomID();
		}
		
		protected void SetUpPickemPrizeList()
		{
			PhantomPickemPrizeList ppplModelToShuffle = new PhantomPickemPrizeList();
			
			// Both the result and the card pools are reset first, so no prize from the previous
			// roll carries over.
			ppplBonusResult.Clear();
						
			ResetCardTables();
			
			// The scenario ID packs up to five forced opening picks as decimal digits, unpacked by
			// GetFirstPicksForScenario.
			iPickemScenario = GetWeightTable(PICKEM_SCENARIO_TABLE).GetRandomID();
			
			int[] iaFirstPicks = GetFirstPicksForScenario(iPickemScenario);
			
			int i;
			for (i = 0; i < iaFirstPicks.Length; i++)
			{
				// A digit of 0 means no pick; digit d adds free-spin prize d-1, so 3 becomes
				// PRIZE_3_FREE_SPINS.
				if (iaFirstPicks[i] > 0)
					ppplBonusResult.AddPrize(0,iaFirstPicks[i]-1);
			}
			
			ppplBonusResult.Shuffle();
			
			// Quantities are indexed by GetPrizeForType's type: 0 free spins, 1 suspects, 2
			// weapons, 3 rooms.
			int[] iaQuantities = GetArrayList(BONUS_PICK_QUANTITIES).ToArray();
			for (i = 0; i < iaQuantities.Length; i++)
			{
				for (int j = 0; j < iaQuantities[i]; j++)
				{
					ppplModelToShuffle.AddPrize(0,GetPrizeForType(i));
				}
			}
			
			ppplModelToShuffle.Shuffle();
			
			// With a cheated spin count the shuffled pool is rebuilt as spin prizes followed by
			// one card.
			if (CHEAT_numFreeSpins > -1)
			{
				SetUpCheatedPicks(ppplModelToShuffle);
			}
			
			// Spin prizes move from the pool into the result until the next prize is a card; the
			// loop stops only on a card, so the pool needs at least one.
			while (ppplModelToShuffle.CheckNext().iPrizeType <= ClueSlotEnums.PRIZE_3_FREE_SPINS)
			{
				ppplBonusResult.Add(ppplModelToShuffle.GetNext().Clone());
			}
			
			// One card closes the list: the cheated prize if set, otherwise the first card left in
			// the pool.
			if (CHEAT_iPrizeToWin > -1)
			{
				ppplBonusResult.AddPrize(0,CHEAT_iPrizeToWin);
			}
			else
			{
				ppplBonusResult.Add(ppplModelToShuffle.GetNext().Clone());
			}
		}
		
		/// <summary>
		/// Splits iScenario into five decimal digits, most significant first: 30120 gives
		/// 3,0,1,2,0. A value above 99999 leaves more than one digit in the first slot, e.g. 123456
		/// gives 12,3,4,5,6.
		/// </summary>
		protected int[] GetFirstPicksForScenario(int iScenario)
		{
			int[] iaScenarios = new int[5];
			
			int i;
			int iDiv = 10000;
			int iScenarioBreakdown = iScenario;
			
			for (i = 0; i < 5; i++)
			{
				iaScenarios[i] = iScenarioBreakdown/iDiv;
				iScenarioBreakdown %= iDiv;
				iDiv /= 10;
			}
			
			return iaScenarios;
		}
		
		protected int GetPrizeForType(int iType)
		{
			switch (iType)
			{
				case 0:
					// Spin-table IDs are one higher than prize codes: ID 3 gives 2,
					// PRIZE_3_FREE_SPINS.
					return GetWeightTable(PICKEM_BONUS_SPINS_TABLE).GetRandomID()-1;
				case 1:
				{
					// Suspects, weapons and rooms are drawn without replacement; any other type
					// yields -1.
					int temp = randomSuspects.GetRandomID();
					randomSuspects.Remove(temp);
					return temp;
				}
				case 2:
				{
					int temp = randomWeapons.GetRandomID();
					randomWeapons.Remove(temp);
					return temp;
				}
				case 3:
				{
					int temp = randomRooms.GetRandomID();
					randomRooms.Remove(temp);
					return temp;
				}
				default:
					return -1;
			}
		}
		
		protected void SetUpCheatedPicks(PhantomPickemPrizeList listIn)
		{
			// Spins to place through pick prizes: CHEAT_numFreeSpins 12 gives 7. The check keeps
			// it within what the configured number of spin prizes could award at 3 spins each;
			// otherwise the pool is left as it was.
			int iPicksSeperator = CHEAT_numFreeSpins - 5;
			
			if (iPicksSeperator >= 0 && iPicksSeperator <= GetArrayListValueAt(BONUS_PICK_QUANTITIES,0)*3)
			{
				listIn.Clear();
				
				int i;
				int[] aPicks = new int[ClueSlotEnums.PRIZE_3_FREE_SPINS+1];
				for (i = ClueSlotEnums.PRIZE_3_FREE_SPINS; i >= ClueSlotEnums.PRIZE_1_FREE_SPIN; i--)
				{
					// Greedy split from 3-spin prizes down: 7 gives two 3s (6, leaving 1), no 2s,
					// then one 1.
					aPicks[i] = iPicksSeperator/(i+1);
					iPicksSeperator -= aPicks[i]*(i+1);
					for (int j = 0; j < aPicks[i]; j++)
					{
						listIn.AddPrize(0,i);
					}
				}
				
				listIn.Shuffle();
				// Random.Range with int bounds excludes the upper one, so the closing card is a
				// suspect, weapon or room (type 1 to 3).
				listIn.AddPrize(0,
				                GetPrizeForType(UnityEngine.Random.Range(1,
				                                                         4)));
			}
		}
		
		//-------------------------------//
		// Misc
		//-------------------------------//
		protected int SymbolPositionToID(SlotSymbolPosition ssp)
		{
			// Rows are 1-based and reels 0-based: reel 2 row 3 maps to 2*4+3-1 = 10, and
			// IDToSymbolPosition inverts it (10/4 = 2, 10%4+1 = 3).
			return ssp.reel*ClueSlotEnums.ROWS_COUNT + ssp.row-1;
		}
		
		protected SlotSymbolPosition IDToSymbolPosition(int iD)
		{
			return new SlotSymbolPosition(iD / ClueSlotEnums.ROWS_COUNT,
			                              iD % ClueSlotEnums.ROWS_COUNT + 1);
		}
		
		//-------------------------------//
		// Outside Access
		//-------------------------------//
		public List<SlotSymbolPosition> GetListOfRandomWilds(SlotSymbolPosition ssp)
		{
			// The given position is always first and is removed from the table, then
			// numRandomWilds-1 further distinct positions are drawn; a count of 0 or 1 returns
			// only that one.
			ResetRandomPositionTable();
			
			list_RandomWildPositions = new List<SlotSymbolPosition>();
			list_RandomWildPositions.Add(ssp);
			
			randomPositions.Remove(SymbolPositionToID(ssp));
			
			for (int j = 1; j < numRandomWilds; j++)
			{
				int temp = randomPositions.GetRandomID();
				
				SlotSymbolPosition sspMod = IDToSymbolPosition(temp);
				
				list_RandomWildPositions.Add(sspMod);
				randomPositions.Remove(temp);
			}
			
			return list_RandomWildPositions;
		}
		
		public PhantomPickemPrizeList GetBonusPickemPrizeList()
		{
			// Returns a Clone of the stored list rather than the field itself.
			return ppplBonusResult.Clone();
		}
		
		public int GetRoomWheelBonusMultiplier()
		{
			return iWheelMultiplier;
		}
	}
}
