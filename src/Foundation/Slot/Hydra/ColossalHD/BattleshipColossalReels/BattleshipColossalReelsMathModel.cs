namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// The math of Battleship Colossal Reels: the "Main" (5 x 4) and "Colossal" (5 x 12) strips
    /// and the symbol pays; "FSCount" gives the Battleship Spins by bonus symbols landed (both
    /// reel sets). The battle board's prizes are [value, type, wild position] triples: a random
    /// board draws 20 of them (type from "PrizeType"; a multiplier's value from "MultiplierValues",
    /// credits' value from "CreditValues", in bets per line; a random wild's position is a tile of
    /// the main reels, reel x 4 + row - 1, a full reel wild's a reel); the designer's boards are the
    /// fixed lists "BattleBoardPrizes" and "BattleBoardWildTransferPrizes". "ShipHitTotals" are the
    /// hits that sink each ship (ShipType order), "ShipPrizes" what sinking it pays, in total bets.
    /// </summary>
    public class BattleshipColossalReelsMathModel : HydraPhantomMathModel
    {
        public const int BATTLE_BOARD_TILES = 20;

        private const string PRIZE_TYPE = "PrizeType";
        private const string MULTIPLIER_VALUES = "MultiplierValues";
        private const string CREDIT_VALUES = "CreditValues";
        private const string BOARD_PRIZES = "BattleBoardPrizes";
        private const string WILD_TRANSFER_PRIZES = "BattleBoardWildTransferPrizes";
        private const string SHIP_HIT_TOTALS = "ShipHitTotals";
        private const string SHIP_PRIZES = "ShipPrizes";

        public BattleshipColossalReelsMathModel() : base()
        {
            sReelProbKeys.Add("Main");
            sReelProbKeys.Add("Colossal");
            sWeightKeys.Add(PRIZE_TYPE);
            sWeightKeys.Add(MULTIPLIER_VALUES);
            sWeightKeys.Add(CREDIT_VALUES);
            sValueKeys.Add(BOARD_PRIZES);
            sValueKeys.Add(WILD_TRANSFER_PRIZES);
            sValueKeys.Add(SHIP_HIT_TOTALS);
            sValueKeys.Add(SHIP_PRIZES);
            sFSKeys.Add("FSCount");
        }

        public int[] GetShipHitTotals()
        {
            return GetArrayList(SHIP_HIT_TOTALS).ToArray();
        }

        /// <summary>
        /// What sinking the ship pays, in total bets.
        /// </summary>
        public long GetShipPrize(int iShip)
        {
            return GetArrayListValueAt(SHIP_PRIZES, iShip);
        }

        /// <summary>
        /// The designer's battle board.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardPrizeList()
        {
            return GetFixedList(BOARD_PRIZES);
        }

        /// <summary>
        /// The designer's board of full reel wilds, which move over to the colossal reels.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> GetBattleBoardFullReelWildTransferPrizeList()
        {
            return GetFixedList(WILD_TRANSFER_PRIZES);
        }

        /// <summary>
        /// A random board: one prize per tile.
        /// </summary>
        public PhantomPrizeList<BattleShipPickemPrize> DoPickem()
        {
            PhantomPrizeList<BattleShipPickemPrize> list = new PhantomPrizeList<BattleShipPickemPrize>();
            for (int i = 0; i < BATTLE_BOARD_TILES; i++)
            {
                int iType = GetWeightTable(PRIZE_TYPE).GetRandomID();
                BattleBoardPrizeTypes eBase = (BattleBoardPrizeTypes)(iType % 4);
                long iValue = eBase == BattleBoardPrizeTypes.Multiplier ? GetWeightTable(MULTIPLIER_VALUES).GetRandomID()
                    : eBase == BattleBoardPrizeTypes.Credits ? GetWeightTable(CREDIT_VALUES).GetRandomID() : 1;
                int iWildPos = eBase == BattleBoardPrizeTypes.RandomWilds ? UnityEngine.Random.Range(0, BATTLE_BOARD_TILES)
                    : eBase == BattleBoardPrizeTypes.FullReelWilds ? UnityEngine.Random.Range(0, m_iNumberOfReels) : -1;
                list.Add(new BattleShipPickemPrize(iValue, iType, iWildPos));
            }
            return list;
        }

        private PhantomPrizeList<BattleShipPickemPrize> GetFixedList(string sKey)
        {
            PhantomArrayList<int> values = GetArrayList(sKey);
            PhantomPrizeList<BattleShipPickemPrize> list = new PhantomPrizeList<BattleShipPickemPrize>();
            for (int i = 0; i + 2 < values.Size(); i += 3)
            {
                list.Add(new BattleShipPickemPrize(values[i], values[i + 1], values[i + 2]));
            }
            return list;
        }
    }
}
