namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// States describing what a reel fades state is
    /// </summary>
    public enum ReelFadeStates
    {
        /// <summary>
        /// FADE_IN and FADE_OUT are the in-between states of a fade.
        /// </summary>
        INVISIBLE, //Reel is off the screen (invisible)
        VISIBLE, //Reel is visible
        FADE_IN, //Reel is fading in to visibility
        FADE_OUT //Reel is fading out to invisibility
    }
}
