/*
 * Runs an event-driven shutter transition. A start request closes the shutters and plays the
 * sound. A coroutine then waits two seconds and for the close animation, and reports progress 1
 * and completion to the requester. The shutters reopen after a stop event or lobby entry, and a
 * completed event is broadcast when the open animation reports back. Only the two public
 * ...Completed methods end these waits.
 */
using UnityEngine;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// HSLoyaltyTransitionController.
	/// </summary>
	public class HSLoyaltyTransitionController : HSMonoBehaviour
	{
		[SerializeField]
		private Animator transitionAnimator;

		[SerializeField]
		private HSSoundInstanceController transitionSound;

		private bool readyForTransitionStop;
		private bool shutterOpenAnimComplete = true;
		private bool shutterCloseAnimComplete = true;

		protected override void Awake()
		{
			base.Awake();
			Add<HSStartLoyaltyTransitionRequest>(HandleStartLoyaltyTransitionRequest);
			Add<HSStopLoyaltyTransitionEvent>(HandleStopLoyaltyTransitionEvent);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			Add<HSReloadGameEvent>(HandleReloadGameEvent);
		}

		protected void OnDestroy()
		{
			Remove<HSStartLoyaltyTransitionRequest>(HandleStartLoyaltyTransitionRequest);
			Remove<HSStopLoyaltyTransitionEvent>(HandleStopLoyaltyTransitionEvent);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
		}

		protected virtual void HandleStartLoyaltyTransitionRequest(HSStartLoyaltyTransitionRequest rqst)
		{
			shutterCloseAnimComplete = false;
			// Cleared here so that a stop signal left over from an earlier transition cannot
			// reopen the shutters early.
			readyForTransitionStop = false;
			transitionAnimator.SetTrigger("doShutterClose");
			
			transitionSound.Stop();
			transitionSound.Play();
			
			rqst.OnStarted.Invoke();
			StartCoroutine(waitForShutterClose(rqst));
		}

		protected virtual void HandleStopLoyaltyTransitionEvent(HSStopLoyaltyTransitionEvent evt)
		{
			// Set flag so coroutine can complete shutter anim on next iter
			readyForTransitionStop = true;
		}

		protected virtual void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt)
		{
			// Set flag so coroutine can complete shutter anim on next iter
			readyForTransitionStop = true;
		}

		public void shutterCloseAnimCompleted()
		{
			shutterCloseAnimComplete = true;
		}

		protected IEnumerator waitForShutterClose(HSStartLoyaltyTransitionRequest rqst)
		{
            // The fixed two-second wait comes before the close flag is checked, so completion is
            // never reported sooner than that.
            yield return new WaitForSeconds(2f);

			// Wait for shutter to close
			while (! (shutterCloseAnimComplete) )
				yield return null;

			// Cleared before completion is reported, so the later open wait needs a fresh callback
			// from the open animation.
			shutterOpenAnimComplete = false;

            // Update progress 
			rqst.OnProgress.Invoke(1f);
			rqst.OnComplete.Invoke();

			// Spin while not ready to continue
			while (!readyForTransitionStop)
				yield return null;

			// Open shutters
			transitionAnimator.SetTrigger("doShutterOpen");
			yield return StartCoroutine(waitForShutterOpen());
		}

		public void shutterOpenAnimCompleted()
		{
			shutterOpenAnimComplete = true;
		}

		protected IEnumerator waitForShutterOpen()
		{
			while (!(shutterOpenAnimComplete))
				yield return null;

			transitionAnimator.SetTrigger("setIdle");
			Broadcast(new HSLoyaltyTransitionCompletedEvent());
		}

		protected void HandleReloadGameEvent(HSReloadGameEvent evt) 
		{
			// A reload destroys this object's whole root hierarchy, which also runs OnDestroy and
			// unsubscribes the handlers.
			Object.Destroy(transform.root.gameObject);
		}
	}
}
