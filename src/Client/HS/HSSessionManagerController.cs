/*
 * Tracks player activity in the lobby to run sessions, pause server polling and force a game
 * reload after long idleness. Three deadlines, all in seconds since local midnight, are always
 * reset together: session end, poll pause and restart. Update does nothing until the idle timer
 * model has arrived and the lobby has loaded. The model's arrival wires the event listeners, and
 * the lobby load starts the first session. Spins and bonuses push the deadlines back and hold off
 * the session end and the poll pause. Touches end idleness. On resume after a pause, the restart
 * deadline is checked straight away.
 */
using RENNOTIA;using RENNOTIA.Client;

using System;
using RENNOTIA.Client.Foundation;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
namespace RENNOTIA.Client.HS
{
	public class HSSessionManagerController : HSAsyncRequestController
	{
		/// <summary>
		/// Fallback session length, used when the idle timer model gives no positive
		/// sessionSeconds.
		/// </summary>
		[SerializeField]
		private float		sessionTimerDefaultSeconds 		= 120.0f;			
		/// <summary>
		/// Fallback poll timeout, used when no visible config model exists at session start.
		/// </summary>
		[SerializeField]
		private float		pollTimeoutIntervalDefault 	= 600.0f;
		/// <summary>
		/// Fallback restart interval, used unless the model's defaultSeconds exceeds the session
		/// interval.
		/// </summary>
		[SerializeField]
		private float       restartTimerIntervalDefault    = 1800.0f;      //30 minutes
		
		/// <summary>
		/// True while a session runs. While it is false, the next touch starts a new session and
		/// idle time counts toward the restart.
		/// </summary>
		private bool        timerActive = false;
		private float       restartTimerInterval;
		private float       sessionTimerInterval;
		/// <summary>
		/// timerDelta, restartTimerDelta and pollDelta are absolute deadlines on the GetCurrentTime
		/// clock, not durations.
		/// </summary>
		private float		timerDelta;
		private float		restartTimerDelta;

		private float		pollDelta;
		private float		pollTimeoutInterval;
		
		/// <summary>
		/// initialized is set by StartSession and cleared by ReloadGame. Update returns early while
		/// either initialized or isLobbyLoaded is false.
		/// </summary>
		private bool 		initialized;
		private bool		isLobbyLoaded;

		/// <summary>
		/// Keeps Update from triggering the idle reload while the app is paused.
		/// </summary>
		private bool ApplicationPaused = false;
		/// <summary>
		/// True after the poll pause has been broadcast. It stops the pause from repeating and
		/// tells the activity paths that a resume is due.
		/// </summary>
		private bool timeoutBroadcasted = false;
		
		/// <summary>
		/// While a spin or bonus runs, neither the session end nor the poll pause may fire.
		/// </summary>
		private bool		PlayerInSpin;
		private bool		PlayerInBonus;
		/// <summary>
		/// Counts sessions for log messages. ReloadGame sets it back to zero.
		/// </summary>
		private int			sessionCount = 0;	
		private float		currentTime;

		private HSShowErrorPopupEvent showErrorPopupEvent		= null;
		
		
		/// <summary>
		/// The same reload event instance is reused every time the restart popup closes.
		/// </summary>
		private HSErrorPopupHandlerReloadGameEvent errorPopupHandlerReloadGameEvent = new HSErrorPopupHandlerReloadGameEvent();
		
		protected override void Start ()
		{
			// Lobby, spin, reload and bonus listeners are added only in
			// HandleIdleTimerModelUpdated, so nothing is tracked until the model first updates.
			base.Start ();
			this.Client.IdleTimerModel.OnUpdated.AddListener (HandleIdleTimerModelUpdated);
		}
			
		protected override void OnDestroy ()
		{
			// These removals mirror the registrations made in HandleIdleTimerModelUpdated.
			this.Remove<HSPlayerEnteredLobbyEvent> (OnLobbyLoaded);
			this.Remove<HSPlayerSpinStartedEvent> (HandleSpinStarted);
			this.Remove<HSPlayerSpinEndedEvent> (HandleSpinEnded);
			
			this.Remove<HSReloadGameEvent> (HandleReloadeGameEvent);
			
			Client.Slots.Interface.OnBonusStarted.RemoveListener (HandleBonusStarted);
			Client.Slots.Interface.OnBonusEnded.RemoveListener (HandleBonusEnded);
			
			this.Client.IdleTimerModel.OnUpdated.RemoveListener (HandleIdleTimerModelUpdated);
			base.OnDestroy ();
		}

