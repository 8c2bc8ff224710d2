namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild
{
    /// <summary>
    /// Super Jungle Wild's math: the base strips ("Main", set 0) and the free-spin strips ("Free",
    /// set 1), uniform random stops, and the symbol pays of pay table 0, which both sets share.
    /// </summary>
    public class SuperJungleWildMathModel : HydraPhantomMathModel
    {
        public SuperJungleWildMathModel() : base()
        {
            sReelProbKeys.Add("Main");
            sReelProbKeys.Add("Free");
        }
    }
}
