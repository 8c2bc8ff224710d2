/*
 * Declares a coroutine contract mirroring the Unity MonoBehaviour methods, plus ParallelCoroutine,
 * which takes several enumerators and returns one. Two client service contracts build on it: the
 * asset bundle service cancels downloads, deletes bundles and sets client and slot URLs, and the
 * asset service tracks a manifest revision, reports whether an asset is loaded and creates typed
 * instances by name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using RENNOTIA.Core;


namespace RENNOTIA
{
	public interface ISGMonoBehaviour
	{
		Coroutine StartCoroutine(IEnumerator coroutine);
		/// <summary>
		/// The optional argument defaults to null through attributes rather than a C# default
		/// value.
		/// </summary>
		Coroutine StartCoroutine(string coroutine, [Optional, DefaultParameterValue(null)] object value);

		IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines);

		void StopAllCoroutines();
		void StopCoroutine(IEnumerator coroutine);
		void StopCoroutine(string coroutine);
	}
}

namespace RENNOTIA.Client
{
	public interface ISGAssetBundleService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
	{
		/// <summary>
		/// A float factor; how it splits download and decompress progress is left to
		/// implementations.
		/// </summary>
		float DownloadDecompressSplitFactor { get; }

		void CancelAllDownloads();
		void Delete(SGBaseAssetBundleManifest bundle);
		string GetClientUrlDomain();
		void SetClientUrl(string url);
		void SetSlotUrl(string url);
	}

	public interface ISGAssetService : IDisposable, ISGLogging, ISGMonoBehaviourService, ISGService, ISGMonoBehaviour, ISGJsonReference
	{
		int ManifestRevision { get; }
		SGAssetServiceManifest Manifest { get; }

		bool IsLoaded(string asset);
		/// <summary>
		/// The class constraint limits T to reference types.
		/// </summary>
		T CreateInstance<T>(string asset) where T : class;
	}

}
