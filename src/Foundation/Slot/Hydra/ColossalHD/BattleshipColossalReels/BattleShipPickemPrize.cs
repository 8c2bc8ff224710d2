namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    /// <summary>
    /// A battle-board tile's prize: its value, its type (BattleBoardPrizeTypes) and, for a wild
    /// prize, the reel position the wild lands on.
    /// </summary>
    public class BattleShipPickemPrize : PhantomPickemPrize
    {
        public int iWildPos;

        public BattleShipPickemPrize(long iValueIn, int iTypeIn, int iWildPosIn)
            : base(iValueIn, iTypeIn)
        {
            iWildPos = iWildPosIn;
        }
    }
}
