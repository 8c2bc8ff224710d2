namespace RENNOTIA.Foundation.Slot.Hydra.Cheers
{
	// enumeration constants
	public class CheersSlotEnums
	{
		// ------------------ IN-GAME SYMBOLS (actual values used in the iSymbols array)
		public const int SYMBOL_WILD		= 0;
		/// <summary>
		/// These values index reels and pay tables. The first 13 (0..12) are what InitSymbolPays
		/// loops over.
		/// </summary>
		public const int SYMBOL_SAM		= 1;
		public const int SYMBOL_DIANE		= 2;
		public const int SYMBOL_FRASIER		= 3;
		public const int SYMBOL_CARLA		= 4;
		public const int SYMBOL_CLIFF		= 5;
		public const int SYMBOL_NORM		= 6;
		public const int SYMBOL_ACE		= 7;
		public const int SYMBOL_KING		= 8;
		public const int SYMBOL_QUEEN		= 9;
		public const int SYMBOL_JACK		= 10;
		public const int SYMBOL_WHEEL		= 11;
		public const int SYMBOL_FREE_SPINS	= 12;
		public const int SYMBOL_COUNT		= 13;

		// range of symbols that trigger videos
		public const int SYMBOL_VIDEO_TRIGGER_START	= 0;
		/// <summary>
		/// Wild through Ace, symbols 0..7, trigger videos.
		/// </summary>
		public const int SYMBOL_VIDEO_TRIGGER_END	= 7;

		// ------------------ REEL SET INDEXES
		public const int REELSET_MAIN		= 0;
		/// <summary>
		/// Indexes into iReelProbs in CheersMathClass.
		/// </summary>
		public const int REELSET_FREE		= 1;
		public const int REELSET_COUNT		= 2;

		// ------------------ SPECIAL BONUS VIDEO REEL CONSTANTS
		public const int VIDEO_SIZE_NONE	= 0;		// symbol type not present
		/// <summary>
		/// Each size equals the number of reels the video spans.
		/// </summary>
		public const int VIDEO_SIZE_THREE_REELS	= 3;
		public const int VIDEO_SIZE_FOUR_REELS	= 4;
		public const int VIDEO_SIZE_FIVE_REELS	= 5;

		public const int REEL_VIDEO_SAM_ONE	= 0;		// first wheel video index
		public const int REEL_VIDEO_DIANE_ONE	= 1;
		public const int REEL_VIDEO_FRASIER_ONE = 2;
		public const int REEL_VIDEO_CARLA_ONE	= 3;
		public const int REEL_VIDEO_CLIFF_ONE	= 4;
		public const int REEL_VIDEO_NORM_ONE	= 5;

		// ------------------ GLUE SYMBOLS (appear in the "iVideoTypes" array rather than the standard iSymbols array)
		public const int BONUS_CLUMP_VIDEO_SHOW         = 99;
		/// <summary>
		/// These start at 99, above every symbol value, so they cannot be confused with a real
		/// symbol.
		/// </summary>
		public const int BONUS_CLUMP_VIDEO_PAY          = 100;
		public const int BONUS_TRANS_IN				    = 101;
		public const int BONUS_CLICK_TO_CONTINUE	    = 102;	// click to continue, inc. pressing a key
		public const int BONUS_FREE_SPINS			    = 103;	// the game becomes bonus mode
		public const int BONUS_RETRIGGER		        = 104;
		public const int BONUS_TRANS_OUT			    = 105;	// fade back out to standard game
        public const int BONUS_CHEERS_CREDIT_COLLECT    = 106;  // Shows Collect sign and clicking collect counts up wins
        public const int BONUS_CHEERS_WHEEL_SPIN        = 107;  // Cheers wheel spin needs wheel results before continue bonus
        public const int BONUS_WHEEL_BURST              = 108;  // Cheers wheel burst confirm to header before continue bonus

        // ------------------ BONUS GAME ID SEPARATOR & SUBSTATES FOR EACH
        public const int SUBSTATE_INITIAL               = -1;
        /// <summary>
        /// Substate values overlap with the wheel bonus substates below, so a value only has
        /// meaning together with the bonus that owns it.
        /// </summary>
        public const int SUBSTATE_WAIT_FOR_WHEEL_MOVE   = 0;
        public const int SUBSTATE_WAIT_FOR_WHEEL_BURST  = 1;
        public const int SUBSTATE_CREDITS_FLY_AWAY      = 2;

		// ---------- SAM & co Wheel Bonus
		// ----- STATES
		public const int SUBSTATE_WHEEL_SPINNING		= 0;
		public const int SUBSTATE_SHOW_WHEEL_RESULTS	= 1;
		public const int SUBSTATE_INIT_MINIGAME			= 2;
		public const int SUBSTATE_UPDATE_MINIGAME		= 3;
		public const int SUBSTATE_END_MINIGAME			= 4;
		public const int SUBSTATE_WHEEL_BONUS_VIDEO_START	= 5;
		public const int SUBSTATE_WHEEL_BONUS_VIDEO_PLAY	= 6;
		public const int SUBSTATE_WHEEL_BONUS_END		= 7;
		public const int SUBSTATE_BEGIN_CHANGE_WHEEL	= 8;
		public const int SUBSTATE_END_CHANGE_WHEEL		= 9;

		// ---------- NORM Wheel Bonus
		// ----- STATES
		public const int SUBSTATE_NORM_MINIGAME_APPEAR		= 10;
		public const int SUBSTATE_NORM_MINIGAME_WAIT		= 11;
		public const int SUBSTATE_NORM_MINIGAME_PICK		= 12;
		public const int SUBSTATE_NORM_MINIGAME_REVEAL		= 13;
		public const int SUBSTATE_NORM_BONUS_VIDEO_START	= 14;
		public const int SUBSTATE_NORM_BONUS_VIDEO_PLAY		= 15;

		// ---------- CLIFF/CHEERS Wheel Bonus
		// ----- STATES
		public const int SUBSTATE_CLIFF_MINIGAME_APPEAR		= 16;
		public const int SUBSTATE_CLIFF_MINIGAME_WAIT		= 17;
		public const int SUBSTATE_CLIFF_MINIGAME_PICK		= 18;
		public const int SUBSTATE_CLIFF_MINIGAME_REVEAL		= 19;
		public const int SUBSTATE_CLIFF_MINIGAME_MOVE_BOOK	= 20;
		public const int SUBSTATE_CLIFF_MINIGAME_VIDEO_START   = 21;
		public const int SUBSTATE_CLIFF_MINIGAME_VIDEO_PLAY	= 22;


		// minigame wheel indexes
		public const int WHEEL_INDEX_NORM = 4;
		public const int WHEEL_INDEX_SAM = 12;
		public const int WHEEL_INDEX_CLIFF = 20;

		//not quite enum -videos
		public const int VIDEO_TYPE_BASE = 0;
		/// <summary>
		/// Values 8 and 9 come after the eight video-triggering symbols 0..7.
		/// </summary>
		public const int VIDEO_TYPE_NORM = 8;
		public const int VIDEO_TYPE_CLIFF = 9;
	}
}
