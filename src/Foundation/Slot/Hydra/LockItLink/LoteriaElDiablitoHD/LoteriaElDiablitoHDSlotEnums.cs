/*
 * Plain integer IDs shared by the game's classes: symbols, reel sets, bonus states and their
 * substates, plus indices for screen coordinates and animation layers. Nothing here is computed;
 * the class holds only constants.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
	public class LoteriaElDiablitoHDSlotEnums
	{
		public const int SYM_WILD_DEVIL = 0;

		public const int SYM_MAN_BOTTLE = 1;
		public const int SYM_MAN_TOWEL = 2;
		public const int SYM_SPIDER = 3;
		public const int SYM_SCORPION = 4;
		public const int SYM_SHRIMP = 5;
		public const int SYM_FLOWER_POT = 6;
		public const int SYM_ROSE = 7;
		public const int SYM_TREE = 8;
		public const int SYM_CACTUS = 9;

		public const int SYM_BONUS_HEART = 10;
		public const int SYM_BONUS_SKULL = 11;
		public const int SYM_BONUS_SKELETON = 12;

		/// <summary>
		/// Crown IDs must stay consecutive from 13: the math model maps weight results to 13
		/// through 17 and jackpot list entries to 14 through 17 by subtraction.
		/// </summary>
		public const int SYM_BONUS_CROWN = 13;
		public const int SYM_BONUS_CROWN_GRAND = 14;
		public const int SYM_BONUS_CROWN_MAJOR = 15;
		public const int SYM_BONUS_CROWN_MINOR = 16;
		public const int SYM_BONUS_CROWN_MINI = 17;

		/// <summary>
		/// Counts one past the last ID: base-game symbols 0 to 17, free-spin symbols 0 to 12 with
		/// no crowns.
		/// </summary>
		public const int SYM_BG_COUNT = 18;
		public const int SYM_FS_COUNT = 13;

		/// <summary>
		/// Reel set IDs follow the order of the math model's reel probability keys: Main, Free,
		/// LockItSelect, LockItFeature.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		/// <summary>
		/// The math model returns one shared stop for every reel of this set.
		/// </summary>
		public const int REEL_SET_LOCKIT_SELECTION = 2;
		public const int REEL_SET_LOCKIT = 3;
		public const int REEL_SET_COUNT = 4;
		/// <summary>
		/// 5 reels by 3 visible rows gives the 15 cells the lock-it pattern logic uses.
		/// </summary>
		public const int NUM_REELS = 5;
		public const int NUM_VISIBLE_ROWS = 3;

		/// <summary>
		/// Bonus state IDs; 4 is not assigned.
		/// </summary>
		public const int BONUS_CHOOSE = 0;
		public const int BONUS_FREESPIN = 1;
		public const int BONUS_RETRIGGER = 2;
		public const int BONUS_LOCKIT = 3;
		public const int BONUS_LOCKIT_TALLY = 5;
		public const int BONUS_LOCKIT_GUARANTEE_SPIN = 6;
		public const int BONUS_LOCKIT_LINKING = 7;
		public const int BONUS_LOCKIT_TRANSIN_FROM_GUARANTEE = 8;
		public const int BONUS_LOCKIT_GUARANTEE_UPDATE_CREDIT = 9;
		public const int BONUS_LOCKIT_DELAY = 10;

		/// <summary>
		/// Substate values restart at 0 in each group, so they are only distinct within one bonus
		/// state.
		/// </summary>
		public const int SUBSTATE_CHOOSE_COUNTUP = 0;
		public const int SUBSTATE_CHOOSE_TRANSIN = 1;
		public const int SUBSTATE_CHOOSE_WAIT_SELECTION = 2;
		public const int SUBSTATE_CHOOSE_TRANSOUT = 3;
		public const int SUBSTATE_CHOOSE_FINISHED = 4;

		public const int SUBSTATE_LOCKIT_INITIAL_CLUPMING = 0;
		public const int SUBSTATE_LOCKIT_UPDATE = 1;

		public const int SUBSTATE_GUARANTEE_SPINNING = 0;
		public const int SUBSTATE_GUARANTEE_WAITFORBOUNCE = 1;

		public const int SUBSTATE_TALLY_FULL_CROWN_PAY = 0;
		public const int SUBSTATE_TALLY_SMALL_TALLY_UPDATE = 1;
		public const int SUBSTATE_TALLY_WAIT_TO_START_COUNT_UP = 2;
		public const int SUBSTATE_TALLY_COUNTING_UP = 3;
		public const int SUBSTATE_TALLY_TRANSOUT = 4;

		public const int SUBSTATE_LOCKIT_UPDATECREDIT_DELAY = 0;
		public const int SUBSTATE_LOCKIT_UPDATECREDIT_EXIT = 1;

		/// <summary>
		/// Coordinate indices; reel and rect entries run in reverse, Reel05 at 1 down to Reel01 at
		/// 5.
		/// </summary>
		public const int COORDS_GameScreenWindow = 0;
		public const int COORDS_Reel05 = 1;
		public const int COORDS_Reel04 = 2;
		public const int COORDS_Reel03 = 3;
		public const int COORDS_Reel02 = 4;
		public const int COORDS_Reel01 = 5;
		public const int COORDS_CurrentFGRect05 = 6;
		public const int COORDS_CurrentFGRect04 = 7;
		public const int COORDS_CurrentFGRect03 = 8;
		public const int COORDS_CurrentFGRect02 = 9;
		public const int COORDS_CurrentFGRect01 = 10;
		/// <summary>
		/// Fifteen symbol slots, 00 to 14, matching 5 reels by 3 rows.
		/// </summary>
		public const int COORDS_Symbol00 = 11;
		public const int COORDS_Symbol01 = 12;
		public const int COORDS_Symbol02 = 13;
		public const int COORDS_Symbol03 = 14;
		public const int COORDS_Symbol04 = 15;
		public const int COORDS_Symbol05 = 16;
		public const int COORDS_Symbol06 = 17;
		public const int COORDS_Symbol07 = 18;
		public const int COORDS_Symbol08 = 19;
		public const int COORDS_Symbol09 = 20;
		public const int COORDS_Symbol10 = 21;
		public const int COORDS_Symbol11 = 22;
		public const int COORDS_Symbol12 = 23;
		public const int COORDS_Symbol13 = 24;
		public const int COORDS_Symbol14 = 25;
		public const int COORDS_Crown_Coord = 26;
		public const int COORDS_Crown_TallyCoord = 27;
		public const int COORDS_Banner_Coord = 28;
		public const int COORDS_BonusSymbolClipRect = 29;
		public const int COORDS_Pickem_LockIt_Coord = 30;
		public const int COORDS_Pickem_6FG_Coord = 31;
		public const int COORDS_Crown_TallyFontSmall = 32;

		/// <summary>
		/// One past the last coordinate index.
		/// </summary>
		public const int COORDS_COUNT = 33;

		/// <summary>
		/// Layer indices count within their own layer group, so values repeat across groups.
		/// </summary>
		public const int LAYERS_Crown_Anims_Crown_Back_CrownBkgBlue = 0;
		public const int LAYERS_Crown_Anims_Crown_Back_CrownBkgGold = 1;
		public const int LAYERS_Crown_Anims_Crown_Back_CrownBkgRed = 2;

		public const int LAYERS_PickEm_Mike_PickEm_PickEmBkgShadow_Left = 28;
		public const int LAYERS_PickEm_Mike_PickEm_PickEmBkgShadow_Right = 29;

		public const int LAYERS_LoteriaElDiablitoLayout_Mike_InfoText_InfoText_01 = 0;
		public const int LAYERS_LoteriaElDiablitoLayout_Mike_InfoText_InfoText_02 = 1;
		public const int LAYERS_LoteriaElDiablitoLayout_Mike_InfoText_InfoText_00 = 2;
		public const int LAYERS_LoteriaElDiablitoLayout_Mike_InfoText_COUNT = 3;

		/// <summary>
		/// Empty constructor; the constants need no instance.
		/// </summary>
		public LoteriaElDiablitoHDSlotEnums()
		{
		}
	}
}
