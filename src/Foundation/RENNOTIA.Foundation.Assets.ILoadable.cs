using System;
namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Things that can be loaded by the ILoader
    /// </summary>
    public interface ILoadable
    {
        /// <summary>
        /// Called to initiate the load of this ILoadable
        /// </summary>
        void Load();

        /// <summary>
        /// Called to unload this ILoadable, likely when something is done using it.
        /// </summary>
        void Unload();

        /// <summary>
        /// The current state of the loader
        /// </summary>
        LoadingState loadingState { get; }

        /// <summary>
        /// Callback function to call when this ILoadable is done loading, or if nothing needds to load
        /// </summary>
        Action doneLoadingAssetMapCallBack { get; set; }

        /// <summary>
        /// The ResourceHolder (file path defintions and UIDs) for this ILoadable
        /// </summary>
        ResourceHolder resourceHolder { get; }

        /// <summary>
        /// List of asset configs for this ILoadable, containing paths and settings for what needs to be loaded.
        /// </summary>
        PhantomArrayList<AssetConfig> assetConfigs { get; }
    }
}
