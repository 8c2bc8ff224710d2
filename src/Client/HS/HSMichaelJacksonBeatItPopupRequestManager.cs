/*
 * Shows its popup while the model's ShowDialog flag is set, and clears that flag when the popup
 * closes.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSMichaelJacksonBeatItPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			return Client.MichaelJacksonBeatItModel.ShowDialog;
		}
		
		protected override void PopupClosed () {
			Client.MichaelJacksonBeatItModel.ShowDialog = false;
			
			base.PopupClosed ();
		}
	}
}
