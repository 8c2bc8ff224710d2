namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// States that the reel spin direction can be in (forwards or backwards)
    /// </summary>
    public enum NorvaTixDirections
    {
        /// <summary>
        /// Direction in which a reel spins.
        /// </summary>
        FORWARDS,
        BACKWARDS
    }
}
