namespace RENNOTIA.Foundation
{
    public enum PhantomSpriteInterpolationCurveTypes
    {
        /// <summary>
        /// The fade curve in each mode is the counterpart of its movement curve.
        /// </summary>
        NONE, //Uses the start animation exactly
        EXPONENTIAL, // Uses an exponential curve for movement, and a logarithmic positive curve for fade
        SWAPPED_EXPONENTIAL // Uses an inverted logarithmic curve for movement, and an inverted exponential negative curve for fade
    }
}
