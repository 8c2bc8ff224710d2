namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Enum representing the core tasks a bonus or free spin round can take.
    /// This struct is used to communicate to the base game what should happen to
    /// whatever type of bonus or free spins we are doing.
    /// </summary>
    public enum BonusRoundTasks
    {
        /// <summary>
        /// Only NONE is fixed at zero. The other values follow from member order, so reordering
        /// changes them.
        /// </summary>
        NONE = 0, // No task to perform
        PAYOUT, // Give us the payout
        FREE_SPINS, // Switch to or from free spin mode
        BONUS // Switch to or from bonus mode
    }
}
