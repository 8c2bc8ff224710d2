namespace RENNOTIA.Foundation
{
    /// <summary>
    /// LoadingState is used to query the current load state of an ILoadable through an ILoader class.
    /// </summary>
    public enum LoadingState
    {
        /// <summary>
        /// No load has been started for the ILoadable.
        /// </summary>
        None,

        /// <summary>
        /// A load is in progress and has not completed yet.
        /// </summary>
        Loading,

        /// <summary>
        /// The load is currently being canceled but it not completed yet. This state may take a few frames to complete.
        /// </summary>
        Canceling,

        /// <summary>
        /// The load is canceled. DEPRECATED IN 1.1, this will remove it in a future release.
        /// </summary>
        Canceled,

        /// <summary>
        /// The load has completed successfully.
        /// </summary>
        Loaded,

        /// <summary>
        /// The load is done and completed. The assets are free to be released.
        /// </summary>
        Unloaded
    }
}
