namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Defines a standard interface for all Result neededFrames to implement. This matches clientside results
    /// to the correct neededFrames, and allows them to process the results independantly.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Called by slot controller when a result neededFrames should be set up and ready to go.
        /// </summary>
        void SetupResult(Frame lPreviousResults);

        /// <summary>
        /// Cleanup! Called by slot controller after the result is no longer neeeded!
        /// </summary>
        void Cleanup();
    }
}
