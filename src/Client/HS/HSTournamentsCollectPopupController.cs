/*
 * Popup shown for a tournament win. When it opens it sends an impression event and fills itself
 * from Client.WinningTournament: payout, trophy animation position and a position word put into
 * the label. Its button reads "Share" when Facebook is logged in with the friends permission and
 * "Continue" otherwise; clicking shares only in the first case, then closes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentsCollectPopupController : HSPopup
	{
		public Text m_PositionText;

		public Text continueShareText;

		public string m_PositionText1 = "first";

		public string m_PositionText2 = "second";

		public string m_PositionText3 = "third";

		public HSTournamentsPayoutController m_PayoutController;

		public Animator m_TrophyAnimator;

		public override void OnStateChange()
		{
			// Only the Opened state does anything; other states are ignored.
			switch (State)
			{
			case HSPopupState.Opened:
				HSAnalyticsEvent hSAnalyticsEvent = new HSAnalyticsEvent("GameImpression");
				hSAnalyticsEvent.SetProperty("location", "tournament_win_dialog");
				Broadcast(hSAnalyticsEvent);
				SetPlayerInfo();
				break;
			}
		}

		private void SetPlayerInfo()
		{
			// Payout is held in hundredths and passed whole; Payout.Value throws if the nullable
			// payout has no value.
			m_PayoutController.SetPayout(Client.WinningTournament.Payout.Value / 100, true);
			m_TrophyAnimator.SetInteger("position", Client.WinningTournament.Position);
			// Replaces the "{position}" token in the current label text; positions outside 1 to 3
			// get the fixed fallback string.
			m_PositionText.text = m_PositionText.text.Replace("{position}", GetPlayerPositionText(Client.WinningTournament.Position));

            ShareButtonConfigure();
		}

		private string GetPlayerPositionText(int aPosition)
		{
			switch (aPosition)
			{
			case 1:
				return m_PositionText1;
			case 2:
				return m_PositionText2;
			case 3:
				return m_PositionText3;
			default:
				return "XX";
			}
		}

        protected void ShareButtonConfigure() 
        { 
            if (continueShareText != null)
            { 
                if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName)) 
                { 
                    continueShareText.text = "Share"; 
                }
                else
                {
                    continueShareText.text = "Continue";
                }
            } 
        }

        public void HandleContinueShareClicked() 
        {
            // Same check as the label, so the button's wording and action agree; the popup closes
            // either way.
            if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName)) 
            {
                ShareTournamentWin();
            }

            OnClose();
        }

        public void ShareTournamentWin()
        {
            // Sharing is skipped unless the player model is an HSPlayerModel.
            HSPlayerModel playerModel = Client.Player as HSPlayerModel;

            if (playerModel != null)
            {
                string aPayoutAmount = (Client.WinningTournament.Payout.Value / 100).ToString(m_PayoutController.m_PayoutFormat);
                string position = string.Empty;

                // The shared place uses fixed words rather than the inspector texts, and any
                // position other than 2 or 3, including 4 or more, is posted as "first".
                switch (Client.WinningTournament.Position)
                {
                    case 1:
                    default:
                        position = "first";
                        break;
                    case 2:
                        position = "second";
                        break;
                    case 3:
                        position = "third";
                        break;
                }

                List<HSFacebookShareData> arguments = new List<HSFacebookShareData>();
                
                // Token and value pairs substituted into the feed post built from the tournament
                // share data.
                arguments.Add(new HSFacebookShareData("~PLACE~", position));
                arguments.Add(new HSFacebookShareData("~WIN_AMT~", aPayoutAmount));

                Client.FacebookService.PostFeed(arguments, Client.ShareData.Tournament.Caption, Client.ShareData.Tournament.Description, Client.ShareData.Tournament.PictureURL, "tournament_win", "timeline_post");
            }           
        }
	}
}
