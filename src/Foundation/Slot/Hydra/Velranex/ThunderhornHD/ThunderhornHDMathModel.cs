/*
 * Thunderhorn HD math model: the constructor registers the keys the base model reads from the math
 * file, and the methods draw reel stops, wild multipliers and free-spin trigger multipliers from
 * those tables.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD
{
    public class ThunderhornHDMathModel : HydraPhantomMathModel
    {
        // Reel Set Numbers & Num Reels
        const int CONST_INT_NUM_REELS = 5;

        // Key Strings
        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_FREE = "Free";
        const string STR_CONST_WILD_MULTIPLIER_WEIGHTS = "WildMultiplierWeights";
        const string STR_CONST_WILD_MULTIPLIERS = "WildMultipliers";
        const string STR_CONST_FS_TRIGGER_MULTIPLIERS = "FSTriggerMultipliers";
        const string STR_CONST_INITIAL_FREE_SPINS = "InitialFreeSpinsAwarded";
        const string STR_CONST_RETRIGGER_FREE_SPINS = "RetriggerFreeSpinsAwarded";

        private string[] STR_MAIN_REEL_WEIGHT_KEYS = new string[] { "MainWeightedReel1", "MainWeightedReel2", "MainWeightedReel3", "MainWeightedReel4", "MainWeightedReel5" };
        private string[] STR_FREE_REEL_WEIGHT_KEYS = new string[] { "FreeWeightedReel1", "FreeWeightedReel2", "FreeWeightedReel3", "FreeWeightedReel4", "FreeWeightedReel5" };

        public ThunderhornHDMathModel()
        {
            int i = 0;
            sReelProbKeys.Add( STR_CONST_MAIN );
            sReelProbKeys.Add( STR_CONST_FREE );

            // Adds the main and free weight keys for each reel in alternating order, ten in all,
            // and the wild-multiplier weights follow them.
            for ( i = 0; i < CONST_INT_NUM_REELS; i++ )
            {
                sWeightKeys.Add( STR_MAIN_REEL_WEIGHT_KEYS[ i ] );
                sWeightKeys.Add( STR_FREE_REEL_WEIGHT_KEYS[ i ] );
            }

            sWeightKeys.Add( STR_CONST_WILD_MULTIPLIER_WEIGHTS );
            sValueKeys.Add( STR_CONST_WILD_MULTIPLIERS );
            sValueKeys.Add( STR_CONST_FS_TRIGGER_MULTIPLIERS );

            sFSKeys.Add( STR_CONST_INITIAL_FREE_SPINS );
            sFSKeys.Add( STR_CONST_RETRIGGER_FREE_SPINS );
        }

        /// <summary>
        /// Gets the next reel spot that should be used for determining the reel stop.
        /// </summary>
        /// <param name="iReelSetId">Reel set to get stop from.</param>
        /// <param name="iReel">Reel to get stop from.</param>
        /// <returns>Stop on reel based on landed prize.</returns>
        public override int GetNextReelStop( int iReelSetId, int iReel)
        {
            // Any reel set id other than REEL_SET_MAIN selects the free-spin tables; iReel indexes
            // 0 to 4 into the five keys.
            string[] sReelSetWeightKeys = iReelSetId == ThunderhornHDEnum.REEL_SET_MAIN ? STR_MAIN_REEL_WEIGHT_KEYS : STR_FREE_REEL_WEIGHT_KEYS;
            PhantomWeightTable pWeightTable = GetWeightTable( sReelSetWeightKeys[ iReel ] );

            int iNumberOfItems = pWeightTable.GetNumberOfItems();
            int iGotIndex = pWeightTable.GetRandomID();
            // The stop returned sits two places before the drawn entry and wraps around the table.
            int iOffset = -2;

            // Adding the item count first keeps the sum non-negative for draws of 0 or 1: with 40
            // items a draw of 1 gives (1 - 2 + 40) % 40 = 39, and a draw of 10 gives 8.
            return ( iGotIndex + iOffset + iNumberOfItems ) % iNumberOfItems;
        }

        public int GetWildMultiplier()
        {
            // The weight table picks an index by weight, and the same index reads the
            // WildMultipliers list, so both must have the same length and order.
            int iIndex = GetWeightTable( STR_CONST_WILD_MULTIPLIER_WEIGHTS ).GetRandomID();

            return GetArrayListValueAt( STR_CONST_WILD_MULTIPLIERS, iIndex );
        }

        public int GetFSTriggerMultiplier( int nTriggeringSymbols )
        {
            // The number of triggering symbols is used directly as the list index.
            return GetArrayListValueAt( STR_CONST_FS_TRIGGER_MULTIPLIERS, nTriggeringSymbols );
        }
    }
}
