using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Challenges payout popup AB controller.
	/// </summary>
	public class HSChallengesPayoutPopupABController : HSMonoBehaviour
	{
		[SerializeField]
		private HSChallengesMinigamePopupRequestController MainPopupRequest;

		[SerializeField]
		private HSChallengesMinigamePopupRequestController PayoutPopupRequest;

		public void InstantiateChallengesPopup(bool showPayoutPopup)
		{
			if (showPayoutPopup)
			{
				// determine which popup to open on challenges payout based on AB type. control type doesn't open main dialog, whereas test group does
				bool openMainDialog = false;
				// The date challenges model takes priority. With neither model present, the payout
				// popup opens.
				if (Client.DateChallengesMinigameModel != null)
					openMainDialog = Client.DateChallengesMinigameModel.m_openMainDialogBeforePayout;
				else if (Client.ChallengesMinigameModel != null)
					openMainDialog = Client.ChallengesMinigameModel.m_openMainDialogBeforePayout;

				// if no model is available to set it, open payout dialog
				if (openMainDialog)
					MainPopupRequest.HandleOnClick();
				else
    				PayoutPopupRequest.HandleOnClick();
				
			}
			else
				MainPopupRequest.HandleOnClick();
		}
	}
}
