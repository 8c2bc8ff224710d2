/*
 * Drives the login screen of the onboarding flow. On Start it registers for reload and age-gate
 * events, opens the login telemetry transactions, hooks the loader's guest and Facebook buttons
 * and sends impression and load-complete analytics. It then either shows the age gate or calls
 * PromptUserForLogin, which starts the recorded preferred login or shows the login state. Button
 * handlers switch the loader to loading, open a Click or Auto transaction depending on the
 * recorded preference, and raise OnGuestLogin or OnFacebookLogin. The Complete methods close the
 * transaction whose name matches the current preference.
 */
using System;
using RENNOTIA;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	using UnityEngine;

	public class HSLoginScreenController : HSMonoBehaviour {
		
		/// <summary>
		/// Loading-screen text for a normal lobby load; SetLoadingScreenText uses
		/// lobbyReloadScreenText instead after an idle reload.
		/// </summary>
		[SerializeField]
		private string lobbyLoadingScreenText = "Loading Lobby...";
		[SerializeField]
		private string lobbyReloadScreenText = "Refreshing Game (2/2)...";
		
		public UnityEvent OnFacebookLogin;
		
		public UnityEvent OnGuestLogin;
		
		public AudioSource ButtonClick;

        [SerializeField]
        private bool ShowAgeGateAndroid = false;

        [SerializeField]
        private bool ShowAgeGateIOS = false;

		protected virtual void Start()
		{
			Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
			Add<HSAgeGatePassedEvent>(HandleAgeGatePassedEvent, uint.MaxValue);

			// Player Shown Login ends when a login button is pressed. Player login is ended or
			// failed by the guest and Facebook login controllers.
			Client.HSPlayer.PlayerHitLoginScreen = true;
			
			Client.CrittercismService.BeginTransaction("Player Shown Login");
			Client.CrittercismService.BeginTransaction("Player login");
			
			HSOnboardLoader.Instance.OnGuestLogin.AddListener(HandleGuestLogin);
			
			HSOnboardLoader.Instance.OnFacebookLogin.AddListener(HandleOnFacebookLogin);

            HSAnalyticsEvent login_screen_impression = new HSAnalyticsEvent("LoginScreenImpression");

            login_screen_impression.SetProperty("location", "login_screen");

            Broadcast(login_screen_impression);
						
			Client.CrittercismService.EndTransaction("App Load");
			
			HSAnalyticsEvent game_load_complete = new HSAnalyticsEvent("GameLoadComplete");
			
			Broadcast(game_load_complete);

            bool previousPlayer = false;

            // The age gate is considered only when ShowAgeGateAndroid is set; its value is copied
            // into previousPlayer for the check below.
            previousPlayer = ShowAgeGateAndroid;
            
            // If Client is not an HSClient, neither the age gate nor the login prompt runs from
            // Start.
            HSClient client = Client as HSClient;

            if (client != null)
            {
                // A stored age_gate of 0 means the gate has not been passed yet. Return skips the
                // login prompt; HandleAgeGatePassedEvent leads to login afterwards.
                if ( PlayerPrefs.GetInt("age_gate", 0) == 0 && previousPlayer )
                {
                    HSOnboardLoader.Instance.State = HSOnboardLoader.States.AgeGate;
                    HSAnalyticsEvent game_impression = new HSAnalyticsEvent("GameImpression");
                    game_impression.SetProperty("location", "age_gate");
                    Broadcast(game_impression);
                    return;
                }
                
                PromptUserForLogin();
            }

		}
		
		protected virtual void OnDestroy()
		{
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSAgeGatePassedEvent>(HandleAgeGatePassedEvent);
			
			HSOnboardLoader.Instance.OnGuestLogin.RemoveListener(HandleGuestLogin);
			
			HSOnboardLoader.Instance.OnFacebookLogin.RemoveListener(HandleOnFacebookLogin);
		}
		
		/// <summary>
		/// A recorded Facebook or Guest preference skips the login buttons: progress is reset, the
		/// loader switches to loading and the matching event is raised directly. This path has no
		/// button sound, no lobby-load analytics and no Click/Auto transaction. NotSet or any other
		/// value shows the login state.
		/// </summary>
		public void PromptUserForLogin()
		{
			switch(Client.PreferredLoginMethod())
			{
				case LoginMethod.Facebook:

					HSOnboardLoader.Instance.Progress = 0;

					HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;

					SetLoadingScreenText();

					OnFacebookLogin.Invoke();

				break;
				
				case LoginMethod.Guest:

					HSOnboardLoader.Instance.Progress = 0;

					HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;
					
					SetLoadingScreenText();

					OnGuestLogin.Invoke();				

				break;
				
				default:

					HSOnboardLoader.Instance.State = HSOnboardLoader.States.Login;
				break;
			}
		}

		/// <summary>
		/// The reload text is chosen only when the player's PlayerHitIdleReload flag is set.
		/// </summary>
		public void SetLoadingScreenText()
		{
			if(Client.HSPlayer.PlayerHitIdleReload)
			{
				HSOnboardLoader.Instance.LoadingText.text = lobbyReloadScreenText;
			}
			else
			{
				HSOnboardLoader.Instance.LoadingText.text = lobbyLoadingScreenText;
			}
		}
		
		public void DoDestroy()
		{
			Destroy(gameObject);
		}
		
		/// <summary>
		/// Handler for the loader's guest button. With no recorded preference the transaction is
		/// Guest login Click; with any recorded preference it is Guest login Auto.
		/// </summary>
		protected void HandleGuestLogin()
		{
			ButtonClick.Play();

			SendStartLobbyLoadAnalytics();

			HSOnboardLoader.Instance.Progress = 0;
			
			HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;

			SetLoadingScreenText();

			Client.CrittercismService.EndTransaction("Player Shown Login");
			
			if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
			{
				Client.CrittercismService.BeginTransaction("Guest login Click");
			}
			else 
			{
				Client.CrittercismService.BeginTransaction("Guest login Auto");
			}

			OnGuestLogin.Invoke();
		}
		
		/// <summary>
		/// Same sequence as HandleGuestLogin, but for Facebook, with Facebook login Click or Auto
		/// transactions.
		/// </summary>
		protected void HandleOnFacebookLogin()
		{
			ButtonClick.Play();

			SendStartLobbyLoadAnalytics();
			
			HSOnboardLoader.Instance.Progress = 0;
			
			HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;

			SetLoadingScreenText();

			Client.CrittercismService.EndTransaction("Player Shown Login");
			
			if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
			{
				Client.CrittercismService.BeginTransaction("Facebook login Click");
			}
			else 
			{
				Client.CrittercismService.BeginTransaction("Facebook login Auto");
			}

			OnFacebookLogin.Invoke();
		}
		
		public void StartLobbyAssetLoadUserFlow()
		{
			Client.CrittercismService.BeginTransaction("Lobby Asset Load");
		}
		
		public void CompleteLobbyAssetLoadUserFlow(bool completed)
		{
			if(completed)
			{
				Client.CrittercismService.EndTransaction("Lobby Asset Load");
			}
			else
			{
				Client.CrittercismService.FailTransaction("Lobby Asset Load");
			}
		}

		/// <summary>
		/// Ends or fails the Facebook transaction whose name matches the preference at the time of
		/// this call, by the same NotSet check used when it was begun.
		/// </summary>
		public void CompleteClickFacebookUserFlow(bool completed)
		{
			if(completed)
			{
				if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
				{
					Client.CrittercismService.EndTransaction("Facebook login Click");
				}
				else 
				{
					Client.CrittercismService.EndTransaction("Facebook login Auto");
				}
			}
			else
			{
				if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
				{
					Client.CrittercismService.FailTransaction("Facebook login Click");
				}
				else 
				{
					Client.CrittercismService.FailTransaction("Facebook login Auto");
				}
			}
		}
		
		/// <summary>
		/// Guest counterpart of CompleteClickFacebookUserFlow, choosing Guest login Click or Auto
		/// by the current preference.
		/// </summary>
		public void CompleteClickGuestUserFlow(bool completed)
		{
			if(completed)
			{
				if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
				{
					Client.CrittercismService.EndTransaction("Guest login Click");
				}
				else 
				{
					Client.CrittercismService.EndTransaction("Guest login Auto");
				}
			}
			else
			{
				if(Client.PreferredLoginMethod() == LoginMethod.NotSet)
				{
					Client.CrittercismService.FailTransaction("Guest login Click");
				}
				else 
				{
					Client.CrittercismService.FailTransaction("Guest login Auto");
				}
			}
		}

		protected void SendStartLobbyLoadAnalytics()
		{
			HSAnalyticsEvent game_lobby_load = new HSAnalyticsEvent("GameLobbyLoadStart");
			
			Broadcast(game_lobby_load);
		}

		/// <summary>
		/// A game reload removes this screen object.
		/// </summary>
		protected void HandleReloadGameEvent(HSReloadGameEvent evt)
		{
			DoDestroy();
		}

		/// <summary>
		/// Once the age gate is passed, login continues from the same point Start would have
		/// reached.
		/// </summary>
		protected void HandleAgeGatePassedEvent(HSAgeGatePassedEvent evt)
		{
			PromptUserForLogin();
		}
	}
}
