/*
 * Shows an error popup with Continue and Retry buttons. Each button records its choice in
 * ErrorPopupState and then closes the HSPopup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSErrorRetryPopupController : HSMonoBehaviour
	{
		/// <summary>
		/// Marked NonSerialized, unlike the other fields, so the message is never stored with the
		/// prefab and must be set in code before Start.
		/// </summary>
		[System.NonSerialized]
		public string ErrorMessage;
		[HideInInspector]
		public string ErrorMessageHeader;
		[HideInInspector]
		public int ErrorCode;

		public Text HeaderText;
		public Text ErrorMessageText;
		public Text ErrorCodeText;

		public ErrorPopupReturnState ErrorPopupState
		{
			get;
			private set;
		}

		protected void Start()
		{
			ErrorMessageText.text = ErrorMessage;
			HeaderText.text = ErrorMessageHeader;
			// The code is wrapped in markers, e.g. code 42 gives "< Error Code: 42 > ".
			ErrorCodeText.text = "< Error Code: " + ErrorCode+" > ";

			// Debug builds also append the exception type mapped to the code.
			if(Debug.isDebugBuild)
			{
				ErrorCodeText.text += Client.GetExceptionTypeForErrorCode(ErrorCode);
			}
		}

		#region Controls
		public void HandleContineClicked()
		{
			ErrorPopupState = ErrorPopupReturnState.ContinuePressed;
			GetComponent<HSPopup>().OnClose();
		}

		public void HandleRetryClicked()
		{
			ErrorPopupState = ErrorPopupReturnState.RetryPressed;
			GetComponent<HSPopup>().OnClose();
		}
		#endregion
	}
}
