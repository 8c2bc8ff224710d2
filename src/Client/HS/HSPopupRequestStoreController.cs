using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup request store controller.
	/// </summary>
	public class HSPopupRequestStoreController : HSPopupRequestController {
		[SerializeField] private string m_storeType;

		/// <summary>
		/// Gets the name of the asset.
		/// </summary>
		/// <value>The name of the asset.</value>
		public string AssetName {
			get {
				// Looks the purchase controller up by object name every time this is read; there
				// must be a scene object named HSPurchasing.
				var purchaseController = GameObject.Find("HSPurchasing").GetComponent<HSUnibillPurchaseController>();
				return purchaseController.GetStoreAssetName(m_storeType);
			}
			
		}

		/// <summary>
		/// Gets or sets the type of the store.
		/// </summary>
		/// <value>The type of the store.</value>
		public string StoreType {
			get {
				return m_storeType;
			}
			set {
				m_storeType = value;
			}
		}

		public SGAsyncRequestItem RequestPopupItem;

		/// <summary>
		/// Show the popup
		/// </summary>
		public override void ShowPopup() {
			//preload the asset needed
			HSPopupAssetRequest popupRequest = UnityEngine.Object.Instantiate(RequestPopupItem.Request as HSPopupAssetRequest) as HSPopupAssetRequest;

			popupRequest.Add(new SGAssetServiceLoadRequest.Item(
				AssetName, true, 1, false
			));

			RequestPopupItem.Request = popupRequest;

			// The copy is added to AllRequests, so Trigger keeps it as the last asset request and
			// removes the rest.
			AddRequest(RequestPopupItem);

			base.ShowPopup();
		}
	}
}
