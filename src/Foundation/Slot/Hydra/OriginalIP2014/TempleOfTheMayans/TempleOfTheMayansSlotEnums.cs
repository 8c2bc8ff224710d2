/*
 * Integer IDs shared across this game for reel sets, bonus and screen states, symbols, reels, key
 * locks, multipliers and layout coordinates.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans
{
	public class TempleOfTheMayansSlotEnums
	{
		/// <summary>
		/// Main to SkullReels run in the same order as the reel probability keys the math model
		/// registers. BOTH_MAIN_AND_OVERLAY is 6, past REEL_SET_COUNT, so it is never a real set
		/// index.
		/// </summary>
		public const int
			REEL_SET_MAIN = 0,
			REEL_SET_FREE = 1,
			REEL_SET_OVERLAY_KEYS = 2,
			REEL_SET_NO_REFLECTORS = 3,
			REEL_SET_SKULL_REELS = 4,
			REEL_SET_COUNT = 5,
			REEL_SET_BOTH_MAIN_AND_OVERLAY = REEL_SET_COUNT + 1;

		public const int
			BONUS_FS = 0,
			BONUS_FS_TRANSIN = 1,
			BONUS_FS_RETRIGGER = 2,
			BONUS_FS_TALLY = 3;

		public const int
			STATE_NONE = 0,
			STATE_TRANS_IN = 1,
			STATE_WAIT_FOR_INPUT = 2,
			STATE_INPUT_RECEIVED = 3,
			STATE_TRANS_OFF = 4;

		/// <summary>
		/// Heart to diamond (6 to 9) are the only symbols the reel can make wild, with
		/// SYMBOL_REFLECTOR as the exclusive upper bound. SYMBOL_KEY is the symbol locked in place
		/// on the overlay reels.
		/// </summary>
		public const int
			SYMBOL_FEMALE = 0,
			SYMBOL_GOD = 1,
			SYMBOL_TEMPLE = 2,
			SYMBOL_SERPENT = 3,
			SYMBOL_MASK = 4,
			SYMBOL_KNIFE = 5,
			SYMBOL_HEART = 6,
			SYMBOL_SPADE = 7,
			SYMBOL_CLUB = 8,
			SYMBOL_DIAMOND = 9,
			SYMBOL_REFLECTOR = 10,
			SYMBOL_DOOMSDAY = 11,
			SYMBOL_BLANK = 12,
			SYMBOL_KEY = 13,
			SYMBOL_COUNT = 14;

		/// <summary>
		/// The suit reels are 1 to 4, matching the wild-list index each suit symbol uses: heart,
		/// symbol 6, maps to 1. REEL_COUNT sizes the math model's per-reel arrays.
		/// REEL_SET_ROW_COUNT is the number of visible rows.
		/// </summary>
		public const int
			REEL_BONUS = 0,
			REEL_HEART = 1,
			REEL_SPADE = 2,
			REEL_CLUB = 3,
			REEL_DIAMOND = 4,
			REEL_COUNT = 5,

			REEL_SET_ROW_COUNT = 3;

		public const int
			KEYLOCK_NONE = 0,
			KEYLOCK_ONE = 1,
			KEYLOCK_TWO = 2,
			KEYLOCK_THREE = 3;

		public const int
			REEL_MULT_NONE = 0,
			REEL_MULT_3X = 1,
			REEL_MULT_5X = 2,
			REEL_MULT_7X = 3,
			REEL_MULT_9X = 4,
			REEL_MULT_COUNT = 5;

		/// <summary>
		/// Layout indexes run 0 to 49, and COORDS_COUNT is one past the last.
		/// </summary>
		public const int
			COORDS_ReelPlate = 0,
			COORDS_SpinButton = 1,
			COORDS_BSMessageBarFontRect = 2,
			COORDS_BSDash = 3,
			COORDS_HelpButton = 4,
			COORDS_MessageBarFontRect = 5,
			COORDS_TotalBetFontRect = 6,
			COORDS_BankrollFontRect = 7,
			COORDS_WinMeterFontRect = 8,
			COORDS_SpadesWildOverlay = 9,
			COORDS_HeartWildOverlay = 10,
			COORDS_ClubsWildOverlay = 11,
			COORDS_DiamondWildOverlay = 12,
			COORDS_SunMeterWildOverlay = 13,
			COORDS_Reel1 = 14,
			COORDS_Reel2 = 15,
			COORDS_Reel3 = 16,
			COORDS_Reel4 = 17,
			COORDS_Reel5 = 18,
			COORDS_SunMeterWild_01 = 19,
			COORDS_SunMeterWild_02 = 20,
			COORDS_SunMeterWild_03 = 21,
			COORDS_SunMeterWild_04 = 22,
			COORDS_FSMessageBarFontRect = 23,
			COORDS_FSDash = 24,
			COORDS_FSSpinStopButton = 25,
			COORDS_FSRemainingFontRect = 26,
			COORDS_HelpScreenDash = 27,
			COORDS_BackButton = 28,
			COORDS_ReturnToGameButton = 29,
			COORDS_NextButton = 30,
			COORDS_FSWinMeterFontRect = 31,
			COORDS_SymbolSize = 32,
			COORDS_Multiplier_01 = 33,
			COORDS_Multiplier_02 = 34,
			COORDS_Multiplier_03 = 35,
			COORDS_Multiplier_04 = 36,
			COORDS_TopReels = 37,
			COORDS_BottomReels = 38,
			COORDS_ReelDivider_01 = 39,
			COORDS_ReelDivider_02 = 40,
			COORDS_ReelDivider_03 = 41,
			COORDS_ReelDivider_04 = 42,
			COORDS_ReelDivider_05 = 43,
			COORDS_ReelDivider_06 = 44,
			COORDS_TallyScreen = 45,
			COORDS_TallyFontRect = 46,
            COORDS_ChangeBetWarning = 47,
            COORDS_ChangeBetWarningButton01 = 48,
            COORDS_ChangeBetWarningButton02 = 49,

            COORDS_COUNT = 50;
    }
}
