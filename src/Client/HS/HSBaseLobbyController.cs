/*
 * Reacts to the player entering the lobby by sending analytics events and a one-time settings
 * save. It also starts a follow-up icon load when the lobby load request left some icons unloaded.
 * On teardown it stops its coroutines before the base cleanup runs.
 */
using RENNOTIA.Support.Logger;
using UnityEngine;
using UnityEngine.UI;
namespace RENNOTIA.Client.HS
{
	public class HSBaseLobbyController : HSLobbyController
	{
		private const string CHECKED_PROCESSOR_COUNT = "checked_processor_count";

		public Camera LobbyCamera;

		protected bool startedLobbyTheme = false;

		public HSSaveSettingsRequest saveSettings;

		[SerializeField]
		private HSAsyncRequestController PostLobbyLoadIconRequestController;

		protected override void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
		{
			base.HandlePlayerEnteredLobby (evnt);
			HSAnalyticsEvent impressionEvent = new HSAnalyticsEvent ("GameImpression");
			impressionEvent.SetProperty ("location", "lobby");
			this.Broadcast (impressionEvent);

			//! First Time Processor Count
			if (PlayerPrefs.GetInt (CHECKED_PROCESSOR_COUNT) == 0) 
			{
				// PlayerPrefs returns 0 for a missing key, so this block runs only until the flag
				// is first stored. The flag is stored before the broadcast.
				PlayerPrefs.SetInt (CHECKED_PROCESSOR_COUNT, 1);
				saveSettings.Response = null;
				this.Broadcast (saveSettings);	
			}
			HSAnalyticsEvent lobbyLoadEvent = new HSAnalyticsEvent ("GameLobbyLoadComplete");
			this.Broadcast (lobbyLoadEvent);

			// The base lobby load request clears this flag when slot track pages went past its
			// preload count.
			if(!Client.HSPlayer.allIconsPreloaded)
			{
				PostLobbyLoadIconRequestController.Trigger();
			}
		}

		public override void DestoryGameObject()
		{
			//! Clean up any coroutines playing
			StopAllCoroutines();
			base.DestoryGameObject();
		}
	}
}
