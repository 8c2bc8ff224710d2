/*
 * Drives the startup loading screen while the base start-client sequence runs. DoStartClient
 * resets the shared HSOnboardLoader to a zero-progress Loading state, connects its two retry
 * events to restart handlers, and mirrors OnProgress into the loader's bar before it runs the base
 * coroutine. OnDestroy removes all three subscriptions. CheckForcedUpdate and
 * SendGameStartAnalytcs are separate public steps: one stops startup for an outdated build, the
 * other records the launch.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	public class HSClientInitializationLoadingController : SGStartClientItemController
	{
		[SerializeField] HSReloadGameEvent reloadGameEvent;
		[SerializeField] string InitGameLoadingText = "Initializing Game...";

		protected override IEnumerator DoStartClient()
		{
			HSOnboardLoader.Instance.Progress = 0.0f;
			HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;
			HSOnboardLoader.Instance.LoadingText.text = InitGameLoadingText;
			// A general error retry runs ReTrigger. A failed cached slot bundle goes to
			// HandleErrorRetry instead, because HSOnboardLoader picks the event from the type of
			// the exception it stored.
			HSOnboardLoader.Instance.OnErrorRetry.AddListener( ReTrigger );
			HSOnboardLoader.Instance.OnSlotBundleErrorRetry.AddListener( HandleErrorRetry );

			OnProgress.AddListener( HandleControllerOnProgress );

			yield return StartCoroutine( base.DoStartClient() );
		}

		protected void HandleErrorRetry()
		{
			// The reload event goes out before the retrigger, so handlers registered for
			// HSReloadGameEvent (the event spinner and HSSlotLoadController) see it before the
			// sequence resumes from the last successful item.
			this.Client.Broadcast( reloadGameEvent );
			ReTriggerFromLastSuccessfulItem();
		}

		protected override void OnDestroy()
		{
			OnProgress.RemoveListener( HandleControllerOnProgress );

			base.OnDestroy();
			HSOnboardLoader.Instance.OnErrorRetry.RemoveListener( ReTrigger );
			HSOnboardLoader.Instance.OnSlotBundleErrorRetry.RemoveListener( HandleErrorRetry );
		}

		protected void HandleControllerOnProgress( float progress )
		{
			HSOnboardLoader.Instance.Progress = progress;
		}

		public void CheckForcedUpdate()
		{
			HSClient hsClient = this.Client as HSClient;
			// For example, VersionCode 41 with MinimumVersion 42 stops all coroutines, disables
			// this component, shows the ForcedUpdate screen and destroys the controller. A client
			// that is not an HSClient skips the check.
			if( hsClient != null && hsClient.VersionCode < hsClient.MinimumVersion )
			{
				StopAllCoroutines();

				enabled = false;

				HSOnboardLoader.Instance.OnErrorRetry.AddListener( ReTrigger );
				HSOnboardLoader.Instance.HandleForcedUpdate( hsClient.VersionCode, hsClient.MinimumVersion );
				DoDestroy();
			}
		}

		public void SendGameStartAnalytcs()
		{
			if( SGMonoBehaviourSingleton<HSClient>.Instance == null )
			{
				return;
			}

			Broadcast( new HSAnalyticsEvent( "GameLaunch" ) );
			SGMonoBehaviourSingleton<HSClient>.Instance.CrittercismService.BeginTransaction( "App Load" );
		}
	}
}
