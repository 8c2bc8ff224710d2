namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
    /// <summary>
    /// The KISS Destroyer reel game: the 2015 HD Original IP base joined to its controller. The
    /// game's own content (symbols, reels, math, art) is not in the source, so it loads the
    /// shared Hydra and Original IP assets only and has no reel set.
    /// </summary>
    public class KISSDestroyerSlotGame : OriginalIPSlotGame2015HD
    {
        public KISSDestroyerSlotGame() : base()
        {
        }

        public override string GetSlotName()
        {
            return "KISS Destroyer";
        }
    }
}
