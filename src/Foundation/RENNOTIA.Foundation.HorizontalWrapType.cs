namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Specifies how text should be wraped horizontally.
    /// </summary>
    public enum HorizontalWrapMode
    {
        /// <summary>
        /// Text wider than its box either wraps or is left to overflow.
        /// </summary>
        Wrap,
        Overflow
    }
}
