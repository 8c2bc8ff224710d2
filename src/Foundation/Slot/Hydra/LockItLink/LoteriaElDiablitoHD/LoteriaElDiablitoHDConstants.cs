namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD
{
	/// <summary>
	/// The game's bonus IDs, coordinate indices, reel counts and bonus substates. Bonus IDs and
	/// coordinate indices are those of LoteriaElDiablitoHDSlotEnums (the celebrations read
	/// FREE_SPINS as 1 and LOCKITLINK as 3).
	/// </summary>
	public class LoteriaElDiablitoHDConstants
	{
		/// <summary>
		/// NONE is HydraReelSlotGame.NO_BONUS_ID, which GetCurrentBonusID gives between bonuses; it
		/// shares 0 with CHOOSE_BONUS, which runs no spin, so the two are never compared at the same
		/// time.
		/// </summary>
		public enum BonusIDs
		{
			NONE = HydraReelSlotGame.NO_BONUS_ID,
			CHOOSE_BONUS = LoteriaElDiablitoHDSlotEnums.BONUS_CHOOSE,
			FREE_SPINS = LoteriaElDiablitoHDSlotEnums.BONUS_FREESPIN,
			RETRIGGER = LoteriaElDiablitoHDSlotEnums.BONUS_RETRIGGER,
			LOCKITLINK = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT,
			LOCKITLINK_TALLY = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_TALLY,
			LOCKITLINK_GUARANTEE = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_GUARANTEE_SPIN,
			ADD_TO_LOCKIT = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_LINKING,
			LOCKIT_TRANSIN_FROM_GUARANTEE = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_TRANSIN_FROM_GUARANTEE,
			LOCKIT_UPDATE_CREDITS = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_GUARANTEE_UPDATE_CREDIT,
			LOCKIT_TRANSIN_DELAY = LoteriaElDiablitoHDSlotEnums.BONUS_LOCKIT_DELAY,
		}

		/// <summary>
		/// Rectangles of the coordinate file. Reels and games-remaining buttons run backwards from
		/// the first one (reel i is CLIP_SYMBOLANIM_ZOOM0 - i); the sub-reel cells run forwards,
		/// one row of five per ARRAY_SUBREEL_REELRECTS_n.
		/// </summary>
		public enum COORD_LED
		{
			CLIP_REELSTOPTOUCHCOMPLETE = LoteriaElDiablitoHDSlotEnums.COORDS_GameScreenWindow,
			CLIP_REELSPACE2 = LoteriaElDiablitoHDSlotEnums.COORDS_Reel05,
			CLIP_SYMBOLANIM_ZOOM0 = LoteriaElDiablitoHDSlotEnums.COORDS_Reel01,
			ARRAY_GAMESREMAIN_RECTS_1 = LoteriaElDiablitoHDSlotEnums.COORDS_CurrentFGRect01,
			ARRAY_SUBREEL_REELRECTS_0 = LoteriaElDiablitoHDSlotEnums.COORDS_Symbol00,
			ARRAY_SUBREEL_REELRECTS_1 = LoteriaElDiablitoHDSlotEnums.COORDS_Symbol05,
			ARRAY_SUBREEL_REELRECTS_2 = LoteriaElDiablitoHDSlotEnums.COORDS_Symbol10,
			ARRAY_CROWNSYMBOL_RECTS_0 = LoteriaElDiablitoHDSlotEnums.COORDS_Crown_Coord,
			ARRAY_FG_TALLY_LOGO_TYPE_0 = LoteriaElDiablitoHDSlotEnums.COORDS_Crown_TallyCoord,
			CLIP_REELSYMBOL = LoteriaElDiablitoHDSlotEnums.COORDS_BonusSymbolClipRect,
			PHANTOM_POINT_SMALLTALLYLABEL = LoteriaElDiablitoHDSlotEnums.COORDS_Crown_TallyFontSmall,
		}

		public enum REEL_LED
		{
			REEL_0,
			REEL_1,
			REEL_2,
			REEL_3,
			REEL_4,
		}

		public const int REELS_LED = LoteriaElDiablitoHDSlotEnums.NUM_REELS;
		/// <summary>
		/// Visible rows, each one lock-it cell per reel.
		/// </summary>
		public const int REEL_CROWN_ROWS = LoteriaElDiablitoHDSlotEnums.NUM_VISIBLE_ROWS;
		/// <summary>
		/// Crowns on one row that start the lock-it bonus.
		/// </summary>
		public const int CONTIGUOUS_CROWNS_NEEDED = 3;
		/// <summary>
		/// The smallest clump that counts as the main clump, and the crowns a lock-it round starts
		/// with at least.
		/// </summary>
		public const int GUARANTEED_NUM_CELLS_BEFORE_FREESPINS = 3;

		/// <summary>
		/// The two picks of the choose bonus (an insta-spin draws 0 or 1).
		/// </summary>
		public const int CHOICE_BONUS_FREESPINS = 0;
		public const int CHOICE_BONUS_LOCKIT = 1;

		public const int PICKEM_ANIM_LEFT_LAYER = LoteriaElDiablitoHDSlotEnums.LAYERS_PickEm_Mike_PickEm_PickEmBkgShadow_Left;
		public const int PICKEM_ANIM_RIGHT_LAYER = LoteriaElDiablitoHDSlotEnums.LAYERS_PickEm_Mike_PickEm_PickEmBkgShadow_Right;

		public const int LOCKIT_SUBSTATE_SPIN_REEL = 0;
		public const int LOCKIT_SUBSTATE_UPDATE_CREDITS = 1;

		public const int SELECTION_SUBSTATE_PAYCYCLE = 0;
		public const int SELECTION_SUBSTATE_START_SELECTION = 1;
		public const int SELECTION_SUBSTATE_DO_SELECTION = 2;
		public const int SELECTION_SUBSTATE_SELECTION_FADE = 3;
		public const int SELECTION_SUBSTATE_ENDTEST = 4;

		public const int TALLY_SUBSTATE_SWITCH_SMALL = 0;
		public const int TALLY_SUBSTATE_LARGE_WAIT = 1;
		public const int TALLY_SUBSTATE_COUNTUP_STARTUP = 2;
		public const int TALLY_SUBSTATE_COUNTUP_DO = 3;
		public const int TALLY_SUBSTATE_COUNTUP_STOPPED = 4;
	}
}
