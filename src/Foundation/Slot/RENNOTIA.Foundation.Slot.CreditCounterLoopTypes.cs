namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Things that affect/change the credit counter loops
    /// </summary>
    public enum CreditCounterLoopTypes
    {
        /// <summary>
        /// Loops range from the smallest amounts, GENERIC_DING, up to LARGE_JACKPOT.
        /// </summary>
        GENERIC_DING, //this is the loop that plays when an extremely small amount is being summed (if summing at all)
        NORMAL, //this is the default loop (think the loop played via mcom)
        SMALL_JACKPOT,
        LARGE_JACKPOT
    }
}
