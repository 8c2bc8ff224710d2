using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS track minigame popup request controller.
	/// </summary>
	public class HSTrackMinigamePopupRequestController : HSPopupRequestController {
		
		public bool showPayoutPopup {
			get;
			set;
		}
		
		public bool showGrandPayoutPopup {
			get;
			set;
		}
		
		/// <summary>
		/// Shows the popup.
		/// </summary>
		public override void ShowPopup() {
			// Find all the HSPopupAssetRequest in this popup requests and set their instantiate handler to instantiate the popup prefab
			UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				// set the payout popup flags
				HSTrackMinigameFeatureBubbleController popup = popupInstance.GetComponent<HSTrackMinigameFeatureBubbleController>();
				
				// The flags are copied on every instantiation this listener sees, since it is
				// never removed here.
				popup.showPayoutPopup = showPayoutPopup;
				popup.showGrandPayoutPopup = showGrandPayoutPopup;
			};
			
			for (int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				// Matches the last HSPopupAssetRequest, which Trigger keeps as the popup to show.
				if (typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSPopupAssetRequest).popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			
			base.ShowPopup();
		}
	}
}
