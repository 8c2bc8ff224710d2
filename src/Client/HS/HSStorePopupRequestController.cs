using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS store popup request controller.
	/// </summary>
	public class HSStorePopupRequestController : HSPopupRequestController {

		public string storeType;

		/// <summary>
		/// Show the popup
		/// </summary>
		public override void ShowPopup() {
			// Find all the HSStorePopupAssetRequest in this popup requests and set their instantiate handler to instantiate the store prefab
			UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				// The store prefab must carry an HSStoreController; the store type is set before
				// the popup is shown.
				HSStoreController storeController = popupInstance.GetComponent<HSStoreController>();
				storeController.Type = storeType;
			};
			
			for (int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				// Only HSStorePopupAssetRequest items match here, and only the last one gets the
				// handler.
				if (typeof(HSStorePopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSStorePopupAssetRequest).popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			
			base.ShowPopup();
		}
	}
}
