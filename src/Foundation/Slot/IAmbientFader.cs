namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Interface to define how we can connect to the ambient fade manager
    /// </summary>
    public interface IAmbientFader
    {
        /// <summary>
        /// Times and durations are given in seconds as floats. Update must be called each frame for
        /// fades to advance.
        /// </summary>
        bool LoopsWhilePlaying { get; set; }

        void StopPreviousFade();

        void FadeOutSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade);
        /// <summary>
        /// FadeInSound also takes the target playback volume, which FadeOutSound does not need.
        /// </summary>
        void FadeInSound(float _fadeStartTime, float _fFadeDuration, PhantomSample _sampleToFade, int _playbackVolume);

        void StopSound(PhantomSample _sampleToStop);
        void StopSoundAtTime(float _fStopTime, PhantomSample _sampleToStop);

        void Update();
    }
}
