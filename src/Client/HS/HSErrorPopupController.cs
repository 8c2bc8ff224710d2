/*
 * Fills an error popup from fields set before Start: the message, the header, and a player-ID line
 * that also shows the error code unless the code is -1. The support button is hidden for players
 * who are not spenders. Clicking sets ErrorPopupState to ContinuePressed, which stays readable,
 * and then closes the HSPopup.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSErrorPopupController : HSMonoBehaviour 
	{
		[HideInInspector]
		public string ErrorMessage;
		[HideInInspector]
		public string ErrorMessageHeader;
		[HideInInspector]
		public int ErrorCode;
		[HideInInspector]
		public System.Exception ErrorException;

		public Text HeaderText;
		public Text ErrorMessageText;
		public Text ErrorCodeText;
		public Text PlayerIDText;
		public string ZendeskFormURL;

		[SerializeField]
		private Button SupportButton;

		public ErrorPopupReturnState ErrorPopupState
		{
			get;
			private set;
		}

		protected void Start()
		{
			ErrorMessageText.text = ErrorMessage;
			HeaderText.text = ErrorMessageHeader;
			if( !Client.HSPlayer.IsSpender )
			{
				SupportButton.gameObject.SetActive(false);
			}

			// A code of -1 shows only the player ID. Any other code also shows the code and leaves
			// the exception message as a breadcrumb when an exception was given.
			if(ErrorCode != -1)
			{
				PlayerIDText.text = string.Format("Error({0}) - Player ID:{1}", ErrorCode.ToString(), Client.Player.ID);
				if(ErrorException != null)
				{
					Client.CrittercismService.LeaveBreadcrumb("Ex Msg:" + ErrorException.Message);
				}
			}
			else
			{
				PlayerIDText.text = string.Format("Player ID:{0}", Client.Player.ID);
			}
		}

		#region Controls
		public void HandleClicked()
		{
			ErrorPopupState = ErrorPopupReturnState.ContinuePressed;
			GetComponent<HSPopup>().OnClose();
		}
		#endregion

		#region Public Methods
		public void OpenZendeskURL()
		{
			// The support link joins the server domain, the form path, the player ID and a
			// platform query parameter.
			Application.OpenURL((Client.Server as HSServerService).GetDomain() + ZendeskFormURL + Client.Player.ID.ToString() + "?platform=" + Client.Device.LegacyPlatform.ToString());
		}
		#endregion
	}
}
