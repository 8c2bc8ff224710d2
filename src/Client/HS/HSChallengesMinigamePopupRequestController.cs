/*
 * Forwards two payout flags to the challenges minigame popup: a listener registered before the
 * base show sets them on the instantiated HSChallengesMinigameController.
 */
using RENNOTIA.Client.HS;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSChallengesMinigamePopupRequestController : HSPopupRequestController
	{
		public bool showPayoutPopup { get; set; }
		public bool showGrandPayoutPopup { get; set; }

		public HSChallengesMinigamePopupRequestController() : base()
		{
		}

		public override void ShowPopup()
		{
			// The flags are read when the popup is instantiated, not when ShowPopup runs, because
			// the delegate reads them from this object at that point.
			UnityEngine.Events.UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				HSChallengesMinigameController challangesSpinControllerPopup = popupInstance.GetComponent<HSChallengesMinigameController>();
				challangesSpinControllerPopup.showPayoutPopup = showPayoutPopup;
				challangesSpinControllerPopup.showGrandPayoutPopup = showGrandPayoutPopup;
			};
			// Only the last HSPopupAssetRequest in AllRequests, found by searching from the end,
			// receives the listener.
			for (int i = this.AllRequests.Count - 1; i >= 0; i--)
			{
				SGAsyncRequestItem asset = this.AllRequests[i];
				if (typeof(HSPopupAssetRequest).IsAssignableFrom(asset.Request.GetType()))
				{
					HSPopupAssetRequest popupRequest = asset.Request as HSPopupAssetRequest;
					popupRequest.popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			base.ShowPopup();
		}
	}
}
