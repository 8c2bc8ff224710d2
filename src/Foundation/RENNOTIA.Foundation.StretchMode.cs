namespace RENNOTIA.Foundation
{
    /// <summary>
    /// High-level controls about scaling a sprite or text
    /// </summary>
    public enum StretchMode
    {
        /// <summary>
        /// FILL_SCREEN scales a sprite or text to the screen, while NONE leaves it unscaled.
        /// </summary>
        NONE,
        FILL_SCREEN
    }
}
