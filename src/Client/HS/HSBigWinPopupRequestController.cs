/*
 * Passes the win amount to the big-win popup: a listener added before the base show copies
 * winAmount onto the HSBigWinController of the popup when it is instantiated.
 */
using UnityEngine;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSBigWinPopupRequestController : HSPopupRequestController
	{
		public long winAmount;

		public override void ShowPopup()
		{
			UnityEngine.Events.UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				HSBigWinController bigwinInstance = popupInstance.GetComponent<HSBigWinController>();
				bigwinInstance.winAmount = this.winAmount;
			};
			// Scans from the end and stops at the first HSPopupAssetRequest it finds, so only the
			// last such request in AllRequests gets the listener.
			for (int i = this.AllRequests.Count - 1; i >= 0; i--)
			{
				SGAsyncRequestItem asset = this.AllRequests[i];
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
