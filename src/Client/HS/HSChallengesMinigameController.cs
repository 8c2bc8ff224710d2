/*
 * Drives the challenges minigame screen. It reads the challenges model's player data, board and
 * checkpoint tables and pending reward, and sends each derived value out through a serialized
 * UnityEvent for UI bindings. Start subscribes to model updates and to reload and board-switch
 * broadcasts, fills the cached checkpoint, board and completion counts, and loads the viewed board
 * prefab through SwitchBoard. SwitchBoard, BroadcastBoardSwitchEvent and BoardSwitched form a
 * loop: a load request is triggered, a board-switched event is broadcast a frame later, and that
 * event is written back into currViewedBoard. Most Invoke methods look up a checkpoint by its
 * number as a string key and send either its value or a fallback, while the InvokeIf methods
 * compare cached values with the model and fire only on a change.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class HSChallengesMinigameController : HSFeatureBubbleController
	{
		/// <summary>
		/// Every member reads state through this property, so a subclass can point the whole
		/// controller at another model by overriding it.
		/// </summary>
		public virtual HSChallengesMinigameModel Model { get { return Client.ChallengesMinigameModel; } }

		[Header("Challenge Update Events")]
		[SerializeField]
		public UnityEvent OnChallengesUpdated;

		/// <summary>
		/// Carries the index of the board on screen, which can differ from the player's own board;
		/// see currViewedBoard.
		/// </summary>
		[SerializeField]
		public IntEvent OnViewedBoardUpdated;

		/// <summary>
		/// Raised from the asset-load callback in SwitchBoard once the new board instance exists.
		/// </summary>
		[SerializeField]
		public UnityEvent OnBoardInstantaited;

		[SerializeField]
		[Header("(These are not called through code and need to be called via editor)")]
		public UnityEvent OnDisplayLobbyPopup;

		[SerializeField]
		public UnityEvent OnChallengeCompleted;

		[SerializeField]
		public IntEvent OnCheckpointUpdated;

		[SerializeField]
		public StringEvent OnCheckpointTextUpdated;

		[SerializeField]
		public IntEvent OnBoardUpdated;

		[SerializeField]
		public StringEvent OnBoardTextUpdated;

		[SerializeField]
		public IntEvent OnProgressUpdated;

		[SerializeField]
		public StringEvent OnProgressTextUpdated;

		[SerializeField]
		public IntEvent OnCollectibleCountUpdated;

		[SerializeField]
		public StringEvent OnCollectibleCountTextUpdated;

		[SerializeField]
		public FloatEvent OnTotalBoardProgressRatioUpdated;

		[SerializeField]
		public BoolEvent OnShowTutorialUpdated;

		[SerializeField]
		public IntEvent OnStoreCollectibleCountUpdated;

		[SerializeField]
		public StringEvent OnStoreCollectibleCountTextUpdated;

		[SerializeField]
		public IntEvent OnChallengeObjectiveTypeUpdated;

		[SerializeField]
		public StringEvent OnChallengeObjectiveTypeTextUpdated;

		[SerializeField]
		public BoolEvent OnChallengeObjectiveShowOnBoardUpdated;

		[SerializeField]
		public StringEvent OnChallengeObjectiveTextUpdated;

		[SerializeField]
		public StringEvent OnChallengeLocationTextUpdated;

		[SerializeField]
		public FloatEvent OnChallengeProgressRatioUpdated;

		[SerializeField]
		public FloatEvent OnChallengeProgressInverseRatioUpdated;

		[SerializeField]
		public IntEvent OnChallengeGoalCompletionsUpdated;

		[SerializeField]
		public StringEvent OnChallengeGoalCompletionsTextUpdated;

		[SerializeField]
		public StringEvent OnChallengeMessageUpdated;

		[SerializeField]
		public StringEvent OnChallengeObjectiveWeekDayUpdated;

		[SerializeField]
		public StringEvent OnChallengeObjectiveDayUpdated;

		[SerializeField]
		public StringEvent OnChallengeObjectiveMonthUpdated;

		[SerializeField]
		public BoolEvent OnIsChallengeCompletedUpdated;

		[SerializeField]
		public StringEvent OnChallengeTimeFormattedUpdated;

		[SerializeField]
		public IntEvent OnChallengeRewardTypeUpdated;

		[SerializeField]
		public LongEvent OnChallengeRewardAmountUpdated;

		[SerializeField]
		public IntEvent OnChallengeRewardDailyCollectibleUpdated;

		[SerializeField]
		public StringEvent OnChallengeRewardDailyCollectibleTextUpdated;

		[SerializeField]
		public StringEvent OnChallengeRewardAmountTextUpdated;

		[SerializeField]
		public StringEvent OnChallengeRewardMessageUpdated;

		[SerializeField]
		public LongEvent OnRewardCoinsUpdated;

		[SerializeField]
		public IntEvent OnRewardCollectiblesUpdated;

		[SerializeField]
		public StringEvent OnRewardCollectiblesTextUpdated;

		[SerializeField]
		public StringEvent OnExperienceTimeFormattedUpdated;

		[SerializeField]
		public IntEvent OnRewardTypeUpdated;

		[SerializeField]
		public BoolEvent OnShowPayoutPopupUpdated;

		[SerializeField]
		public BoolEvent OnShowPayoutPopupInverseUpdated;

		[SerializeField]
		public BoolEvent OnShowGrandPayoutPopupUpdated;

		[SerializeField]
		public BoolEvent OnShowGrandPayoutPopupInverseUpdated;

		[SerializeField]
		public IntEvent OnTotalCompletionsUpdated;

		/// <summary>
		/// Counts down from the model's SecondsRemaining using wall-clock time since the model's
		/// timeStamp. For example, 600 seconds remaining stamped 45 seconds ago gives 555. Nothing
		/// clamps the result, so it goes negative once the time has passed.
		/// </summary>
		public override float TimeInSecondsRemaining 
		{ 
			get
			{
				TimeSpan difference =  DateTime.Now - Model.timeStamp;
					
				float secondsLeft = Model.SecondsRemaining - (float) difference.TotalSeconds;

				return secondsLeft;
			}
		}

		/// <summary>
		/// Shows a day count alone when at least one whole day remains and otherwise uses the
		/// inherited TimeFormat. TimeSpan.Hours holds only the hour part, so whole days would be
		/// lost in the second branch.
		/// </summary>
		public override string TimeFormattedRemainingText 
		{ 
			get
			{
				TimeSpan t = TimeRemaining;
				if(t.Days > 0)
				{
					return string.Format("{0} Days", t.Days);
				}
				else
				{
					return string.Format(TimeFormat, t.Hours, t.Minutes, t.Seconds);
				}
			}
		}

		/// <summary>
		/// Board prefab names indexed by board number; SwitchBoard wraps currViewedBoard so it
		/// indexes into this list.
		/// </summary>
		[SerializeField]
		List<string> boards;

		/// <summary>
		/// Runs the board load; SwitchBoard clears it and adds the board request again on every
		/// switch.
		/// </summary>
		[SerializeField]
		HSAsyncRequestController boardRequestController;

		/// <summary>
		/// Request item template; SwitchBoard replaces its Request with a cloned request that has
		/// the board to load added.
		/// </summary>
		[SerializeField]
		SGAsyncRequestItem boardRequest;

		/// <summary>
		/// Prefab name passed with the spinner show event while a board loads.
		/// </summary>
		[SerializeField]
		string loadingIconPrefabName;

		/// <summary>
		/// Board instance from the last completed load; it is destroyed before the next board is
		/// requested so a switch does not leave the previous board behind.
		/// </summary>
		private GameObject currBoardObj;
		private bool m_showPayoutPopup;
		private bool m_showGrandPayoutPopup;

		/// <summary>
		/// Reads true if either the model flag or this controller's copy is set. The setter writes
		/// both, so clearing it here also clears it for other readers of the model.
		/// </summary>
		public bool showPayoutPopup
		{
			get
			{
				return Model.m_showPayoutPopup || m_showPayoutPopup;
			}
			set
			{
				Model.m_showPayoutPopup = value;
				m_showPayoutPopup = value;
			}
		}

		/// <summary>
		/// Same pairing as showPayoutPopup, for the grand payout flag.
		/// </summary>
		public bool showGrandPayoutPopup
		{
			get
			{
				return Model.m_showGrandPayoutPopup || m_showGrandPayoutPopup;
			}

			set
			{
				Model.m_showGrandPayoutPopup = value;
				m_showGrandPayoutPopup = value;
			}
		}

		/// <summary>
		/// Opened once from Start when the model's intro flag is set.
		/// </summary>
		[SerializeField]
		private HSPopupRequestController welcomePopup;

		/// <summary>
		/// Checkpoint count per board, used for the board progress ratio and for the last objective
		/// number in completion analytics; it is not read from Model.Boards.
		/// </summary>
		[SerializeField]
		private int numCheckpoints = 10;

		/// <summary>
		/// Cached checkpoint, board and completion count from the last sync with the model. A -1
		/// left in place, when Start found no player data, compares lower than any real value of
		/// zero or more in the InvokeIf methods.
		/// </summary>
		private int currChallenge = -1;
		private int currBoard = -1;
		private int currCompletions = -1;
		private float currRatio;
		/// <summary>
		/// Index into boards of the board on screen. It equals currBoard when the player views
		/// their own board, and many objective and reward methods send empty or -1 values whenever
		/// the two differ.
		/// </summary>
		private int currViewedBoard;

		[SerializeField]
		UnityEngine.UI.Text shareButtonText;

		protected override void Start()
		{
			// These subscriptions pair one-for-one with the removals in OnDestroy; a handler left
			// registered would call back into a destroyed controller.
			Model.OnUpdated.AddListener(HandleChallengesUpdated);

			Add<HSReloadGameEvent>(ReloadLobby, uint.MaxValue);

			Add<HSChallengeBoardSwitchedEvent>(BoardSwitched, uint.MaxValue);

			// With no player data the caches keep -1 and currViewedBoard stays 0, so the first
			// board in the list is loaded.
			if(Model.PlayerData != null)
			{
				currChallenge = Model.PlayerData.Checkpoint;

				currViewedBoard = currBoard = Model.PlayerData.Board;

				currCompletions = Model.PlayerData.Completions;

				// The intro flag is cleared before the popup opens, so the welcome popup appears
				// only until something sets the flag on the model again.
				if(Model.m_showChallengesIntro && welcomePopup != null)
				{
					Model.m_showChallengesIntro = false;
					welcomePopup.HandleOnClick();
				}
			}

			// A pending payout or grand payout with the checkpoint back at 0 is treated as a
			// finished board, so the view steps back one board to the one just completed. From
			// board 0 it wraps to the last; with 5 boards it shows index 4.
			if(Model.PlayerData != null && (showPayoutPopup && Model.PlayerData.Checkpoint == 0 ||
				showGrandPayoutPopup && Model.PlayerData.Checkpoint == 0))
			{
				currViewedBoard--;

				if(currViewedBoard < 0)
				{
					currViewedBoard = boards.Count - 1;
				}
			}

			// A direction of 0 loads currViewedBoard as set above without moving it.
			SwitchBoard(0);

			// The ratio lookup needs player data, so 0 is used when there is none.
			currRatio = Model.PlayerData != null ? GetChallengeCompleteRatio() : 0f;

			// The base Start runs last, after the caches are filled and the board request is
			// triggered.
			base.Start();
		}

		/// <summary>
		/// Removes the three subscriptions made in Start before the base teardown.
		/// </summary>
		protected override void OnDestroy()
		{
			Model.OnUpdated.RemoveListener(HandleChallengesUpdated);

			Remove<HSReloadGameEvent>(ReloadLobby);

			Remove<HSChallengeBoardSwitchedEvent>(BoardSwitched);

			base.OnDestroy();
		}

		/// <summary>
		/// A game reload tears down this controller through the base class's DestoryGameObject.
		/// </summary>
		protected void ReloadLobby(HSReloadGameEvent evnt)
		{
			DestoryGameObject();
		}
		
		/// <summary>
		/// OnChallengesUpdated fires before the caches refresh. Listeners that call
		/// InvokeIfChallengeCompleted or InvokeIfBoardCompleted from it therefore still compare
		/// against the old checkpoint and board and can detect the change. This handler needs
		/// PlayerData to be set.
		/// </summary>
		protected void HandleChallengesUpdated()
		{
			InvokeChallengesUpdated();
			currChallenge = Model.PlayerData.Checkpoint;
			currRatio = GetChallengeCompleteRatio();
			currBoard = Model.PlayerData.Board;
		}

		/// <summary>
		/// The direction is added to the viewed index, and the result wraps at each end instead of
		/// using a modulo. Any value below 0 becomes the last index and any value past the end
		/// becomes 0. With 4 boards, +1 from index 3 gives 0, but +2 from index 3 also gives 0, not
		/// 1.
		/// </summary>
		public void SwitchBoard(int direction)
		{
			// With no boards or no request controller nothing happens: the index does not move and
			// no switch event is broadcast.
			if(boards.Count == 0 || boardRequestController == null)
			{
				return;
			}

			currViewedBoard += direction;

			if(currViewedBoard < 0)
			{
				currViewedBoard = boards.Count - 1;
			}
			else if(currViewedBoard >= boards.Count)
			{
				currViewedBoard = 0;
			}

			// The previous board is destroyed before the new one is requested, so no board is
			// shown during the load while the spinner is up.
			if(currBoardObj != null)
			{
				UnityEngine.Object.Destroy(currBoardObj);
				currBoardObj = null;
			}

			// After the block above this test always passes, so every call builds a new load
			// request.
			if(currBoardObj == null)
			{
				// Runs when the asset service instantiates the board. It records the instance for
				// the next destroy, raises OnBoardInstantaited and hides the spinner one frame
				// later.
				UnityAction<GameObject, int> instantiateBoardAction = (GameObject boardInstance, int index) => 
				{
					currBoardObj = boardInstance;
					OnBoardInstantaited.Invoke();
					StartCoroutine(HideSpinner());
				};

				// The current request is cloned with Object.Instantiate. The clone, with this
				// board's item added, then becomes boardRequest.Request.
				var request = Instantiate(boardRequest.Request) as SGAssetServiceLoadRequest;

				var boardPrefab = new SGAssetServiceLoadRequest.Item(boards[currViewedBoard], true, 1, true, null);

				boardPrefab.OnInstantiated.AddListener(instantiateBoardAction);

				request.Add(boardPrefab);

                boardRequest.Request = request;

				// The spinner is shown before the trigger so it covers the whole load; the
				// instantiate callback hides it.
				Broadcast(new HSLoadingSpinnerShowEvent(string.Empty, loadingIconPrefabName));

				// Clearing first stops earlier board requests on this controller from running
				// again with the new one.
				boardRequestController.ClearAllRequests();

				boardRequestController.AddRequest(boardRequest);

				boardRequestController.Trigger();
			}

			// The switch event goes out on the next frame, before or after the board itself
			// arrives.
			StartCoroutine(BroadcastBoardSwitchEvent());
		}

		/// <summary>
		/// Waits one frame after the board is instantiated before hiding the spinner.
		/// </summary>
		protected IEnumerator HideSpinner()
		{
			yield return null;

			Broadcast(new HSLoadingSpinnerHideEvent());
		}

		/// <summary>
		/// Brings the view back to the player's own board, reloading only when a different board
		/// was on screen.
		/// </summary>
		public void SetViewedBoardToCurrent()
		{
			if(currViewedBoard != currBoard)
			{
				currViewedBoard = currBoard;
				SwitchBoard(0);
			}
		}

		/// <summary>
		/// Returns progress on the player's current checkpoint in the range 0 to 1. Contribution
		/// types divide the wagered or won contribution by ContributionAmount, and other types
		/// divide Progress by Complete. For example, 500 of 2000 gives 0.25, and 2600 of 2000 is
		/// capped at 1. A missing checkpoint or objective gives 0.
		/// </summary>
		public float GetChallengeCompleteRatio()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			// Checkpoints are keyed by the checkpoint number as a string, so checkpoint 3 is
			// looked up as "3".
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{
					float ratio = 0f;
					ChallengObjectiveTypes objectiveType = Model.GetTypeEnum(checkpointInfoModel.Objective.Type);

					switch(objectiveType)
					{
						case ChallengObjectiveTypes.ContributionAmount:
							ratio = Model.PlayerData.CheckpointContribution / (float)(checkpointInfoModel.Objective.ContributionAmount);
							break;
						case ChallengObjectiveTypes.WinContribution:
							ratio = Model.PlayerData.CheckpointWinContribution / (float)(checkpointInfoModel.Objective.ContributionAmount);
							break;
						default:
							ratio = Model.PlayerData.Progress / (float)(checkpointInfoModel.Objective.Complete);
							break;
					}

					// Only the upper end is capped; a positive amount over a zero goal divides to
					// infinity, which this also turns into 1.
					return Mathf.Min(ratio, 1f);
				}
			}

			return 0f;
		}

		/// <summary>
		/// Broadcasts one frame after SwitchBoard. BoardSwitched on this controller is registered
		/// for the same event, so the viewed index comes back through it and OnViewedBoardUpdated
		/// fires.
		/// </summary>
		protected IEnumerator BroadcastBoardSwitchEvent()
		{
			yield return null;

			HSChallengeBoardSwitchedEvent boardSwitchEvnt = new HSChallengeBoardSwitchedEvent();

			boardSwitchEvnt.viewedBoard = currViewedBoard;

			Broadcast(boardSwitchEvnt);
		}

		/// <summary>
		/// Takes the viewed index from whichever board-switch event arrives, including this
		/// controller's own.
		/// </summary>
		protected void BoardSwitched(HSChallengeBoardSwitchedEvent evnt)
		{
			currViewedBoard = evnt.viewedBoard;
			
			InvokeViewedBoardUpdated();
		}

		/// <summary>
		/// Board and objective are sent 1-based; board 0 at checkpoint 2 becomes board_1 and
		/// objective_3.
		/// </summary>
		public void ChallengesStartedAnalyticsCall()
		{
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("ChallengesStart");

			analyticsEvent.SetProperty("board", "board_"+ (Model.PlayerData.Board + 1));
			analyticsEvent.SetProperty("objective", "objective_"+(Model.PlayerData.Checkpoint + 1));

			Broadcast(analyticsEvent);
		}

		/// <summary>
		/// With a payout pending, the impression is reported against the checkpoint just finished.
		/// At checkpoint 0 the board sent is the previous one in 1-based form (Board, or
		/// TotalBoards when Board is 0) together with objective_0. At any other checkpoint the raw
		/// Checkpoint is sent, which is the finished checkpoint in 1-based form. Without a payout,
		/// both values are the current ones plus 1.
		/// </summary>
		public virtual void ChallengesImpressionAnalyticsCall()
		{
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("ChallengesImpression");

			int currCheckpoint = 0;
			int currBoardValue = 0;

			if(showPayoutPopup || showGrandPayoutPopup)
			{
				if(Model.PlayerData.Checkpoint == 0)
				{
					currCheckpoint = Model.PlayerData.Checkpoint;

					if(Model.PlayerData.Board <= 0)
					{
						currBoardValue = Model.TotalBoards;
					}
					else
					{
						currBoardValue = Model.PlayerData.Board;
					}
				}
				else
				{
					currCheckpoint = Model.PlayerData.Checkpoint;
					currBoardValue = Model.PlayerData.Board + 1;
				}
			}
			else
			{
				currCheckpoint = Model.PlayerData.Checkpoint + 1;
				currBoardValue = Model.PlayerData.Board + 1;
			}
							
			analyticsEvent.SetProperty("board", "board_" + currBoardValue);
			analyticsEvent.SetProperty("objective", "objective_"+currCheckpoint);

			Broadcast(analyticsEvent);
		}

		/// <summary>
		/// Reports the checkpoint just completed. At checkpoint 0 it sends the previous board
		/// (TotalBoards when Board is 0) and the last objective, numCheckpoints. Otherwise it sends
		/// Board + 1 and Checkpoint, the 1-based number of the previous checkpoint. For example,
		/// Board 1 at Checkpoint 4 sends board_2 and objective_4.
		/// </summary>
		public virtual void ChallengeCompletedAnalyticsCall()
		{
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("ChallengesCompleted");

			if(Model.PlayerData.Checkpoint == 0)
			{
				if(Model.PlayerData.Board <= 0)
				{
					analyticsEvent.SetProperty("board", "board_" + Model.TotalBoards);
				}
				else
				{
					analyticsEvent.SetProperty("board", "board_" + Model.PlayerData.Board);
				}

				analyticsEvent.SetProperty("objective", "objective_" + numCheckpoints);
			}
			else
			{
				analyticsEvent.SetProperty("board", "board_" + (Model.PlayerData.Board + 1));
				analyticsEvent.SetProperty("objective", "objective_" + Model.PlayerData.Checkpoint);
			}

			analyticsEvent.SetProperty("challenge_reward_type", Model.Reward.Type);

			// Credits are divided by 100 with integer division before reporting; 25099 becomes
			// 250.
			analyticsEvent.SetProperty("coins_collected", Model.Reward.Values.CreditsAwarded / 100);

			Broadcast(analyticsEvent);
		}

		/// <summary>
		/// Needs Model.Reward to be set; it reports type and credits in the same form as
		/// ChallengeCompletedAnalyticsCall.
		/// </summary>
		public virtual void ChallengeCollectedAnalyticsCall()
		{
			HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("ChallengesCollected");

			analyticsEvent.SetProperty("challenge_reward_type", Model.Reward.Type);

			analyticsEvent.SetProperty("coins_collected", Model.Reward.Values.CreditsAwarded / 100);

			Broadcast(analyticsEvent);
		}

		public  void InvokeChallengesUpdated()
		{
			OnChallengesUpdated.Invoke();
		}

		public void InvokeCheckpointUpdated()
		{
			OnCheckpointUpdated.Invoke(Model.PlayerData.Checkpoint);
		}

		/// <summary>
		/// The text forms of checkpoint and board are 1-based, while the int events carry the
		/// 0-based value.
		/// </summary>
		public void InvokeCheckpointTextUpdated()
		{
			OnCheckpointTextUpdated.Invoke((Model.PlayerData.Checkpoint + 1).ToString());
		}

		public  void InvokeBoardUpdated()
		{
			OnBoardUpdated.Invoke(Model.PlayerData.Board);
		}

		public void InvokeBoardTextUpdated()
		{
			OnBoardTextUpdated.Invoke((Model.PlayerData.Board + 1).ToString());
		}

		public void InvokeProgressUpdated()
		{
			OnProgressUpdated.Invoke(Model.PlayerData.Progress);
		}

		/// <summary>
		/// For contribution objectives the progress text is the contribution capped at the goal, so
		/// 2600 against 2000 shows 2000. Other types, and a missing checkpoint or objective, show
		/// the raw Progress.
		/// </summary>
		public void InvokeProgressTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{
					ChallengObjectiveTypes objectiveType = Model.GetTypeEnum(checkpointInfoModel.Objective.Type);

					string value = string.Empty;

					switch(objectiveType)
					{
						case ChallengObjectiveTypes.ContributionAmount:
							value = Client.FormatNumberString((long) Mathf.Min((float) Model.PlayerData.CheckpointContribution, (float) checkpointInfoModel.Objective.ContributionAmount), true);
							break;
						case ChallengObjectiveTypes.WinContribution:
							value = Client.FormatNumberString((long) Mathf.Min((float) Model.PlayerData.CheckpointWinContribution, (float) checkpointInfoModel.Objective.ContributionAmount), true);
							break;
						default:
							value = Client.FormatNumberString(Model.PlayerData.Progress);
							break;
					}

					OnProgressTextUpdated.Invoke(value);
				}
				else
				{
					OnProgressTextUpdated.Invoke(Client.FormatNumberString(Model.PlayerData.Progress));
				}
			}
			else
			{
				OnProgressTextUpdated.Invoke(Client.FormatNumberString(Model.PlayerData.Progress));
			}
		}

		public void InvokeCollectibleCountUpdated()
		{
			OnCollectibleCountUpdated.Invoke(Model.PlayerData.CollectibleCount);
		}

		public void InvokeCollectibleCountTextUpdated()
		{
			OnCollectibleCountTextUpdated.Invoke(Model.PlayerData.CollectibleCount.ToString());
		}

		/// <summary>
		/// While a payout is pending, the bar shows the fraction before the finished checkpoint.
		/// With 10 checkpoints, checkpoint 0 gives 9/10 = 0.9 and checkpoint 4 gives 3/10 = 0.3.
		/// Otherwise it is Checkpoint / numCheckpoints, so checkpoint 4 gives 0.4.
		/// </summary>
		public virtual void InvokeTotalBoardProgressRatioUpdated()
		{
			float ratio = 0f;
			if(showPayoutPopup || showGrandPayoutPopup)
			{
				if(Model.PlayerData.Checkpoint == 0)
				{
					ratio = ((float)(numCheckpoints - 1) / (float)numCheckpoints);
				}
				else
				{
					ratio = ((float)(Model.PlayerData.Checkpoint - 1) / (float)numCheckpoints);
				}
			}
			else
			{
				ratio = ((float) Model.PlayerData.Checkpoint / (float) numCheckpoints);
			}

			OnTotalBoardProgressRatioUpdated.Invoke(ratio);
		}

		/// <summary>
		/// Any progress, checkpoint or board above 0 suppresses the tutorial. The flag is also
		/// cleared after sending, so a true value goes out once each time the model sets it.
		/// </summary>
		public virtual void InvokeShowTutorialUpdated()
		{
			if(Model.PlayerData.Progress > 0 ||
			  Model.PlayerData.Checkpoint > 0 ||
			  Model.PlayerData.Board > 0)
			{
				Model.ShowChallengesTutorial = false;
			}

			OnShowTutorialUpdated.Invoke(Model.ShowChallengesTutorial);
			Model.ShowChallengesTutorial = false;
		}

		public void InvokeStoreCollectibleCountUpdated()
		{
			OnStoreCollectibleCountUpdated.Invoke(Model.Boards.PurchaseCollectibles);
		}

		public void InvokeStoreCollectibleCountTextUpdated()
		{
			OnStoreCollectibleCountTextUpdated.Invoke(Model.Boards.PurchaseCollectibles.ToString());
		}

		public void InvokeViewedBoardUpdated()
		{
			OnViewedBoardUpdated.Invoke(currViewedBoard);
		}

		/// <summary>
		/// Sends the objective type enum as an int, or 0 when there is no objective or it is hidden
		/// from the board. With no checkpoint entry nothing is sent, and listeners keep their last
		/// value.
		/// </summary>
		public void InvokeChallengeObjectiveTypeUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;

			HSChallengesCheckpointInfoModel checkpointInfoModel = null;

			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null &&
					checkpointInfoModel.Objective.ShowOnBoard)
				{
					OnChallengeObjectiveTypeUpdated.Invoke((int) Model.GetTypeEnum(checkpointInfoModel.Objective.Type));
				}
				else
				{
					OnChallengeObjectiveTypeUpdated.Invoke((int) 0);
				}
			}
		}

		/// <summary>
		/// Same as the parameterless form, but for the given checkpoint number instead of the
		/// player's current one.
		/// </summary>
		public void InvokeChallengeObjectiveTypeUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null &&
					checkpointInfoModel.Objective.ShowOnBoard)
				{
					OnChallengeObjectiveTypeUpdated.Invoke((int) Model.GetTypeEnum(checkpointInfoModel.Objective.Type));
				}
				else
				{
					OnChallengeObjectiveTypeUpdated.Invoke((int) 0);
				}
			}	
		}

		/// <summary>
		/// Sends the raw Type string only while the player views their own board. On any other
		/// board, or when the objective is hidden or missing, the text is empty.
		/// </summary>
		public void InvokeChallengeObjectiveTypeTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard)
			{
				if(checkpointInfoModel.Objective != null &&
					checkpointInfoModel.Objective.ShowOnBoard)
				{
					OnChallengeObjectiveTypeTextUpdated.Invoke(checkpointInfoModel.Objective.Type);
				}
				else
				{
					OnChallengeObjectiveTypeTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeObjectiveTypeTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Overload for a given checkpoint number with the same own-board and visibility rules.
		/// </summary>
		public void InvokeChallengeObjectiveTypeTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard)
			{
				if(checkpointInfoModel.Objective != null &&
					checkpointInfoModel.Objective.ShowOnBoard)
				{
					OnChallengeObjectiveTypeTextUpdated.Invoke(checkpointInfoModel.Objective.Type);
				}
				else
				{
					OnChallengeObjectiveTypeTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeObjectiveTypeTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Unlike the type and text methods this always sends a value, false when the checkpoint or
		/// its objective is missing.
		/// </summary>
		public void InvokeChallengeObjectiveShowOnBoardUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				checkpointInfoModel.Objective != null)
			{
				OnChallengeObjectiveShowOnBoardUpdated.Invoke(checkpointInfoModel.Objective.ShowOnBoard);
			}
			else
			{
				OnChallengeObjectiveShowOnBoardUpdated.Invoke(false);
			}
		}

		public void InvokeChallengeObjectiveShowOnBoardUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel) &&
				checkpointInfoModel.Objective != null)
			{
				OnChallengeObjectiveShowOnBoardUpdated.Invoke(checkpointInfoModel.Objective.ShowOnBoard);
			}
			else
			{
				OnChallengeObjectiveShowOnBoardUpdated.Invoke(false);
			}
		}

		/// <summary>
		/// The message is sent whether or not ShowOnBoard is set, and whichever board is on screen.
		/// </summary>
		public void InvokeChallengeObjectiveTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveTextUpdated.Invoke(checkpointInfoModel.Objective.Message);
				}
				else
				{
					OnChallengeObjectiveTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeObjectiveTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Off the player's own board the text is empty. On it, a hidden objective's message still
		/// shows when checkpointNumber is the player's current checkpoint. The board comparison
		/// inside repeats the outer one, so only the checkpoint match decides there.
		/// </summary>
		public void InvokeChallengeObjectiveTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;

			if(Model.Boards.Checkpoints.TryGetValue(checkpointNumber.ToString(), out checkpointInfoModel) &&  
					currViewedBoard == currBoard)
			{
				if(checkpointInfoModel.Objective != null &&
					(checkpointInfoModel.Objective.ShowOnBoard || (checkpointNumber == Model.PlayerData.Checkpoint && currViewedBoard == currBoard)))
				{
					OnChallengeObjectiveTextUpdated.Invoke(checkpointInfoModel.Objective.Message);
				}
				else
				{
					OnChallengeObjectiveTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeObjectiveTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// The location is either the text any, kept as written, or a slot ID that is replaced by
		/// the slot's name when slot data exists. An ID without slot data leaves the number text.
		/// Any other non-numeric text makes int.Parse throw a FormatException.
		/// </summary>
		public void InvokeChallengeLocationTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;

			HSChallengesCheckpointInfoModel checkpointInfoModel = null;

			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				checkpointInfoModel.Objective != null &&
				checkpointInfoModel.Objective.ShowOnBoard)
			{
				string locationText = checkpointInfoModel.Location;

				// The comparison ignores case, so Any and ANY take the same branch.
				if(!string.Equals(locationText, "any", StringComparison.OrdinalIgnoreCase))
				{
					int locationID = int.Parse(locationText);

					HSSlotData slotData = Client.GetSlotDataFromID(locationID);
					
					if(slotData != null)
					{
						locationText = slotData.Name;
					}
				}
				
				OnChallengeLocationTextUpdated.Invoke(locationText);
			}
			else
			{
				OnChallengeLocationTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Same rules as the parameterless form, for a given checkpoint number.
		/// </summary>
		public void InvokeChallengeLocationTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;

			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel) &&
				checkpointInfoModel.Objective != null &&
				checkpointInfoModel.Objective.ShowOnBoard)
			{
				string locationText = checkpointInfoModel.Location;

				if(!string.Equals(locationText, "any", StringComparison.OrdinalIgnoreCase))
				{
					int locationID = int.Parse(locationText);

					HSSlotData slotData = Client.GetSlotDataFromID(locationID);
					
					if(slotData != null)
					{
						locationText = slotData.Name;
					}
				}
				OnChallengeLocationTextUpdated.Invoke(locationText);
			}
			else
			{
				OnChallengeLocationTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Both ratio events come from GetChallengeCompleteRatio; the inverse is 1 minus it, so
		/// 0.25 gives 0.75.
		/// </summary>
		public void InvokeChallengeProgressRatioUpdated()
		{
			OnChallengeProgressRatioUpdated.Invoke(GetChallengeCompleteRatio());
		}

		public void InvokeChallengeProgressInverseRatioUpdated()
		{
			OnChallengeProgressInverseRatioUpdated.Invoke(1f - GetChallengeCompleteRatio());
		}

		/// <summary>
		/// Sends the objective's Complete target, or 0 without an objective; for a missing
		/// checkpoint nothing is sent.
		/// </summary>
		public void InvokeChallengeGoalCompletionsUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeGoalCompletionsUpdated.Invoke(checkpointInfoModel.Objective.Complete);
				}
				else
				{
					OnChallengeGoalCompletionsUpdated.Invoke(0);
				}
			}
		}

		public void InvokeChallengeGoalCompletionsUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeGoalCompletionsUpdated.Invoke(checkpointInfoModel.Objective.Complete);
				}
				else
				{
					OnChallengeGoalCompletionsUpdated.Invoke(0);
				}
			}
		}

		/// <summary>
		/// Sends the English day name from DayOfWeek.ToString for the objective's end date, such as
		/// Friday; nothing is sent for a missing checkpoint.
		/// </summary>
		public void InvokeChallengeObjectiveWeekDayUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveWeekDayUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.DayOfWeek.ToString());
				}
				else
				{
					OnChallengeObjectiveWeekDayUpdated.Invoke(string.Empty);
				}
			}
		}

		public void InvokeChallengeObjectiveWeekDayUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveWeekDayUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.DayOfWeek.ToString());
				}
				else
				{
					OnChallengeObjectiveWeekDayUpdated.Invoke(string.Empty);
				}
			}
		}

		/// <summary>
		/// Day of month as unpadded text, 1 to 31.
		/// </summary>
		public void InvokeChallengeObjectiveDayUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveDayUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.Day.ToString());
				}
				else
				{
					OnChallengeObjectiveDayUpdated.Invoke(string.Empty);
				}
			}
		}

		public void InvokeChallengeObjectiveDayUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveDayUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.Day.ToString());
				}
				else
				{
					OnChallengeObjectiveDayUpdated.Invoke(string.Empty);
				}
			}
		}

		/// <summary>
		/// Month number as unpadded text, 1 to 12, not a month name.
		/// </summary>
		public void InvokeChallengeObjectiveMonthUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveMonthUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.Month.ToString());
				}
				else
				{
					OnChallengeObjectiveMonthUpdated.Invoke(string.Empty);
				}
			}
		}

		public void InvokeChallengeObjectiveMonthUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Objective != null)
				{					
					OnChallengeObjectiveMonthUpdated.Invoke(checkpointInfoModel.Objective.EndDateTime.Month.ToString());
				}
				else
				{
					OnChallengeObjectiveMonthUpdated.Invoke(string.Empty);
				}
			}
		}

		/// <summary>
		/// Contribution objectives show ContributionAmount and other types show Complete, both
		/// through Client.FormatNumberString. A missing checkpoint or objective sends an empty
		/// string.
		/// </summary>
		public void InvokeChallengeGoalCompletionsTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				string value = string.Empty;

				if(checkpointInfoModel.Objective != null)
				{
					ChallengObjectiveTypes objectiveType = Model.GetTypeEnum(checkpointInfoModel.Objective.Type);

					switch(objectiveType)
					{
						case ChallengObjectiveTypes.ContributionAmount:
						case ChallengObjectiveTypes.WinContribution:
							value = Client.FormatNumberString(checkpointInfoModel.Objective.ContributionAmount, true);
							break;
						default:
							value = Client.FormatNumberString(checkpointInfoModel.Objective.Complete);
							break;
					}

					OnChallengeGoalCompletionsTextUpdated.Invoke(value);
				}
				else
				{
					OnChallengeGoalCompletionsTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeGoalCompletionsTextUpdated.Invoke(string.Empty);
			}
		}

		public void InvokeChallengeGoalCompletionsTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				string value = string.Empty;

				if(checkpointInfoModel.Objective != null)
				{
					ChallengObjectiveTypes objectiveType = Model.GetTypeEnum(checkpointInfoModel.Objective.Type);

					switch(objectiveType)
					{
						case ChallengObjectiveTypes.ContributionAmount:
						case ChallengObjectiveTypes.WinContribution:
							value = Client.FormatNumberString(checkpointInfoModel.Objective.ContributionAmount, true);
							break;
						default:
							value = Client.FormatNumberString(checkpointInfoModel.Objective.Complete);
							break;
					}

					OnChallengeGoalCompletionsTextUpdated.Invoke(value);
				}
				else
				{
					OnChallengeGoalCompletionsTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeGoalCompletionsTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Completion for one checkpoint slot. Every checkpoint on a board before the player's is
		/// completed, and none on a later board is. On the player's board a checkpoint counts when
		/// it passes the first test below and, if an AwardedCheckpoints list exists, is also in
		/// that list. Without the list, passing the first test is enough.
		/// </summary>
		public void InvokeIsChallengeCompletedUpdated(int checkpointNumber)
		{
			var completed = false;

			if(currViewedBoard < currBoard)
			{
				completed = true;
			}
			else if(currViewedBoard > currBoard)
			{
				completed = false;
			}
			else
			{
				// Passes if the player is past this checkpoint, is on the last key index (Count -
				// 1), or has this checkpoint awarded. For example, Checkpoint 5 with
				// checkpointNumber 3 and awarded {0,1,2} passes here but fails the membership
				// check, so it reads not completed.
				if(Model.PlayerData.Checkpoint > checkpointNumber ||
				  Model.PlayerData.Checkpoint == Model.Boards.Checkpoints.Count - 1 ||
				   (Model.PlayerData.AwardedCheckpoints != null && Model.PlayerData.AwardedCheckpoints.Contains(checkpointNumber)))
				{

					if(Model.PlayerData.AwardedCheckpoints != null)
					{
						if(Model.PlayerData.AwardedCheckpoints.Contains(checkpointNumber))
						{
							completed = true;
						}
						else
						{
							completed = false;
						}
					}
					else
					{
						completed = true;
					}
				}
			}

			OnIsChallengeCompletedUpdated.Invoke(completed);
		}

		/// <summary>
		/// Counts the objective's own SecondsRemaining down from its timeStamp, floored at 0. Only
		/// hours, minutes and seconds are formatted, so 90000 seconds (1 day 1 hour) shows with
		/// Hours 1. Nothing is sent without a checkpoint or objective.
		/// </summary>
		public void InvokeChallengeTimeFormatted()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				checkpointInfoModel.Objective != null)
			{
				TimeSpan difference =  DateTime.Now - checkpointInfoModel.Objective.timeStamp;
					
				float secondsLeft = checkpointInfoModel.Objective.SecondsRemaining - (float) difference.TotalSeconds;

				TimeSpan timespan = TimeSpan.FromSeconds(Mathf.Max(secondsLeft, 0));

				OnChallengeTimeFormattedUpdated.Invoke(string.Format(TimeFormat, timespan.Hours, timespan.Minutes, timespan.Seconds));
			}
		}

		/// <summary>
		/// Sends the reward type as an int enum, or -1 when the reward is missing, hidden or marked
		/// HideAtCheckpoint, or when the viewed board is not the player's.
		/// </summary>
		public void InvokeChallengeRewardTypeUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard)
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardTypeUpdated.Invoke((int) Model.GetRewardTypeEnum(checkpointInfoModel.Reward.Type));
				}
				else
				{
					OnChallengeRewardTypeUpdated.Invoke(-1);
				}
			}
			else
			{
				OnChallengeRewardTypeUpdated.Invoke(-1);
			}
		}

		public void InvokeChallengeRewardTypeUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard)
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardTypeUpdated.Invoke((int) Model.GetRewardTypeEnum(checkpointInfoModel.Reward.Type));
				}
				else
				{
					OnChallengeRewardTypeUpdated.Invoke(-1);
				}
			}
			else
			{
				OnChallengeRewardTypeUpdated.Invoke(-1);
			}
		}

		/// <summary>
		/// Sends 0 when the reward is hidden and nothing when the checkpoint is missing; unlike the
		/// type methods it ignores which board is on screen.
		/// </summary>
		public void InvokeChallengeRewardAmountUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardAmountUpdated.Invoke(checkpointInfoModel.Reward.Amount);
				}
				else
				{
					OnChallengeRewardAmountUpdated.Invoke(0);
				}
			}
		}

		public void InvokeChallengeRewardAmountUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardAmountUpdated.Invoke(checkpointInfoModel.Reward.Amount);
				}
				else
				{
					OnChallengeRewardAmountUpdated.Invoke(0);
				}
			}
		}

		/// <summary>
		/// A hidden or missing reward sends -1 here, and the text form sends the string "-1".
		/// </summary>
		public void InvokeChallengeRewardDailyCollectibleAmountUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;

			HSChallengesCheckpointInfoModel checkpointInfoModel = null;

			if(Model.Boards.Checkpoints.TryGetValue(currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardDailyCollectibleUpdated.Invoke(checkpointInfoModel.Reward.DailyCollectibleAmount);
				}
				else
				{
					OnChallengeRewardDailyCollectibleUpdated.Invoke(-1);
				}
			}
		}

		public void InvokeChallengeRewardDailyCollectibleAmountUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardDailyCollectibleUpdated.Invoke(checkpointInfoModel.Reward.DailyCollectibleAmount);
				}
				else
				{
					OnChallengeRewardDailyCollectibleUpdated.Invoke(-1);
				}
			}
		}

		public void InvokeChallengeRewardDailyCollectibleAmountTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;

			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardDailyCollectibleTextUpdated.Invoke(checkpointInfoModel.Reward.DailyCollectibleAmount.ToString());
				}
				else
				{
					OnChallengeRewardDailyCollectibleTextUpdated.Invoke("-1");
				}
			}
		}

		public void InvokeChallengeRewardDailyCollectibleAmountTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel))
			{
				if(checkpointInfoModel.Reward != null && 
					checkpointInfoModel.Reward.ShowOnBoard &&
					!checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardDailyCollectibleTextUpdated.Invoke(checkpointInfoModel.Reward.DailyCollectibleAmount.ToString());
				}
				else
				{
					OnChallengeRewardDailyCollectibleTextUpdated.Invoke("-1");
				}
			}
		}

		/// <summary>
		/// Builds the reward figure by type. Coins divide Amount by 100 with integer division, and
		/// experience uses Multiplier cast to long. The checkpoint-percent types clamp
		/// CheckpointContribution between the reward's minimum and maximum, divide by 100 and
		/// multiply by Percentage / 100. Stage percent does the same with board contribution and
		/// Percentage / 20. Collectibles use Amount, and unlisted types leave 0.
		/// </summary>
		public void InvokeChallengeRewardAmountTextUpdated()
		{
			int currentChallenge = Model.PlayerData.Checkpoint;
			
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( currentChallenge.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard &&
				checkpointInfoModel.Reward != null)
			{
				long rewardValue = 0;
				switch(Model.GetRewardTypeEnum(checkpointInfoModel.Reward.Type))
				{
					case ChallengRewardTypes.Coins:
						rewardValue = checkpointInfoModel.Reward.Amount / 100;
						break;
					case ChallengRewardTypes.Experience:
						rewardValue = (long) checkpointInfoModel.Reward.Multiplier;
						break;
					case ChallengRewardTypes.CheckpointPercentWagered:
					case ChallengRewardTypes.BoardPercentWageredPlusPurchases:
						// Worked example: a contribution of 12345 with limits 1000 to 50000 stays
						// 12345, becomes 123.45 and then 123. Percentage 250 gives 250 / 100 = 2
						// in integer division, so the text is 246.
						var currMoneyHundreds = (float) (Mathf.Clamp((float) Model.PlayerData.CheckpointContribution, 
																	(float) checkpointInfoModel.Reward.CheckpointMinimum, 
																	(float) checkpointInfoModel.Reward.CheckpointMaximum) / 100f);
						rewardValue = (checkpointInfoModel.Reward.Percentage / 100) * ((long) currMoneyHundreds);
						break;
					case ChallengRewardTypes.StagePercentWagered:
						var currMoneyHundredsStage = (float) (Mathf.Clamp((float) Model.PlayerData.BoardContribution, 
						                                                  (float) checkpointInfoModel.Reward.BoardMinimum, 
						                                                  (float) checkpointInfoModel.Reward.BoardMaximum) / 100f);
						// Here Percentage is divided by 20, so 100 gives 5; with a board
						// contribution of 8000 within range the result is 5 * 80 = 400.
						rewardValue = (checkpointInfoModel.Reward.Percentage / 20) * ((long) currMoneyHundredsStage);
						break;
					case ChallengRewardTypes.Collectible:
						rewardValue = checkpointInfoModel.Reward.Amount;
						break;
					default:
						break;
				}

				// The value is computed even for a hidden reward, which then sends an empty
				// string.
				if(checkpointInfoModel.Reward.ShowOnBoard &&
				   !checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardAmountTextUpdated.Invoke(rewardValue.ToString());
				}
				else
				{
					OnChallengeRewardAmountTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeRewardAmountTextUpdated.Invoke(string.Empty);
			}
		}

		/// <summary>
		/// Same rules as the parameterless form, except that Experience sends Amount here rather
		/// than Multiplier.
		/// </summary>
		public void InvokeChallengeRewardAmountTextUpdated(int checkpointNumber)
		{
			HSChallengesCheckpointInfoModel checkpointInfoModel = null;
			
			if(Model.Boards.Checkpoints.TryGetValue( checkpointNumber.ToString(), out checkpointInfoModel) &&
				currViewedBoard == currBoard &&
				checkpointInfoModel.Reward != null)
			{
				long rewardValue = 0;
				switch(Model.GetRewardTypeEnum(checkpointInfoModel.Reward.Type))
				{
					case ChallengRewardTypes.Coins:
						rewardValue = checkpointInfoModel.Reward.Amount / 100;
						break;
					case ChallengRewardTypes.Experience:
						rewardValue = checkpointInfoModel.Reward.Amount;
						break;
					case ChallengRewardTypes.CheckpointPercentWagered:
					case ChallengRewardTypes.BoardPercentWageredPlusPurchases:
						var currMoneyHundreds = (float) (Mathf.Clamp((float) Model.PlayerData.CheckpointContribution, 
						                                             (float) checkpointInfoModel.Reward.CheckpointMinimum, 
						                                             (float) checkpointInfoModel.Reward.CheckpointMaximum) / 100f);
						rewardValue = (checkpointInfoModel.Reward.Percentage / 100) * ((long) currMoneyHundreds);
						break;
					case ChallengRewardTypes.StagePercentWagered:
						var currMoneyHundredsStage = (float) (Mathf.Clamp((float) Model.PlayerData.BoardContribution, 
						                                                  (float) checkpointInfoModel.Reward.BoardMinimum, 
						                                                  (float) checkpointInfoModel.Reward.BoardMaximum) / 100f);
						rewardValue = (checkpointInfoModel.Reward.Percentage / 20) * ((long) currMoneyHundredsStage);
						break;
					case ChallengRewardTypes.Collectible:
						rewardValue = checkpointInfoModel.Reward.Amount;
						break;
					default:
						break;
				}

				if(checkpointInfoModel.Reward.ShowOnBoard &&
				   !checkpointInfoModel.Reward.HideAtCheckpoint)
				{
					OnChallengeRewardAmountTextUpdated.Invoke(rewardValue.ToString());
				}
				else
				{
					OnChallengeRewardAmountTextUpdated.Invoke(string.Empty);
				}
			}
			else
			{
				OnChallengeRewardAmountTextUpdated.Invoke(string.Empty);
			}
		}


		/// <summary>
		/// These reward events read Model.Reward and send nothing when it is null. After
		/// ClearRewardData it is an empty model rather than null.
		/// </summary>
		public void InvokeRewardCoinsUpdated()
		{
			if(Model.Reward != null)
			{
				OnRewardCoinsUpdated.Invoke(Model.Reward.Values.CreditsAwarded);
			}
		}

		public void InvokeRewardCollectiblesUpdated()
		{
			if(Model.Reward != null)
			{
				OnRewardCollectiblesUpdated.Invoke(Model.Reward.Values.CollectiblesAwarded);
			}
		}

		public void InvokeRewardCollectiblesTextUpdated()
		{
			if(Model.Reward != null)
			{
				OnRewardCollectiblesTextUpdated.Invoke(Model.Reward.Values.CollectiblesAwarded.ToString());
			}
		}

		/// <summary>
		/// Runs only for an exact, case-sensitive experience type string. The remaining time is not
		/// floored at 0, so after the end the TimeSpan is negative, Days is not above 0, and the
		/// negative hour, minute and second parts are formatted.
		/// </summary>
		public void InvokeRewardExperienceTimerUpdated()
		{
			if(Model.Reward != null &&
				Model.Reward.Type == "experience")
			{
				TimeSpan difference =  DateTime.Now - Model.Reward.Values.timeStamp;
				
				float secondsLeft = Model.Reward.Values.SecondsRemaining - (float) difference.TotalSeconds;

				TimeSpan timespan = TimeSpan.FromSeconds(secondsLeft);

				string formattedTime;
				if(timespan.Days > 0)
				{
					formattedTime = string.Format("{0} Days", timespan.Days);
				}
				else
				{
					formattedTime = string.Format(TimeFormat, timespan.Hours, timespan.Minutes, timespan.Seconds);
				}

				OnExperienceTimeFormattedUpdated.Invoke(formattedTime);
			}
		}

		/// <summary>
		/// Unlike the other reward events, this one sends an empty string when there is no reward.
		/// </summary>
		public void InvokeRewardMessageUpdated()
		{
			if(Model.Reward != null)
			{
				OnChallengeRewardMessageUpdated.Invoke(Model.Reward.Message);
			}
			else
			{
				OnChallengeRewardMessageUpdated.Invoke(string.Empty);
			}
		}

		public void InvokeRewardTypeUpdated()
		{
			if(Model.Reward != null)
			{
				ChallengRewardTypes rewardType = Model.GetRewardTypeEnum(Model.Reward.Type);

				OnRewardTypeUpdated.Invoke((int) rewardType);
			}
		}

		/// <summary>
		/// These read the combined model-or-local flags from the properties, so either source being
		/// set counts as showing.
		/// </summary>
		public void InvokeShowPayoutPopupUpdated()
		{
			OnShowPayoutPopupUpdated.Invoke(showPayoutPopup);
		}

		public void InvokeShowPayoutPopupInverseUpdated()
		{
			OnShowPayoutPopupInverseUpdated.Invoke(!showPayoutPopup);
		}

		public void InvokeShowGrandPayoutPopupUpdated()
		{
			OnShowGrandPayoutPopupUpdated.Invoke(showGrandPayoutPopup);
		}

		public void InvokeShowGrandPayoutPopupInverseUpdated()
		{
			OnShowGrandPayoutPopupInverseUpdated.Invoke(!showGrandPayoutPopup);
		}

		public void InvokeTotalCompletionsUpdated()
		{
			OnTotalCompletionsUpdated.Invoke(Model.PlayerData.Completions);
		}

		/// <summary>
		/// Fires when the checkpoint has risen above the cached one or the reward is flagged
		/// updated; the flag is cleared so one reward fires once. The flag matters when the
		/// checkpoint wraps to 0 on a new board, because 0 is not above the cached value.
		/// </summary>
		public void InvokeIfChallengeCompleted()
		{
			if(currChallenge < Model.PlayerData.Checkpoint ||
				(Model.Reward != null && Model.Reward.updated))
			{
				if(Model.Reward != null)
				{
					Model.Reward.updated = false;
				}
				OnChallengeCompleted.Invoke();
				currChallenge = Model.PlayerData.Checkpoint;
			}
		}

		/// <summary>
		/// Fires on a board increase, and also on every call while a
		/// BoardPercentWageredPlusPurchases reward is present, since nothing here clears that
		/// reward.
		/// </summary>
		public void InvokeIfBoardCompleted()
		{
			if(currBoard < Model.PlayerData.Board ||
				(Model.Reward != null && 
					Model.Reward.Type != null && 
					Model.GetRewardTypeEnum(Model.Reward.Type) == ChallengRewardTypes.BoardPercentWageredPlusPurchases))
			{
				// The cached board goes out before the cache refreshes, so moving from board 1 to
				// 2 sends 1.
				OnBoardUpdated.Invoke(currBoard);
				currBoard = Model.PlayerData.Board;
				currRatio = GetChallengeCompleteRatio();
			}
		}

		/// <summary>
		/// Replaces the reward with an empty model instead of null, so later null checks on
		/// Model.Reward pass.
		/// </summary>
		public void ClearRewardData()
		{
			Model.Reward = new HSChallengesRewardModel();
		}

		/// <summary>
		/// Sends the previous completion count rather than the new one: 3 when completions went
		/// from 3 to 4, after which 4 is cached.
		/// </summary>
		public void InvokeIfCompletionsIncreased()
		{
			if(currCompletions < Model.PlayerData.Completions)
			{
				OnTotalCompletionsUpdated.Invoke(currCompletions);
				currCompletions = Model.PlayerData.Completions;
			}
		}

		/// <summary>
		/// Needs both model flags set. It clears m_displayLobbyPopup and ShowReminderDialog after
		/// invoking, so the popup fires once until the model sets them again.
		/// </summary>
		public void InvokeIfDisplayPopupInLobby()
		{
			if(Model.DisplayLobbyPopup &&
				Model.ShowReminderDialog)
			{
				OnDisplayLobbyPopup.Invoke();
				Model.m_displayLobbyPopup = false;
				Model.ShowReminderDialog = false;
			}
		}

		/// <summary>
		/// The label depends on a logged-in Facebook session that also holds the friends
		/// permission. The share handlers below make the same check, so the label matches whether
		/// pressing the button shares.
		/// </summary>
		public void OnStartConfigure()
		{
			if(shareButtonText != null)
			{
				if(Client.FacebookService.IsLoggedIn 
					&& Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
				{
					shareButtonText.text = "Collect & Share";
				}
				else
				{
					shareButtonText.text = "Collect";
				}
			}
		}

		public void HandlePayoutContinueShareClicked()
		{
			if(Client.FacebookService.IsLoggedIn 
				&& Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				SharePayout();
			}
		}

		public void HandleCheckpointContinueShareClicked()
		{
			if(Client.FacebookService.IsLoggedIn 
				&& Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				ShareCheckpoint();
			}
		}

		/// <summary>
		/// Posts a timeline feed with the first name, challenge name, short name and board tokens
		/// filled in. At checkpoint 0 the board steps back one and wraps to TotalBoards - 1, so
		/// board 0 with 5 boards shares 4. This value is 0-based, unlike the analytics board
		/// numbers. Both share methods use the ChallengesCheckpoint caption, description and
		/// picture.
		/// </summary>
		public virtual void SharePayout()
		{
			var player = Client.Player as HSPlayerModel;
			if (player != null)
			{
				HSFacebookShareDataList dataList = new HSFacebookShareDataList();
											
				dataList.shareData.Add(new HSFacebookShareData("~FIRST_NAME~",Client.HSPlayer.FirstName));
				dataList.shareData.Add(new HSFacebookShareData("~CHALLENGE_NAME~", Model.DisplayName));
				dataList.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Model.Name));

				int boardShare = Model.PlayerData.Board;

				if(Model.PlayerData.Checkpoint == 0)
				{
					boardShare--;
					if(boardShare < 0)
						boardShare = Model.TotalBoards - 1;
				}

				dataList.shareData.Add(new HSFacebookShareData("~BOARD~", boardShare.ToString()));

				Client.FacebookService.PostFeed(dataList.shareData, Client.ShareData.ChallengesCheckpoint.Caption, Client.ShareData.ChallengesCheckpoint.Description, Client.ShareData.ChallengesCheckpoint.PictureURL, "challenge", "timeline_post");
			}
		}

		/// <summary>
		/// Builds the same payload as SharePayout, including the step back at checkpoint 0.
		/// </summary>
		public virtual void ShareCheckpoint()
		{
			var player = Client.Player as HSPlayerModel;
			if (player != null)
			{											
				HSFacebookShareDataList dataList = new HSFacebookShareDataList();
											
				dataList.shareData.Add(new HSFacebookShareData("~FIRST_NAME~",Client.HSPlayer.FirstName));
				dataList.shareData.Add(new HSFacebookShareData("~CHALLENGE_NAME~", Model.DisplayName));
				dataList.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Model.Name));
				int boardShare = Model.PlayerData.Board;

				if(Model.PlayerData.Checkpoint == 0)
				{
					boardShare--;
					if(boardShare < 0)
						boardShare = Model.TotalBoards - 1;
				}

				dataList.shareData.Add(new HSFacebookShareData("~BOARD~", boardShare.ToString()));

				Client.FacebookService.PostFeed(dataList.shareData, Client.ShareData.ChallengesCheckpoint.Caption, Client.ShareData.ChallengesCheckpoint.Description, Client.ShareData.ChallengesCheckpoint.PictureURL, "challenge", "timeline_post");
			}
		}
	}
}
