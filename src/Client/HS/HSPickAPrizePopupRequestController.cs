using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS pick a prize popup request controller.
	/// </summary>
	public class HSPickAPrizePopupRequestController : HSPopupRequestController {

		public HSPickAPrizeManagerController pickAPrizeManager;

		/// <summary>
		/// Show the popup
		/// </summary>
		public override void ShowPopup() {
			// The prefab may be either the transition screen or the pick screen itself; the
			// transition controller wins if both are present, and neither is a no-op.
			UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				HSPickAPrizeTransitionController controller = popupInstance.GetComponent<HSPickAPrizeTransitionController>();
				if (controller != null) {
					controller.pickAPrizeManager = pickAPrizeManager;
				}
				else {
					HSPickAPrizeController pickAPrizeController = popupInstance.GetComponent<HSPickAPrizeController>();
					if (pickAPrizeController != null) {
						pickAPrizeController.mgr = pickAPrizeManager;
					}
				}
			};
			
			// Find all the HSPopupAssetRequest in this pick and set their instantiate handler to instantiate the pick prefab
			for (int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				// Matches any HSPopupAssetRequest subclass, and only the last one found in
				// AllRequests receives the handler.
				if (typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSPopupAssetRequest).popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}
			
			// The handler has to be registered before this call for the already-loaded path to see
			// it.
			base.ShowPopup();
		}
	}
}
