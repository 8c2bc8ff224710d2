using System.IO;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client;

using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    /// <summary>
    /// A Client AssetBundle Service Module handling
    /// caching, loading and unloading of AssetBundles.
    /// </summary>
    public class SGAssetBundleAssetServiceModule : SGClientObject<ISGClient>, ISGAssetServiceModule
    {
        /// <summary>
        /// Initializes a new instance of the
        /// SGAssetBundleAssetServiceModule class.
        /// </summary>
        public SGAssetBundleAssetServiceModule() { }
        
        /// <summary>
        /// Returns a cached SGAssetServiceManifest from
        /// the specified path.
        /// </summary>
        /// <returns>The cached manifest.</returns>
        /// <param name="cachePath">Cache path.</param>
        public virtual SGAssetServiceManifest LoadCachedManifest(string cachePath)
        {
            SGAssetServiceManifest manifest = null;
            // A missing file gives null, not an empty manifest; callers must handle that.
            if (File.Exists(cachePath))
            {
                string manifestJSON = File.ReadAllText(cachePath);
                manifest = Client.Serializer.Deserialize<SGAssetServiceManifest>(manifestJSON);
                if (manifest != null)
                {
                    manifest.Setup();
                }
            }
            return manifest;
        }

        /// <summary>
        /// Writes a SGAssetServiceManifest to the
        /// specified cache path.
        /// </summary>
        /// <param name="manifest">Manifest.</param>
        /// <param name="cachePath">Cache path.</param>
        public virtual void CacheManifest(SGAssetServiceManifest manifest,
                                          string cachePath)
        {
            string manifestJSON = Client.Serializer.Serialize(manifest);
            File.WriteAllText(cachePath, manifestJSON);
        }

        /// <summary>
        /// A new revision replaces the whole manifest. The same revision keeps the current objects,
        /// along with their loaded state, and takes only the new asset map. updated must not be
        /// null.
        /// </summary>
        public virtual SGAssetServiceManifest HandleManifestUpdated(SGAssetServiceManifest current,
                                                                    SGAssetServiceManifest updated)
        {
            if (current == null || current.Revision != updated.Revision)
            {
                return updated;
            }
            current.ClientAssetMap = updated.ClientAssetMap;
            return current;
        }

        /// <summary>
        /// Loads the specified AssetBundle from the 
        /// cache to the built in Unity AssetBundle
        /// class.
        /// </summary>
        /// <param name="bundleManifest">Bundle manifest.</param>
        public virtual void Load(SGAssetBundleManifest bundleManifest)
        {
            // If the AssetBundle is null, load it from the cache.
            if(bundleManifest.AssetBundle == null)
			{
				// CreateFromFile returns null for a missing or unreadable file. That case is
				// treated as a corrupt cache entry.
				bundleManifest.SetAssetBundle(AssetBundle.CreateFromFile(bundleManifest.CachePath.ToSystemPath()));
				if(bundleManifest.AssetBundle == null){
					if(Client.AssetBundles is SGAssetBundleService)
                    {
						((SGAssetBundleService)Client.AssetBundles).ClientCache.UnCacheBundle(bundleManifest);
					}
					// The cache entry and the file are dropped so the next attempt downloads again
					// rather than failing the same way. The exception then reports the failure to
					// the caller.
					File.Delete(bundleManifest.CachePath.ToSystemPath());
					throw new SGCachedAssetBundleLoadException("Failed to load cached AssetBundle '" + bundleManifest.Name + "' from path '" + bundleManifest.CachePath + "'.", bundleManifest.Name);
				}
			}
        }

        /// <summary>
        /// Loads the specified asset manifest from the currently 
        /// loaded AssetBundleManifest described by the asset manifest
        /// and invokes onUnloaded with this instance of SGAssetManifest
        /// when it needs to be UnLoaded.
        /// </summary>
        /// <param name="assetManifest">Asset manifest.</param>
        /// <param name="onUnloaded">On unloaded.</param>
        /// <param name="asynconous">If set to <c>true</c> asynconous.</param>
        public virtual IEnumerator Load(SGAssetManifest assetManifest,
                                        UnityAction<SGAssetManifest> onUnloaded,
                                        bool asynconous)
        {
            GameObject asset = null;
            if (asynconous)
            {
                // Requires the bundle's AssetBundle to be loaded already; otherwise this throws.
                AssetBundleRequest request = assetManifest.Bundle.AssetBundle.LoadAsync(assetManifest.Name, typeof(GameObject));
                yield return request;
                // Progress is written only after a frame has passed, so it may never show values
                // between 0 and 1.
                while (!request.isDone)
                {
                    yield return null;
                    assetManifest.LoadProgress = request.progress;
                }
                asset = request.asset as GameObject;
            }
            else
            {
                asset = assetManifest.Bundle.AssetBundle.Load(assetManifest.Name, typeof(GameObject)) as GameObject;
                yield return null;
            }
            if (asset != null)
            {
                // A failed load leaves the previous asset and callback in place, yet progress is
                // still set to 1.
                assetManifest.SetAsset(asset, onUnloaded);
            }
            assetManifest.LoadProgress = 1;
        }

        /// <summary>
        /// Unloads the specified GameObject asset.
        /// </summary>
        /// <param name="instance">Instance.</param>
        public void Unload(GameObject instance)
        {

        }
    }
}
