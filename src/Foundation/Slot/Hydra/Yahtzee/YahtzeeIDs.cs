namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The bonus IDs the game queues its dice bonus steps and the wild multiplier under; they are
	/// the BONUS_* states of YahtzeeSlotGameEnums and the YahtzeeTask.YahtzeeIndexBonus values.
	/// </summary>
	public enum YahtzeeBonusIDs
	{
		YAHTZEE_BONUS_TRANS_OUT = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_TRANS_OUT,
		YAHTZEE_BONUS_B2B = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_BACK_TO_BACK,
		YAHTZEE_BONUS_CHANCE_DICE = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_CHANCE_FEATURE,
		YAHTZEE_BONUS_DICE_TALLY = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_TALLY,
		YAHTZEE_BONUS_WILD_MULTIPLIER = YahtzeeSlotGameEnums.BONUS_WILD_MULTIPLIER,
	}

	/// <summary>
	/// Layout IDs of the wild multiplier's dice: where they are thrown from and the first of the
	/// two spots they land on.
	/// </summary>
	public enum YahtzeeBonusCoords
	{
		WILD_MULT_FOLDER_POS_ONE = YahtzeeSlotGameEnums.COORDS_LandingDice1_WildFeature,
		WILD_MULT_DICE_START_POS = YahtzeeSlotGameEnums.COORDS_LandingDice_WildFeature_StartPos,
	}

	/// <summary>
	/// Symbol IDs the game tells winning lines apart by.
	/// </summary>
	public enum YahtzeeSymbolIDs
	{
		YAHTZEE_SYMBOL_ROLL = YahtzeeSlotGameEnums.SYMBOL_BASE_ROLL,
	}

	/// <summary>
	/// The game's bonus tasks.
	/// </summary>
	public class YahtzeeTask
	{
		/// <summary>
		/// The bonus ID of each step, as the InitBonus and UpdateBonus dispatch reads it: the dice
		/// bonus (LANDED_SYMBOLS to YAHTZEE_TALLY), 42 Yahtzee (FREE_BALL to FREE_BALL_BONUS), its
		/// back-to-back roll (BACK_TO_BACK_*) and the wild multiplier.
		/// </summary>
		public enum YahtzeeIndexBonus
		{
			LANDED_SYMBOLS = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_LANDED,
			TRANS_IN = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_TRANS_IN,
			CHANCEY_SHAKE = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_CUPSHAKE,
			YAHTZEE_TRANS_OUT = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_TRANS_OUT,
			DICE_ROLL = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_DICE_ROLL,
			BACK_TO_BACK = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_BACK_TO_BACK,
			YAHTZEE_CHANCE_FEATURE = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_CHANCE_FEATURE,
			YAHTZEE_TALLY = YahtzeeSlotGameEnums.BONUS_YAHTZEE_BONUS_TALLY,
			FREE_BALL = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_TRANSIN,
			FREE_BALL_TRANSOUT = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_TRANSOUT,
			DICE_MATCH = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_DICEMATCH,
			FREE_BALL_TALLY = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_TALLY,
			FREE_BALL_BONUS = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_TOTALTALLY,
			BACK_TO_BACK_INTRO = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_B2B_TRANSIN,
			BACK_TO_BACK_CALCULATE = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_B2B_CALCULATEDICE,
			BACK_TO_BACK_HIGHLIGHT = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_B2B_HIGHLIGHTDICE,
			BACK_TO_BACK_TALLY = YahtzeeSlotGameEnums.BONUS_42YAHTZEE_B2B_TALLY,
			WILD_MULTIPLIER = YahtzeeSlotGameEnums.BONUS_WILD_MULTIPLIER,
		}
	}
}
