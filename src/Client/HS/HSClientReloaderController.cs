/*
 * Shows the shared onboarding loader while the client reloads after a logout or an idle timeout.
 * Start unloads the slot interface, resets the player's slot flags and clears queued popups, and
 * only then calls base.Start. The Progress override copies every progress value onto the loader
 * bar. An HSErrorPopupHandlerReloadGameEvent destroys the controller.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSClientReloaderController : HSAsyncRequestController
	{
		private string IdleTimeoutLoadingText = "Refreshing Game (1/2)...";
		private string ReloadLoadingText = "Leaving Lobby...";

		public override float Progress
		{
			get
			{
				return base.Progress;
			}
			protected set
			{
				base.Progress = value;
				HSOnboardLoader.Instance.Progress = value;
			}
		}

		protected override void Start()
		{
			HSOnboardLoader.Instance.Progress = 0.0f;
			HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;

			Client.Slots.Interface.Unload();

			// The idle-reload flag picks the refresh message. Any other reload shows the
			// lobby-leaving text.
			if( this.Client.HSPlayer.PlayerHitIdleReload== true )
			{
				HSOnboardLoader.Instance.LoadingText.text = IdleTimeoutLoadingText;
			}
			else
			{
				HSOnboardLoader.Instance.LoadingText.text = ReloadLoadingText;
			}

			Add<HSErrorPopupHandlerReloadGameEvent>( HandleReloadGameEvent, uint.MaxValue );

			// just making sure that the player isn't playing a slot
			this.Client.HSPlayer.PlayerIsInSlotGame = false;
			this.Client.HSPlayer.playerLoadingSlotGame = false;

			Client.CrittercismService.LeaveBreadcrumb("Player was logged out");

			Broadcast( new HSClearPopupQueueEvent() );

			base.Start();
		}

		protected void HandleReloadGameEvent( HSErrorPopupHandlerReloadGameEvent request )
		{
			DoDestroy();
		}

		public override void DoDestroy()
		{
			Remove<HSErrorPopupHandlerReloadGameEvent>( HandleReloadGameEvent );
			base.DoDestroy();
		}

	}
}
