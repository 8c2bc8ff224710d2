using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Service that handles manifest updates and load requests for assets, returning
    /// instances, progress and other neccessary data.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class SGAssetService : SGMonoBehaviourService, ISGAssetService
    {
        /// <summary>
        /// Local number of parallel loads of the request queue
        /// </summary>
        [JsonProperty("parallel_loads")]
        public int ParallelLoads { get { return Queue.ParallelCount; } set { Queue.ParallelCount = value; } }
        
        /// <summary>
        /// Returns the local cacched revision
        /// </summary>
        public int ManifestRevision { get {
                // -1 marks that no manifest is held yet, so it can be told apart from any real
                // revision.
                return Manifest == null ? -1 : Manifest.Revision;
            } }

        /// <summary>
        /// Local manifest representing what is hosted on the patch server, usally
        /// fetched and update at start up.  Contains all neccessary data
        /// </summary>
        public SGAssetServiceManifest Manifest { get; private set; }

        /// <summary>
        /// Internal implementation module based on platform
        /// </summary>
        protected ISGAssetServiceModule Module { get; private set; }

        /// <summary>
        /// Queue of load items associated with a load action
        /// </summary>
        SGAsyncActionQueue<ISGAssetServiceLoadRequest> m_queue;
        /// <summary>
        /// The queue is created on first use so that ParallelLoads can be read or set before
        /// StartService runs.
        /// </summary>
        private SGAsyncActionQueue<ISGAssetServiceLoadRequest> Queue
        {
            get {
                // Every queued request is processed by DoProcessLoadRequest. ParallelCount limits
                // how many of these coroutines run together.
                if (m_queue == null)
                    m_queue = new SGAsyncActionQueue<ISGAssetServiceLoadRequest>(DoProcessLoadRequest);
                return m_queue;
            }
            set { m_queue = value; }
        }        

        /// <summary>
        /// Returns the cached manifest path
        /// </summary>
        public string CachedManifestPath { get { return Application.persistentDataPath + "/cachedManifest_" + Client.BranchBuildID + ".txt"; } }

        /// <summary>
        /// Creates and assigns the module based on platform
        /// </summary>
        private void CreateModule()
        {
            // Get modiule based on platform
            Module = new SGAssetBundleAssetServiceModule();
        }

        /// <summary>
        /// Coroutine that downloads, loads and instantiates the assets of a load request
        /// </summary>
        /// <param name="request"></param>
        private IEnumerator DoProcessLoadRequest(ISGAssetServiceLoadRequest request)
        {
            // Handle unity stuff...
            while (Module == null)
                yield return null;

            // Unload unused assets
            Resources.UnloadUnusedAssets();

            // Build list of downloadble asset bundles
            SGAssetBundleManifest[] bundleDownloads = GatherAssetBundleNeedingDownload(request);

            // Build list of loadable asset bundles
            SGAssetBundleManifest[] bundleLoads = GatherAssetBundleNeedingLoad(request);

            // Build list of loadable assets
            SGAssetManifest[] assetLoad = GatherAssetsNeedingLoad(request);

            // Allocate list for bundles remaining
            List<SGAssetBundleManifest> remainingBundles = new List<SGAssetBundleManifest>();

            // Calculate total weight
            long totalWeight = CalculateTotalItemWeight(bundleDownloads, bundleLoads, assetLoad);
            // Weight units mix bundle download sizes, a fixed 1 per bundle load, and asset sizes,
            // all counted in totalWeight. For example, one uncached bundle of 500, two bundle
            // loads and one asset of 100 give a total of 500 + 2 + 100 = 602.
            long currentWeight = 0;

            // Invoke event
            request.OnStarted.Invoke();

            // Push all bundle loads
            foreach (SGAssetBundleManifest bundleLoad in bundleLoads)
                bundleLoad.PushLoadReferenceCount();

            // Push all asset loads
            foreach (ISGAssetServiceLoadRequestItem item in request.Items)
            {
                // Reference counts are pushed before any yield. While the request is in flight,
                // its assets and bundles are then counted as used by the UnloadUnusedAssets calls
                // other requests make.
                if (item.Load)
                {
                    SGAssetManifest assetManifest = null;
                    // Items missing from the manifest are skipped here. The gather steps have
                    // already logged a warning for them.
                    if ((Manifest.ClientAssets.TryGetValue(item.AssetName, out assetManifest)))
                    {
                        assetManifest.PushReferenceCount();
                    }
                }
            }

            // Initial download check and event invokes
            foreach (SGAssetBundleManifest downloadBundle in bundleDownloads)
            {
                // If its not already cached...
                if (!downloadBundle.IsCached)
                {
                    // Add it too remaining bundles
                    remainingBundles.Add(downloadBundle);

                    // Invoke download started event
                    Broadcast(downloadBundle);

                    // Frame buffer
                    yield return null;
                }
            }

            // Loop until there is no longer an remaining bundles to download
            while (remainingBundles.Count > 0)
            {
                // This frames current progress
                long currentProgress = currentWeight;

                // Loop through remaining download bundles
                for (int i = remainingBundles.Count - 1; i >= 0; i--)
                {
                    // Get downloadable bundle
                    SGAssetBundleManifest bundle = remainingBundles[i];

                    // If this bundle has exception
                    if (bundle.Exception != null)
                    {
                        // Invoke exception
                        request.OnException.Invoke(bundle.Exception);

                        // Release the counts pushed above
                        PopRequestReferenceCounts(request, bundleLoads);

                        // Break out of coroutine
                        yield break;
                    }

                    // If the request has been cancelled...
                    if (request.HasBeenCancelled)
                    {
                        // Debug
                        Debug.Log("AssetService: Asset request cancelled.");

                        // Release the counts pushed above
                        PopRequestReferenceCounts(request, bundleLoads);

                        // Break out of coroutine
                        yield break;
                    }

                    // Add to overall progress
                    currentProgress += (long)(bundle.DownloadProgress * bundle.Size);

                    // If the bundle has cached....
                    if (bundle.IsCached)
                    {
                        // Remove it from the bundle download
                        remainingBundles.RemoveAt(i);

                        // Add to total weight
                        currentWeight += bundle.Size;
                    }
                }

                // Invoke on progress
                request.OnProgress.Invoke((float)currentProgress / totalWeight);

                // Buffer for frame
                yield return null;
            }

            // For each bundle in the loadable bundles...
            foreach (SGAssetBundleManifest bundleLoad in bundleLoads)
            {
                // Try/catch for potential operation
                try
                {
                    // If we aren't already loaded, broadcast...
                    if (!bundleLoad.IsLoaded)
                    {
                        // Broadcast loading
                        Broadcast(new SGAssetLoadingEvent(SGAssetLoadingEvent.eType.Decompress, bundleLoad.Name + "." + bundleLoad.Version));

                        // Broadcast loading
                        Broadcast(new SGAssetLoadingEvent(SGAssetLoadingEvent.eType.Load, bundleLoad.Name));

                        // Attempt load in module
                        Module.Load(bundleLoad);
                    }
                }
                catch (System.Exception ex)
                {
                    // Invoke Error
                    request.OnException.Invoke(ex);

                    // Release the counts pushed above
                    PopRequestReferenceCounts(request, bundleLoads);

                    // Break out of coroutine
                    yield break;
                }

                // Add bundle weight
                currentWeight++;
            }

            // For each asset in the loadable asset...
            foreach (SGAssetManifest loadable in assetLoad)
            {
                // Log
                Log(LogLevel.Trivial, ".:: Loading Asset '" + loadable.Name + "' ::.");

                // Load the asset from its bundle
                StartCoroutine(Module.Load(loadable, Unload, request.Asyncronous));

                // While we aren't 100%....
                while (loadable.LoadProgress < 1)
                {
                    // Invoke on progress
                    request.OnProgress.Invoke((currentWeight + (loadable.LoadProgress * loadable.Size)) / totalWeight);

                    // Buffer for frame
                    yield return null;
                }

                // If we have an asset bundle but no asset...
                if (loadable.Asset == null)
                {
                    // Get bundle name to log
                    string bundleName = (loadable.Bundle == null ? "null" : loadable.Bundle.Name);

                    // Reset loadable progress
                    loadable.LoadProgress = 0;

                    // Generate the resource failed to load
                    SGAssetException failed = new SGAssetException(loadable.Name, "Failed to load asset \"" + loadable.Name + "\" from bundle \"" + bundleName + "\"!");

                    // Invoke the on excpetion
                    request.OnException.Invoke(failed);

                    // Log
                    LogException(failed);
                }
                else
                {
                    // Broadcast loaded event
                    request.OnAssetLoaded.Invoke(loadable.Asset.name);
                }

                // Add bundle weight
                currentWeight += loadable.Size;

                // Invoke on progress
                request.OnProgress.Invoke((float)currentWeight / totalWeight);

                // Buffer for frame
                yield return null;
            }

            // Asset instance list
            List<SGAssetItemInstance> assetInstances = new List<SGAssetItemInstance>();

            // Compile list of assets
            foreach (ISGAssetServiceLoadRequestItem item in request.Items)
            {
                // Attempt to get manifest
                SGAssetManifest manifest = null;
                // This checks IsLoaded, not Load, so any item whose asset is loaded gets
                // instances, including one loaded earlier by another request.
                if (Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest) && manifest.IsLoaded)
                {
                    // Each instance is made on its own frame, so a large InstantiateCount spreads
                    // the work across frames rather than stalling one.
                    for (int i = 0; i < item.InstantiateCount; i++)
                    {
                        // Create an instance
                        GameObject instance = CreateInstance<GameObject>(item.AssetName);

                        // Store instance to invoke on complete
                        assetInstances.Add(new SGAssetItemInstance(instance, item, i, !instance.gameObject.activeInHierarchy));

                        // Disable this instance
                        instance.gameObject.SetActive(false);

                        // Buffer for frame...
                        yield return null;
                    }
                }
            }

            // If we have non-zero weight on everything...
            if (totalWeight > 0)
            {
                // Invoke on progress
                request.OnProgress.Invoke((float)currentWeight / totalWeight);
            }
            else
            {
                // Nothing needed downloading or loading, so progress reports 1 directly. This
                // avoids dividing by zero.
                request.OnProgress.Invoke(1);
            }

            // Decrement reference counts
            foreach (ISGAssetServiceLoadRequestItem item in request.Items)
            {
                // This pop pairs with the earlier push only when Load and Unload are both true.
                if (item.Unload)
                {
                    SGAssetManifest manifest = null;
                    if (Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest))
                    {
                        // The earlier yield break exits on exception or cancel pop the same
                        // counts through PopRequestReferenceCounts.
                        manifest.PopReferenceCount();
                    }
                }
            }

            // Decrement reference counts
            foreach (SGAssetBundleManifest bundle in bundleLoads)
                bundle.PopLoadReferenceCount();

            // Immediately Unload unused
            AsyncOperation unloadOperation = Resources.UnloadUnusedAssets();
            // Objects are re-enabled and handed to listeners only after the unload finishes, so
            // nothing released by the unload is handed out.
            while (!unloadOperation.isDone)
                yield return null;

            // For each item in the list...
            for(int i = 0; i < assetInstances.Count; i++)
            {
                // If we need to set this instance active....
                if (!assetInstances[i].keepInactive)
                    assetInstances[i].instance.gameObject.SetActive(true);

                // Invoke on Invoked
                assetInstances[i].item.OnInstantiated.Invoke(assetInstances[i].instance, assetInstances[i].index);
            }

            // Invoke completed event
            request.OnComplete.Invoke();
        }

        /// <summary>
        /// Returns the total weight of the downloads and loads
        /// </summary>
        /// <param name="bundleDownloads"></param>
        /// <param name="bundleLoads"></param>
        /// <param name="assetLoad"></param>
        /// <returns></returns>
        private long CalculateTotalItemWeight(SGAssetBundleManifest[] bundleDownloads, SGAssetBundleManifest[] bundleLoads, SGAssetManifest[] assetLoad)
        {
            // Our total weight
            long totalWeight = 0;

            // Count uncached bundle downloads weights
            foreach (SGAssetBundleManifest downloads in bundleDownloads)
                if(!downloads.IsCached)
                    totalWeight += downloads.Size;

            // Count bundles needing load weights
            totalWeight += 1 * bundleLoads.Length;

            // Count assets needing load weights
            foreach (SGAssetManifest loadable in assetLoad)
                totalWeight += loadable.Size;

            // Return total weight
            return totalWeight;
        }

        /// <summary>
        /// Pops the asset and bundle reference counts pushed for a request
        /// </summary>
        /// <param name="request"></param>
        /// <param name="bundleLoads"></param>
        private void PopRequestReferenceCounts(ISGAssetServiceLoadRequest request, SGAssetBundleManifest[] bundleLoads)
        {
            foreach (ISGAssetServiceLoadRequestItem item in request.Items)
            {
                SGAssetManifest manifest = null;
                if (item.Unload && Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest))
                    manifest.PopReferenceCount();
            }

            foreach (SGAssetBundleManifest bundle in bundleLoads)
                bundle.PopLoadReferenceCount();
        }

        #region Item Gathering
        /// <summary>
        /// Returns a list of asset bundles requested to be loaded that need downloading
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private SGAssetBundleManifest[] GatherAssetBundleNeedingDownload(ISGAssetServiceLoadRequest request)
        {
            // Allocate list
            List<SGAssetBundleManifest> bundles = new List<SGAssetBundleManifest>();

            // For each requested item...
            if (Module is SGAssetBundleAssetServiceModule)
            {
                // Download gathering ignores Load, so bundles are downloaded even for items that
                // will not be loaded.
                foreach (ISGAssetServiceLoadRequestItem item in request.Items)
                {
                    // If it does not exist...
                    SGAssetManifest manifest = null;
                    // Missing assets are only logged at this point. The request still goes ahead
                    // with the items it can find.
                    if (Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest))
                    {
                        // If we have an associated bundle....
                        if (manifest.Bundle != null)
                            // Gather asset bundle manifest
                            GatherAssetBundleNeedingDownload(bundles, manifest.Bundle);
                    }
                    else
                    {
                        // Define exception
                        SGAssetException exception = new SGAssetManifestNotFoundException(item.AssetName);

                        // Log as exception
                        LogWarning(LogLevel.Critical, exception);
                    }
                }
            }

            // Return as array
            return bundles.ToArray();
        }

        /// <summary>
        /// Goes through list of bundles, and returns those who isn't cached, then
        /// proceeds to explore those bundles dependencies.
        /// </summary>
        /// <param name="bundles"></param>
        /// <param name="bundle"></param>
        private void GatherAssetBundleNeedingDownload(List<SGAssetBundleManifest> bundles, SGAssetBundleManifest bundle)
        {
            // If this bundle is not cached and this not already in the list to be downloaded..
            if (!bundle.IsCached && !bundles.Contains(bundle))
            {
                // Add bundle to the list
                bundles.Add(bundle);
            }

            // Recursively get bundles dependencies
            foreach (SGAssetBundleManifest dependency in bundle.Dependancies)
            {
                // Recursively attempt to gather
                GatherAssetBundleNeedingDownload(bundles, dependency);
            }
        }

        /// <summary>
        /// Returns a list of asset bundles requested to be loaded that need loading
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private SGAssetBundleManifest[] GatherAssetBundleNeedingLoad(ISGAssetServiceLoadRequest request)
        {
            // Allocate list
            List<SGAssetBundleManifest> bundles = new List<SGAssetBundleManifest>();

            // For each requested item...
            if (Module is SGAssetBundleAssetServiceModule)
            {
                // The Module type check means any other module type gathers no bundles at all.
                foreach (ISGAssetServiceLoadRequestItem item in request.Items)
                {
                    // Skip item if not to be loaded
                    if (!item.Load)
                        continue;

                    // If it does not exist...
                    SGAssetManifest manifest = null;
                    // Only the bundle of each item with Load true and its dependencies are
                    // considered. A bundle already loaded is skipped, but its dependencies are
                    // still walked.
                    if (Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest))
                    {
                        // If we have an associated bundle....
                        if (manifest.Bundle != null)
                            // Gather asset bundle manifest
                            GatherAssetBundleNeedingLoad(bundles, manifest.Bundle);
                    }
                    else
                    {
                        // Define exception
                        SGAssetException exception = new SGAssetManifestNotFoundException(item.AssetName);
                        
                        // Log as exception
                        LogWarning(LogLevel.Critical, exception);
                    }
                }
            }

            // Return as array
            return bundles.ToArray();
        }
        
        /// <summary>
        /// Goes through list of bundles, and returns those who isn't loaded, then
        /// proceeds to explore those bundles dependencies.
        /// </summary>
        /// <param name="bundles"></param>
        /// <param name="bundle"></param>
        private void GatherAssetBundleNeedingLoad(List<SGAssetBundleManifest> bundles, SGAssetBundleManifest bundle)
        {
            // If this bundle is not loaded and this not already in the list to be loaded..
            if (!bundle.IsLoaded && !bundles.Contains(bundle))
            {
                // Add bundle to the list
                bundles.Add(bundle);
            }

            // Recursively get bundles dependencies
            foreach (SGAssetBundleManifest dependency in bundle.Dependancies)
            {
                // Recursively attempt to gather
                GatherAssetBundleNeedingLoad(bundles, dependency);
            }
        }

        /// <summary>
        /// Gathers all assets associated with this load request
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        private SGAssetManifest[] GatherAssetsNeedingLoad(ISGAssetServiceLoadRequest request)
        {
            // Allocate list
            List<SGAssetManifest> assets = new List<SGAssetManifest>();

            // For each requested item...
            foreach (ISGAssetServiceLoadRequestItem item in request.Items)
            {
                // Skip item if not to be loaded
                if (!item.Load)
                    continue;

                // If it does not exist...
                SGAssetManifest manifest = null;
                // Contains keeps each manifest once, so a name requested twice is loaded a single
                // time.
                if (Manifest.ClientAssets.TryGetValue(item.AssetName, out manifest))
                {
                    // If we are not loaded....
                    if (!manifest.IsLoaded && !assets.Contains(manifest))
                            assets.Add(manifest);
                }
                else
                {
                    // Define exception
                    SGAssetException exception = new SGAssetManifestNotFoundException(item.AssetName);

                    // Log as exception
                    LogWarning(LogLevel.Critical, exception);
                }
            }

            // Return as array
            return assets.ToArray();
        }
        #endregion
        #region Unloading
        /// <summary>
        /// Forces an asset to be unloaded.
        /// </summary>
        /// <param name="asset"></param>
        private void Unload(SGAssetManifest asset)
        {
            // If the asset is set...
            if(asset.Asset != null)
            {
                // Set the asset to null
                asset.SetAsset(null, null);

                // Buffer unload
                Resources.UnloadUnusedAssets();
            }
        }

        /// <summary>
        /// When using asset bundles, unloads every font that is not used by a text
        /// found in the scene.
        /// </summary>
        private void ForceUnloadFonts()
        {
            // If we are using an asset bundle...
            if (Module is SGAssetBundleAssetServiceModule)
            {
                // Build list of all fonts in current scene
                List<Font> fonts = new List<Font>();

                // For each font found in the scene
                Text[] texts = FindObjectsOfType<Text>();
                // A Text with a null font adds null to the list, which is harmless because no
                // loaded font equals null.
                foreach (Text text in texts)
                {
                    // List.Contains is a linear scan, so this is quadratic in the number of
                    // distinct fonts. It runs only when the manifest updates.
                    if (!fonts.Contains(text.font))
                        fonts.Add(text.font);
                }

                // Now find all loaded fonts...
                Font[] allFonts = Resources.FindObjectsOfTypeAll<Font>();
                // FindObjectsOfTypeAll also returns fonts used by nothing in the scene, such as
                // those kept only by assets. Every one not on a scene Text is unloaded.
                foreach (Font font in allFonts)
                {
                    // If the font is not in use....
                    if (!fonts.Contains(font))
                    {
                        // Log
                        Log(".:: Unloading Font '" + font.name + " ::.");

                        // Unload
                        Resources.UnloadAsset(font);
                    }
                }
            }
        }

        #endregion 
        #region ISGService
        /// <summary>
        /// These removals mirror the handlers added in StartService.
        /// </summary>
        protected override void OnDestroy()
        {
            // Remove event handlers
            this.Remove<ISGAssetServiceManifestUpdateEvent>(HandleManifestUpdated);
            // Coroutines that are already running are not stopped here. Unity stops them when the
            // object is destroyed.
            this.Remove<ISGAssetServiceLoadRequest>(HandleLoadRequest);

            // Destroy
            base.OnDestroy();
        }
        
        /// <summary>
        /// Starts the service
        /// </summary>
        public override void StartService()
        {
            // Start Service
            base.StartService();

            // Create the module
            CreateModule();

            // Add event handlers
            this.Add<ISGAssetServiceManifestUpdateEvent>(HandleManifestUpdated);
            // Handlers are registered before the cached manifest is loaded. A request that arrives
            // earlier waits in DoHandleLoadRequest until Manifest is non-null.
            this.Add<ISGAssetServiceLoadRequest>(HandleLoadRequest);

            // Start by loading cached manifest
            Manifest = Module.LoadCachedManifest(CachedManifestPath);
        }
        #endregion
        #region ISGAssetService
        /// <summary>
        /// Returns true if a asset is currently loaded and in the manager
        /// </summary>
        /// <param name="name">Simple name of the asset</param>
        /// <returns></returns>
        public bool IsLoaded(string name)
        {
            // Check if manifest exists, and return is its loaded...
            SGAssetManifest manifest;
            // The name is null-checked first because Dictionary.TryGetValue throws on a null key.
            // This still throws if Manifest is null.
            return ((name != null) && (Manifest.ClientAssets.TryGetValue(name, out manifest)) ? manifest.IsLoaded : false);
        }

        /// <summary>
        /// Creates a istance of an asset indiference to its type.  Supports types of
        /// gameobjects, and interfaces
        /// </summary>
        /// <param name="asset"></param>
        /// <returns></returns>
        public T CreateInstance<T>(string asset) where T : class
        {
            // Attempt to get the asset from our asset manager
            SGAssetManifest manifest = null;
            // This throws rather than returning null, so callers must check IsLoaded first or
            // catch the exception.
            if (!Manifest.ClientAssets.TryGetValue(asset, out manifest))
                throw new SGAssetManifestNotFoundException(asset);

            // Check if we are loaded
            if (manifest.Asset == null)
                throw new SGAssetNotLoadedException(asset);

            // Identify type
            System.Type type = typeof(T);

            // Create instance
            GameObject instance = Instantiate(manifest.Asset) as GameObject;

            // Remove "Clone"
            instance.name = asset;

            // Add instance asset...
            SGAssetServiceAssetInstance sGAssetInstance = instance.AddComponent<SGAssetServiceAssetInstance>();

            // Push onto instance
            manifest.PushInstanceCount(sGAssetInstance);

            // Check if its a gameobject
            if (type == typeof(GameObject))
                return instance as T;

            // Check if its interface...
            if (type.IsInterface)
                return instance.GetIComponent<T>();

            // Attempt return of type
            return instance.GetComponent(typeof(T)) as T;
        }
        #endregion
        #region UnityAction
        /// <summary>
        /// Overridable event method that handles how the asset service should return with
        /// manifest updates.
        /// </summary>
        /// <param name="evt"></param>
        protected virtual void HandleManifestUpdated(ISGAssetServiceManifestUpdateEvent evt)
        {
            // An update with no manifest is ignored, leaving the current manifest, the cache and
            // the listeners untouched.
            if (evt.Manifest == null) return;

            // Update the manifest
            Manifest = Module.HandleManifestUpdated(Manifest, evt.Manifest);

            // Reset Manifest
            Manifest.Reset();

            // Force Unloading of Fonts...
            ForceUnloadFonts();

            // Setup all asset references
            Manifest.Setup();

            // Force cache
            Module.CacheManifest(Manifest, CachedManifestPath);

            // Update any other scripts with the new manifest
            Broadcast(Manifest);
        }

        /// <summary>
        /// Overridable event method that handles how the asset service should return with
        /// load requests.
        /// </summary>
        /// <param name="request"></param>
        protected virtual void HandleLoadRequest(ISGAssetServiceLoadRequest request)
        {
            // Enqueue the load request for synconous load
            Queue.Push(request);

            // If the handle coroutine is not set, or the queue has drained since...
            if (handleLoadRequestCoroutine == null || !Queue.Running)
                handleLoadRequestCoroutine = StartCoroutine(DoHandleLoadRequest(request));
        }

        /// <summary>
        /// Coroutine version of HandleLoadRequest
        /// </summary>
        /// <param name="request"></param>
        /// <returns></returns>
        protected virtual IEnumerator DoHandleLoadRequest(ISGAssetServiceLoadRequest request)
        {
            // Handle unity stuff
            while (Manifest == null)
                yield return null;

            // Process the request
            if(!Queue.Running)
                StartCoroutine(Queue.Start());
        }

        /// <summary>
        /// The last DoHandleLoadRequest started. A request that arrives after the queue has drained
        /// starts a new one, so the queue runs again.
        /// </summary>
        Coroutine handleLoadRequestCoroutine;
        #endregion
    }
}
