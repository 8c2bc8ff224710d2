/*
 * Lets a broadcast payout trigger event open the popup the same way a click does, through
 * HandleOnClick.
 */
using RENNOTIA.Client.HS;
using UnityEngine;


namespace RENNOTIA.Client.HS
{
	public class HSChallengesMinigamePayoutPopupRequestController : HSPopupRequestController
	{
		public bool showPayoutPopup { get; set; }

		public HSChallengesMinigamePayoutPopupRequestController() : base()
		{
		}

		protected override void Start()
		{
			// Subscribes before base.Start, with uint.MaxValue as the second argument; OnDestroy
			// removes the same handler.
			this.Add<HSChallengesPayoutPopupRequestTriggerEvent>(EventTriggerPopup, uint.MaxValue);
			base.Start();
		}
		
		protected override void OnDestroy()
		{
			this.Remove<HSChallengesPayoutPopupRequestTriggerEvent>(EventTriggerPopup);
			base.OnDestroy();
		}

		protected void EventTriggerPopup(HSChallengesPayoutPopupRequestTriggerEvent evnt)
		{
			HandleOnClick();
		}
	}
}
