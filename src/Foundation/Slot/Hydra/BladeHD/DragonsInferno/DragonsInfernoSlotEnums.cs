using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsInferno
{
	/// <summary>
	/// Reel sets and symbol ids are used as array indexes and in sums, so their order matters: each
	/// watermark dragon is its dragon plus 21, watermark bonus A..D follow bonus A..D in the same
	/// order, and the three D multipliers must stay next to each other in red, green, blue order.
	/// </summary>
	public class DragonsInfernoSlotEnums
	{
		public const int REEL_COUNT = 5;						// number of reels on the slot (columns)
		public const int ROW_COUNT = 4;							// number of visble symbols per reel (rows)
		public const int REEL_SET_MAIN					=  0;	// main reels for default base game
		public const int REEL_SET_MAIN_OVERLAY			=  1;	// main reels for base game with overlay
		public const int REEL_SET_FREE					=  2;	// main reels for free spins
		public const int REEL_SET_FREE_OVERLAY			=  3;	// main reels for free spins with overlay
		public const int REEL_SET_JACKPOT				=  4;	// reels for JACKPOT game
		public const int REEL_SET_COUNT					=  5;	// number of global reel sets

		public const int SYMBOL_DRAGON_RED_A			=  0;	//red dragon A
		public const int SYMBOL_DRAGON_RED_B			=  1;	//red dragon B 
		public const int SYMBOL_DRAGON_RED_C			=  2;	//red dragon C 
		public const int SYMBOL_DRAGON_RED_D			=  3;	//red dragon D 
		public const int SYMBOL_DRAGON_GREEN_A          =  4;   //green dragon A
		public const int SYMBOL_DRAGON_GREEN_B          =  5;   //green dragon B
		public const int SYMBOL_DRAGON_GREEN_C          =  6;   //green dragon C
		public const int SYMBOL_DRAGON_GREEN_D          =  7;   //green dragon D
		public const int SYMBOL_DRAGON_BLUE_A           =  8;   //blue dragon A
		public const int SYMBOL_DRAGON_BLUE_B           =  9;   //blue dragon B
		public const int SYMBOL_DRAGON_BLUE_C           = 10;   //blue dragon C
		public const int SYMBOL_DRAGON_BLUE_D           = 11;   //blue dragon D
		public const int SYMBOL_RING					= 12;   //ring
		public const int SYMBOL_SILVER_DRAGON			= 13;   //silver dragon
		public const int SYMBOL_SWORD					= 14;   //sword
		public const int SYMBOL_CHEST					= 15;   //chest
		public const int SYMBOL_BLANK					= 16;   //blank
		public const int SYMBOL_BONUS_A					= 17;   //bonus A
		public const int SYMBOL_BONUS_B					= 18;   //bonus B
		public const int SYMBOL_BONUS_C					= 19;   //bonus C
		public const int SYMBOL_BONUS_D					= 20;   //bonus D
		public const int SYMBOL_WM_DRAGON_RED_A 		= 21;	//Watermark red dragon A
		public const int SYMBOL_WM_DRAGON_RED_B			= 22;	//Watermark red dragon B 
		public const int SYMBOL_WM_DRAGON_RED_C			= 23;	//Watermark red dragon C 
		public const int SYMBOL_WM_DRAGON_RED_D			= 24;	//Watermark red dragon D 
		public const int SYMBOL_WM_DRAGON_GREEN_A       = 25;   //Watermark green dragon A
		public const int SYMBOL_WM_DRAGON_GREEN_B       = 26;   //Watermark green dragon B
		public const int SYMBOL_WM_DRAGON_GREEN_C       = 27;   //Watermark green dragon C
		public const int SYMBOL_WM_DRAGON_GREEN_D       = 28;   //Watermark green dragon D
		public const int SYMBOL_WM_DRAGON_BLUE_A        = 29;   //Watermark blue dragon A
		public const int SYMBOL_WM_DRAGON_BLUE_B        = 30;   //Watermark blue dragon B
		public const int SYMBOL_WM_DRAGON_BLUE_C        = 31;   //Watermark blue dragon C
		public const int SYMBOL_WM_DRAGON_BLUE_D        = 32;   //Watermark blue dragon D
		public const int SYMBOL_WM_BONUS_A              = 33;   //Watermark bonus A
		public const int SYMBOL_WM_BONUS_B              = 34;   //Watermark bonus B
		public const int SYMBOL_WM_BONUS_C              = 35;   //Watermark bonus C
		public const int SYMBOL_WM_BONUS_D              = 36;   //Watermark bonus D
		public const int SYMBOL_5X						= 37;   //5x
		public const int SYMBOL_10X						= 38;   //10x
		public const int SYMBOL_20X						= 39;   //20x
		public const int SYMBOL_50X						= 40;   //50x
		public const int SYMBOL_MINOR					= 41;   //Minor jackpot
		public const int SYMBOL_MAJOR					= 42;   //Major jackpot
		public const int SYMBOL_DRAGON_RED_D_MULTIPLIER	= 43;	//Dragon red D multiplier
		public const int SYMBOL_DRAGON_GREEN_D_MULTIPLIER = 44;	//Dragon green D multiplier
		public const int SYMBOL_DRAGON_BLUE_D_MULTIPLIER  = 45;	//Dragon blue D multiplier

		/// <summary>
		/// One past the highest id; raise it whenever a symbol is added.
		/// </summary>
		public const int SYMBOL_COUNT					= 46;   // total number of unique symbols in this game
	}
}
