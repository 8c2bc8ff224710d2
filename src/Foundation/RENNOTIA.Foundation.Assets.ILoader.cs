using System;
namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Interface defining something that can load an ILoadable.
    /// </summary>
    public interface ILoader
    {
        /// <summary>
        /// Called when you want to load the ILoadable object.
        /// </summary>
        void Load(ILoadable loadable, System.Action doneLoadingAssetsCallBack);

        /// <summary>
        /// Called when you are done using the ILoadable. The load will
        /// eventually complete, it will be unloaded, and the callback will be called.
        /// If there are no more users after the load completes, then the
        /// assets will be unloaded. You can still use the asset retrieved
        /// for the load even after you call this method. If you are loading
        /// it multiple times, make sure to call this method for each load.
        /// </summary>
        void QueueUnload(ILoadable loadable);

        /// <summary>
        /// Called from within your derived Update(), handles the internal state
        /// of the loader object.
        /// </summary>
        void Update();

        /// <summary>
        /// DEPRECATED (will be removed in the next release). Called when you are done using the ILoadable
        /// arguments. Is a safer version of QueueUnload in that it checks the loadingState of the loadale
        /// and calls unload or cancel as appropriate.
        /// </summary>
        void Unload(ILoadable loadable);

        /// <summary>
        /// The MemoryManager object for loading, keeps track of loaded things.
        /// </summary>
        MemoryManager memoryManager { get; }
    }
}
