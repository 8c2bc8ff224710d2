/*
 * Shows the message of the day once per unseen message: it needs a non-null message and the
 * player's seen flag to be false, and closing sets that flag.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSMessageOfTheDayPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			if(Client.MessageOfTheDayModel.Message != null && !Client.HSPlayer.hasSeenMessageOfTheDay) 
			{
				return true;
			}
			return false;
		}
		
		protected override void PopupClosed () {
			Client.HSPlayer.hasSeenMessageOfTheDay = true;
			
			base.PopupClosed ();
		}
	}
}
