/*
 * Keeps the loyalty nav bar alive until a game reload, a lobby reload or a lobby load request
 * arrives; any of these destroys it. The nav bar also sends the analytics event for the perks
 * button.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyNavBarController : HSMonoBehaviour
	{
		protected void Start()
		{
			// Destroy this object if game is reloading and this object wasn't cleaned up before
			this.Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
			this.Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, uint.MaxValue);

			this.Add<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent, uint.MaxValue);
		}

		protected void HandleReloadGameEvent(HSReloadGameEvent evt)
		{
			DoDestroy();
		}

		protected void HandleReloadLobbyEvent(HSReloadLobbyEvent evt)
		{
			DoDestroy();
		}

		protected void HandleLoadLobbyTypeEvent(HSLobbyManagerLoadRequest evt)
		{
			DoDestroy();
		}

		public void SendShowBenefitsButtonAnalytics()
		{
			HSAnalyticsEvent analyticsEvt = new HSAnalyticsEvent("LoyaltyLoungeButtonEvent");
			analyticsEvt.SetProperty("button", "perks");
			((ISGBroadcaster)Client).Broadcast(analyticsEvt);
		}

		/// <summary>
		/// Removes all three handlers before destroying, so none of them is called on a destroyed
		/// object.
		/// </summary>
		public void DoDestroy()
		{
			this.Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			this.Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
			this.Remove<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent);

			Destroy(this.gameObject);
		}
	}
}
