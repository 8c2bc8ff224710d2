/*
 * A pickem prize holding a value and a type, passed unchanged to its base.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    public class BattleshipHitPrize : PhantomPickemPrize
    {
        public BattleshipHitPrize(long iValueIn, int iTypeIn)
            : base(iValueIn, iTypeIn)
        {

        }
    }
}
