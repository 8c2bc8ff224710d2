namespace RENNOTIA.Foundation
{
    public interface IOnDemandAsset
    {
        event OnDemandAsset.OnDemandError OnErrorEvent;

        // Path Settings contains information about what paths are used across the web, local file systems, and in memory
        //
        // There are two main types of assets:
        // Selection Hidden Assets: These managed automatically by our PathSettings. This is the default
        // User Managed Assets: These control set their own variables and manually controls their paths. This is a more advanced configuration
        OnDemandPathSettings pathSettings { get; set; }
        /// <summary>
        /// Path settings control where the asset is looked up. Clear settings control how the cache
        /// is cleared.
        /// </summary>
        OnDemandClearSettings cacheClearSettings { get; set; }

        void Load();
        void Unload();
        void Update();

        /// <summary>
        /// Sets the name of the target to load.
        /// </summary>
        void SetTarget(string name);

        OnDemandState GetCurrentState();

        // Returns the amount of progress currently completed of the current action
        float Progress();
    }
}
