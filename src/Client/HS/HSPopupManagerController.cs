/*
 * Queues broadcast popup requests and shows them one at a time, keeping a stack of open popups. A
 * request stays in PopupQueue from arrival until it closes or fails, and is pushed on PopupStack
 * only once its load completes. Pause, spin and bonus events stop new popups starting, while
 * Interrupt requests open over the current one and block those beneath.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup manager controller.
	/// </summary>
	public class HSPopupManagerController : HSMonoBehaviour, IHSPopupManagerController {
		
		/// <summary>
		/// Stays active while a popup is loading or open, and is turned off only when the stack is
		/// empty with no load running, or when the queue is cleared.
		/// </summary>
		[SerializeField] private GameObject inputBlocker;
		/// <summary>
		/// A value of zero or less shows the spinner as soon as a load starts.
		/// </summary>
		[SerializeField] private float secondsBeforeSpinner = 3.0f;

		private bool hasBeenBlocked = false;

		private List<HSPopupRequestController> PopupQueue = new List<HSPopupRequestController>();
		/// <summary>
		/// The top entry is the popup the player sees; entries beneath it are blocked.
		/// </summary>
		private Stack<HSPopupRequestController> PopupStack = new Stack<HSPopupRequestController>();

		private bool PopupManagerPaused = false;
		/// <summary>
		/// False from the start of DoShowNextPopup until its complete or error callback runs, so
		/// only one popup loads at a time.
		/// </summary>
		private bool popupIsLoaded = true;

		private int activeBonuses = 0;

		private Coroutine showSpinnerCoroutine;

		/// <summary>
		/// Registers the event handlers on start.
		/// </summary>
		protected void Start() {
			
			// A broadcast HSPopupRequestController is itself the event that queues it, which is
			// how the request's HandleOnClick reaches this manager.
			Add<HSPopupRequestController>(AddPopupRequest, UInt32.MaxValue);
			Add<HSClearPopupQueueEvent>(HandleClearPopupsRequest, UInt32.MaxValue);
			Add<HSPausePopupsEvent>(HandlePausePopupsEvent, UInt32.MaxValue);
			Add<HSUnpausePopupsEvent>(HandleUnpausePopupsEvent, UInt32.MaxValue);
			Add<HSSpinPopupPauseEvent>(HandleSpinStartedEvent, UInt32.MaxValue);
			Add<HSSpinPopupUnpauseEvent>(HandleSpinSubmittedEvent, UInt32.MaxValue);
			Client.Slots.Interface.OnBonusStarted.AddListener(HandleBonusStarted);
			Client.Slots.Interface.OnBonusEnded.AddListener(HandleBonusEnded);
		}

		protected void SetPopupStackBlocked() {
			foreach(var stackEntry in PopupStack) {
				stackEntry.SetPopupBlocked();
			}
		}

		/// <summary>
		/// Adds the popup request.
		/// </summary>
		/// <param name="request">Request.</param>
		protected void AddPopupRequest(HSPopupRequestController request) {
			// Interrupt requests go to the front and start at once, ignoring the pause flag and
			// any open popup; if another popup is still loading, they wait for it first.
			if(request.Priority == HSPopupPriority.Interrupt)
			{
				PopupQueue.Insert(0, request);
				SetPopupStackBlocked();
				inputBlocker.SetActive(true);
				if(popupIsLoaded) {
					StartCoroutine(DoShowNextPopup());
				} else {
					StartCoroutine(WaitforDoShowNextPopup());
				}
			}
			else
			{
				PopupQueue.Add(request);
				// CompareTo orders by 4 minus the priority value, so priority 3 (key 1) sorts
				// before priority 1 (key 3). List.Sort is not stable, so equal priorities may
				// swap.
				PopupQueue.Sort();
				ShowNextPopup();
			}
		}

		/// <summary>
		/// Shows the next popup.
		/// </summary>
		protected void ShowNextPopup() {
			// A new popup starts only when none is open, one is queued, the manager is not paused
			// and no load is running.
			if(PopupStack.Count <= 0 && PopupQueue.Count >= 1 && !PopupManagerPaused && popupIsLoaded)
			{
				inputBlocker.SetActive(true);

				StartCoroutine(DoShowNextPopup());
			}
			else if(!PopupManagerPaused || hasBeenBlocked)
			{
				// A request queued while a popup is open or loading leaves its blocker on.
				if(PopupStack.Count <= 0 && popupIsLoaded)
				{
					inputBlocker.SetActive(false);
				}

				hasBeenBlocked = true;
			}
		}

		/// <summary>
		/// Loads the queue head without removing it; the request leaves the queue only when it
		/// closes or fails.
		/// </summary>
		protected IEnumerator DoShowNextPopup() {

			popupIsLoaded = false;
			HSPopupRequestController popupRequest = PopupQueue[0];
			
			Client.CrittercismService.LeaveBreadcrumb( "Player went to show " + popupRequest.PopupName + " popup." );
			Log("Player went to show " + popupRequest.PopupName + " popup.");

			//prepare my callbacks
			UnityAction complete = delegate() {
				// A request dropped by a queue clear while loading is discarded.
				if(!PopupQueue.Contains(popupRequest)) {
					popupRequest.DestroyPopupInstances();
					return;
				}

				// stop the showing of the spinner
				if(showSpinnerCoroutine != null) {
					StopCoroutine(showSpinnerCoroutine);
				}

				// hide the spinner
				Broadcast(new HSLoadingSpinnerHideEvent());

				// update logs
				Client.CrittercismService.LeaveBreadcrumb( "Player opened " + popupRequest.PopupName + " popup." );
				Log("Player opened " + popupRequest.PopupName + " popup.");

				PopupStack.Push(popupRequest);
				popupRequest.OnPopupClosedEvent.AddListener(OnPopupClose);

				popupIsLoaded = true;
			};

			UnityAction<System.Exception> error = delegate(Exception e) {
				// A request dropped by a queue clear while loading is discarded.
				if(!PopupQueue.Contains(popupRequest)) {
					popupRequest.DestroyPopupInstances();
					return;
				}

				// stop the showing of the spinner
				if(showSpinnerCoroutine != null) {
					StopCoroutine(showSpinnerCoroutine);
				}

				// hide the spinner
				Broadcast(new HSLoadingSpinnerHideEvent());

				// update logs
				Client.CrittercismService.LeaveBreadcrumb( "Player failed to load " + popupRequest.PopupName + " popup." );
				Log("Player failed to load " + popupRequest.PopupName + " popup.");
				
				popupRequest.DestroyPopupInstances();
				popupRequest.OnPopupClosedEvent.RemoveListener(OnPopupClose);
				PopupQueue.Remove(popupRequest);
				if(PopupStack.Contains(popupRequest))
				{
					PopupStack.Pop();
				}

				popupIsLoaded = true;
				ShowNextPopup();
			};

			// Listeners go on before ShowPopup because an already loaded asset makes the request
			// invoke OnComplete synchronously inside that call.
			popupRequest.OnComplete.AddListener(complete);
			popupRequest.OnError.AddListener(error);

			Client.CrittercismService.BeginTransaction( "Popups" );
			Client.CrittercismService.LeaveBreadcrumb( "Player loading " + popupRequest.PopupName + " popup." );

			// Start delayed showing of spinner incase the popup is not already loaded		
			if (showSpinnerCoroutine != null) {
				StopCoroutine(showSpinnerCoroutine);
			}
			showSpinnerCoroutine = StartCoroutine(WaitToShowSpinner());

			popupRequest.ShowPopup();

			// Keeps the listeners attached until complete, error or an unpause event sets
			// popupIsLoaded.
			while(!popupIsLoaded) {
				yield return null;
			}

			popupRequest.OnComplete.RemoveListener(complete);
			popupRequest.OnError.RemoveListener(error);
		}

		// Display Loading Spinner after delay
		protected IEnumerator WaitToShowSpinner() {
			if (secondsBeforeSpinner > 0) {
				yield return new WaitForSeconds(secondsBeforeSpinner);
			}

			Broadcast(new HSLoadingSpinnerShowEvent(String.Empty, String.Empty));
		}

		protected IEnumerator WaitforDoShowNextPopup() {
			
			while(!popupIsLoaded) {
				yield return null;
			}
			// Blocks the stack again because the popup that just finished loading was pushed after
			// the first SetPopupStackBlocked call.
			SetPopupStackBlocked();
			StartCoroutine(DoShowNextPopup());

		}

		protected void OnPopupClose(HSPopupRequestController popup) {
			popup.OnPopupClosedEvent.RemoveListener(OnPopupClose);
			Client.CrittercismService.LeaveBreadcrumb("Player closed " + popup.PopupName + " popup.");
			Client.CrittercismService.EndTransaction("Popups");
			Log("Player closed " + popup.PopupName + " popup.");
			
			// Pops the top entry, so the closed popup must be the one on top; the request beneath
			// it returns to idle.
			PopupStack.Pop();
			PopupQueue.Remove(popup);
			
			if(PopupStack.Count > 0)
			{
				HSPopupRequestController nextPopup = PopupStack.Peek();
				
				nextPopup.SetPopupIdle();
			}
			else if(popup.PauseAutospin)
			{
				// Autospins resume only when the last open popup closes and its request asked for
				// autospin to pause.
				Broadcast(new HSResumeAutospinsEvent());
			}
			
			ShowNextPopup();
		}

		/// <summary>
		/// Handles the pause popups event.
		/// </summary>
		/// <param name="evt">Evt.</param>
		protected void HandlePausePopupsEvent(HSPausePopupsEvent evt) {
			PopupManagerPaused = true;
		}

		/// <summary>
		/// Handles the unpause popups event.
		/// </summary>
		/// <param name="evt">Evt.</param>
		protected void HandleUnpausePopupsEvent(HSUnpausePopupsEvent evt) {
			// Forcing popupIsLoaded ends any wait in DoShowNextPopup or WaitforDoShowNextPopup
			// even if the load has not reported back.
			popupIsLoaded = true;
			PopupManagerPaused = false;

			ShowNextPopup();
		}

		/// <summary>
		/// Handles the clear popups request.
		/// </summary>
		/// <param name="request">Request.</param>
		protected void HandleClearPopupsRequest(HSClearPopupQueueEvent request) {
			ClearPopupQueue();
		}

		protected virtual void HandleSpinStartedEvent(HSSpinPopupPauseEvent evnt) {
			PopupManagerPaused = true;
		}

		protected virtual void HandleSpinSubmittedEvent(HSSpinPopupUnpauseEvent evnt) {
			PopupManagerPaused = false;
			ShowNextPopup();
		}

		protected virtual void HandleBonusStarted(RENNOTIA.Foundation.Slot.ISGSlotGameInterface gameInterface) {
			activeBonuses++;
			PopupManagerPaused = true;
		}

		protected virtual void HandleBonusEnded(RENNOTIA.Foundation.Slot.ISGSlotGameInterface gameInterface) {
			activeBonuses--;
			// Unlike the unpause and spin handlers, this does not call ShowNextPopup, so queued
			// popups wait for the next request or close.
			PopupManagerPaused = false;
		}

		/// <summary>
		/// Stopping coroutines ends the wait loops and any pending spinner, but a load still in
		/// flight can later reach the callbacks in DoShowNextPopup.
		/// </summary>
		protected void ClearPopupQueue() {
			// Stop showing popup coroutines that might be waiting to show
			StopAllCoroutines();
			
			while(PopupStack.Count > 0) {
				HSPopupRequestController popup = PopupStack.Pop();
				
				if(popup != null) {
					popup.OnPopupClosedEvent.RemoveListener(OnPopupClose);
					popup.DestroyPopupInstances();
				}
			}
			
			PopupQueue.Clear();
			PopupStack.Clear();
			popupIsLoaded = true;
			inputBlocker.SetActive(false);
		}	
		
		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected void OnDestroy() {
			Remove<HSPopupRequestController>(AddPopupRequest);
			Remove<HSClearPopupQueueEvent>(HandleClearPopupsRequest);
			Remove<HSPausePopupsEvent>(HandlePausePopupsEvent);
			Remove<HSUnpausePopupsEvent>(HandleUnpausePopupsEvent);
			Remove<HSSpinPopupPauseEvent>(HandleSpinStartedEvent);
			Remove<HSSpinPopupUnpauseEvent>(HandleSpinSubmittedEvent);
			Client.Slots.Interface.OnBonusStarted.RemoveListener(HandleBonusStarted);
			Client.Slots.Interface.OnBonusEnded.RemoveListener(HandleBonusEnded);
		}
	}
}
