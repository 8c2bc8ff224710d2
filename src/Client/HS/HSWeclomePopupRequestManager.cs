/*
 * Shows a welcome popup with a bankroll or incentive amount. It overrides lobby handling so that
 * first-time users are included, which is unlike the base. Closing zeroes both award sources, so
 * the popup appears only once.
 */
using UnityEngine.Events;
using UnityEngine;


namespace RENNOTIA.Client.HS
{
	public class HSWeclomePopupRequestManager : HSPopupRequestManager {


		protected override void HandlePlayerenteredLobby(HSPlayerEnteredLobbyEvent evnt)
		{
			// There is no first-time check here, so new players see the welcome popup.
			if(ShowPopup())
			{
				UnityAction<HSPopupRequestController> call = delegate(HSPopupRequestController controller) {
					PopupClosed();
						
				};
				popupRequest.OnPopupClosedEvent.AddListener(call);
				popupRequest.HandleOnClick();	
			}else{
				PopupNotShown();
			}
			
		}

		protected override bool ShowPopup () {
			
			HSWelcomePopupRequestController controller = popupRequest as HSWelcomePopupRequestController;
			// A controller of any other type cannot hold an amount, so the popup is skipped and
			// the manager destroys itself.
			if(controller==null)
				return false;
			
			// The bankroll wins over the incentive. For example, a bankroll of 500 and an award of
			// 200 show 500.
			if(Client.WelcomeModel.Bankroll > 0)
			{
				controller.welcomeAmount = Client.WelcomeModel.Bankroll;
				return true;
			}
			else if(Client.FBIncentive.Award > 0)
			{
				controller.welcomeAmount = Client.FBIncentive.Award;
				return true;
			}
			return false;
		}
		
		protected override void PopupClosed () {
			// Both values are cleared, so one popup consumes both awards even though it showed
			// only one of them.
			Client.WelcomeModel.Bankroll = 0;
			Client.FBIncentive.Award = 0;
			
			base.PopupClosed ();
		}
	}
}
