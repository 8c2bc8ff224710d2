/*
 * Holds integer constants shared by the dragon slot code: reel-set, bonus, coordinate, symbol and
 * layer indices, plus the 5-reel, 4-row layout.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	public class WealthOfTheDragonSlotEnums
	{
		/// <summary>
		/// Same order in which the math model registers its Main and Free reel table keys.
		/// </summary>
		public const int REEL_SET_MAIN		= 0;
		public const int REEL_SET_FREE		= 1;

		public const int NUMBER_OF_REELS	= 5;
		public const int NUMBER_OF_ROWS		= 4;

		public const int BONUS_ID_BURNING_WILDS 	= 0;
		public const int BONUS_ID_JACKPOT 			= 1;
		public const int BONUS_ID_FREE_SPINS 		= 2;
		public const int BONUS_ID_CLICK_TO_CONTINUE = 3;
		public const int BONUS_ID_TALLY 			= 4;
		public const int BONUS_ID_FG_LOCK			= 5;

		public const int COORDS_GameWindow			= 0;
		/// <summary>
		/// Reel rects are listed from reel 5 down to reel 1, so the reel for index i is
		/// COORDS_Reel1 − i, which is how the burning wilds code reads the 70Scale set.
		/// </summary>
		public const int COORDS_Reel5				= 1;
		public const int COORDS_Reel4				= 2;
		public const int COORDS_Reel3				= 3;
		public const int COORDS_Reel2				= 4;
		public const int COORDS_Reel1				= 5;
		public const int COORDS_SampleSymbol		= 6;
		public const int COORDS_Reel5_70Scale		= 7;
		public const int COORDS_Reel4_70Scale		= 8;
		public const int COORDS_Reel3_70Scale		= 9;
		public const int COORDS_Reel2_70Scale		= 10;
		public const int COORDS_Reel1_70Scale		= 11;
		public const int COORDS_TallyFontRect		= 12;
		public const int COORDS_JackpotFontRect		= 13;
		public const int COORDS_Jackpot_Text		= 14;
		public const int COORDS_ShrunkenReelRect	= 15;
		public const int COORDS_DoNotButton			= 16;
		public const int COORDS_ChangeButton		= 17;
		public const int COORDS_COUNT				= 18;


		/// <summary>
		/// WILD is the type the burning wilds feature writes into flagged positions. TOP and BOT
		/// entries come in pairs for A and BONUS_2.
		/// </summary>
		public const int SYMBOL_WILD				= 0;
		public const int SYMBOL_A					= 1;
		public const int SYMBOL_A_TOP				= 2;
		public const int SYMBOL_A_BOT				= 3;
		public const int SYMBOL_B					= 4;
		public const int SYMBOL_C					= 5;
		public const int SYMBOL_D					= 6;
		public const int SYMBOL_E					= 7;
		public const int SYMBOL_F					= 8	;
		public const int SYMBOL_G					= 9;
		public const int SYMBOL_H					= 10;
		public const int SYMBOL_I					= 11;
		public const int SYMBOL_J					= 12;
		public const int SYMBOL_BONUS_1				= 13;
		public const int SYMBOL_BONUS_2_TOP			= 14;
		public const int SYMBOL_BONUS_2_BOT			= 15;
		public const int SYMBOL_COUNT				= 16;
		
		/// <summary>
		/// Layer 0 is where the burning wilds code attaches the fire-breath effect.
		/// </summary>
		public const int LAYERS_Reels_DragonFire_ATTACH_DragonFireEFX = 0;
		public const int LAYERS_Reels_DragonFire_DragonSkull = 1;
		public const int LAYERS_Reels_DragonFire_COUNT = 3;
		
	}
}
