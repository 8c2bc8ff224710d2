/*
 * Integer constants for one six-reel slot game: symbol ids, reel-set ids, grid size, help-page
 * count, coordinate-table indexes, bonus ids, layer indexes and transition parts. Every member is
 * a compile-time const, so code that uses them has the values built in when it is compiled. The
 * symbol, reel-set, coordinate and transition groups each run from zero to one below their _COUNT
 * member.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold
{
	public class EmpireGoldSlotEnums
	{
		/// <summary>
		/// Wilds take ids 0-7 (red 0-3, green 4-7), letters A-J take 8-17 and reveal symbols take
		/// 18-21, so a SYMBOL_COUNT of 22 sizes an array indexed by symbol id.
		/// </summary>
		public const int SYMBOL_WILD_RED1 = 0;
		public const int SYMBOL_WILD_RED2 = 1;
		public const int SYMBOL_WILD_RED3 = 2;
		public const int SYMBOL_WILD_RED4 = 3;
		public const int SYMBOL_WILD_GREEN1 = 4;
		public const int SYMBOL_WILD_GREEN2 = 5;
		public const int SYMBOL_WILD_GREEN3 = 6;
		public const int SYMBOL_WILD_GREEN4 = 7;
		public const int SYMBOL_A = 8;
		public const int SYMBOL_B = 9;
		public const int SYMBOL_C = 10;
		public const int SYMBOL_D = 11;
		public const int SYMBOL_E = 12;
		public const int SYMBOL_F = 13;
		public const int SYMBOL_G = 14;
		public const int SYMBOL_H = 15;
		public const int SYMBOL_I = 16;
		public const int SYMBOL_J = 17;
		public const int SYMBOL_REVEAL1 = 18;
		public const int SYMBOL_REVEAL2 = 19;
		public const int SYMBOL_REVEAL3 = 20;
		public const int SYMBOL_REVEAL4 = 21;
		public const int SYMBOL_COUNT = 22;

		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		/// <summary>
		/// Six reels by four rows gives a grid of 24 symbol positions.
		/// </summary>
		public const int REELS_COUNT = 6;
		public const int ROWS_COUNT = 4;
		public const int HELP_PAGE_COUNT = 4;

		public const int COORDS_GameScreen = 0;
		/// <summary>
		/// Reel slots run in reverse order: Reel6 is index 1 and Reel1 is index 6.
		/// </summary>
		public const int COORDS_Reel6 = 1;
		public const int COORDS_Reel5 = 2;
		public const int COORDS_Reel4 = 3;
		public const int COORDS_Reel3 = 4;
		public const int COORDS_Reel2 = 5;
		public const int COORDS_Reel1 = 6;
		public const int COORDS_SymbolSize = 7;
		public const int COORDS_Popup_ChangeBet = 8;
		public const int COORDS_BTN_No = 9;
		public const int COORDS_BTN_Yes = 10;
		public const int COORDS_COUNT = 11;

		public const int BONUS_REVEAL = 0;
		public const int BONUS_TRANS_IN_A = 1;
		public const int BONUS_TRANS_IN_B = 2;
		public const int BONUS_TRANS_OUT_A = 3;
		public const int BONUS_TRANS_OUT_B = 4;
		public const int BONUS_FREE_SPINS = 5;
		public const int BONUS_RETRIGGER = 6;

		public const int LAYERS_FG_TransOutroENTER_FG_TransOutroENTER_ATTACH_Transition = 4;
		public const int LAYERS_FG_TransOutroENTER_FG_TransOutroENTER_ATTACH_TallyFont = 10;
		public const int LAYERS_BG_RevealAnim_BG_RevealAnim_Reveal_Full = 0;
		public const int LAYERS_BG_RevealAnim_BG_RevealAnim_ATTACH_RevealAnticipation = 4;
		public const int LAYERS_BG_RevealAnim_BG_RevealAnim_ATTACH_RevealAnim = 5;

		public const int TRANSITION_PART_1 = 0;
		public const int TRANSITION_PART_2 = 1;
		public const int TRANSITION_PART_3 = 2;
		public const int TRANSITION_COUNT = 3;

		public const int REVEAL_COUNT = 2;

		/// <summary>
		/// Clump ids are negative, -4 to -1, so they never match a real symbol id, which falls in 0
		/// to 21.
		/// </summary>
		public const int SYMBOL_CLUMP1 = -4;
		public const int SYMBOL_CLUMP2 = -3;
		public const int SYMBOL_CLUMP3 = -2;
		public const int SYMBOL_CLUMP4 = -1;
	}
}
