/*
 * Shows its popup while the model's ShowDialog flag is set, and clears that flag when the popup
 * closes.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSMichaelJacksonGFSSPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			return Client.MichaelJacksonGFSSModel.ShowDialog;
		}
		
		protected override void PopupClosed () {
			Client.MichaelJacksonGFSSModel.ShowDialog = false;
			
			base.PopupClosed ();
		}
	}
}
