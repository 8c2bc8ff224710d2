/*
 * Shows its popup while the model's ShowDialog flag is set, and clears that flag when the popup
 * closes.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSJPSCMichaelJacksonPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			return Client.JPSCMichaelJacksonModel.ShowDialog;
		}
		
		protected override void PopupClosed () {
			Client.JPSCMichaelJacksonModel.ShowDialog = false;
			
			base.PopupClosed ();
		}
	}
}
