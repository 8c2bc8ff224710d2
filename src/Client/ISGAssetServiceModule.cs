/*
 * Contract for the module that reads and writes asset service manifests at a cache path,
 * reconciles a current manifest with an updated one, loads bundle and asset manifests, and unloads
 * instances; the asset load is a coroutine given an unload callback.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Core;

namespace RENNOTIA.Client
{
	public interface ISGAssetServiceModule
	{
		SGAssetServiceManifest LoadCachedManifest(string cachePath);
		void CacheManifest(SGAssetServiceManifest manifest, string cachePath);
		SGAssetServiceManifest HandleManifestUpdated(SGAssetServiceManifest current, SGAssetServiceManifest updated);
		void Load(SGAssetBundleManifest bundleManifest);
		IEnumerator Load(SGAssetManifest assetManifest, UnityAction<SGAssetManifest> onUnload, bool asyncronous);
		void Unload(GameObject instance);
	}
}
