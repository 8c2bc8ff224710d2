using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Minigames
{
	/// <summary>
	/// Pick-a-prize and the challenges, fed by records in the server's replies: pick-a-prize's bet
	/// dialog on entering its game and the pick that every n-th eligible spin wins; the challenges'
	/// boards, whose checkpoints the spins complete, with their payout popups and the date
	/// challenge's store tag.
	/// </summary>
	public class PickAPrizeChallengesTests : LobbyHost
	{
		[Fact]
		public void PickAPrize_TheBetDialogSetsAQualifyingBet_AndTheNthEligibleSpinOpensThePickWhoseServerPrizeIsPaid()
		{
			StartServer();
			Server.Players.PickAPrizeGame = 1;
			Server.Players.PickAPrizeEvery = 2;
			OpenBillieJeanOne("PickAPrizeIntroPopup");
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			// Entering the game offers its bets: 100 a line below the 200 minimum, then 200 and 500 (25 lines, in coins).
			TickUntil(() => Live("PickAPrizeBetPopup") != null && Live("PickAPrizeBetPopup/Bet0/Label").GetComponent<Text>().text != "");
			Assert.Equal(new[] { "25", "50", "125" }, new[] { 0, 1, 2 }.Select(i => Live("PickAPrizeBetPopup/Bet" + i + "/Label").GetComponent<Text>().text));
			Tap("PickAPrizeBetPopup/Bet1");
			TickUntil(() => Live("PickAPrizeBetPopup") == null);
			Assert.Equal(5000, Client.Slots.Interface.TotalBet);

			// The first eligible spin does not win a pick; the second does.
			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			Assert.Null(Live("PickAPrizeTransition"));
			long before = ServerCredits();
			TapSpin();
			TickUntil(() => answered == 2 && Live("PickAPrizeTransition") != null);
			HSPickAPrizeSpinResultModel result = Client.PickAPrize.Instances["1"].SpinResult;
			Assert.True(result.Won);
			Assert.Equal(5000 * result.PrizeMultipliers[result.PrizeIndex], result.CreditsGained);

			// The curtains' clip closes them and opens the pick, whose opening clip opens them again.
			TickUntil(() => Live("PickAPrizePopup") != null && Live("PickAPrizeTransition").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("Open"));
			Assert.Equal("Collect", TextOf("PickAPrizePopup/Payout/Collect/Label"));
			Assert.False(Live("PickAPrizePopup/Payout").activeSelf);

			// The dashboard behind the pick takes no touch; a touch on a present's collider picks it and shows the
			// server's prize; the others show the rest and take no touch.
			Assert.Throws<System.ArgumentException>(() => Player.Program.Run("call SlotDashboard/StopButton UnityEngine.UI.Button onClick".Split(' ')));
			Player.Program.Run("call PickAPrizePopup/Presents/Present5 UnityEngine.BoxCollider OnMouseDown".Split(' '));
			int multiplier = result.PrizeMultipliers[result.PrizeIndex];
			Assert.Equal(multiplier + "x", Live("PickAPrizePopup/Presents/Present5/Multiplier").GetComponent<Text>().text);
			Assert.Equal(result.PrizeMultipliers.Select(m => m + "x").OrderBy(s => s), Enumerable.Range(0, 8).Select(i => Live("PickAPrizePopup/Presents/Present" + i + "/Multiplier").GetComponent<Text>().text).OrderBy(s => s));
			Assert.Throws<System.ArgumentException>(() => Player.Program.Run("call PickAPrizePopup/Presents/Present0 UnityEngine.BoxCollider OnMouseDown".Split(' ')));

			// The reveal's clip turns the payout on, which rolls up to the prize the server and the client have added to the credits.
			TickUntil(() => TextOf("PickAPrizePopup/Payout/Total") == string.Format("{0:#,###0}", result.CreditsGained / 100));
			Assert.Equal(string.Format("{0:#,###0}", result.CreditsGained / 100), TextOf("PickAPrizePopup/Payout/Total"));
			Assert.Equal("x" + multiplier, Live("PickAPrizePopup/Payout/Multiplier").GetComponent<Text>().text);
			Assert.Equal("50", Live("PickAPrizePopup/Payout/BaseValue").GetComponent<Text>().text);
			Assert.Equal(before - 5000 + wins[1] + result.CreditsGained, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);

			// Collecting closes the pick and the curtains, whose clip then closes the transition.
			Tap("PickAPrizePopup/Payout/Collect");
			TickUntil(() => Live("PickAPrizeTransition") == null);
			Assert.Null(Live("PickAPrizePopup"));
			Assert.Null(Live("PickAPrizeTransition"));
		}
	
		[Fact]
		public void PickAPrize_ABetBelowTheMinimumFromTheDialogDoesNotWin_WhileTheMinimumDoes()
		{
			StartServer();
			Server.Players.PickAPrizeGame = 1;
			Server.Players.PickAPrizeEvery = 1;
			OpenBillieJeanOne("PickAPrizeIntroPopup");
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);

			TickUntil(() => Live("PickAPrizeBetPopup") != null && TextOf("PickAPrizeBetPopup/Bet0/Label") != "");
			Tap("PickAPrizeBetPopup/Bet0");
			TickUntil(() => Live("PickAPrizeBetPopup") == null);
			Assert.Equal(2500, Client.Slots.Interface.TotalBet);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));
			long before = ServerCredits();
			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Null(Live("PickAPrizeTransition"));
			Assert.Equal(before - 2500 + wins[0], ServerCredits());

			// At the minimum every spin wins here: the next one does.
			Tap("SlotDashboard/BetUp");
			TapSpin();
			TickUntil(() => answered == 2 && Live("PickAPrizeTransition") != null);
			Assert.NotNull(Live("PickAPrizeTransition"));
		}

		[Fact]
		public void Challenges_AreEnteredThroughTheirFeatureBubble_OnlyWhileTheServerRunsThem()
		{
			StartServer();
			LogIn();
			PassAgeGate();
			// Without challenges the bubbles' manager loads no bubble and, counting none, is gone; the tracker takes no tap.
			TickUntil(() => Live("FeatureBubbles") == null);
			Assert.Null(Live("FeatureBubbles"));
			Assert.Null(Live("ChallengesTracker").GetComponent<Button>());

			// With them, the next start's lobby has the bubble, which opens the board.
			Server.Players.Challenges.On = true;
			Restart();
			TickUntil(() => InLobby() && Live("FeatureBubbles/VegasChallengesFeatureBubble") != null);
			Tap("FeatureBubbles/VegasChallengesFeatureBubble/OpenButton");
			TickUntil(() => Live("ChallengesPopup") != null && TextOf("ChallengesPopup/Objective") != "");
			Assert.Equal("Spin 2 times", TextOf("ChallengesPopup/Objective"));
		}

		[Fact]
		public void DateChallenges_TheirBubbleShowsTheTimeLeft_AndOpensTheirBoard()
		{
			StartServer();
			Server.Players.DateChallenges.On = true;
			LogIn();
			PassAgeGate();
			TickUntil(() => Live("FeatureBubbles/HolidayChallengesFeatureBubble/Timer") != null && TextOf("FeatureBubbles/HolidayChallengesFeatureBubble/Timer") != "");
			Assert.Equal("6 Days", TextOf("FeatureBubbles/HolidayChallengesFeatureBubble/Timer"));
			Assert.Null(Live("FeatureBubbles/VegasChallengesFeatureBubble"));

			Tap("FeatureBubbles/HolidayChallengesFeatureBubble/OpenButton");
			TickUntil(() => Live("DateChallengesPopup") != null && TextOf("DateChallengesPopup/Objective") != "");
			Assert.Equal(new[] { "1", "Spin 2 times", "2", "500", "6 Days" },
				new[] { "Checkpoint", "Objective", "Goal", "Reward", "TimeLeft" }.Select(n => TextOf("DateChallengesPopup/" + n)));
		}

		[Fact]
		public void Challenges_SpinsCompleteTheCheckpoint_WhosePayoutPopupShowsTheServersReward_AndTheBoardMovesToTheNextObjective()
		{
			StartServer();
			Server.Players.Challenges.On = true;
			OpenBillieJeanOne();
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			// The board, as the challenges' feature bubble opens it: the first checkpoint of the first board.
			TickUntil(() => Live("FeatureBubbles/VegasChallengesFeatureBubble") != null);
			Tap("FeatureBubbles/VegasChallengesFeatureBubble/OpenButton");
			TickUntil(() => Live("ChallengesPopup") != null && TextOf("ChallengesPopup/Objective") != "");
			Assert.Equal(new[] { "1", "1", "Spin 2 times", "any", "0", "2", "500" },
				new[] { "Board", "Checkpoint", "Objective", "Location", "Progress", "Goal", "Reward" }.Select(n => TextOf("ChallengesPopup/" + n)));
			Tap("ChallengesPopup/Collect");
			TickUntil(() => Live("ChallengesPopup") == null);

			// The first spin moves the checkpoint on; the second completes it and pays its reward.
			Tap("SlotDashboard/BetUp");
			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			Assert.Equal(1, Client.ChallengesMinigameModel.PlayerData.Progress);
			Assert.Null(Live("ChallengesPayoutPopup"));
			long before = ServerCredits();
			TapSpin();
			TickUntil(() => answered == 2 && Live("ChallengesPayoutPopup") != null && TextOf("ChallengesPayoutPopup/Message") != "");
			Assert.Equal("Board 1, checkpoint 1 complete: 500 coins!", TextOf("ChallengesPayoutPopup/Message"));
			Assert.Equal(before - 5000 + wins[1] + 50000, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
			Tap("ChallengesPayoutPopup/Collect");
			TickUntil(() => Live("ChallengesPayoutPopup") == null);
			Assert.Null(Client.ChallengesMinigameModel.Reward.Type);

			// The board now shows the second checkpoint, a bet total.
			Tap("FeatureBubbles/VegasChallengesFeatureBubble/OpenButton");
			TickUntil(() => Live("ChallengesPopup") != null && TextOf("ChallengesPopup/Objective") != "");
			Assert.Equal(new[] { "2", "Bet 200 coins", "0", "200", "1000" }, new[] { "Checkpoint", "Objective", "Progress", "Goal", "Reward" }.Select(n => TextOf("ChallengesPopup/" + n)));
		}
	
		/// <summary>
		/// The trackers start after the login's records: a returning player's next start opens no payout for the
		/// checkpoint reached before, and the next one reached in play still opens its payout popup.
		/// </summary>
		[Fact]
		public void Challenges_TheNextStartOpensNoPayoutForACheckpointReachedBefore_WhileTheNextOneReachedOpensItsPayout()
		{
			StartServer();
			Server.Players.Challenges.On = true;
			Server.Players.Challenges.Checkpoints = new List<StandIns.Players.Checkpoint>
			{
				new StandIns.Players.Checkpoint { Type = "spin", Complete = 1, Reward = 1000 }, new StandIns.Players.Checkpoint { Type = "spin", Complete = 1, Reward = 2000 },
			};
			OpenBillieJeanOne();
			TapSpin();
			ClosePopup("ChallengesPayoutPopup", "Collect");

			Restart();
			TickUntil(InLobby);
			PlayerLoop.Run(300, 1f / 60f);
			Assert.Null(Live("ChallengesPayoutPopup"));

			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			TapSpin();
			TickUntil(() => Live("ChallengesPayoutPopup") != null && TextOf("ChallengesPayoutPopup/Message") != "");
			Assert.Equal("Board 1, checkpoint 2 complete: 20 coins!", TextOf("ChallengesPayoutPopup/Message"));
		}

		[Fact]
		public void Challenges_TheLastCheckpointOpensTheNextBoardWithDoubledGoals_AndTheLastBoardCountsACompletion()
		{
			StartServer();
			Server.Players.Challenges.On = true;
			Server.Players.Challenges.Checkpoints = new List<StandIns.Players.Checkpoint> { new StandIns.Players.Checkpoint { Type = "spin", Complete = 1, Reward = 1000 } };
			OpenBillieJeanOne();
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			HSChallengesPlayerDataModel Status() { return Client.ChallengesMinigameModel.PlayerData; }

			TapSpin();
			TickUntil(() => answered == 1 && Live("ChallengesPayoutPopup") != null && TextOf("ChallengesPayoutPopup/Message") != "");
			Assert.Equal("Board 1, checkpoint 1 complete: 10 coins!", TextOf("ChallengesPayoutPopup/Message"));
			Assert.Equal((1, 0, 0), (Status().Board, Status().Checkpoint, Status().Completions));
			Tap("ChallengesPayoutPopup/Collect");
			TickUntil(() => Live("ChallengesPayoutPopup") == null);

			// The second board's checkpoint takes two spins and pays twice as much.
			TapSpin();
			TickUntil(() => answered == 2 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			Assert.Null(Live("ChallengesPayoutPopup"));
			TapSpin();
			TickUntil(() => answered == 3 && Live("ChallengesPayoutPopup") != null && TextOf("ChallengesPayoutPopup/Message") != "");
			Assert.Equal("Board 2, checkpoint 1 complete: 20 coins!", TextOf("ChallengesPayoutPopup/Message"));
			Assert.Equal((0, 0, 1), (Status().Board, Status().Checkpoint, Status().Completions));
		}

		[Fact]
		public void DateChallenges_TheCompletingSpinBroadcastsThePayoutTrigger_WhosePopupShowsTheRewardAndTheNextDatedObjective()
		{
			StartServer();
			Server.Players.DateChallenges.On = true;
			OpenBillieJeanOne();
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			long before = ServerCredits();
			TapSpin();
			TickUntil(() => answered == 2 && Live("DateChallengesPayoutPopup") != null && TextOf("DateChallengesPayoutPopup/Message") != "");
			Assert.Equal("Board 1, checkpoint 1 complete: 500 coins!", TextOf("DateChallengesPayoutPopup/Message"));
			Assert.Equal("Bet 200 coins", TextOf("DateChallengesPayoutPopup/NextObjective"));
			Assert.Equal(Server.Players.DateChallenges.Ends.DayOfWeek.ToString(), TextOf("DateChallengesPayoutPopup/EndsOn"));
			Assert.Equal(before - 2500 + wins[1] + 50000, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
			Assert.Null(Live("ChallengesPayoutPopup"));

			Tap("DateChallengesPayoutPopup/Collect");
			TickUntil(() => Live("DateChallengesPayoutPopup") == null);
			Assert.Null(Client.DateChallengesMinigameModel.Reward.Type);
		}
	
		[Fact]
		public void DateChallenges_AStoreOpenedWhileTheCheckpointPaysCollectiblesLoadsTheChallengesStoreTag()
		{
			StartServer();
			Server.Players.DateChallenges.On = true;
			OpenBillieJeanOne();

			Tap("SlotDashboard/BuyButton");
			TickUntil(() => Live("BuyCoinsStore") != null && Live("HolidayCollectibleStoreTag") != null);
			Assert.Equal("Holiday collectibles with every purchase", TextOf("HolidayCollectibleStoreTag/Label"));
		}
	}
}
