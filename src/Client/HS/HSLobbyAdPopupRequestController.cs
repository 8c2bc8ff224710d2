/*
 * Loads a lobby ad popup that needs InfoModel, passing the model to the ad asset request before
 * loading. Trigger keeps only the last HSLobbyAdPopupAssetRequest in AllRequests and drops every
 * other request. An asset already loaded is instantiated at once; otherwise the parent's Trigger
 * loads it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS lobby ad popup request controller.
	/// </summary>
	public class HSLobbyAdPopupRequestController : HSPopupRequestController {

		public HSHeaderElementModel InfoModel;

		/// <summary>
		/// Trigger this request
		/// </summary>
		public override void Trigger() {
			// Without an InfoModel nothing loads, and neither OnComplete nor OnError is raised.
			if(Processing || InfoModel == null) {
				return;
			}

			LoadStartTime = Time.time;
			
			PopupItem = null;
			HSLobbyAdPopupAssetRequest popupRequest = null;
			for(int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				// Walking backwards lets items be removed in place, and the PopupItem check
				// removes any second ad request found lower down.
				if (typeof(HSLobbyAdPopupAssetRequest).IsAssignableFrom(item.Request.GetType()) && PopupItem == null) {
					popupRequest = (item.Request as HSLobbyAdPopupAssetRequest);
					popupRequest.InfoModel = InfoModel;
					PopupItem = popupRequest.popupItem;
					PopupItem.OnInstantiated.AddListener(OnInstantiated);
				}
				else {
					AllRequests.Remove(item);
				}
			}

			if (PopupItem != null && popupRequest != null) {				
				PopupInstances.Clear();

				PopupName = PopupItem.AssetName;

				if(Client.Assets.IsLoaded(PopupItem.AssetName)) {
					GameObject instance = Client.Assets.CreateInstance<GameObject>(PopupItem.AssetName);

					// Invoke Request Complete
					OnComplete.Invoke();
					// Invoke the popup item's instantiated events
					PopupItem.OnInstantiated.Invoke(instance, 0);
					// Remove the Instantiated event listeners
					PopupItem.OnInstantiated.RemoveAllListeners();
				} else {
					base.Trigger();
				}
			}
		}
	}
}
