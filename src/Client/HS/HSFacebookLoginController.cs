/*
 * Runs the Facebook login as a chain of coroutines: the Facebook SDK login, then the permission
 * and friend-list fetches, then the base controller's request queue, and finally one completion
 * handler that records the outcome. Each exit path first leaves Exception set or unset and then
 * calls the same OnComplete closure. That closure handles logout, resetting the preferred login,
 * the failure broadcast and the error popup in one place. Progress writes are mirrored onto the
 * onboarding loader, and CheckForcedUpdate can tear the controller down when the client version is
 * too old.
 */
using UnityEngine;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSFacebookLoginController : HSAsyncRequestController
	{
		private HSShowErrorPopupEvent showErrorPopupEvent;
		/// <summary>
		/// One reload event instance is reused: it is broadcast directly on cancellation, or later
		/// when the error popup closes.
		/// </summary>
		private HSErrorPopupHandlerReloadGameEvent errorPopupHandlerReloadGameEvent = new HSErrorPopupHandlerReloadGameEvent();
		public UnityEngine.Events.UnityEvent OnRetryLogin;
		public UnityEngine.Events.UnityEvent OnSuccessfulLogin;

		protected IHSFacebookService Facebook   {   get  {   return Client.FacebookService;}   }

		public override float Progress
		{
			get { return base.Progress; }
			// Each progress change is also pushed to the onboarding loader, so its bar follows
			// this controller's request queue.
			protected set 
			{
				base.Progress = value;
				
				HSOnboardLoader.Instance.Progress = value;			
			}
		}
		
		protected override System.Collections.IEnumerator ProcessRequests()
        {

			Broadcast(new HSLoginStartedEvent());
			
			Client.CrittercismService.LeaveBreadcrumb("Player started facebook login");
			
            bool proceed = true;

			// OnComplete reads the Exception property at the moment it is called, so every path
			// must set or leave Exception before invoking it.
			UnityEngine.Events.UnityAction OnComplete = delegate
			{
				if(Exception != null)
				{
					// On any failure it logs out of a Facebook session that may have been opened
					// and resets the recorded preference to NotSet, which PromptUserForLogin's
					// default case turns into the plain login state.
					if(Client.FacebookService.IsLoggedIn)
					{
						Client.FacebookService.Logout();
					}
					
					Client.RecordPreferredLogin(LoginMethod.NotSet);

					Broadcast(new HSLoginFailedEvent());
					
					Client.CrittercismService.LogHandledException(Exception);

					// A cancellation ends the login transaction normally and reloads without a
					// popup. Any other error fails the transaction and shows a popup, and closing
					// that popup triggers the reload.
					if (Exception is  SGFacebookLoginCancelledException)
					{
							Client.CrittercismService.LeaveBreadcrumb("Player canceled facebook login");
							Client.CrittercismService.EndTransaction("Player login");
							
							Broadcast(errorPopupHandlerReloadGameEvent);										
					}
					else
					{
						UnityEngine.Events.UnityAction<ErrorPopupReturnState> OnClose = delegate(ErrorPopupReturnState state)
						{
							Broadcast(errorPopupHandlerReloadGameEvent);
						};

						Client.CrittercismService.LeaveBreadcrumb("Player failed facebook login");
						showErrorPopupEvent = new HSShowErrorPopupEvent(
						"Uh Oh!",
						"Oops! Something went wrong! Press CONTINUE to reload to lobby!",
						Client.GetErrorCodeForType(Exception),
						Exception
						);
						
						showErrorPopupEvent.OnClose = OnClose;
						
						Client.CrittercismService.FailTransaction("Player login");
						
						Broadcast(showErrorPopupEvent);
					}
				}
				else
				{
					Client.RecordPreferredLogin(LoginMethod.Facebook);

					OnSuccessfulLogin.Invoke();
					
					Client.CrittercismService.LeaveBreadcrumb("Player logged in with Facebook");
					Client.CrittercismService.EndTransaction("Player login");

					Broadcast(new HSAnalyticsEvent("FacebookLogin"));
				}

			};

			// DoLogin reports errors only through this callback; once the coroutine finishes,
			// Exception is checked before anything else runs.
			yield return StartCoroutine(Facebook.DoLogin(null, delegate(System.Exception e)
			{
				Exception = e;
			}));

			if(Exception != null)
			{
				OnComplete();

				yield break;
			}

			yield return StartCoroutine(GetFacebookSpecificPostLoginData((success) => {proceed = success;}));
			
			if(!proceed)
			{
				// The post-login step yields only a bool, so an exception is created here to make
				// OnComplete take its failure branch.
				Exception = new SGException("Failed to retrieve facebook post data.");

				OnComplete();

				yield break;
			}

			// Failures in the base request queue surface through Exception, which the final
			// OnComplete call inspects.
			yield return StartCoroutine(base.ProcessRequests());

			OnComplete();
        }

        /// <summary>
        /// If Client is an HSClient whose VersionCode is below MinimumVersion (e.g. 41 &lt; 42),
        /// this stops coroutines and disables the controller. It also detaches ReTrigger so the
        /// loader's retry can't restart it, hands control to the forced-update flow and destroys
        /// the controller. Otherwise it does nothing.
        /// </summary>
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

		protected delegate void LoginError(System.Exception e);

		protected delegate void LoginResult(bool success);

		/// <summary>
		/// Checks permissions first; only when the user-friends permission is granted does it fetch
		/// playing and then invitable friends. It reports false at the first failing step, and true
		/// otherwise, including when the friends permission is missing.
		/// </summary>
		protected System.Collections.IEnumerator GetFacebookSpecificPostLoginData(LoginResult success)
		{
			bool proceed = true;

			yield return StartCoroutine(GetFacebookPermissions((result) => {proceed = result;}));

			if(!proceed)
			{	
				success(false);

				yield break;
			}

			if(Facebook.HasPermission(Facebook.UserFriendsPermissionName))
			{
				yield return StartCoroutine(GetFacebookPlayingFriends((result) => {proceed = result;})); 

				if(!proceed)
				{
					Client.CrittercismService.LeaveBreadcrumb("Player failed to get playing facebook friends");

					success(false);

					yield break;
				}

				yield return StartCoroutine(GetFacebookInvitableFriends((result) => {proceed = result;}));

				if(!proceed)
				{
					Client.CrittercismService.LeaveBreadcrumb("Player failed to get invitable facebook friends");

					success(false);

					yield break;
				}				
			}
			else
			{
				Client.CrittercismService.LeaveBreadcrumb("Player has no facebook friends permissions");
			}

			success(true);
		}

		/// <summary>
		/// Turns the SDK permission check into a bool and logs a failure as a handled exception.
		/// </summary>
		protected System.Collections.IEnumerator GetFacebookPermissions(LoginResult success)
		{
			System.Exception exception = null;

			yield return StartCoroutine(Facebook.DoCheckPermissions(null, delegate (System.Exception e)
			{
				exception = e;
			}));

			if(exception != null)
			{
				Client.CrittercismService.LeaveBreadcrumb(exception.Message + "Error getting facebook permissions");
				Client.CrittercismService.LogHandledException(exception);
				
				success(false);

				yield break;
			}

			success(true);
		}
		
		/// <summary>
		/// Unlike the permission step, this logs nothing itself; the caller leaves the breadcrumb
		/// on failure.
		/// </summary>
		protected System.Collections.IEnumerator GetFacebookPlayingFriends(LoginResult success)
		{
			System.Exception exception = null; 
			
			yield return StartCoroutine(Facebook.DoGetPlayingFriends(null, delegate (System.Exception e)
			{
				exception = e;
			}));
			
			if(exception != null)
			{
				success(false);
				
				yield break;
			}
			
			success(true);
		}
		
		protected System.Collections.IEnumerator GetFacebookInvitableFriends(LoginResult success)
		{
			System.Exception exception = null;
			
			yield return StartCoroutine(Facebook.DoGetInvitableFriends(null, delegate (System.Exception e)
			{
				exception = e;
			}));
			
			if(exception != null)
			{
				success(false);
				
				yield break;
			}
			
			success(true);
		}
	}
}
