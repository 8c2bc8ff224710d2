/*
 * Hands wheel data to the cash-wheel popup. Before the base show, a listener is hooked to the
 * popup asset request, so once the prefab is instantiated its HSCashWheelController receives the
 * multipliers, wedge values and spin result.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	
	public class HSCashWheelPopupRequestController : HSPopupRequestController
	{
		public List<int> Multipliers;
		public List<long> wedgeVals;
		public HSCashWheelSpinResultModel spinRes;
		
		public override void ShowPopup()
		{
			UnityEngine.Events.UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				HSCashWheelController cashwheelInstance = popupInstance.GetComponent<HSCashWheelController>();
				// Looks on the root first, then in the children; if neither has the controller,
				// the data is not set and no error is raised.
				if(cashwheelInstance == null) {
					cashwheelInstance = popupInstance.GetComponentInChildren<HSCashWheelController>();
				}
				if(cashwheelInstance != null) {
					// Lists are assigned by reference, so the controller and this object share the
					// same list instances.
					cashwheelInstance.denomMultipliers = Multipliers;
					cashwheelInstance.wedgeValues = this.wedgeVals;
					cashwheelInstance.spinResult = this.spinRes;
				}
			};
			for (int i = AllRequests.Count - 1; i >= 0; i--)
			{
				SGAsyncRequestItem asset = AllRequests[i];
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
