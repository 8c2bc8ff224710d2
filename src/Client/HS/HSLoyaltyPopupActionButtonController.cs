/*
 * Changes the first child Text of this button to "UPDATE STATUS" when the loyalty cycle timer
 * expires.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyPopupActionButtonController : HSMonoBehaviour
	{
		protected void Start()
		{
			this.Add<HSLoyaltyCycleTimerExpiredEvent>(HandleLoyaltyCycleTimerExpiredEvent, uint.MaxValue);
		}

		public virtual void HandleLoyaltyCycleTimerExpiredEvent(HSLoyaltyCycleTimerExpiredEvent evt)
		{
			this.GetComponentInChildren<Text>().text = "UPDATE STATUS";
		}

		public void OnDestroy()
		{
			// Unsubscribes so the expired event no longer reaches a destroyed button.
			this.Remove<HSLoyaltyCycleTimerExpiredEvent>(HandleLoyaltyCycleTimerExpiredEvent);
		}
	}
}
