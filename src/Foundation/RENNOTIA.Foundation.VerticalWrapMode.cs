namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Specifies how text should be wraped vertically.
    /// </summary>
    public enum VerticalWrapMode
    {
        // Text lines that don't fit in the height of the RichText will be hidden and Truncated.
        Truncate = 1,
        // Text lines that fit in the height of the RichText will be visible. Lines that don't fit in the height of the RichText will still be visible.
        Overflow = 0
    }
}
