/*
 * Loads a slot game from the lobby. On HSLoadSlotGameEvent it looks up the slot data, and if the
 * player is in a slot game it puts a background asset request for the current lobby type at the
 * front of the request list. It then forwards this controller's start, progress, error and
 * complete events to the incoming request, triggers the load and waits for an error or completion.
 * The spinner is shown before the load and hidden after it, and CrittercismService transactions
 * are begun at the start, with the slot-loading-screen ones ended at the finish.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace RENNOTIA.Client.HS
{
	public class HSSlotGameManagerController : HSAsyncRequestController
	{
		/// <summary>
		/// Maps lobby types to background asset names; the first entry matching the current lobby
		/// type is used.
		/// </summary>
		public LobbyBackground[] backgroundAssetNames;

		[SerializeField]
		private LobbyBackgroundAssetRequest lobbyBackgroundAssetRequest;

		[SerializeField]
		private HSClearPopupQueueEvent clearRequest;
			
		protected override void Start()
		{
			Add<HSLoadSlotGameEvent> (HandleLoadSlotGameEvent, uint.MaxValue);
			base.Start();
		}

		protected void HandleLoadSlotGameEvent(HSLoadSlotGameEvent evt)
		{
			HSSlotData HSSlotData;
			// An id missing from the player's game list completes the event at once without
			// loading.
			if (Client.gameListClient.TryGetValue (evt.slotId, out HSSlotData)) {
				StartCoroutine (DoSlotGameLoad (evt, HSSlotData));
			} else {
				//this shouldn't happen, but just in case the user doesn't have the game in their list.
				evt.OnComplete.Invoke ();
			}
		}

		protected IEnumerator DoSlotGameLoad(SGAsyncRequest request, HSSlotData slotData)
		{
			// Set only by the error and complete callbacks; the coroutine checks it each frame.
			bool requestCompleted = false;

			Broadcast(new HSLoadingSpinnerShowEvent ("", ""));

			Client.CrittercismService.BeginTransaction ("Load slot loading screen");
			Client.CrittercismService.BeginTransaction ("Load slot loading screen" + " (" + slotData.Id + ")");
			Client.CrittercismService.BeginTransaction ("Slot Loading");
			Client.CrittercismService.BeginTransaction ("Slot Loading" + " (" + slotData.Id + ")");

			//need to clear out the popup queue here otherwise the next time the player loads the lobby, it will instantly show any
			//popups that are queued up, which is not what we want. We don't want them to persist.
			Broadcast (clearRequest);

			// Brings any instantiated background's camera to its slot-loading depth.
			UnityAction<GameObject,int> bgInstantiated = delegate(GameObject bgInstance, int index) {
				HSLobbyBackgroundController lbc = bgInstance.GetComponent<HSLobbyBackgroundController>();
				if (lbc) {
					lbc.backgroundCamera.depth = lbc.SlotLoadingDepth;
				}
			};
			
			//assuming the slot game is being loaded (as opposed to the downloader or loading the next level), get the background.
			if (Client.HSPlayer.PlayerIsInSlotGame) {
				for(int i=0; i<backgroundAssetNames.Length; i++) {
					if (backgroundAssetNames[i].lobbyType == Client.HSPlayer.currentLobbyType) {
						// If the first request is already a LobbyBackgroundAssetRequest, its asset
						// name is replaced in place instead of inserting another request;
						// otherwise a new item is built and inserted at index 0.
						if (typeof(LobbyBackgroundAssetRequest).IsAssignableFrom (AllRequests [0].AsyncRequest.GetType ())) {
							lobbyBackgroundAssetRequest = AllRequests [0].AsyncRequest as LobbyBackgroundAssetRequest;
							lobbyBackgroundAssetRequest.backgroundItem.AssetName = backgroundAssetNames [i].backgroundName;
							lobbyBackgroundAssetRequest.backgroundItem.OnInstantiated.AddListener (bgInstantiated);
						} else {
							lobbyBackgroundAssetRequest.backgroundItem = new SGAssetServiceLoadRequest.Item (backgroundAssetNames [i].backgroundName, true, 1, true);
							lobbyBackgroundAssetRequest.backgroundItem.OnInstantiated.AddListener (bgInstantiated);
							AllRequests.Insert (0, new SGAsyncRequestItem (lobbyBackgroundAssetRequest));
						}
						break;
					}
				}
			}

			UnityAction requestStarted  = () => {
				request.OnStarted.Invoke();
			};

			UnityAction<float> requestProgress = (float progress) => {
				request.OnProgress.Invoke(progress);
			};

			UnityAction<System.Exception> requestError = (System.Exception e) => {
				request.OnException.Invoke(e);
				requestCompleted = true;
				Client.CrittercismService.FailTransaction ("Load slot loading screen");
				Client.CrittercismService.FailTransaction ("Load slot loading screen" + " (" + slotData.Id + ")");
			};
			
			UnityAction requestComplete = () => {
				request.OnComplete.Invoke();
				requestCompleted = true;
			};
			
			OnStarted.AddListener(requestStarted);
			OnProgress.AddListener(requestProgress);
			OnError.AddListener(requestError);
			OnComplete.AddListener(requestComplete);

			// Sets the player's loading flag and target slot before Trigger starts the requests.
			Client.HSPlayer.playerLoadingSlotGame = true;
			Client.HSPlayer.slotToLoadData = slotData;

			Trigger();

			while(!requestCompleted) {
				yield return null;
			}

			// Removing the forwarders keeps a later load from also firing this request's
			// callbacks.
			OnStarted.RemoveListener(requestStarted);
			OnProgress.RemoveListener(requestProgress);
			OnError.RemoveListener(requestError);
			OnComplete.RemoveListener(requestComplete);
			lobbyBackgroundAssetRequest.backgroundItem.OnInstantiated.RemoveListener(bgInstantiated);

			Client.CrittercismService.EndTransaction ("Load slot loading screen");
			Client.CrittercismService.EndTransaction ("Load slot loading screen" + " (" + slotData.Id + ")");

			Broadcast (new HSLoadingSpinnerHideEvent ());
		}

		protected override void OnDestroy()
		{
			Remove<HSLoadSlotGameEvent> (HandleLoadSlotGameEvent);
			base.OnDestroy ();
		}
	}

	[System.Serializable]
	public class LobbyBackground
	{
		[SerializeField]
		public HSLobbyTypes lobbyType;
		[SerializeField]
		public string backgroundName;
	}
}
