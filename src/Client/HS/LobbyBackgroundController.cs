/*
 * Keeps the lobby background camera while the player is in the lobby, moves the camera forward
 * when a slot load starts, and destroys the background on any event that leaves or reloads the
 * lobby. Handlers are registered in Start and must be removed in OnDestroy with the same
 * delegates.
 */
using UnityEngine;
using UnityEngine.Events;
using System;

namespace RENNOTIA.Client.HS
{
	public class LobbyBackgroundController : HSMonoBehaviour
	{
		public int SlotLoadingDepth = 85;
		public int LobbyDepth = 45;

		[SerializeField]
		public Camera backgroundCamera;

		protected virtual void Start()
		{
			Add<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest, UInt32.MaxValue);
			Add<HSGameDownloadCanceledEvent>(HandleGameDownloadCanceledEvent, UInt32.MaxValue);
			Add<HSSlotLoadController>(HandleGameLoadStartRequest, UInt32.MaxValue);
			Add<HSReloadGameEvent>(HandleReloadGameEvent, UInt32.MaxValue);
			Add<HSSlotLoadingFinishedEvent>(HandleSlotLoadFinishedEvent, UInt32.MaxValue);
			Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, UInt32.MaxValue);
		}

		/// <summary>
		/// Removing the handlers stops the event system from calling into a destroyed object.
		/// </summary>
		protected virtual void OnDestroy()
		{
			Remove<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest);
			Remove<HSGameDownloadCanceledEvent>(HandleGameDownloadCanceledEvent);
			Remove<HSSlotLoadController>(HandleGameLoadStartRequest);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSSlotLoadingFinishedEvent>(HandleSlotLoadFinishedEvent);
			Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
		}

		/// <summary>
		/// Raising depth to SlotLoadingDepth (85 by default, above the default LobbyDepth of 45)
		/// makes this camera render after cameras with lower depth, so the background stays visible
		/// over them during loading.
		/// </summary>
		protected virtual void HandleGameLoadStartRequest(HSSlotLoadController request)
		{
			backgroundCamera.depth = SlotLoadingDepth;
		}

		protected virtual void HandleLobbyManagerLoadRequest(HSLobbyManagerLoadRequest request)
		{
			// A request for lobby type None leaves the background in place; any other type
			// destroys it.
			if (request.newLobbyType != HSLobbyTypes.None) {
				Destroy(gameObject);
			}
		}

		protected virtual void HandleGameDownloadCanceledEvent(HSGameDownloadCanceledEvent evt)
		{
			Destroy(gameObject);
		}

		protected virtual void HandleReloadGameEvent(HSReloadGameEvent request)
		{
			Destroy(gameObject);
		}

		protected virtual void HandleReloadLobbyEvent(HSReloadLobbyEvent request)
		{
			Destroy(gameObject);
		}

		protected virtual void HandleSlotLoadFinishedEvent(HSSlotLoadingFinishedEvent request)
		{
			Destroy(gameObject);
		}
	}
}
