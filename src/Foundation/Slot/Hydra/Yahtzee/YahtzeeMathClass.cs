namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The Yahtzee game's math: the "Main" reel strips and symbol pays, and the features' draws
	/// from the math data: a die roll ("DieRoll" weights, faces 1 to 6), whether a win with a wild
	/// rolls the wild multiplier ("WildMultiplier", 1 = yes) and whether its two dice are
	/// multiplied or added ("AddOrMultiply", 1 = multiply). Prizes are in bets per line: the dice
	/// pads' prizes by number of matching dice ("RollPrizes", index = count) and the Yahtzee prizes
	/// by YahtzeeKeys ("YahtzeePrizes", index = key). "FeatureBet" is the bets per line added to
	/// every spin, "ChanceMultipliers" the Chance feature's multiplier per face.
	/// </summary>
	public class YahtzeeMathClass : HydraPhantomMathModel
	{
		/// <summary>
		/// The Yahtzee (five of a kind) prizes: the dice bonus's on the first roll
		/// (EDK_YAHTZEE4FREE_CODE_B), on a later roll (EDK_4OAK_2_5_STD_TIME), in its back-to-back
		/// round and in the free roll's back-to-back roll (EDK_4OAK_2_5_ND_TIME), and the free
		/// roll's own five of a kind (EDK_CACHE_2ND_CHANCE_OF_4OAK_2_5).
		/// </summary>
		public enum YahtzeeKeys
		{
			EDK_YAHTZEE4FREE_CODE_B = 0,
			EDK_4OAK_2_5_STD_TIME = 1,
			EDK_4OAK_2_5_ND_TIME = 2,
			EDK_CACHE_2ND_CHANCE_OF_4OAK_2_5 = 3,
		}

		private const string DIE_ROLL = "DieRoll";
		private const string WILD_MULTIPLIER = "WildMultiplier";
		private const string ADD_OR_MULTIPLY = "AddOrMultiply";
		private const string ROLL_PRIZES = "RollPrizes";
		private const string YAHTZEE_PRIZES = "YahtzeePrizes";
		private const string FEATURE_BET = "FeatureBet";
		private const string CHANCE_MULTIPLIERS = "ChanceMultipliers";

		public YahtzeeMathClass() : base()
		{
			sReelProbKeys.Add("Main");
			sWeightKeys.Add(DIE_ROLL);
			sWeightKeys.Add(WILD_MULTIPLIER);
			sWeightKeys.Add(ADD_OR_MULTIPLY);
			sValueKeys.Add(ROLL_PRIZES);
			sValueKeys.Add(YAHTZEE_PRIZES);
			sValueKeys.Add(FEATURE_BET);
			sValueKeys.Add(CHANCE_MULTIPLIERS);
		}

		/// <summary>
		/// A die's face, 1 to 6.
		/// </summary>
		public int GetRollOfDie()
		{
			return GetWeightTable(DIE_ROLL).GetRandomID();
		}

		/// <summary>
		/// True: the wild multiplier's dice are multiplied; false: added.
		/// </summary>
		public bool GetAddOrMultiply()
		{
			return GetWeightTable(ADD_OR_MULTIPLY).GetRandomID() == 1;
		}

		public bool ShouldWeDoMultiplierBonus()
		{
			return GetWeightTable(WILD_MULTIPLIER).GetRandomID() == 1;
		}

		/// <summary>
		/// The prize of iNumberOfMatchingDice alike, in bets per line.
		/// </summary>
		public long GetPrizeForRoll(int iNumberOfMatchingDice)
		{
			return GetArrayListValueAt(ROLL_PRIZES, iNumberOfMatchingDice);
		}

		/// <summary>
		/// A Yahtzee prize by YahtzeeKeys, in bets per line.
		/// </summary>
		public long GetYahtzeePrize(int iKey)
		{
			return GetArrayListValueAt(YAHTZEE_PRIZES, iKey);
		}

		public long GetFeatureBet()
		{
			return GetArrayListValueAt(FEATURE_BET, 0);
		}

		public int[] GetChanceMultipliers()
		{
			return GetArrayList(CHANCE_MULTIPLIERS).ToArray();
		}
	}
}
