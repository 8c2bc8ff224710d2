/*
 * Adapts the generic challenges minigame controller to the date challenges feature by pointing
 * Model at the client's date challenges model. The overrides turn the model's board, checkpoint,
 * reward and collectible data into analytics events, feed the tutorial flag to
 * OnShowTutorialUpdated, and post Facebook feed stories. Each method reads Model afresh, so it
 * reflects whatever the client holds at the time of the call.
 */
using System;

namespace RENNOTIA.Client.HS
{
	public class HSDateChallengesMinigameController : HSChallengesMinigameController
	{
		/// <summary>
		/// Every other member reads through this property, so all of them follow the client's
		/// current date challenges model instead of keeping their own copy.
		/// </summary>
		public override HSChallengesMinigameModel Model {
			get {
				return this.Client.DateChallengesMinigameModel;
			}
		}

		public HSDateChallengesMinigameController ()
		{
		}

		public override void ChallengesImpressionAnalyticsCall()
		{
			HSAnalyticsEvent evnt = new HSAnalyticsEvent ("ChallengesImpression");

			// Board and Checkpoint are zero-based in the model, so the labels add one; board 0 and
			// checkpoint 2 are sent as "board_1" and "objective_3".
			evnt.SetProperty("board", "board_" + (Model.PlayerData.Board + 1));
			evnt.SetProperty("objective", "objective_" + (Model.PlayerData.Checkpoint + 1));

			Broadcast(evnt);
		}

		public override void ChallengeCompletedAnalyticsCall()
		{
			// Any exception while building or sending this event is passed to the
			// handled-exception logger instead of propagating, so a missing reward or player
			// record cannot break the completion flow.
			try
			{
				HSAnalyticsEvent evnt = new HSAnalyticsEvent ("ChallengesCompleted");

				evnt.SetProperty("board", "board_" + (Model.PlayerData.Board + 1));
				evnt.SetProperty("objective", "objective_" + (Model.PlayerData.Checkpoint + 1));

				// The board-percent reward type is reported as "coins"; any other reward keeps its
				// raw type string.
				if (Model.GetRewardTypeEnum(Model.Reward.Type) == ChallengRewardTypes.BoardPercentWageredPlusPurchases)
				{
					evnt.SetProperty("challenge_reward_type", "coins");
				}
				else
				{
					evnt.SetProperty("challenge_reward_type", Model.Reward.Type);
				}
				// CreditsAwarded is divided by 100 before it is reported, so 250000 credits become
				// 2500; if the value is an integer type, the remainder is dropped.
				evnt.SetProperty("coins_collected", Model.Reward.Values.CreditsAwarded / 100);

				Broadcast (evnt);
			}
			catch (Exception exception)
			{
				this.Client.CrittercismService.LogHandledException(exception);
			}
		}

		public override void ChallengeCollectedAnalyticsCall()
		{
			HSAnalyticsEvent evnt = new HSAnalyticsEvent ("ChallengesCollected");
			if (Model.GetRewardTypeEnum(Model.Reward.Type) == ChallengRewardTypes.BoardPercentWageredPlusPurchases)
			{
				evnt.SetProperty("challenge_reward_type", "coins");
			}
			else
			{
				evnt.SetProperty("challenge_reward_type", Model.Reward.Type);
			}
			evnt.SetProperty("collectibles_redeemed", Model.PlayerData.CollectibleCount);
			evnt.SetProperty("coins_collected", Model.Reward.Values.CreditsAwarded / 100);

			Broadcast (evnt);
		}

		public override void InvokeShowTutorialUpdated()
		{
			// Once the player is on the last checkpoint or beyond, the tutorial flag is forced
			// off; with 5 checkpoints, this happens from checkpoint 4 on.
			if (Model.PlayerData.Checkpoint >= Model.Boards.Checkpoints.Count - 1)
			{
				Model.ShowChallengesTutorial = false;
			}

			// Listeners receive the flag as it stands, and the flag is then cleared, so a later
			// call reports false unless something sets the flag again.
			OnShowTutorialUpdated.Invoke(Model.ShowChallengesTutorial);
			Model.ShowChallengesTutorial = false;
		}

		public override void SharePayout()
		{
			HSPlayerModel playerModel = this.Client.Player as HSPlayerModel;
			
			// Nothing is posted unless the client's player is an HSPlayerModel, although the first
			// name itself is read from Client.HSPlayer.
			if (playerModel != null)
			{
				HSFacebookShareDataList replacementStrings = new HSFacebookShareDataList();
				replacementStrings.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~CHALLENGE_NAME~", Model.DisplayName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Model.Name));
				var board = Model.PlayerData.Board;
				// The ~BOARD~ token gets the zero-based board number, unlike the one-based labels
				// used in the analytics events.
				replacementStrings.shareData.Add(new HSFacebookShareData("~BOARD~", board.ToString()));
				
				this.Client.FacebookService.PostFeed(
					replacementStrings.shareData,
					this.Client.ShareData.DateChallengesRedeemed.Caption,
					this.Client.ShareData.DateChallengesRedeemed.Description,
					this.Client.ShareData.DateChallengesRedeemed.PictureURL,
					"challenge",
					"timeline_post");
			}
		}

		/// <summary>
		/// Builds the same tokens as SharePayout but uses the checkpoint share texts and picture
		/// instead of the redeemed ones.
		/// </summary>
		public override void ShareCheckpoint()
		{
			HSPlayerModel playerModel = this.Client.Player as HSPlayerModel;
			
			if (playerModel != null)
			{
				HSFacebookShareDataList replacementStrings = new HSFacebookShareDataList();
				replacementStrings.shareData.Add(new HSFacebookShareData("~FIRST_NAME~", this.Client.HSPlayer.FirstName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~CHALLENGE_NAME~", Model.DisplayName));
				replacementStrings.shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Model.Name));
				var board = Model.PlayerData.Board;
				replacementStrings.shareData.Add(new HSFacebookShareData("~BOARD~", board.ToString()));
				
				this.Client.FacebookService.PostFeed(
					replacementStrings.shareData,
					this.Client.ShareData.DateChallengesCheckpoint.Caption,
					this.Client.ShareData.DateChallengesCheckpoint.Description,
					this.Client.ShareData.DateChallengesCheckpoint.PictureURL,
					"challenge",
					"timeline_post");
			}
		}
	}
}
