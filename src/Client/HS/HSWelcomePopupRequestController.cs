using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS welcome popup request controller.
	/// </summary>
	public class HSWelcomePopupRequestController : HSPopupRequestController {
		public long welcomeAmount;


		/// <summary>
		/// Shows the popup.
		/// </summary>
		public override void ShowPopup() {
			// Find all the HSPopupAssetRequest in this popup requests and set their instantiate handler to instantiate the popup prefab
			UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				// set the welcome amount
				HSWelcomeController popup = popupInstance.GetComponent<HSWelcomeController>();
				// The amount is copied into the popup whenever this listener fires, and the
				// listener is not removed here.
				popup.welcomeAmount = welcomeAmount;
			};
			
			for (int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				// Only the last matching asset request gets the handler, the same one Trigger
				// loads.
				if (typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSPopupAssetRequest).popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			
			base.ShowPopup();
		}
	}
}
