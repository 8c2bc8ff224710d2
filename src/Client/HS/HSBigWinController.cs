/*
 * Shows a big-win popup that plays a sound and counts the shown amount up from zero over roughly
 * SecondsToRollup seconds. Start sets the button label by checking whether the player is logged in
 * to Facebook with the friends permission. The same check later decides whether the button posts
 * the win to the feed before it closes the popup.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSBigWinController : HSMonoBehaviour {
		[HideInInspector]
		public long winAmount;
		[SerializeField]
		private float SecondsToRollup;
		[SerializeField]
		private Text outputText;
		[SerializeField]
		private Text continueShareText;
		[SerializeField]
		private Text inviteText;
		[SerializeField]
		private HSPopup popupController;
		public HSSoundInstanceController BigWin;
		public HSSoundInstanceController BigWinCountUp;

		protected void Start()
		{
			OnStartConfigure();
			BigWin.Play();
			StartCoroutine(RollUpWinAmount(winAmount));
		}
		
		private IEnumerator RollUpWinAmount(long WinAmount)
		{
			long currValue = 0;
			// The field is overwritten with the amount divided by 100, and ShareBigWin formats
			// this scaled value. The coroutine reaches this line before its first yield, so it is
			// set during Start.
			winAmount = WinAmount / 100;
			// Gives the rate in units per second, e.g. a 5000 amount over 2 seconds gives 2500 per
			// second. Each frame then adds the rate times deltaTime.
			float bankrollIncriment = (float)(winAmount - currValue) / SecondsToRollup;
			double rolledValue = 0;
			BigWinCountUp.Play();
			// Rounding can carry the count past the target on the last frame, so the line after
			// the loop writes the exact amount.
			while (currValue < winAmount)
			{
				rolledValue += bankrollIncriment * Time.deltaTime;
				currValue = (long)Math.Round(rolledValue);
				outputText.text = string.Format("{0:#,###0}", currValue);
				yield return null;
			}
			outputText.text = string.Format("{0:#,###0}", winAmount);
		}
		
		public void OnStartConfigure()
		{
			if (continueShareText != null)
			{
				if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
				{
					continueShareText.text = "Share";
				}
				else
				{
					// Without a login and the friends permission the button only continues, and
					// the invite text is hidden.
					continueShareText.text = "Continue";
					if (inviteText != null)
					{
						inviteText.enabled = false;
					}
				}
			}
		}
		
		public void HandleContinueShareClicked()
		{
			if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				ShareBigWin();
			}
			popupController.OnClose();
		}
		
		public void ShareBigWin()
		{
			var playerData = Client.Player as HSPlayerModel;
			if (playerData!= null)
			{
				var formattedWinAmount = string.Format("{0:#,###0}", winAmount);
				var shareData = new List<HSFacebookShareData>();
				// Each entry pairs a token string with its value for PostFeed: the scaled win
				// amount, the slot name and the slot's short name.
				shareData.Add(new HSFacebookShareData("~WIN_AMT~", formattedWinAmount));
				shareData.Add(new HSFacebookShareData("~GAME_NAME~", playerData.slotToLoadData.Name));
				shareData.Add(new HSFacebookShareData("~SHORT_NAME~", playerData.slotToLoadData.ShortName));
				Client.FacebookService.PostFeed(shareData,
				                                     Client.ShareData.Bigwin.Caption,
				                                     Client.ShareData.Bigwin.Description,
				                                     Client.ShareData.Bigwin.PictureURL,
				                                     "big_win_" + playerData.slotToLoadData.Name,
				                                     "timeline_post");
			}
		}
	}
}