		protected void HandleIdleTimerModelUpdated()
		{
			// When the model asks for a dialog, only the restart popup is shown. The intervals and
			// listeners are left as they were by this call.
			if (Client.IdleTimerModel != null && Client.IdleTimerModel.showDialog) {
				ShowRestartPopup ();
				return;
			}

			// Example: sessionSeconds 0 falls back to 120 seconds, while sessionSeconds 90 uses
			// 90.
			if (Client.IdleTimerModel != null && Client.IdleTimerModel.sessionSeconds > 0) {
				sessionTimerInterval = Client.IdleTimerModel.sessionSeconds;
			} else {
				sessionTimerInterval = sessionTimerDefaultSeconds;
			}

			// Example: with a 120 second session, defaultSeconds 100 is ignored and 1800 is used,
			// while defaultSeconds 3600 would be taken.
			if (Client.IdleTimerModel != null && Client.IdleTimerModel.defaultSeconds > sessionTimerInterval)
			{
				restartTimerInterval = Client.IdleTimerModel.defaultSeconds;
			}
			else
			{
				restartTimerInterval = restartTimerIntervalDefault;
			}

			// Removing before adding keeps each handler registered once, even though the model can
			// update many times.
			this.Remove<HSPlayerEnteredLobbyEvent> (OnLobbyLoaded);
			this.Remove<HSPlayerSpinStartedEvent> (HandleSpinStarted);
			this.Remove<HSPlayerSpinEndedEvent> (HandleSpinEnded);
			
			this.Remove<HSReloadGameEvent> (HandleReloadeGameEvent);
			
			this.Add<HSPlayerEnteredLobbyEvent> (OnLobbyLoaded, uint.MaxValue);
			this.Add<HSPlayerSpinStartedEvent> (HandleSpinStarted, uint.MaxValue);
			this.Add<HSPlayerSpinEndedEvent> (HandleSpinEnded, uint.MaxValue);
			
			this.Add<HSReloadGameEvent> (HandleReloadeGameEvent, uint.MaxValue);
			
			Client.Slots.Interface.OnBonusStarted.AddListener (HandleBonusStarted);
			Client.Slots.Interface.OnBonusEnded.AddListener (HandleBonusEnded);
		}

		protected void ShowRestartPopup()
		{
			// Whichever way the popup closes, the same reload event is broadcast.
			UnityAction<ErrorPopupReturnState> selectOrCancelCallback = delegate(ErrorPopupReturnState state) {
					
				Broadcast(errorPopupHandlerReloadGameEvent);
					
			};

			showErrorPopupEvent = new HSShowErrorPopupEvent (Client.IdleTimerModel.header, Client.IdleTimerModel.message, -1, null);
			showErrorPopupEvent.OnClose = selectOrCancelCallback;
			Broadcast(showErrorPopupEvent);
		}
		
		protected void Update ()
		{

			if(!initialized || !isLobbyLoaded)
			{
				return;
			}				

			// Read once per frame so that every deadline below is compared against the same
			// instant.
			currentTime = GetCurrentTime();
			
			if (timerActive) {
				
				// Any touch or left mouse press pushes all three deadlines back.
				if (Input.touchCount > 0 || Input.GetMouseButtonDown (0)) {
					ResetTimers();
					//player has touched before poll timeout and poll is paused,
					//resume poll
					if (isLobbyLoaded && timeoutBroadcasted)
					{
						SetPollControllerPaused(false);
					}
				}
				
				// The session ends only once its deadline passes with no spin or bonus running.
				// Ending it does not reload anything yet.
				if (timerDelta < currentTime && !PlayerInSpin && !PlayerInBonus) {
					Client.CrittercismService.LeaveBreadcrumb("Stopping session");
					Broadcast (new HSAdminPanelLogEvent ("--- SESSION " + sessionCount + " - STOP --- "));
					timerActive = false;
				}
				
			} else {
				
				// After a session has ended, the next touch starts a fresh one. initialized is
				// cleared first, and StartSession sets it again.
				if (Input.touchCount > 0 || Input.GetMouseButtonDown (0)) {
					Client.CrittercismService.LeaveBreadcrumb("Starting new session");
					Broadcast(new HSAdminPanelLogEvent("--- SESSION " + sessionCount + " - STARTING NEW --- "));

				
					initialized = false;
					StartSession ();
					//player touched after poll timeout but before reset,
					//resume poll
					if (isLobbyLoaded && timeoutBroadcasted)
					{
						SetPollControllerPaused(false);
					}
				}
				else if (restartTimerDelta < currentTime && !Client.HSPlayer.playerLoadingSlotGame && !ApplicationPaused) {
					ReloadGame();
				}
			}
			
			// This check runs whether or not a session is active. timeoutBroadcasted makes the
			// pause broadcast happen only once until a resume. With the defaults, 120 idle seconds
			// end the session, 600 pause polling and 1800 reload.
			if (pollDelta < currentTime && !PlayerInSpin && !PlayerInBonus && !timeoutBroadcasted) {
				SetPollControllerPaused(true);
			}
		}
		
