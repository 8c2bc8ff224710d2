/*
 * Integer IDs and a few fixed values shared by the Clue slot code: board size, symbol sets, reel
 * sets, screen coordinates, bonus stages, composition layer indices, pick'em prize codes, wheel
 * multipliers and free-spin kinds. Most groups run contiguously from 0 and close with a _COUNT one
 * past their last ID, suited to sizing arrays and bounding loops. The prize codes are the ones the
 * math model rolls and the media controller reveals, and both rely on their ranges.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue
{
	/// <summary>
	/// A holder for constants; every member is const.
	/// </summary>
	public class ClueSlotEnums
	{
		////////////////////////////////
		// Custom Enums
		////////////////////////////////
		public const int REELS_COUNT = 5;
		/// <summary>
		/// 5 reels by 4 rows gives the 20 position IDs (0 to 19) used for random wilds and pick
		/// cells.
		/// </summary>
		public const int ROWS_COUNT  = 4;
		
		/// <summary>
		/// Main symbol IDs 0 to 14, with the wild at 0.
		/// </summary>
		public const int SYMBOL_WILD            = 0;
		public const int SYMBOL_A               = 1;
		public const int SYMBOL_B               = 2;
		public const int SYMBOL_C               = 3;
		public const int SYMBOL_D               = 4;
		public const int SYMBOL_E               = 5;
		public const int SYMBOL_F               = 6;
		public const int SYMBOL_G               = 7;
		public const int SYMBOL_H               = 8;
		public const int SYMBOL_I               = 9;
		public const int SYMBOL_J               = 10;
		public const int SYMBOL_MAGNIFYING_GLASS= 11;
		public const int SYMBOL_BONUS_TOP       = 12;
		public const int SYMBOL_BONUS_BOT       = 13;
		public const int SYMBOL_SUSPECT         = 14;
		
		/// <summary>
		/// One past SYMBOL_SUSPECT, the highest main symbol ID.
		/// </summary>
		public const int SYMBOL_COUNT = 15;
		
		/// <summary>
		/// A second, separate numbering that starts again at 0, so these IDs overlap the main
		/// symbols and must be read against the right reel set.
		/// </summary>
		public const int SYMBOL_WRENCH_1                = 0;
		public const int SYMBOL_WRENCH_2                = 1;
		public const int SYMBOL_WRENCH_3                = 2;
		public const int SYMBOL_WRENCH_4                = 3;
		public const int SYMBOL_WRENCH_5                = 4;
		public const int SYMBOL_WRENCH_6                = 5;
		public const int SYMBOL_WRENCH_7                = 6;
		public const int SYMBOL_WRENCH_8                = 7;
		public const int SYMBOL_WRENCH_9                = 8;
		public const int SYMBOL_WRENCH_10               = 9;
		public const int SYMBOL_WRENCH_11               = 10;
		public const int SYMBOL_WRENCH_12               = 11;
		public const int SYMBOL_WRENCH_13               = 12;
		public const int SYMBOL_WRENCH_14               = 13;
		public const int SYMBOL_WRENCH_15               = 14;
		public const int SYMBOL_WRENCH_16               = 15;
		public const int SYMBOL_WRENCH_17               = 16;
		public const int SYMBOL_WRENCH_18               = 17;
		/// <summary>
		/// _SPECIAL variants sit after the numbered run of their group, shifting every later ID.
		/// </summary>
		public const int SYMBOL_WRENCH_18_SPECIAL       = 18;
		public const int SYMBOL_GUN_1                   = 19;
		public const int SYMBOL_GUN_2                   = 20;
		public const int SYMBOL_GUN_3                   = 21;
		public const int SYMBOL_GUN_4                   = 22;
		public const int SYMBOL_GUN_5                   = 23;
		public const int SYMBOL_GUN_6                   = 24;
		public const int SYMBOL_GUN_7                   = 25;
		public const int SYMBOL_GUN_8                   = 26;
		public const int SYMBOL_GUN_9                   = 27;
		public const int SYMBOL_GUN_10                  = 28;
		public const int SYMBOL_GUN_11                  = 29;
		public const int SYMBOL_GUN_12                  = 30;
		public const int SYMBOL_GUN_13                  = 31;
		public const int SYMBOL_GUN_14                  = 32;
		public const int SYMBOL_GUN_14_SPECIAL          = 33;
		public const int SYMBOL_CANDLESTICK_1           = 34;
		public const int SYMBOL_CANDLESTICK_2           = 35;
		public const int SYMBOL_CANDLESTICK_3           = 36;
		public const int SYMBOL_CANDLESTICK_4           = 37;
		public const int SYMBOL_CANDLESTICK_5           = 38;
		public const int SYMBOL_CANDLESTICK_6           = 39;
		public const int SYMBOL_CANDLESTICK_7           = 40;
		public const int SYMBOL_CANDLESTICK_8           = 41;
		public const int SYMBOL_CANDLESTICK_9           = 42;
		public const int SYMBOL_CANDLESTICK_7_SPECIAL   = 43;
		public const int SYMBOL_CANDLESTICK_8_SPECIAL   = 44;
		public const int SYMBOL_CANDLESTICK_9_SPECIAL   = 45;
		public const int SYMBOL_PIPE_1                  = 46;
		public const int SYMBOL_PIPE_2                  = 47;
		public const int SYMBOL_PIPE_3                  = 48;
		public const int SYMBOL_PIPE_4                  = 49;
		public const int SYMBOL_PIPE_5                  = 50;
		public const int SYMBOL_PIPE_6                  = 51;
		public const int SYMBOL_PIPE_7                  = 52;
		public const int SYMBOL_PIPE_8                  = 53;
		public const int SYMBOL_PIPE_8_SPECIAL          = 54;
		public const int SYMBOL_ROPE_1                  = 55;
		public const int SYMBOL_ROPE_2                  = 56;
		public const int SYMBOL_ROPE_3                  = 57;
		public const int SYMBOL_ROPE_4                  = 58;
		public const int SYMBOL_ROPE_5                  = 59;
		public const int SYMBOL_ROPE_6                  = 60;
		public const int SYMBOL_ROPE_7                  = 61;
		public const int SYMBOL_ROPE_8                  = 62;
		public const int SYMBOL_ROPE_9                  = 63;
		public const int SYMBOL_ROPE_10                 = 64;
		public const int SYMBOL_ROPE_11                 = 65;
		public const int SYMBOL_ROPE_12                 = 66;
		public const int SYMBOL_ROPE_13                 = 67;
		public const int SYMBOL_ROPE_14                 = 68;
		public const int SYMBOL_ROPE_15                 = 69;
		public const int SYMBOL_ROPE_13_SPECIAL         = 70;
		public const int SYMBOL_ROPE_14_SPECIAL         = 71;
		public const int SYMBOL_ROPE_15_SPECIAL         = 72;
		public const int SYMBOL_KNIFE_1                 = 73;
		public const int SYMBOL_KNIFE_2                 = 74;
		public const int SYMBOL_KNIFE_3                 = 75;
		public const int SYMBOL_KNIFE_4                 = 76;
		public const int SYMBOL_KNIFE_5                 = 77;
		public const int SYMBOL_KNIFE_6                 = 78;
		public const int SYMBOL_KNIFE_7                 = 79;
		public const int SYMBOL_KNIFE_8                 = 80;
		public const int SYMBOL_KNIFE_9                 = 81;
		public const int SYMBOL_KNIFE_10                = 82;
		public const int SYMBOL_KNIFE_11                = 83;
		public const int SYMBOL_KNIFE_12                = 84;
		public const int SYMBOL_KNIFE_13                = 85;
		public const int SYMBOL_KNIFE_13_SPECIAL        = 86;
		/// <summary>
		/// Blank and its special variant close this set at 87 and 88.
		/// </summary>
		public const int SYMBOL_BLANK                   = 87;
		public const int SYMBOL_BLANK_SPECIAL           = 88;
		
		/// <summary>
		/// 89 IDs in this second set, 0 to 88.
		/// </summary>
		public const int SYMBOL_WEAPON_COUNT = 89;

		/// <summary>
		/// Reel-set indices in the same order as the probability keys the math model registers:
		/// Main, Free_Suspect, Free_Weapon, Free_Room, Free_Weapon_Overlay.
		/// </summary>
		public const int REEL_SET_MAIN                  = 0;
		public const int REEL_SET_FREE_PEOPLE           = 1;
		public const int REEL_SET_FREE_WEAPONS          = 2;
		public const int REEL_SET_FREE_ROOMS            = 3;
		public const int REEL_SET_WEAPONS_OVERLAY       = 4;
		
		public const int REEL_SET_COUNT = 5;

		/// <summary>
		/// Coordinate IDs; the reels are listed from 5 down to 1, and the room reels repeat that
		/// order.
		/// </summary>
		public const int COORDS_GameScreen              = 0;
		public const int COORDS_Reel5                   = 1;
		public const int COORDS_Reel4                   = 2;
		public const int COORDS_Reel3                   = 3;
		public const int COORDS_Reel2                   = 4;
		public const int COORDS_Reel1                   = 5;
		public const int COORDS_Reel1Sym1               = 6;
		public const int COORDS_MagnifyBox              = 7;
		public const int COORDS_RoomReel5               = 8;
		public const int COORDS_RoomReel4               = 9;
		public const int COORDS_RoomReel3               = 10;
		public const int COORDS_RoomReel2               = 11;
		public const int COORDS_RoomReel1               = 12;
		public const int COORDS_RoomReel1Sym1           = 13;
		/// <summary>
		/// 15 coordinate IDs, 0 to 14.
		/// </summary>
		public const int COORDS_WheelCoord              = 14;
		
		public const int COORDS_COUNT = 15;

		/// <summary>
		/// Bonus stage IDs 0 to 8.
		/// </summary>
		public const int BONUS_MAGNIFYING_GLASS         = 0;
		public const int BONUS_PICK_EM                  = 1;
		public const int BONUS_TRANS_IN_A               = 2;
		public const int BONUS_TRANS_IN_B               = 3;
		public const int BONUS_FREE_SPINS               = 4;
		public const int BONUS_TRANS_OUT_A              = 5;
		public const int BONUS_TRANS_OUT_B              = 6;
		public const int BONUS_WEAPON_WILDS             = 7;
		public const int BONUS_WHEEL                    = 8;
		
		public const int BONUS_COUNT = 9;

		/// <summary>
		/// Two transition parts, 0 and 1.
		/// </summary>
		public const int TRANSITION_PART_1              = 0;
		public const int TRANSITION_PART_2              = 1;
		
		public const int TRANSITION_COUNT = 2;

		/// <summary>
		/// Layer indices within particular compositions; each applies only to the composition in
		/// its name, so equal values such as the several 1s do not clash.
		/// </summary>
		public const int LAYERS_Sym_WILDAppear_SymWILD              = 0;
		public const int LAYERS_Sym_WILDAppear_FiveX                = 1;
		public const int LAYERS_Magnifier_Grow_MagnifyBox           = 1;
		/// <summary>
		/// The media controller swaps this overlay layer for the free-spins counter text.
		/// </summary>
		public const int LAYERS_Clue_FG1ReelOverlay_ATTACH_SpinsFont = 1;
		/// <summary>
		/// Layer 0 of each pick cell's composition receives the revealed card.
		/// </summary>
		public const int LAYERS_FG1_CardPick_ATTACH_Pick            = 0;
		public const int LAYERS_Trans_3_IntroOut_ATTACH_SpinsFont   = 3;
		public const int LAYERS_Trans_3_OutroIn_ATTACH_TallyFontRect= 3;
		/// <summary>
		/// Wheel layers 9 to 17 follow the same room order as PRIZE_BALLROOM to PRIZE_STUDY, so
		/// room code minus PRIZE_BALLROOM plus 9 gives a room's layer, e.g. Hall 19-15+9 = 13.
		/// </summary>
		public const int LAYERS_Clue_RoomWheel_ATTACH_Ballroom      = 9;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Billiard      = 10;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Conservatory  = 11;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Dining        = 12;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Hall          = 13;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Kitchen       = 14;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Library       = 15;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Lounge        = 16;
		public const int LAYERS_Clue_RoomWheel_ATTACH_Study         = 17;
		public const int LAYERS_Clue_RoomWheel_WheelDark            = 19;
		
		//////////////////////////////
		// The data is now here
		//////////////////////////////
		public const int PRIZE_1_FREE_SPIN				= 0;
		/// <summary>
		/// Free-spin prizes 0 to 2 award code+1 spins; the math model treats any code up to
		/// PRIZE_3_FREE_SPINS as spins and anything above as a card.
		/// </summary>
		public const int PRIZE_2_FREE_SPINS				= 1;
		public const int PRIZE_3_FREE_SPINS				= 2;
		/// <summary>
		/// Six suspects, 3 to 8, filled as six cards by ResetCardTables.
		/// </summary>
		public const int PRIZE_GREEN					= 3;
		public const int PRIZE_MUSTARD					= 4;
		public const int PRIZE_PEACOCK					= 5;
		public const int PRIZE_PLUM						= 6;
		public const int PRIZE_SCARLET					= 7;
		public const int PRIZE_WHITE					= 8;
		/// <summary>
		/// Six weapons, 9 to 14.
		/// </summary>
		public const int PRIZE_WRENCH					= 9;
		public const int PRIZE_GUN						= 10;
		public const int PRIZE_CANDLESTICK				= 11;
		public const int PRIZE_PIPE						= 12;
		public const int PRIZE_ROPE						= 13;
		public const int PRIZE_KNIFE					= 14;
		/// <summary>
		/// Nine rooms, 15 to 23.
		/// </summary>
		public const int PRIZE_BALLROOM					= 15;
		public const int PRIZE_BILLIARD					= 16;
		public const int PRIZE_CONSERVATORY				= 17;
		public const int PRIZE_DINING					= 18;
		public const int PRIZE_HALL						= 19;
		public const int PRIZE_KITCHEN					= 20;
		public const int PRIZE_LIBRARY					= 21;
		public const int PRIZE_LOUNGE					= 22;
		public const int PRIZE_STUDY					= 23;
		/// <summary>
		/// 24 prize codes, matching the 24 card textures the media controller indexes by code.
		/// </summary>
		public const int PRIZE_COUNT					= 24;
		
		/// <summary>
		/// Wheel multiplier IDs; their order is not ascending by the number in each name, with
		/// MULTIPLIER_50 at 0.
		/// </summary>
		public const int MULTIPLIER_50					= 0;
		public const int MULTIPLIER_2					= 1;
		public const int MULTIPLIER_3					= 2;
		public const int MULTIPLIER_4					= 3;
		public const int MULTIPLIER_5					= 4;
		public const int MULTIPLIER_8					= 5;
		public const int MULTIPLIER_10					= 6;
		public const int MULTIPLIER_15					= 7;
		public const int MULTIPLIER_25					= 8;
		public const int MULTIPLIER_COUNT				= 9;
		
		/// <summary>
		/// Free-spin kinds, one per card category: people, weapons, rooms.
		/// </summary>
		public const int FREE_SPINS_PEOPLE				= 0;
		public const int FREE_SPINS_WEAPONS				= 1;
		public const int FREE_SPINS_ROOMS				= 2;
		public const int FREE_SPINS_COUNT				= 3;
		
		public const int CHOSEN_WEAPON_MULTIPLIER		= 5;
		
		/// <summary>
		/// Nine rooms at 40 degrees each fill 360, one full wheel turn.
		/// </summary>
		public const float ANGLE_INCREMENT_PER_ROOM		= 40.0f;
	}
}
