namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// States that the game can be in
    /// </summary>
    public enum ReelStates
    {
        /// <summary>
        /// Only STOPPED is fixed at zero. The other states follow in spin order, so reordering
        /// changes their values.
        /// </summary>
        STOPPED = 0, //not currently moving
        WAITING_TO_START_SPIN, //waiting to spin
        WINDING_UP, //winding up to speed
        SPINNING, //at constant speed
        BOUNCING, //slowing down, done spinning
        SHIFTING, //shifting lines so win is on the line (skipped if all lines are lit anyway (done for forced results and certain games)
        CASCADING, //clearing clusters for the new foot state (if this game is a clusters game of course!)
        SHAKING //pre spin bounce, fire flame game style
    }
}
