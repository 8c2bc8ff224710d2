/*
 * Base controller for loyalty popups. It handles the action and close buttons, sends
 * "enter_lounge" and "close" analytics, and marks that loyalty data needs a refresh when the cycle
 * timer expires. needToRefreshLoyaltyInfo decides what happens when the popup closes. When it is
 * false, the action button goes to the loyalty lobby. When it is true, closing sends a refresh
 * request and reloads a loyalty lobby that is open. goingToLobbyAfterClose stops the "close"
 * analytics after an "enter_lounge" has been sent.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyPopupController : HSMonoBehaviour
	{
		public LoyaltyDialogTypes loyaltyDialogType;

		[SerializeField]
		private Animator loyaltyPopupAnimator = null;

		[SerializeField]
		protected HSPopup popupController = null;

		[SerializeField]
		private HSGoToLoyaltyLobbyEvent goToLoyaltyLobbyEvent = null;

		[SerializeField]
		protected HSBaseServerRequest refreshLoyaltyInfoServerRequest = null;

		protected bool needToRefreshLoyaltyInfo = false;
		private bool goingToLobbyAfterClose = false;

		protected virtual void Start()
		{
			this.Add<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent, uint.MaxValue);
			this.Add<HSLoyaltyCycleTimerExpiredEvent>(HandleLoyaltyCycleTimerExpiredEvent, uint.MaxValue);
			// Tells other listeners that a loyalty popup has started.
			Broadcast(new HSLoyaltyPopupStartedEvent());
		}

        public override void DestoryGameObject()
        {
            base.DestoryGameObject();        
        }

		public void OnDestroy()
		{
			this.Remove<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent);
			this.Remove<HSLoyaltyCycleTimerExpiredEvent>(HandleLoyaltyCycleTimerExpiredEvent);
		}

		public virtual void HandleLoyaltyActionButton()
		{
			if (!needToRefreshLoyaltyInfo)
			{
				// Adds a one-shot listener that is removed in HandleGoToLobbyAfterClose. It is
				// only added when no refresh is pending.
				popupController.OnCloseEvent.AddListener(HandleGoToLobbyAfterClose);
				goingToLobbyAfterClose = true;
			}
			HSAnalyticsEvent analyticsEvt = new HSAnalyticsEvent("LoyaltyPopupActionEvent");
			analyticsEvt.SetProperty("event", "enter_lounge");
			analyticsEvt.SetProperty("popup_name", loyaltyDialogType.ToString());

			// The tier is the higher of the status this cycle and the status last cycle, plus one,
			// with "0" in front. For example, statusId 1 and lastCycleStatusId 2 give "03".
			if (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId)
            {
				analyticsEvt.SetProperty("tier", "0" + (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId + 1).ToString());
			}
			else
			{
				analyticsEvt.SetProperty("tier", "0" + (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId + 1).ToString());
			}
			((ISGBroadcaster)Client).Broadcast(analyticsEvt);
			ClosePopup();
		}

		public void StartPopupFade()
		{
			Broadcast(new HSFadeInLoyaltyPopupEvent());
		}

		public void HandleGoToLobbyAfterClose(GameObject obj)
		{
			popupController.OnCloseEvent.RemoveListener(HandleGoToLobbyAfterClose);
			Broadcast(goToLoyaltyLobbyEvent);
		}

		public virtual void HandleLoyaltyCycleTimerExpiredEvent(HSLoyaltyCycleTimerExpiredEvent evt)
		{
			// Makes the next close refresh the loyalty info instead of going to the lobby.
			needToRefreshLoyaltyInfo = true;
		}

		public virtual void HandleCloseLoyaltyPopupEvent(HSCloseLoyaltyPopupEvent evt)
		{
			loyaltyPopupAnimator.SetTrigger("ClosePopup");
			popupController.OnClose();
		}

		public virtual void ClosePopup()
		{
			// This popup also listens for this event through HandleCloseLoyaltyPopupEvent.
			Broadcast(new HSCloseLoyaltyPopupEvent());

			if (!goingToLobbyAfterClose)
			{
				HSAnalyticsEvent analyticsEvt = new HSAnalyticsEvent("LoyaltyPopupActionEvent");
				analyticsEvt.SetProperty("event", "close");
				analyticsEvt.SetProperty("popup_name", loyaltyDialogType.ToString());
				if (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId < Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId)
				{
					analyticsEvt.SetProperty("tier", "0" + (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId + 1).ToString());
				}
				else
				{
					analyticsEvt.SetProperty("tier", "0" + (Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId + 1).ToString());
				}
				((ISGBroadcaster)Client).Broadcast(analyticsEvt);
			}

			if (needToRefreshLoyaltyInfo)
			{
				Broadcast(refreshLoyaltyInfoServerRequest);
				// The lobby reload only happens when the player is in one of the two loyalty lobby
				// types.
				if (this.Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty || this.Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty4ct)
				{
					Broadcast(new HSReloadLoyaltyLobbyEvent());
				}
			}

			loyaltyPopupAnimator.SetTrigger("ClosePopup");
			popupController.OnClose();
		}

		public virtual void GoToStore()
		{
			this.Broadcast(new HSPlayLoyaltySoundEvent(LoyaltySoundTypes.Button));
			this.Broadcast(new HSShowBuyCoinsStorePopupEvent());
			// Closes without the analytics or refresh work that ClosePopup does.
			popupController.OnClose();
		}
	}
}
