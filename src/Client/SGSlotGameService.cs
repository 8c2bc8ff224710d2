using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Slot games: owns the slot interface (created when the service starts, so listeners can
	/// bind before any slot loads) and runs the slot download and load requests.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGSlotGameService : SGMonoBehaviourService, ISGSlotGameService
	{
		/// <summary>
		/// Version of the slot assets, sent to the server with the UUID and login requests.
		/// </summary>
		[JsonProperty("slot_asset_version")]
		private string m_slotAssetVersion = string.Empty;

		public ISGSlotGameInterface Interface { get; protected set; }

		public string SlotAssetVersion { get { return m_slotAssetVersion; } }

		/// <summary>
		/// A slot is in play from the start of its load until it is unloaded.
		/// </summary>
		public bool IsPlayingSlot { get { return Interface != null && Interface.Info != null; } }

		public override void StartService()
		{
			base.StartService();
			Interface = new SGSlotGameInterface();
			Add<SGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest);
			Add<SGSlotGameLoadRequest>(HandleSlotGameLoadRequest);
		}

		protected override void OnDestroy()
		{
			Remove<SGSlotGameDownloadRequest>(HandleSlotGameDownloadRequest);
			Remove<SGSlotGameLoadRequest>(HandleSlotGameLoadRequest);
			base.OnDestroy();
		}

		/// <summary>
		/// The slot's bundles are looked up here, before other listeners read SlotInfo.IsCached.
		/// </summary>
		protected virtual void HandleSlotGameDownloadRequest(SGSlotGameDownloadRequest request)
		{
			SGSlotGameInfo info = request.SlotInfo;
			if (info.AssetBundles == null)
			{
				List<SGSlotAssetBundleManifest> bundles = new List<SGSlotAssetBundleManifest>();
				foreach (string name in info.AssetBundleNames ?? new string[0])
				{
					SGSlotAssetBundleManifest bundle;
					if (Client.Assets.Manifest == null || Client.Assets.Manifest.SlotBundles == null || !Client.Assets.Manifest.SlotBundles.TryGetValue(name, out bundle))
					{
						request.OnException.Invoke(new SGAssetManifestNotFoundException(name));
						return;
					}
					bundles.Add(bundle);
				}
				info.AssetBundles = bundles.ToArray();
			}
			StartCoroutine(DoSlotGameDownload(request));
		}

		/// <summary>
		/// Hands each uncached bundle to the asset bundle service and reports their weighted
		/// progress until all are cached.
		/// </summary>
		protected virtual IEnumerator DoSlotGameDownload(SGSlotGameDownloadRequest request)
		{
			SGSlotGameInfo info = request.SlotInfo;
			request.OnStarted.Invoke();
			// A download cancelled earlier is allowed to run again.
			info.Reset();
			long totalWeight = 0;
			foreach (SGSlotAssetBundleManifest bundle in info.AssetBundles)
			{
				totalWeight += Math.Max(1, bundle.Weight);
				if (!bundle.IsCached)
				{
					Broadcast(bundle);
				}
			}
			while (!info.IsCached)
			{
				if (request.HasBeenCancelled)
				{
					yield break;
				}
				float weight = 0;
				foreach (SGSlotAssetBundleManifest bundle in info.AssetBundles)
				{
					if (bundle.Exception != null)
					{
						request.OnException.Invoke(bundle.Exception);
						yield break;
					}
					weight += Math.Max(1, bundle.Weight) * (bundle.IsCached ? 1.0f : bundle.Progress);
				}
				request.OnProgress.Invoke(weight / totalWeight);
				yield return null;
			}
			request.OnComplete.Invoke();
		}

		protected virtual void HandleSlotGameLoadRequest(SGSlotGameLoadRequest request)
		{
			StartCoroutine(DoSlotGameLoad(request));
		}

		/// <summary>
		/// Loads the slot with the player's credits and bets, relaying the interface's load events
		/// to the request; an exception thrown while loading fails the request.
		/// </summary>
		protected virtual IEnumerator DoSlotGameLoad(SGSlotGameLoadRequest request)
		{
			UnityAction<ISGSlotGameInterface, float> progress = (slot, value) => request.OnProgress.Invoke(value);
			UnityAction<ISGSlotGameInterface, Exception> error = (slot, ex) => request.OnException.Invoke(ex);
			UnityAction<ISGSlotGameInterface> loaded = (slot) => request.OnComplete.Invoke();
			Interface.OnLoadProgress.AddListener(progress);
			Interface.OnLoadException.AddListener(error);
			Interface.OnLoaded.AddListener(loaded);

			request.OnStarted.Invoke();
			LoadSlotPrefab(request.SlotInfo);
			IEnumerator load = Interface.DoLoad(request.SlotInfo, Client.Player.Credits, Client.Player.DefaultBet, Client.Player.BetAmounts);
			while (!request.IsDone)
			{
				try
				{
					if (!load.MoveNext())
					{
						break;
					}
				}
				catch (Exception ex)
				{
					request.OnException.Invoke(ex);
					break;
				}
				yield return load.Current;
			}

			Interface.OnLoadProgress.RemoveListener(progress);
			Interface.OnLoadException.RemoveListener(error);
			Interface.OnLoaded.RemoveListener(loaded);
		}

		/// <summary>
		/// The slot's prefab travels in its downloaded bundles, named as the last part of its
		/// resources path ("Slots/BillieJeanOne" is "BillieJeanOne"); when none of them holds it,
		/// DoLoad falls back to Resources.
		/// </summary>
		protected virtual void LoadSlotPrefab(SGSlotGameInfo info)
		{
			string name = Path.GetFileName(info.SlotPrefabResourcesPath ?? string.Empty);
			foreach (SGSlotAssetBundleManifest bundle in info.AssetBundles ?? new SGSlotAssetBundleManifest[0])
			{
				AssetBundle assetBundle = bundle.IsCached ? AssetBundle.CreateFromFile(bundle.CachePath.ToSystemPath()) : null;
				if (assetBundle == null)
				{
					continue;
				}
				GameObject prefab = assetBundle.Load(name, typeof(GameObject)) as GameObject;
				assetBundle.Unload(false);
				if (prefab != null)
				{
					info.SlotPrefab = prefab;
					return;
				}
			}
		}
	}
}
