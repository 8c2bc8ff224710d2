/*
 * Runs the settings dialog. On Start it logs an impression, sets each toggle button's Animator
 * isOn bool from Client.SettingsModel, shows login or logout depending on the Facebook session,
 * and fills in the player name, ID and version texts. Each toggle handler flips one model flag,
 * leaves a breadcrumb, updates the matching Animator and broadcasts HSSettingsUpdatedEvent. Login
 * and logout record the preferred login method and then trigger the HSAsyncRequestController on
 * the matching button. OnDestroy broadcasts saveSettings, so changes are sent when the dialog goes
 * away.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSSettingsController : HSMonoBehaviour
	{
		[SerializeField]
		private GameObject m_musicButton;
		[SerializeField]
		private GameObject m_SFXButton;
		[SerializeField]
		private GameObject m_SpecialFXButton;
		[SerializeField]
		private GameObject m_notificationsButton;
		[SerializeField]
		private GameObject m_loginButton;
		[SerializeField]
		private GameObject m_logoutButton;
		[SerializeField]
		private Button m_inviteButton;
		[SerializeField]
		private Button m_giftButton;
		[SerializeField]
		private Text m_playerName;
		[SerializeField]
		private Text m_playerID;
		[SerializeField]
		private Image m_playerProfilePicture;
		[SerializeField]
		private Text m_version;

		public HSSaveSettingsRequest saveSettings;

		public string ZendeskFAQURL;

		public string ZendeskFormURL;


		/// <summary>
		/// Clicked from InviteButtonClicked only when the friends permission is granted;
		/// FacebookGiftingController follows the same rule for gifting.
		/// </summary>
		public HSPopupRequestController FacebookInviteController;

		public HSPopupRequestController FacebookGiftingController;

		public GameObject MusicButton
		{
			get
			{
				return m_musicButton;
			}
		}
		public GameObject SFXButton
		{
			get
			{
				return m_SFXButton;
			}
		}
		public GameObject SpecialFXButton
		{
			get
			{
				return m_SpecialFXButton;
			}
		}
		public GameObject NotificationsButton
		{
			get
			{
				return m_notificationsButton;
			}
		}
		public GameObject LoginButton
		{
			get
			{
				return m_loginButton;
			}
		}
		public GameObject LogoutButton
		{
			get
			{
				return m_logoutButton;
			}
		}
		public Button InviteButton
		{
			get
			{
				return m_inviteButton;
			}
		}
		public Button GiftButton
		{
			get
			{
				return m_giftButton;
			}
		}
		public Text PlayerNameText
		{
			get
			{
				return m_playerName;
			}
		}
		public Text PlayerIDText
		{
			get
			{
				return m_playerID;
			}
		}
		public Image PlayerProfilePictureText
		{
			get
			{
				return m_playerProfilePicture;
			}
		}
		public Text VersionText
		{
			get
			{
				return m_version;
			}
		}

		protected void Start()
		{
			HSAnalyticsEvent _impression = new HSAnalyticsEvent("GameImpression");
			_impression.SetProperty("location", "settings_dialog");
			Broadcast(_impression);

			// Each button object must carry an Animator; its isOn bool mirrors the stored setting.
			MusicButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.Music);
			SFXButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.SoundEffects);
			SpecialFXButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.SpecialFX);
			NotificationsButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.Notifications);

			// When logged out, invite and gift are disabled. When logged in, their interactable
			// state is left as set in the prefab, and the profile picture loads in a coroutine.
			if (!Client.FacebookService.IsLoggedIn)
			{
				LoginButton.SetActive(true);
				LogoutButton.SetActive(false);
				InviteButton.interactable = false;
				GiftButton.interactable = false;
			}
			else
			{
				LoginButton.SetActive(false);
				LogoutButton.SetActive(true);
				StartCoroutine(Client.FacebookService.AssignFacebookIcon(m_playerProfilePicture, Client.HSPlayer.FacebookId));
			}
			m_playerName.text = Client.HSPlayer.FirstName;
			m_playerID.text = "Player ID: " + Client.HSPlayer.ID;

			m_version.text = "Version: " + Client.Version;
		}

		protected void OnDestroy()
		{
			// The same serialized instance is reused on every close, so Response is reset to null
			// before each broadcast.
			saveSettings.Response = null;
			Broadcast(saveSettings);
		}

		public void ToogleMusic()
		{
			// The model is updated first, so the breadcrumb, the Animator and the broadcast all
			// see the new value; the other three toggles follow the same order.
			Client.SettingsModel.Music = !Client.SettingsModel.Music;
			Client.CrittercismService.LeaveBreadcrumb("Player set music to " + Client.SettingsModel.Music);
			MusicButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.Music);
			Broadcast(new HSSettingsUpdatedEvent());
		}

		public void ToogleSFX()
		{
			Client.SettingsModel.SoundEffects = !Client.SettingsModel.SoundEffects;
			Client.CrittercismService.LeaveBreadcrumb("Player set Sound Effects to " + Client.SettingsModel.SoundEffects);
			SFXButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.SoundEffects);
			Broadcast(new HSSettingsUpdatedEvent());
		}

		public void ToogleSpecialFX()
		{
			Client.SettingsModel.SpecialFX = !Client.SettingsModel.SpecialFX;
			Client.CrittercismService.LeaveBreadcrumb("Player set Special Effects to " + Client.SettingsModel.SpecialFX);
			SpecialFXButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.SpecialFX);
			Broadcast(new HSSettingsUpdatedEvent());
		}

		public void ToogleNotifications()
		{
			Client.SettingsModel.Notifications = !Client.SettingsModel.Notifications;
			Client.CrittercismService.LeaveBreadcrumb("Player set Notifications to " + Client.SettingsModel.Notifications);
			NotificationsButton.GetComponent<Animator>().SetBool("isOn", Client.SettingsModel.Notifications);
			Broadcast(new HSSettingsUpdatedEvent());
		}

		public void Logout()
		{
			// The preferred login is reset to NotSet before any sign-out, and the logout button's
			// request is triggered even when there was no Facebook session.
			Client.RecordPreferredLogin(LoginMethod.NotSet);
			if (Client.FacebookService.IsLoggedIn)
			{
				Client.FacebookService.Logout();
			}
			// The logout button object must carry an HSAsyncRequestController.
			LogoutButton.GetComponent<HSAsyncRequestController>().Trigger();
		}

		public void FacebookLogin()
		{
			// Records Facebook as the preferred method before triggering the login button's
			// request.
			Client.RecordPreferredLogin(LoginMethod.Facebook);
			LoginButton.GetComponent<HSAsyncRequestController>().Trigger();
		}

		public void OpenCommunityURL(string url)
		{
			HSAnalyticsEvent _eventCC = new HSAnalyticsEvent("GameAction");
			_eventCC.SetProperty("action_type","clicked_community");
			// The location is chosen in order: slot when the player is in a slot game, else
			// loyalty when the lobby type is Loyalty, else lobby.
			_eventCC.SetProperty("action_location",Client.HSPlayer.PlayerIsInSlotGame ? "slot" : Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty ? "loyalty" : "lobby");
			Broadcast(_eventCC);
			Application.OpenURL(url);
		}

		public void OpenZendeskURL()
		{
			// Spenders get a form URL built from the server domain, ZendeskFormURL, the player ID
			// and a platform query. For example, domain D, path P, ID 42 and platform 3 give
			// D+P+"42?platform=3". Everyone else gets ZendeskFAQURL unchanged.
			if (Client.HSPlayer.IsSpender)
			{
				Application.OpenURL((Client.Server as HSServerService).GetDomain() + ZendeskFormURL + Client.Player.ID + "?platform=" + Client.Device.LegacyPlatform);
			}
			else
			{
				Application.OpenURL(ZendeskFAQURL);
			}
		}

		public void InviteButtonClicked()
		{
			// Without the friends permission the controller is not clicked; an error popup asking
			// for that permission is broadcast instead.
			if (Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				FacebookInviteController.HandleOnClick();
			}
			else
			{
				var promptEvent = new HSShowErrorPopupEvent("Better with Friends!",
				                                            "To receive Gifts and play with your friends, please change your Facebook permissions for Hot Shot Casino to ‘Allow Friends’!");
				Broadcast(promptEvent);
			}
		}

		public void GiftingButtonClicked()
		{
			// Uses the same permission check and fallback popup as InviteButtonClicked.
			if (Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				FacebookGiftingController.HandleOnClick();
			}
			else
			{
				var promptEvent = new HSShowErrorPopupEvent("Better with Friends!",
				                                            "To receive Gifts and play with your friends, please change your Facebook permissions for Hot Shot Casino to ‘Allow Friends’!");
				Broadcast(promptEvent);
			}
		}
	}
}
