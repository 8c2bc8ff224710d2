/*
 * Runs the lobby's top bar: on Start it shows either the Facebook objects or the guest objects,
 * depending on login state. For logged-in players with friends permission, it polls for gifts
 * before showing the gifts button. The invite and gifting buttons open their popups only with
 * friends permission and otherwise broadcast an error popup. Start registers the event handlers
 * and DoDestroy removes the same set.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

namespace RENNOTIA.Client.HS {
	public class LobbyTopBarController : HSAsyncRequestController
	{
		public Animator TopBarAnimator;

		public GameObject[] FacebookObjects;
		public GameObject[] GuestObjects;
		[SerializeField]
		private GameObject GiftsButton;
		public HSAsyncRequestController FacebookButtonController;
		public HSAsyncRequestController FacebookGiftPollController;
		public HSPopupRequestController FacebookInviteController;
		public HSPopupRequestController FacebookGiftingController;

		protected override void Start() {
			base.Start();

			Add<HSReloadGameEvent>(HandleReloadGameEvent, UInt32.MaxValue);
			Add<HSShowFacebookInvitePopupEvent>(BonusWheelInviteButtonClicked, UInt32.MaxValue);
			Add<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest, UInt32.MaxValue);
			Add<HSReloadLobbyEvent>(HandleReloadLobbyEvent, UInt32.MaxValue);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, UInt32.MaxValue);

			// Hidden until the gift poll completes, so logged-out players and players without
			// friends permission never see it here.
			GiftsButton.SetActive (false);

			//turn things off if not logged into fb
			if(!Client.FacebookService.IsLoggedIn) {
				foreach(GameObject fbObj in FacebookObjects) {
					fbObj.SetActive(false);
				}
				foreach(GameObject guestObj in GuestObjects) {
					guestObj.SetActive(true);
				}
			}
			else {
				foreach(GameObject fbObj in FacebookObjects) {
					fbObj.SetActive(true);
				}
				foreach(GameObject guestObj in GuestObjects) {
					guestObj.SetActive(false);
				}
			}

			//check to see if the player already has gifts
			if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName) && FacebookGiftPollController != null) {
				// The listener removes itself in OnGiftPollComplete, so the button is shown once
				// per poll.
				FacebookGiftPollController.OnComplete.AddListener(OnGiftPollComplete);
				FacebookGiftPollController.Trigger();
			}
		}

		protected void OnGiftPollComplete() {
			FacebookGiftPollController.OnComplete.RemoveListener(OnGiftPollComplete);
			GiftsButton.SetActive(true);
		}

		protected virtual void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt)
		{
			TopBarAnimator.SetTrigger ("DoSlideIn");
		}

		/// <summary>
		/// Reloading the game or the lobby destroys the bar.
		/// </summary>
		protected void HandleReloadGameEvent(HSReloadGameEvent request) 
		{
			DoDestroy();
		}
		
		protected void HandleReloadLobbyEvent(HSReloadLobbyEvent request) 
		{
			DoDestroy();
		}

		/// <summary>
		/// Any lobby-manager load request destroys the bar, whatever lobby type it asks for.
		/// </summary>
		protected void HandleLobbyManagerLoadRequest(HSLobbyManagerLoadRequest request) {
			DoDestroy();
		}

		public void HandleFacebookLoginClicked() {
			// The preferred login method is recorded before the Facebook login request is
			// triggered.
			Client.RecordPreferredLogin(LoginMethod.Facebook);
			FacebookButtonController.Trigger();
		}
		
		/// <summary>
		/// Lets a broadcast invite event take the same path as the invite button.
		/// </summary>
		private void BonusWheelInviteButtonClicked(HSShowFacebookInvitePopupEvent evt) {
			InviteButtonClicked();
		}
		
		public void InviteButtonClicked() {
			// Without friends permission the popup is never opened; the player gets an error popup
			// asking for that permission instead.
			if(Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName)) {
				FacebookInviteController.HandleOnClick();
			}
			else {
				HSShowErrorPopupEvent req = new HSShowErrorPopupEvent("Better with Friends!", "To receive Gifts and play with your friends, please change your Facebook permissions for Hot Shot Casino to ‘Allow Friends’!",-1,null);
				Broadcast(req);
			}
		}
		
		public void GiftingButtonClicked() {
			if(Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName)) {
				FacebookGiftingController.HandleOnClick();
			}
			else {
				HSShowErrorPopupEvent req = new HSShowErrorPopupEvent("Better with Friends!", "To receive Gifts and play with your friends, please change your Facebook permissions for Hot Shot Casino to ‘Allow Friends’!",-1,null);
				Broadcast(req);
			}
		}

		/// <summary>
		/// Removes the handlers registered in Start before the base teardown.
		/// </summary>
		public override void DoDestroy() 
		{
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSReloadLobbyEvent>(HandleReloadLobbyEvent);
			Remove<HSShowFacebookInvitePopupEvent>(BonusWheelInviteButtonClicked);
			Remove<HSLobbyManagerLoadRequest>(HandleLobbyManagerLoadRequest);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);

			base.DoDestroy();
		}
	}
}
