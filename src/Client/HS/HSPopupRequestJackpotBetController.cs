using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup request bet controller.
	/// </summary>
	public class HSPopupRequestJackpotBetController : HSPopupRequestController {
		/// <summary>
		/// Gets or sets the game ID.
		/// </summary>
		/// <value>The game ID.</value>
		public int GameID {
			get;
			set;
		}
		
		/// <summary>
		/// Gets or sets the dialog denomination indices.
		/// </summary>
		/// <value>The dialog denomination indices.</value>
		public List<int> DialogDenominationIndices {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the OnClose callback
		/// </summary>
		public Action<long> OnCloseCallback;

		private string oldPopup = "HSJackpotBetPopupScreen";
		private string newPopup = "HSJackpotBetPopupScreenNew";

		/// <summary>
		/// Show the popup
		/// </summary>
		public override void ShowPopup() {
			// action is declared first so the instantiated delegate can call it, and each handler
			// removes itself after its first use.
			UnityAction action = null;
			
			UnityAction<GameObject, int> instantiated = delegate(GameObject popupInstance, int index) {
				HSJackpotBetPopup popup = popupInstance.GetComponent<HSJackpotBetPopup>();
				
				popup.GameID = GameID;
				popup.DialogDenominationIndices = DialogDenominationIndices;
				popup.OnCloseCallback = OnCloseCallback;

				action();
			};
			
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

					// Only those two asset names get swapped; the choice follows the
					// NewJPBetsDialog config flag.
					if((item.Request as HSPopupAssetRequest).popupItem.AssetName == oldPopup || (item.Request as HSPopupAssetRequest).popupItem.AssetName == newPopup) {
						// The asset name is changed after the listener is added but before
						// base.ShowPopup loads it, so the chosen screen is the one loaded.
						if (Client.VisibleConfigModel.NewJPBetsDialog) {
							(item.Request as HSPopupAssetRequest).popupItem.AssetName = newPopup;
						} else {
							(item.Request as HSPopupAssetRequest).popupItem.AssetName = oldPopup;
						}
					}

					break;
				}
			}
			
			base.ShowPopup();
		}
	}
}
