/*
 * Holds the integer constants the Thunderhorn HD code shares: symbol indices, reel-set ids, bonus
 * ids, free-spin info event ids and indices into the coordinate file.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
    public class ThunderhornHDEnum
    {
        // Must be in sync with game mathfile for overlay reasons
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_RHINO = 1;
        public const int SYMBOL_MASK = 2;
        public const int SYMBOL_CAT = 3;
        public const int SYMBOL_DRUM = 4;
        public const int SYMBOL_BOWL = 5;
        public const int SYMBOL_ACE = 6;
        public const int SYMBOL_KING = 7;
        public const int SYMBOL_QUEEN = 8;
        public const int SYMBOL_JACK = 9;
        public const int SYMBOL_TEN = 10;
        public const int SYMBOL_NINE = 11;
        public const int SYMBOL_BONUS = 12;
        /// <summary>
        /// Count of the symbol indices 0 to 12; the asset map sizes its symbol arrays at 13 to
        /// match.
        /// </summary>
        public const int SYMBOL_COUNT = 13;
        /// <summary>
        /// ThunderhornHDMathModel.GetNextReelStop uses the main weight tables only for
        /// REEL_SET_MAIN, and any other id gets the free ones.
        /// </summary>
        public const int REEL_SET_MAIN = 0;
        public const int REEL_SET_FREE = 1;
        public const int REEL_SET_COUNT = 2;
        /// <summary>
        /// Bonus ids run from 92 to 98, so they stay apart from the symbol indices 0 to 12.
        /// </summary>
        public const int BONUS_FREE_SPINS = 92;
        public const int BONUS_TRANS_IN = 93;
        public const int BONUS_TRANS_OUT = 94;
        public const int BONUS_RETRIGGER = 95;
        public const int BONUS_TALLY = 96;
        public const int BONUS_CLICK_TO_CONTINUE = 97;
        public const int BONUS_FIVE_OF_A_KIND = 98;

        /// <summary>
        /// These event ids are negative, so none of them can equal any of the non-negative ids
        /// above.
        /// </summary>
        public const int EVENTID_FS_INFO_WILDS = -9999;
        public const int EVENTID_FS_INFO_SPINS = -9998;
        public const int EVENTID_FS_INFO_NONE = -9997;

        // Must be in sync with D_HD_ThunderHorn_Exportable coord file
        public const int COORDS_PLT_FS_00_Back = 0;
        public const int COORDS_PLT_BG_00_Back = 1;
        public const int COORDS_PAY_XX_01_Tables = 2;
        public const int COORDS_FRM_XX_REEL_4 = 3;
        public const int COORDS_FRM_XX_REEL_3 = 4;
        public const int COORDS_FRM_XX_REEL_2 = 5;
        public const int COORDS_FRM_XX_REEL_1 = 6;
        public const int COORDS_FRM_XX_REEL_0 = 7;
        public const int COORDS_CEL_XX_Over_5ofaKind = 8;
        public const int COORDS_INF_FS_FREEGAMES_FontRect = 9;
        public const int COORDS_INF_FS_CongratsNum_FontRect = 10;
        public const int COORDS_INF_PLT_xOrMoreBonusAward = 11;
        public const int COORDS_INF_PLT_1024WaysToWin = 12;
        public const int COORDS_INF_PLT_FreeGamesRemaining = 13;
        public const int COORDS_INF_PLT_FreeGamesRemaining_FontRect = 14;
        public const int COORDS_INF_PLT_ALL_WINS = 15;
        public const int COORDS_INF_ALL_WINS_FontRect = 16;
        /// <summary>
        /// ThunderhornHDAssetMap.InitAEComps reads this index to get the clip rect for the symbol
        /// animations.
        /// </summary>
        public const int COORDS_SymbolRect = 17;
        /// <summary>
        /// One past the last index, 17, so it equals the number of coordinate entries.
        /// </summary>
        public const int COORDS_COUNT = 18;
    }
}
