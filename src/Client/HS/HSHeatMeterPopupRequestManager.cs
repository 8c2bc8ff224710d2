/*
 * Shows the heat meter popup while the model's ShowDialog flag is set, and clears that flag when
 * the popup closes.
 */
namespace RENNOTIA.Client.HS
{
	public class HSHeatMeterPopupRequestManager : HSPopupRequestManager {
		protected override bool ShowPopup () {
			if (Client.HeatMeterModel.ShowDialog) {
				return true;
			}
			return false;
		}
		
		protected override void PopupClosed () {
			Client.HeatMeterModel.ShowDialog = false;
			
			base.PopupClosed ();
		}
	}
}
