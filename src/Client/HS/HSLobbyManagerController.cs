/*
 * Runs lobby load requests as a sequential chain of async request controllers chosen per lobby
 * type. Weighted progress, errors and completion are reported back through the request's
 * callbacks. HandleLoadLobbyTypeEvent starts the coroutine only when the Processing flag shows
 * none is running. The coroutine picks controllers for the current and target lobby types from
 * availableLobbyTypes, triggers them one after another, and waits for each to complete or fail
 * before starting the next. Login completion and lobby entry only update player flags.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
	public class HSLobbyManagerController : HSMonoBehaviour
	{
		[SerializeField]
		private AvailableLobbyType[] availableLobbyTypes = default(AvailableLobbyType[]);
		[SerializeField]
		private string lobbyLoadingScreenText = "Loading Lobby...";

		[SerializeField]
		private HSAsyncRequestController lobbyCommonUnloadController = default(HSAsyncRequestController);

		bool Processing = false;

		protected void Start()
		{
			Add<HSLoginCompleteBroadcastRequest>(HandleLoginCompleteBroadcastRequest, uint.MaxValue);
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, uint.MaxValue);
			Add<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent, uint.MaxValue);
			Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
		}

		protected void HandleLoadLobbyTypeEvent(HSLobbyManagerLoadRequest request)
		{
			if (!Processing)
			{
				StartCoroutine(HandleLoadLobbyTypeRequest(request));
			}
			else
			{
				// A request arriving while another is in progress is answered with OnComplete at
				// once and loads nothing.
				request.OnComplete.Invoke();
			}
		}


		protected IEnumerator HandleLoadLobbyTypeRequest(HSLobbyManagerLoadRequest request)
		{
			Processing = true;

			List<HSAsyncRequestController> controllerList = new List<HSAsyncRequestController>();

			bool requestCompleted = false;
			bool controllerComplete = false;

			int controllersTotalWeight = 0;
			int currentControllerWeight = 0;
			float cumulativeWeight = 0;

			Exception ex = null;

			UnityAction<Exception> requestError = new UnityAction<Exception>(e =>
				{
					if (request != null)
					{
						// Cached-bundle load exceptions are ignored and the controller keeps
						// running. Any other error is stored and reported, and it ends both the
						// current wait and the rest of the controller chain.
						if (!(e is SGCachedAssetBundleLoadException))
						{
							ex = e;
							request.OnException.Invoke(ex);
							requestCompleted = true;
							controllerComplete = true;
						}
					}
				}
			);

			UnityAction<float> controllerOnProgress = new UnityAction<float>(progress =>
				{
					// Get the Percentage of the current AssetLoader towards its total weight
					// to get its actual impact on the entire process
					float areaCompleted = progress * currentControllerWeight;
					
					// Add the difference of the area to the total completed area to get the actual cumulative
					float actualCumulativeArea = areaCompleted + cumulativeWeight;
					
					// Divide by the total weight to correctly calculate the % our of 1.0f that has completed
					float ourOfTotal = actualCumulativeArea / controllersTotalWeight;
					
					// Example: controller weights 2 and 3 give a total of 5; halfway through the
					// second controller the report is (0.5 * 3 + 2) / 5 = 0.7.
					request.OnProgress.Invoke(ourOfTotal);

					if(request.doingReload || request.doingSlotCancel)
					{
						// Only reloads and slot cancels drive the onboarding loader's progress,
						// matching where that loader is shown below.
						HSOnboardLoader.Instance.Progress = ourOfTotal;
					}
				}
			);

			UnityAction controllerOnComplete = new UnityAction(() =>
				{
					controllerComplete = true;
				}
			);

			// A request with the default lobby type keeps the current lobby type as the target.
			HSLobbyTypes newLobbyType = (request.newLobbyType == default(HSLobbyTypes)) ? Client.HSPlayer.currentLobbyType : request.newLobbyType;

			AvailableLobbyType currentLobbyControllers = null;
			AvailableLobbyType newLobbyControllers = null;

			// If several entries share a lobby type, the last one in the array wins.
			for (int i = 0; i < availableLobbyTypes.Length; ++i)
			{
				if (availableLobbyTypes[i].lobbyType == Client.HSPlayer.currentLobbyType)
				{
					currentLobbyControllers = availableLobbyTypes[i];
				}

				if (availableLobbyTypes[i].lobbyType == newLobbyType)
				{
					newLobbyControllers = availableLobbyTypes[i];
				}
			}

			// A logged-out player gets the current lobby's transition, if any, and its login
			// loader, ignoring the request's other options.
			if(!Client.HSPlayer.PlayerIsLoggedIn)
			{
				if (currentLobbyControllers.lobbyTransition != null)
				{
					controllerList.Add(currentLobbyControllers.lobbyTransition);
				}

				controllerList.Add(currentLobbyControllers.lobbyLoginLoader);
			}
			else
			{
				if(!Client.HSPlayer.playerLoadingSlotGame)
				{
					// The target lobby's transition is preferred, falling back to the current
					// lobby's, and no transition runs while a slot game is loading.
					if (newLobbyControllers != null && newLobbyControllers.lobbyTransition != null)
					{
						controllerList.Add(newLobbyControllers.lobbyTransition);
					}
					else if (currentLobbyControllers != null && currentLobbyControllers.lobbyTransition != null)
					{
						controllerList.Add(currentLobbyControllers.lobbyTransition);
					}
				}

				if (request.unloadCurrentLobby)
				{
					controllerList.Add(currentLobbyControllers.lobbyUnloader);
				}

				if(Client.HSPlayer.playerLoadingSlotGame)
				{
					controllerList.Add(lobbyCommonUnloadController);
				}

				// Exactly one loader follows, chosen in this priority: the target lobby's
				// reloader, the current lobby's slot-cancel loader, or the target's normal loader.
				if (newLobbyType != default(HSLobbyTypes))
				{
					if (request.doingReload)
					{
						controllerList.Add(newLobbyControllers.lobbyReloader);
					}
					else if (request.doingSlotCancel)
					{
						controllerList.Add(currentLobbyControllers.lobbySlotCancelLoader);
					}
					else
					{
						controllerList.Add(newLobbyControllers.lobbyLoader);
					}
				}
			}

			request.OnStarted.Invoke();

            if(request.doingReload || request.doingSlotCancel)
            {
                HSOnboardLoader.Instance.Progress = 0;
                HSOnboardLoader.Instance.State = HSOnboardLoader.States.Loading;
				HSOnboardLoader.Instance.LoadingText.text = lobbyLoadingScreenText;
			}
				
			if(request.doingReload)
			{
				Client.HSPlayer.PlayerReloadingLobby = true;
			}

			// Weights are summed before any controller runs so that progress can be scaled against
			// the whole chain.
			for (int i = 0; i < controllerList.Count; ++i)
			{
				controllersTotalWeight += controllerList[i].CalcualteTotalWeight();
			}

			for(int i = 0; i < controllerList.Count; ++i)
			{
				controllerComplete = false;

				currentControllerWeight = controllerList[i].CalcualteTotalWeight();

				if(request.doingReload || request.doingSlotCancel)
				{
					controllerList[i].SetPausePopupManager(true);
				}
				else
				{
					controllerList[i].SetPausePopupManager(false);
				}
				// Listeners are attached just before Trigger and removed after the wait, so each
				// shared callback serves one controller at a time.
				controllerList[i].OnError.AddListener(requestError);
				controllerList[i].OnProgress.AddListener(controllerOnProgress);
				controllerList[i].OnComplete.AddListener(controllerOnComplete);

				controllerList[i].Trigger();

				while(!controllerComplete)
				{
					yield return null;
				}
					
				controllerList[i].OnError.RemoveListener(requestError);
				controllerList[i].OnProgress.RemoveListener(controllerOnProgress);
				controllerList[i].OnComplete.RemoveListener(controllerOnComplete);
					
				// Store the cumulative area completed so far
				cumulativeWeight += currentControllerWeight;
				currentControllerWeight = 0;

				if (requestCompleted)
				{
					break;
				}
			}

			// After the chain, OnComplete is skipped if an error was reported, but the current
			// lobby type is still updated to the target.
			requestCompleted = true;

			if (ex == null)
			{
				request.OnComplete.Invoke();
			}

            if (newLobbyType != default(HSLobbyTypes))
			{
				Client.HSPlayer.currentLobbyType = newLobbyType;
			}

			Processing = false;
		}

		/// <summary>
		/// Marks the player logged in, which moves later load requests from the login branch to the
		/// full lobby branch.
		/// </summary>
		protected virtual void HandleLoginCompleteBroadcastRequest(HSLoginCompleteBroadcastRequest evnt)
		{
			Client.HSPlayer.PlayerIsLoggedIn = true;
			Client.HSPlayer.PlayerLoadedLobbyBefore = true;
		}

		protected virtual void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evnt)
		{
			Client.HSPlayer.PlayerRecentlyCanceledSlotGame = false;
		}

		protected virtual void HandleReloadGameEvent(HSReloadGameEvent evnt)
		{
			// Stopping coroutines aborts a chain in progress without invoking any of the request's
			// remaining callbacks.
			StopAllCoroutines();
		}

		protected void OnDestroy()
		{
			Remove<HSLobbyManagerLoadRequest>(HandleLoadLobbyTypeEvent);
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
			Remove<HSLoginCompleteBroadcastRequest>(HandleLoginCompleteBroadcastRequest);
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
		}
	}

	/// <summary>
	/// An inspector-set group of the async controllers the manager may chain for one lobby type:
	/// transition, reload, normal load, login load, slot-cancel load and unload.
	/// </summary>
	[System.Serializable]
	public class AvailableLobbyType
	{
		[SerializeField]
		public HSLobbyTypes lobbyType = default(HSLobbyTypes);
		[SerializeField]
		public HSAsyncRequestController lobbyTransition = default(HSAsyncRequestController);
		[SerializeField]
		public HSAsyncRequestController lobbyReloader = default(HSAsyncRequestController);
		[SerializeField]
		public HSAsyncRequestController lobbyLoader = default(HSAsyncRequestController);
		[SerializeField]
		public HSAsyncRequestController lobbyLoginLoader = default(HSAsyncRequestController);
		[SerializeField]
		public HSAsyncRequestController lobbySlotCancelLoader = default(HSAsyncRequestController);
		[SerializeField]
		public HSAsyncRequestController lobbyUnloader = default(HSAsyncRequestController);
	}
}
