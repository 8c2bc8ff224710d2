/*
 * Drives a track minigame feature bubble from the client's minigame entry keyed by minigameName,
 * raising UnityEvents that the editor wires to the visuals. Start takes a snapshot copy of the
 * entry, and on each model update HandleMinigamesUpdated raises OnMinigameUpdated while the
 * snapshot still holds the old values. The InvokeIf methods compare that snapshot with the live
 * entry, and the Current and MostCurrent pairs send old and new values respectively. Payout
 * popups, analytics events and Facebook shares read rewards from RewardData by checkpoint, and the
 * last reward plus GrandPrizeBalance forms the grand prize.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSTrackMinigameFeatureBubbleController : HSFeatureBubbleController
	{
		[SerializeField]
		protected string minigameName;

		[SerializeField]
		private Text shareButtonText;

		[SerializeField]
		protected List<Text> rewardStrings;

		[SerializeField]
		private List<List<string>> payoutStrings;

		/// <summary>
		/// Share token sets: the base class picks one by the checkpoint just reached, and its last
		/// entry for the grand prize.
		/// </summary>
		[SerializeField]
		protected List<HSFacebookShareDataList> ShareReplacements;

		[SerializeField]
		[Header("Minigame Update Events")]
		public UnityEvent OnMinigameUpdated;

		[SerializeField]
		[Header("(These are not called through code and need to be called via editor)")]
		public LongEvent OnGrandPrizeBalanceUpdated;

		[SerializeField]
		public StringEvent OnGrandPrizeBalanceTextUpdated;

		[SerializeField]
		public IntEvent OnCurrentCheckpointUpdated;

		[SerializeField]
		public IntEvent OnCurrentCheckpointPctUpdated;

		[SerializeField]
		public FloatEvent OnCurrentCheckpointPctRatioUpdated;

		[SerializeField]
		public FloatEvent OnCurrentCheckpointPctInverseRatioUpdated;

		[SerializeField]
		public IntEvent OnMinigamesCompletedUpdated;

		[SerializeField]
		public LongEvent OnCurrentCheckpointPrizeBalance;

		[SerializeField]
		public LongEvent OnMostCurrentCheckpointPrizeBalance;

		[SerializeField]
		public UnityEvent OnBeginnerStart;

		/// <summary>
		/// Reads and writes through the client's minigame collection keyed by minigameName, so
		/// every call reflects the latest entry and assignment replaces it for all readers.
		/// </summary>
		public HSTrackMinigameInstanceModel Minigame
		{
			get
			{
				return this.Client.TrackMinigamesModel.Minigames[minigameName];
			}

			set
			{
				this.Client.TrackMinigamesModel.Minigames[minigameName] = value;
			}
		}

		/// <summary>
		/// Counts down from the entry's SecondsRemaining by the local time elapsed since its
		/// timeStamp; for example, 3600 seconds stamped 600 seconds ago gives 3000.
		/// </summary>
		public override float TimeInSecondsRemaining
		{
			get
			{
				var currentTime = DateTime.Now - Minigame.timeStamp;
				
				return Minigame.SecondsRemaining - (float)currentTime.TotalSeconds;
			}
		}

		public override string TimeFormattedRemainingText
		{
			get
			{

				TimeSpan time = this.TimeRemaining;
				
				// More than one day shows only whole days ("2 Days"), exactly one shows "1 Day",
				// and anything shorter is formatted as hours, minutes and seconds through
				// TimeFormat.
				if(time.Days > 1)
				{
					return string.Format("{0} Days", time.Days);
				}
				else if(time.Days == 1)
				{
					return string.Format("{0} Day", time.Days);
				}else{
					return string.Format(TimeFormat, time.Hours, time.Minutes, time.Seconds);
				}
			}
		}

		/// <summary>
		/// Copy of the entry taken in Start and renewed after an updated entry is merged; it holds
		/// the pre-update values that the InvokeIf and Current methods compare or report.
		/// </summary>
		protected HSTrackMinigameInstanceModel currMinigameModel = null;


		/// <summary>
		/// Read by Start to open the payout popup; the grand flag also changes which text
		/// InvokeGrandPrizeBalanceTextUpdated sends.
		/// </summary>
		[HideInInspector]
		public bool showPayoutPopup = false;

		[HideInInspector]
		public bool showGrandPayoutPopup = false;

		[SerializeField]
		private HSPopupRequestController payoutPopup;

		[SerializeField]
		private HSPopupRequestController grandPayoutPopup;

		[SerializeField]
		protected string payoutFormat = "{0:#,###0}";

		protected override void Start()
		{
			// The snapshot is built and the listener attached before base.Start, so an update
			// raised during start-up already has a snapshot to compare against.
			currMinigameModel = new HSTrackMinigameInstanceModel(Minigame);
			this.Client.TrackMinigamesModel.OnUpdated.AddListener(HandleMinigamesUpdated);
			this.Add<HSReloadGameEvent>(ReloadLobby, uint.MaxValue);

			base.Start();

			// No minigames completed and no progress at all counts as a first-time start.
			if (Minigame.MiniGamesCompleted == 0 && Minigame.CurrentCheckpoint == 0 && Minigame.CurrentCheckpointPct <= 0)
			{
				OnBeginnerStart.Invoke();
			}

			HSAnalyticsEvent evnt = new HSAnalyticsEvent ("FeatureImpression");
			evnt.SetProperty("name", minigameName + "_mini_game");
			Broadcast(evnt);

			if (showPayoutPopup && payoutPopup != null)
			{
				payoutPopup.HandleOnClick();
				evnt = new HSAnalyticsEvent ("MiniGameCollect");
				evnt.SetProperty("name", minigameName + "_mini_game");
				// The reward reported is the one for the checkpoint just reached, at
				// CurrentCheckpoint - 1; for checkpoint 3, this is RewardData[2].
				evnt.SetProperty("value", Minigame.RewardData[Minigame.CurrentCheckpoint - 1] / 100);
				Broadcast(evnt);
			}

			if (showGrandPayoutPopup && grandPayoutPopup != null)
			{
				grandPayoutPopup.HandleOnClick();
				evnt = new HSAnalyticsEvent ("MiniGameCollect");
				evnt.SetProperty("name", minigameName + "_mini_game");
				// A checkpoint of 0 after a grand prize means the track wrapped, so the last
				// reward is used; with 10 rewards, this gives index 9.
				int rewardIndex = Minigame.CurrentCheckpoint - 1;
				if (rewardIndex < 0)
				{
					rewardIndex = Minigame.RewardData.Count - 1;
				}
				evnt.SetProperty("value", (Minigame.RewardData[rewardIndex] + Minigame.GrandPrizeBalance) / 100);
				Broadcast(evnt);
			}
		}

		/// <summary>
		/// Removes both handlers added in Start; otherwise the model's OnUpdated would keep calling
		/// HandleMinigamesUpdated on this destroyed bubble.
		/// </summary>
		protected override void OnDestroy()
		{
			this.Client.TrackMinigamesModel.OnUpdated.RemoveListener(HandleMinigamesUpdated);
			this.Remove<HSReloadGameEvent>(ReloadLobby);

			base.OnDestroy();
		}

		/// <summary>
		/// Sends MiniGameStart only while the track shows checkpoint 0 with no progress.
		/// </summary>
		public void MiniGameAnalyticsStarted()
		{
			if (Minigame.CurrentCheckpoint == 0 && Minigame.CurrentCheckpointPct <= 0)
			{
				HSAnalyticsEvent evnt = new HSAnalyticsEvent ("MiniGameStart");
				evnt.SetProperty("name", minigameName + "_mini_game");
				evnt.SetProperty("mini_games_completed", Minigame.MiniGamesCompleted);
				Broadcast(evnt);
			}
		}

		protected void ReloadLobby(HSReloadGameEvent evnt)
		{
			DestoryGameObject();
		}

		/// <summary>
		/// Runs on every model update and decides which side keeps which data before and after the
		/// listeners compare old and new values.
		/// </summary>
		protected void HandleMinigamesUpdated()
		{
			if (currMinigameModel != Minigame)
			{
				// When the entry is not flagged as updated, the snapshot keeps its progress but
				// takes the new grand prize balance and time, and replaces the live entry.
				if (!Minigame.Updated)
				{
					currMinigameModel.GrandPrizeBalance = Minigame.GrandPrizeBalance;
					currMinigameModel.SecondsRemaining = Minigame.SecondsRemaining;
					Minigame = currMinigameModel;
				}

				// Listeners run here, while the snapshot still holds the old progress, so the
				// InvokeIf methods can spot what changed.
				InvokeMinigameUpdated();

				// For an updated entry, the reward table, version and short name are copied from
				// the snapshot into the live entry, and a fresh snapshot is taken for the next
				// comparison.
				if (Minigame.Updated)
				{
					Minigame.RewardData = currMinigameModel.RewardData;
					Minigame.Version = currMinigameModel.Version;
					Minigame.ShortName = currMinigameModel.ShortName;
					currMinigameModel = new HSTrackMinigameInstanceModel(Minigame);
				}
			}
		}

		/// <summary>
		/// Fills label i with RewardData[i] divided by 100 in payoutFormat; rewards with no label
		/// or a null label are skipped, so the two lists may differ in length.
		/// </summary>
		public virtual void SetRewardData()
		{
			if (Minigame.RewardData == null)
			{
				return;
			}

			int rewardsCount = Minigame.RewardData.Count;
			int rewardStringsCount = rewardStrings.Count;

			for (int i = 0; i < rewardsCount; i++)
			{
				if (rewardStringsCount > i && rewardStrings[i] != null)
				{
					rewardStrings[i].text = string.Format(payoutFormat, Minigame.RewardData[i] / 100);
				}
			}
		}

		public void ClearGrandPrizeBalance()
		{
			Minigame.GrandPrizeBalance = 0;
		}

		public void InvokeMinigameUpdated()
		{
			OnMinigameUpdated.Invoke();
		}

		public virtual void InvokeGrandPrizeBalanceUpdated()
		{
			OnGrandPrizeBalanceUpdated.Invoke(Minigame.RewardData[Minigame.RewardData.Count - 1] + Minigame.GrandPrizeBalance);
		}

		public virtual void InvokeGrandPrizeBalanceTextUpdated()
		{
			// While the grand payout popup is flagged, the text shows only the last reward,
			// without the accumulated GrandPrizeBalance.
			if (showGrandPayoutPopup)
			{
				OnGrandPrizeBalanceTextUpdated.Invoke(string.Format(payoutFormat, Minigame.RewardData[Minigame.RewardData.Count - 1] / 100));
			}
			else
			{
				OnGrandPrizeBalanceTextUpdated.Invoke(string.Format(payoutFormat, (Minigame.RewardData[Minigame.RewardData.Count - 1] + Minigame.GrandPrizeBalance) / 100));
			}
		}

		/// <summary>
		/// Current variants send the snapshot's values, which are still the old ones during an
		/// update; MostCurrent variants send the live values.
		/// </summary>
		public void InvokeCurrentCheckpointUpdated()
		{
			OnCurrentCheckpointUpdated.Invoke(currMinigameModel.CurrentCheckpoint);
		}

		public void InvokeMostCurrentCheckpointUpdated()
		{
			OnCurrentCheckpointUpdated.Invoke(Minigame.CurrentCheckpoint);
		}

		public void InvokeCurrentCheckpointPctUpdated()
		{
			OnCurrentCheckpointPctUpdated.Invoke(currMinigameModel.CurrentCheckpointPct);
		}

		public void InvokeMostCurrentCheckpointPctUpdated()
		{
			OnCurrentCheckpointPctUpdated.Invoke(Minigame.CurrentCheckpointPct);
		}

		/// <summary>
		/// Turns the percent into a 0-1 fill, so 40 becomes 0.4; the inverse events below send 1
		/// minus this, here 0.6.
		/// </summary>
		public void InvokeCurrentCheckpointPctRatioUpdated()
		{
			OnCurrentCheckpointPctRatioUpdated.Invoke(currMinigameModel.CurrentCheckpointPct / 100f);
			Debug.Log("MINIGAME PROGRESS: " + currMinigameModel.CurrentCheckpointPct / 100f);
		}
		
		public void InvokeMostCurrentCheckpointPctRatioUpdated()
		{
			OnCurrentCheckpointPctRatioUpdated.Invoke(Minigame.CurrentCheckpointPct / 100f);
		}

		public void InvokeCurrentCheckpointPctInverseRatioUpdated()
		{
			OnCurrentCheckpointPctInverseRatioUpdated.Invoke(1f - currMinigameModel.CurrentCheckpointPct / 100f);
		}
		
		public void InvokeMostCurrentCheckpointPctInverseRatioUpdated()
		{
			OnCurrentCheckpointPctInverseRatioUpdated.Invoke(1f - Minigame.CurrentCheckpointPct / 100f);
		}

		/// <summary>
		/// The reward of the last checkpoint reached, at CurrentCheckpoint - 1, falling back to
		/// index 0 before any checkpoint is reached.
		/// </summary>
		public void InvokeCurrentCheckpointPrizeBalance()
		{
			OnCurrentCheckpointPrizeBalance.Invoke (Minigame.RewardData[Minigame.CurrentCheckpoint > 0 ? Minigame.CurrentCheckpoint - 1 : 0]);
		}

		public void InvokeMostCurrentCheckpointPrizeBalance()
		{
			// The reward of the next checkpoint, which sits at index CurrentCheckpoint.
			OnMostCurrentCheckpointPrizeBalance.Invoke (Minigame.RewardData[Minigame.CurrentCheckpoint]);
		}

		public void InvokeMinigamesCompletedUpdated()
		{
			OnMinigamesCompletedUpdated.Invoke(Minigame.MiniGamesCompleted);
		}

		public void InvokeIfCheckpointUpdated()
		{
			if (currMinigameModel.CurrentCheckpoint != Minigame.CurrentCheckpoint)
			{
				InvokeCurrentCheckpointUpdated();
			}
		}

		/// <summary>
		/// Only forward movement counts here, and it also sends a MiniGameSectionCompleted
		/// analytics event.
		/// </summary>
		public void InvokeIfCheckpointIncreased()
		{
			if (currMinigameModel.CurrentCheckpoint < Minigame.CurrentCheckpoint)
			{
				InvokeCurrentCheckpointUpdated();

				HSAnalyticsEvent evnt = new HSAnalyticsEvent ("MiniGameSectionCompleted");
				evnt.SetProperty("name", minigameName + "_mini_game");
				evnt.SetProperty("mini_games_completed", Minigame.MiniGamesCompleted);
				Broadcast(evnt);
			}
		}

		public void InvokeIfCheckpointPctUpdated()
		{
			if (currMinigameModel.CurrentCheckpointPct != Minigame.CurrentCheckpointPct)
			{
				InvokeCurrentCheckpointPctUpdated();
				InvokeCurrentCheckpointPctRatioUpdated();
				InvokeCurrentCheckpointPctInverseRatioUpdated();
			}
		}

		public void InvokeIfMinigamesUpdated()
		{
			if (currMinigameModel.MiniGamesCompleted != Minigame.MiniGamesCompleted)
			{
				InvokeMinigamesCompletedUpdated();

				HSAnalyticsEvent evnt = new HSAnalyticsEvent ("MiniGameCompleted");
				evnt.SetProperty("name", minigameName + "_mini_game");
				evnt.SetProperty("mini_games_completed", Minigame.MiniGamesCompleted);
				Broadcast(evnt);
			}
		}

		public void InvokeIfGrandPrizeUpdated()
		{
			if (currMinigameModel.GrandPrizeBalance != Minigame.GrandPrizeBalance)
			{
				InvokeGrandPrizeBalanceUpdated();
				InvokeGrandPrizeBalanceTextUpdated();
			}
		}

		/// <summary>
		/// The label offers sharing only when Facebook is logged in with the friends permission,
		/// the same check the share handlers below apply.
		/// </summary>
		public void OnStartConfigure ()
		{
			if (shareButtonText != null)
			{
				if (this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission(this.Client.FacebookService.UserFriendsPermissionName))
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
			if (this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission(this.Client.FacebookService.UserFriendsPermissionName))
			{
				ShareMinigamePayout();
			}
		}

		public void HandleGrandPayoutContinueShareClicked()
		{
			if (this.Client.FacebookService.IsLoggedIn && this.Client.FacebookService.HasPermission(this.Client.FacebookService.UserFriendsPermissionName))
			{
				ShareMinigameGrandPayout();
			}
		}

		public virtual void ShareMinigamePayout()
		{
			HSPlayerModel playerModel = this.Client.Player as HSPlayerModel;
			
			if (playerModel != null)
			{
				string payoutAmount = string.Format("{0:#,###0}", Minigame.RewardData[Minigame.CurrentCheckpoint - 1] / 100);
				// The checkpoint just reached selects both the reward and its share token set, so
				// ShareReplacements needs an entry for each checkpoint.
				HSFacebookShareDataList replacementStrings = new HSFacebookShareDataList(ShareReplacements[Minigame.CurrentCheckpoint - 1]);
				replacementStrings.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~DESCRIPTION1~", replacementStrings.ToString()));
				replacementStrings.shareData.Add(new HSFacebookShareData("~WIN_AMT~", payoutAmount));
				replacementStrings.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Minigame.ShortName));
				
				string description = this.Client.ShareData.MiniGame.Checkpoint.Description;

				this.Client.FacebookService.PostFeed(
					replacementStrings.shareData,
					this.Client.ShareData.MiniGame.Checkpoint.Caption,
					description,
					this.Client.ShareData.MiniGame.Checkpoint.PictureURL,
					"mini_game_checkpoint",
					minigameName + "_mini_game");
			}
		}

		/// <summary>
		/// Shares the last reward plus the accumulated grand prize balance, using the last share
		/// token set.
		/// </summary>
		public virtual void ShareMinigameGrandPayout()
		{
			HSPlayerModel playerModel = this.Client.Player as HSPlayerModel;
			
			if (playerModel != null)
			{
				string payoutAmount = string.Format("{0:#,###0}", (Minigame.RewardData[Minigame.RewardData.Count - 1] + Minigame.GrandPrizeBalance) / 100);
				HSFacebookShareDataList replacementStrings = new HSFacebookShareDataList(ShareReplacements[ShareReplacements.Count - 1]);
				replacementStrings.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~DESCRIPTION1~", replacementStrings.ToString()));
				replacementStrings.shareData.Add(new HSFacebookShareData("~WIN_AMT~", payoutAmount));
				replacementStrings.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Minigame.ShortName));
				
				string description = this.Client.ShareData.MiniGame.GrandPrize.Description;

				this.Client.FacebookService.PostFeed(
					replacementStrings.shareData,
					this.Client.ShareData.MiniGame.GrandPrize.Caption,
					description,
					this.Client.ShareData.MiniGame.GrandPrize.PictureURL,
					"mini_game_grand_prize",
					minigameName + "_mini_game");
			}
		}
	}
}
