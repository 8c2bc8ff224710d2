using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup request win controller.
	/// </summary>
	public class HSPopupRequestJackpotWinController : HSPopupRequestController {

		/// <summary>
		/// Gets or sets the game ID.
		/// </summary>
		/// <value>The game ID.</value>
		public int GameID {
			get;
			set;
		}
		
		/// <summary>
		/// Gets or sets the prize payout.
		/// </summary>
		/// <value>The prize payout.</value>
		public long PrizePayout {
			get;
			set;
		}

		/// <summary>
		/// JackpotKey is not passed on to the popup here.
		/// </summary>
		public string JackpotKey;

		/// <summary>
		/// Show the popup
		/// </summary>
		public override void ShowPopup() {
			UnityAction action = null;
			
			// The popup is filled once and the handler then detaches itself, so later
			// instantiations of the same item stay untouched.
			UnityAction<GameObject, int> instantiated = delegate(GameObject popupInstance, int index) {
				HSJackpotWinPopup popup = popupInstance.GetComponent<HSJackpotWinPopup>();
				
				popup.GameID = GameID;
				popup.PrizePayout = PrizePayout;
				
				action();
			};
			
			// Finds the last HSPopupAssetRequest again, the same one the handler was added to, and
			// removes it.
			action = delegate() {
				for(int i = AllRequests.Count - 1; i >= 0; i--) {
					SGAsyncRequestItem item = AllRequests[i];
					if (typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
						(item.Request as HSPopupAssetRequest).popupItem.OnInstantiated.RemoveListener(instantiated);
						break;
					}
				}
			};
			
			for(int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				if (typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType())) {
					(item.Request as HSPopupAssetRequest).popupItem.OnInstantiated.AddListener(instantiated);
					break;
				}
			}
			
			base.ShowPopup();
		}
	}
}
