using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS error retry popup request controller.
	/// </summary>
	public class HSErrorRetryPopupRequestController : HSPopupRequestController {

		public string PopupErrorMessage;
		public string PopupErrorMessageHeader;
		public int PopupErrorCode;

		/// <summary>
		/// Shows the popup.
		/// </summary>
		public override void ShowPopup() {
			// Find all the HSErrorRetryPopupAssetRequest in this popup requests and set their
			// instantiate handler to set the values of the popup after it is instantiated
			UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				// The instantiated prefab is expected to carry an HSErrorRetryPopupController; the
				// values are copied on every instantiation this listener sees.
				HSErrorRetryPopupController popup = popupInstance.GetComponent<HSErrorRetryPopupController>();
				
				popup.ErrorMessage = PopupErrorMessage;
				popup.ErrorMessageHeader = PopupErrorMessageHeader;
				popup.ErrorCode = PopupErrorCode;
			};

			// Only the last matching asset request in AllRequests gets the handler; the loop walks
			// backwards and stops at the first match, which matches the order Trigger uses.
			for (int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				if (typeof(HSErrorRetryPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSErrorRetryPopupAssetRequest).popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			
			// The listener must be attached before this call, because when the asset is already
			// loaded the base Trigger creates and fires the instance right away.
			base.ShowPopup();
		}
	}
}
