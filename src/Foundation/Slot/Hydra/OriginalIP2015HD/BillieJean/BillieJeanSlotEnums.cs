/*
 * Holds integer IDs and counts for this slot, grouped by the tables and flags they index: screen
 * coordinates, symbols, reel and row counts, reel sets, bonus triggers, animation layers,
 * transitions, poses and sound variations. The math model uses REEL_SET_MAIN to index its reel
 * probabilities and to choose which stops it caches.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
	public class BillieJeanSlotEnums
	{
		//Table_Coordinates
		public const int COORDS_Gamescreen = 0; 
		/// <summary>
		/// Reel coordinates run in reverse: reel 5 has the lowest index and reel 1 the highest.
		/// </summary>
		public const int COORDS_Reel5 = 1;
		public const int COORDS_Reel4 = 2;
		public const int COORDS_Reel3 = 3;
		public const int COORDS_Reel2 = 4;
		public const int COORDS_Reel1 = 5;
		public const int COORDS_SymbolSize = 6;
		/// <summary>
		/// Equals the number of coordinate IDs, 0 to 6.
		/// </summary>
		public const int COORDS_COUNT = 7;

		//Symbols
		public const int SYMBOL_WILD = 0;

		public const int SYMBOL_A = 1;
		public const int SYMBOL_B = 2;
		public const int SYMBOL_C = 3;
		public const int SYMBOL_D = 4;
		public const int SYMBOL_E = 5;
		public const int SYMBOL_F = 6;
		public const int SYMBOL_G = 7;
		public const int SYMBOL_H = 8;
		public const int SYMBOL_I = 9;

		/// <summary>
		/// The bonus and bonus-wild symbols follow the nine plain symbols, so SYMBOL_COUNT is 12
		/// for IDs 0 to 11.
		/// </summary>
		public const int SYMBOL_BONUS = 10;
		public const int SYMBOL_BONUS_WILD = 11;
		public const int SYMBOL_COUNT = 12;

		//Table_Reels
		public const int REELS_COUNT = 5;

		//Table_Rows
		public const int ROWS_COUNT = 3;

		//Flag_Reel_Sets
		public const int REEL_SET_MAIN = 0;

		/// <summary>
		/// The math model registers its Main and Free reel-probability keys in this same order.
		/// </summary>
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		//Flag_Bonus_Triggers
		public const int MIN_BONUS_FG = 3;

		//Table_Bonus_Win_Layers
		public const int LAYERS_Sidewalk_MysteryFeature_ATTACH_MJDisappear = 4;
		/// <summary>
		/// Layer indices are counted within each animation, so the same values repeat across
		/// entries.
		/// </summary>
		public const int LAYERS_Sidewalk_MysteryFeature_ATTACH_EnergyBurst = 5;
		public const int LAYERS_Sidewalk_TravelParticle_ATTACH_MJParticle = 0;
		public const int LAYERS_TRANS_TransENTER_ATTACH_TransOutFX = 0;
		public const int LAYERS_TRANS_TransENTER_ATTACH_TallyFontRect = 35;
		public const int LAYERS_CoinBounce_CoinBounce3_ATTACH_CoinSpin = 0;

		//Table_Bonus_Transitions
		public const int BONUS_TRANS_IN_A = 0;
		public const int BONUS_TRANS_IN_B = 1;
		public const int BONUS_TRANS_OUT_A = 2;
		public const int BONUS_TRANS_OUT_B = 3;

		public const int BONUS_FREE_SPINS = 4;
		public const int BONUS_FREE_SPINS_MYSTERY_FEATURE = 5;


		//Table_Transition_Parts
		public const int TRANSITION_PART_1 = 0;
		public const int TRANSITION_PART_2 = 1;
		public const int TRANSITION_COUNT = 2;

		public const int TYPES_OF_TRANSITIONS = 3;

		//Flag_MJ_Poses
		public const int MJ_POSE_1 = 2;
		/// <summary>
		/// Pose IDs start at 2; POSES_COUNT counts the three poses and is not one past the last ID.
		/// </summary>
		public const int MJ_POSE_2 = 3;
		public const int MJ_POSE_3 = 4;
		public const int POSES_COUNT = 3;

		//Reel_Sound_Hits
		public const int CREATE_WILDS_SOUND_COUNT = 5;
		public const int COIN_DROP_SOUND_COUNT = 5;
		public const int COIN_APPEAR_SOUND_COUNT = 5;
	}
}
