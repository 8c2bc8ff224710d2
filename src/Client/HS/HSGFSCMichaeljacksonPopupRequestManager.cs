/*
 * Shows its popup while the model's ShowDialog flag is set, and clears that flag when the popup
 * closes.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSGFSCMichaeljacksonPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			return Client.GFSCMichaelJacksonModel.ShowDialog;
		}
		
		protected override void PopupClosed () {
			// The flag is cleared before the base call destroys this object, so later lobby
			// entries do not show the popup again.
			Client.GFSCMichaelJacksonModel.ShowDialog = false;
			
			base.PopupClosed ();
		}
	}
}
