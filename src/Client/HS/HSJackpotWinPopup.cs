/*
 * Shows a jackpot win when the popup opens and labels its button by whether the player can share
 * to Facebook. The button handler posts a feed story with the win amount, game name and first
 * name, then closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSJackpotWinPopup : HSPopup
	{
		public HSSoundInstanceController m_CelebrateSound;
		public Text m_WinAmount;
		public Text m_ButtonText;

		public int GameID { get; set; }
		public long PrizePayout { get; set; }

		public override void OnStateChange()
		{
			if( State == HSPopupState.Opened )
			{
				// PrizePayout is in hundredths, so 250000 displays as 2,500.
				m_WinAmount.text = string.Format( "{0:#,###0}", (PrizePayout * .01f) );
				m_ButtonText.text = ( this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission( this.Client.FacebookService.UserFriendsPermissionName ) ) ? "Collect & Share" : "Collect";
				if( m_CelebrateSound != null )
				{
					m_CelebrateSound.Play();
				}
			}
		}

		public void OnClickShare()
		{
			// Sharing needs both a login and the friends permission, the same test that chose the
			// button label.
			if( this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission( this.Client.FacebookService.UserFriendsPermissionName ) )
			{
				string a_GameName = string.Empty;
				HSSlotData a_SlotData = null;
				// An unknown GameID leaves the game name empty.
				if( this.Client.gameListClient.TryGetValue( GameID, out a_SlotData ) )
				{
					a_GameName = a_SlotData.Name;
				}

				List<HSFacebookShareData> a_ShareData = new List<HSFacebookShareData>();
				// The win amount is taken from the displayed text, so it matches what the player
				// saw.
				a_ShareData.Add( new HSFacebookShareData( "~WIN_AMT~", m_WinAmount.text ) );
				a_ShareData.Add( new HSFacebookShareData( "~GAME_NAME~", a_GameName ) );
				a_ShareData.Add( new HSFacebookShareData( "~SHORT_NAME~", this.Client.HSPlayer.FirstName ) );
				this.Client.FacebookService.PostFeed(
					a_ShareData,
					this.Client.ShareData.Jackpot.Caption,
					this.Client.ShareData.Jackpot.Description,
					this.Client.ShareData.Jackpot.PictureURL,
					"jackpot_win",
					"timeline_post"
				);
			}
			// The popup closes whether or not a post was made.
			OnClose();
		}
	}
}
