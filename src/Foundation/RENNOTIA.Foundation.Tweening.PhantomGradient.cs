namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Provides a set of randomly chosen gradient values per data set.
    /// A data set in a sprite is made up of one or more channels.
    /// Channels are constant across all data sets.
    /// </summary>
    public interface IPhantomGradient
    {
        /// <summary>
        /// Returns the data set chosen randomly by the gradient.
        /// </summary>
        int GetRandomIndex();

        /// <summary>
        /// Returns the number of channels used in a data set.
        /// Channels are constant across data sets.
        /// </summary>
        int ChannelCount { get; }

        /// <summary>
        /// Returns the gradient value for a specific index and channel.
        /// </summary>
        float GetGradientValue(float timeInterp, int referenceIndex, int channel);
    }
}