		public void OnApplicationPause (bool pauseStatus)
		{
			// Unity calls this on pause and on resume. Only a resume in a loaded, initialized
			// lobby acts on the deadlines.
			ApplicationPaused = pauseStatus;
			Client.CrittercismService.LeaveBreadcrumb(pauseStatus ? "Application Paused" : "Application unpaused");

			//Update current time
			currentTime = GetCurrentTime ();
			
			//If unpausing and the restart time has passed, reload the game
			//Otherwise
			//Reset session timer and resume
			if (!ApplicationPaused && isLobbyLoaded && initialized) {
				// Time spent paused counts toward the deadline, so a long stay in the background
				// leads straight to a reload on resume.
				if (restartTimerDelta < currentTime && !Client.HSPlayer.playerLoadingSlotGame) {
					ReloadGame();
				} else {
					ResetTimers ();
					// A resume always restarts the session timer, even if the session had ended
					// before the pause.
					timerActive = true;
					//player resumed game after poll time out but before reload timer,
					//resume poll to user
					if (isLobbyLoaded && timeoutBroadcasted)
					{
						SetPollControllerPaused(false);
					}
				}
			}
		}

		public void ResetTimers()
		{
			// All three deadlines are set from the same moment. Example: at 36000 seconds with a
			// 120 second session, the session ends at 36120.
			currentTime = GetCurrentTime ();
			timerDelta = currentTime + sessionTimerInterval;
			
			pollDelta = currentTime + pollTimeoutInterval;
			restartTimerDelta = currentTime + restartTimerInterval;
		}
		
		public void SetPollControllerPaused(bool paused)
		{
			// Broadcasts the pause or resume event for polling and records the state in
			// timeoutBroadcasted.
			if (paused)
			{
				//stop poll from firing due to timer
				timeoutBroadcasted = true;
				Broadcast (new HSPollingTimeoutPause());
				Broadcast(new HSAdminPanelLogEvent("--- POLL CONTROLLER PAUSED ---"));
			}
			else
			{
				timeoutBroadcasted = false;
				Broadcast(new HSAdminPanelLogEvent("--- POLL CONTROLLER RESUMED ---"));
				Broadcast (new HSPollingTimeoutResume());
			}
		}
		
		
		
		[ContextMenu("ReloadGame")]
		public void ReloadGame()
		{
			// Clearing isLobbyLoaded and initialized stops Update until the next lobby entry
			// starts a new session. PlayerHitIdleReload is set on the player.
			Broadcast(new HSAdminPanelLogEvent("PLAYER INACTIVE FOR TOO LONG, RESTARTING GAME."));
			Client.CrittercismService.LeaveBreadcrumb("Application reset for player inactivity");
			isLobbyLoaded = false;
			initialized = false;
			this.Client.HSPlayer.PlayerHitIdleReload = true;
			
			sessionCount = 0;
			Broadcast(new HSErrorPopupHandlerReloadGameEvent());
		}
		
		public void StartSession()
		{
			
			// The poll timeout is read only here, so a changed PollTimeout takes effect at the
			// next session.
			if (Client.VisibleConfigModel != null)
			{
				pollTimeoutInterval = Client.VisibleConfigModel.PollTimeout;
			}
			else
			{
				pollTimeoutInterval = pollTimeoutIntervalDefault;
			}
			
			ResetTimers ();
			
			// A resume event is broadcast at every session start, even if polling was never
			// paused.
			timeoutBroadcasted = false;
			timerActive = true;
			initialized = true;
			PlayerInSpin = false;
			PlayerInBonus = false;
			
			sessionCount ++;
			
			SetPollControllerPaused(false);
			Broadcast(new HSAdminPanelLogEvent("--- SESSION " + sessionCount + " STARTED ---\n"));
			Client.CrittercismService.LeaveBreadcrumb("Starting new session");
		}
		
		protected void OnLobbyLoaded (HSPlayerEnteredLobbyEvent e)
		{
			// The first lobby entry after a load or reload starts a session. Later entries only
			// clear the spin and bonus state and reset the deadlines.
			if (!isLobbyLoaded)
			{
				StartSession();
				isLobbyLoaded = true;
			}
			else 
			{
				PlayerInSpin = false;
				PlayerInBonus = false;
				ResetTimers();
			}
		}
		
		private void HandleReloadeGameEvent(HSReloadGameEvent aEvent)
		{
			// Makes Update idle and lets the next lobby entry start a new session.
			isLobbyLoaded = false;
		}
		
		protected void HandleSpinStarted (HSPlayerSpinStartedEvent evt)
		{
			// Spin and bonus handlers set their busy flag and push all deadlines back, both at the
			// start and at the end.
			PlayerInSpin = true;
			ResetTimers ();
		}
		
		protected void HandleSpinEnded (HSPlayerSpinEndedEvent evt)
		{
			PlayerInSpin = false;
			ResetTimers ();
		}
		
		protected virtual void HandleBonusStarted (RENNOTIA.Foundation.Slot.ISGSlotGameInterface gameInterface)
		{
			PlayerInBonus = true;
			ResetTimers ();
		}
		
		protected virtual void HandleBonusEnded (RENNOTIA.Foundation.Slot.ISGSlotGameInterface gameInterface)
		{
			PlayerInBonus = false;
			ResetTimers ();
		}

		protected float GetCurrentTime ()
		{
			// Seconds since local midnight as a float. Every deadline in this class uses this
			// clock.
			return (float)DateTime.Now.TimeOfDay.TotalSeconds;
		}
	}
}
