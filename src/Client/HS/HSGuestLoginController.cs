/*
 * Runs the guest login: it signs out of any Facebook session, clears the player's Facebook ID and
 * runs the base controller's request queue. It then records the preference and reports success or
 * failure depending on whether the queue left an Exception. Progress is mirrored to the onboarding
 * loader, and CheckForcedUpdate can shut the controller down when the version is too old.
 */
using UnityEngine;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	public class HSGuestLoginController : HSAsyncRequestController
	{
		public UnityEngine.Events.UnityEvent OnRetryLogin;
		public UnityEngine.Events.UnityEvent OnSuccessfulLogin;
	
		public override float Progress
		{
			get { return base.Progress; }
			protected set
			{
				base.Progress = value;
				
				HSOnboardLoader.Instance.Progress = value;			
			}
		}

		protected override IEnumerator ProcessRequests()
		{
			// Both the Facebook session and the stored Facebook ID are cleared before the base
			// requests run.
			if(Client.FacebookService.IsLoggedIn)
			{
				Client.FacebookService.Logout();
			}

			Broadcast(new HSLoginStartedEvent());

			Client.CrittercismService.LeaveBreadcrumb("Player started guest login");
			Client.HSPlayer.FacebookId = null;
			
			yield return StartCoroutine(base.ProcessRequests());
			
			if(Exception == null)
			{
				Client.RecordPreferredLogin(LoginMethod.Guest);

				OnSuccessfulLogin.Invoke();

				Client.CrittercismService.LeaveBreadcrumb("Player logged in as Guest");
				Client.CrittercismService.EndTransaction("Player login");

				Broadcast(new HSAnalyticsEvent("GuestLogin"));
			}
			else 
			{
				// Failure resets the preference to NotSet, so PromptUserForLogin falls to its
				// default login state; unlike the Facebook flow, no error popup is shown here.
				Client.RecordPreferredLogin(LoginMethod.NotSet);
				Client.CrittercismService.LeaveBreadcrumb("Player failed guest login");
				Client.CrittercismService.FailTransaction("Player login");
				
				Broadcast(new HSLoginFailedEvent());
			}
		}

        public void CheckForcedUpdate()
        {
            HSClient client = Client as HSClient;
            
            if(client != null && client.VersionCode < client.MinimumVersion)
            {
                StopAllCoroutines();
                
                enabled = false;
                
                HSOnboardLoader.Instance.OnErrorRetry.RemoveListener(ReTrigger);
                
                HSOnboardLoader.Instance.HandleForcedUpdate(client.VersionCode, client.MinimumVersion);
                
                DoDestroy();
            }
        }
	}
}
