/*
 * Integer constants for screen size, bonus states, grid size, reel sets, symbol ids, coordinate
 * slots and animation layers.
 */
namespace RENNOTIA.Foundation.Slot
{
	public class WrathOfKhanSlotEnums
	{
		/// <summary>
		/// A 16:9 design resolution in pixels.
		/// </summary>
		public const int _SCREEN_WIDTH = 2048;

		public const int _SCREEN_HEIGHT = 1152;

		/// <summary>
		/// Bonus states run from 0 to 8, and BONUS_COUNT is one past the last.
		/// </summary>
		public const int BONUS_FREE_SPINS_TRANS_IN = 0;

		public const int BONUS_FREE_SPINS = 1;

		public const int BONUS_FREE_SPINS_POST_FS_DELAY = 2;

		public const int BONUS_FREE_SPINS_TRANS_OUT = 3;

		public const int BONUS_RETRIGGER = 4;

		public const int BONUS_ENTERPRISE_REELS_TRANS_IN = 5;

		public const int BONUS_ENTERPRISE_REELS_TRANS_OUT = 6;

		public const int BONUS_SHIP_FIGHT = 7;

		public const int BONUS_ENGINE_LIGHTNING = 8;

		public const int BONUS_COUNT = 9;

		/// <summary>
		/// The main grid is 5 reels by 4 rows, and the feature reels show 6 rows.
		/// </summary>
		public const int NUM_OF_REELS = 5;

		public const int NUM_OF_ROWS = 4;

		public const int NUM_OF_FEATURE_ROWS = 6;

		/// <summary>
		/// WrathOfKhanMathModel rotates set 1 and places debris on it during free spins.
		/// </summary>
		public const int REEL_SET_MAIN = 0;

		public const int REEL_SET_FREE = 1;

		public const int REEL_SET_ENTERPRISE = 2;

		public const int REEL_SET_COUNT = 3;

		/// <summary>
		/// Displayed symbols run from 0 to 21, and SYMBOL_COUNT is one past the last.
		/// </summary>
		public const int SYMBOL_WILD = 0;

		public const int SYMBOL_A1 = 1;

		public const int SYMBOL_A2 = 2;

		public const int SYMBOL_B1 = 3;

		public const int SYMBOL_B2 = 4;

		public const int SYMBOL_C = 5;

		public const int SYMBOL_D = 6;

		public const int SYMBOL_E = 7;

		public const int SYMBOL_F = 8;

		public const int SYMBOL_G = 9;

		public const int SYMBOL_H = 10;

		public const int SYMBOL_I = 11;

		public const int SYMBOL_J = 12;

		public const int SYMBOL_ENGINE = 13;

		public const int SYMBOL_BONUS = 14;

		public const int SYMBOL_CTWO = 15;

		public const int SYMBOL_CONE = 16;

		public const int SYMBOL_DTWO = 17;

		public const int SYMBOL_DONE = 18;

		public const int SYMBOL_FSWILD = 19;

		public const int SYMBOL_A_ONETALL = 20;

		public const int SYMBOL_B_ONETALL = 21;

		public const int SYMBOL_COUNT = 22;

		/// <summary>
		/// Ship pieces C_0–C_7 (16–23) and D_0–D_7 (24–31) reuse the values of CONE through
		/// B_ONETALL, so 16–21 can mean either. WrathOfKhanMathModel shows C pieces as SYMBOL_C (5)
		/// and D pieces as SYMBOL_D (6), and it writes 19, equal to SYMBOL_FSWILD, on debris.
		/// </summary>
		public const int SYMBOL_C_0 = 16;

		public const int SYMBOL_C_1 = 17;

		public const int SYMBOL_C_2 = 18;

		public const int SYMBOL_C_3 = 19;

		public const int SYMBOL_C_4 = 20;

		public const int SYMBOL_C_5 = 21;

		public const int SYMBOL_C_6 = 22;

		public const int SYMBOL_C_7 = 23;

		public const int SYMBOL_D_0 = 24;

		public const int SYMBOL_D_1 = 25;

		public const int SYMBOL_D_2 = 26;

		public const int SYMBOL_D_3 = 27;

		public const int SYMBOL_D_4 = 28;

		public const int SYMBOL_D_5 = 29;

		public const int SYMBOL_D_6 = 30;

		public const int SYMBOL_D_7 = 31;

		/// <summary>
		/// These index a table of COORDS_COUNT (27) entries. Reels are listed from 5 down to 1, so
		/// reel n sits at COORDS_Reel1 − (n − 1); for example, reel 5 is at 18 − 4 = 14.
		/// </summary>
		public const int COORDS_Payglass_Content = 0;

		public const int COORDS_Copyright = 1;

		public const int COORDS_Logo = 2;

		public const int COORDS_Feature_Reel5 = 3;

		public const int COORDS_Feature_Reel4 = 4;

		public const int COORDS_Feature_Reel3 = 5;

		public const int COORDS_Feature_Reel2 = 6;

		public const int COORDS_Feature_Reel1 = 7;

		public const int COORDS_Feature_Reel5_Sym1 = 8;

		public const int COORDS_Feature_Reel4_Sym1 = 9;

		public const int COORDS_Feature_Reel3_Sym1 = 10;

		public const int COORDS_Feature_Reel2_Sym1 = 11;

		public const int COORDS_Feature_Reel1_Sym1 = 12;

		public const int COORDS_Counter_Rect = 13;

		public const int COORDS_Reel5 = 14;

		public const int COORDS_Reel4 = 15;

		public const int COORDS_Reel3 = 16;

		public const int COORDS_Reel2 = 17;

		public const int COORDS_Reel1 = 18;

		public const int COORDS_Reel5_Sym1 = 19;

		public const int COORDS_Reel4_Sym1 = 20;

		public const int COORDS_Reel3_Sym1 = 21;

		public const int COORDS_Reel2_Sym1 = 22;

		public const int COORDS_Reel1_Sym1 = 23;

		public const int COORDS_Popup_ChangeBet = 24;

		public const int COORDS_BTN_No = 25;

		public const int COORDS_BTN_Yes = 26;

		public const int COORDS_COUNT = 27;

		/// <summary>
		/// Layer indices named by animation and layer. They are not one sequence, and 12 occurs for
		/// two names.
		/// </summary>
		public const int LAYERS_5x6FeatureReelsTrans_ReelFrame_5x4_ATTACH_TransReelScale = 48;

		public const int LAYERS_Enterprise_Nacelle = 3;

		public const int LAYERS_Enterprise_Nacelle2 = 4;

		public const int LAYERS_TransOut_In_TransOut_In_Dummy = 7;

		public const int LAYERS_TransOut_Loop_TransOut_Loop_Dummy = 12;

		public const int LAYERS_Feature1_Out_Feature1_Out_Dummy = 10;

		public const int LAYERS_Feature1_Out_Feature1_Out_Counter = 11;

		public const int LAYERS_Feature1_In_Feature1_In_Dummy = 12;

		public const int LAYERS_Feature1_In_Feature1_In_Counter = 13;

		public const int LAYERS_5x6FeatureReelsTrans_ReelFrame_5x4_BlackOverlay = 0;

		public WrathOfKhanSlotEnums()
		{
		}
	}
}
