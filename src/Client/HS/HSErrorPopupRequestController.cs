/*
 * Fills the error popup with the exception, message, header and code held in this object's public
 * fields, copying them onto the HSErrorPopupController when the popup prefab is instantiated.
 */
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
	public class HSErrorPopupRequestController : HSPopupRequestController
	{
		public System.Exception PopupErrorException;
		public string PopupErrorMessage;
		public string PopupErrorMessageHeader;
		public int PopupErrorCode;
		
		public override void ShowPopup()
		{
			UnityEngine.Events.UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
				HSErrorPopupController errorInstance = popupInstance.GetComponent<HSErrorPopupController>();
				errorInstance.ErrorMessage = PopupErrorMessage;
				errorInstance.ErrorMessageHeader = PopupErrorMessageHeader;
				errorInstance.ErrorCode = PopupErrorCode;
				errorInstance.ErrorException = PopupErrorException;
			};
			
			// Unlike the other popup controllers, this searches for HSErrorPopupAssetRequest or a
			// subclass of it; if none is found, no listener is attached and the popup shows with
			// no error data set.
			for (int i = AllRequests.Count - 1; i >= 0; i--)
			{
				SGAsyncRequestItem asset = AllRequests[i];
				if (typeof(HSErrorPopupAssetRequest).IsAssignableFrom(asset.Request.GetType()))
				{
					HSErrorPopupAssetRequest popupRequest = asset.Request as HSErrorPopupAssetRequest;
					popupRequest.popupItem.OnInstantiated.AddListener(action);
					break;
				}
			}


			// The base show runs after the listener is attached, so the instantiation callback is
			// in place when the popup is created.
			base.ShowPopup();
		}
	}
}
