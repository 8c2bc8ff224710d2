namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoost.ZeusIII
{
    /// <summary>
    /// Zeus III's math: the base strips ("Main", set 0), the free-spin strips ("Free", set 1), the
    /// pays of pay table 0 and the free spins by number of bonus symbols ("FreeSpins", used for
    /// retriggers too). The percentage models (ZeusIII96Percent) override the free-spin awards.
    /// </summary>
    public class ZeusIIIMathClass : HydraPhantomMathModel
    {
        public ZeusIIIMathClass() : base()
        {
            sReelProbKeys.Add("Main");
            sReelProbKeys.Add("Free");
            sFSKeys.Add("FreeSpins");
        }
    }
}
