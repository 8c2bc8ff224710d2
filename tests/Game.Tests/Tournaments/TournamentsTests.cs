using System.Collections.Generic;
using System.Threading;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Tournaments
{
	/// <summary>
	/// The lobby's tournament: the poll brings the running tournament the server keeps from the reported
	/// spins; once it is over the collect popup opens and the collect pays the player's place. The loyalty
	/// programme (on when the server's operator turns it on): the loyalty_v2 record and its popups.
	/// </summary>
	public class TournamentsTests : LobbyHost
	{
		/// <summary>Logs in as a guest, ticks into the lobby and answers the age gate.</summary>
		void EnterLobby()
		{
			StartServer();
			// Tournaments a day long, so that no test runs across the end of one by the clock.
			Server.Players.TournamentSeconds = 86400;
			LogIn();
			PassAgeGate();
			Assert.True(InLobby());
		}

		/// <summary>Ticks whole seconds of game time until the next poll is answered (the server asks for one a minute).</summary>
		void WaitForPoll()
		{
			int polls = ServerCalls("HSPollServerRequest");
			for (int i = 0; i < 150 && ServerCalls("HSPollServerRequest") == polls; i++)
			{
				PlayerLoop.Tick(1f);
				Thread.Sleep(2);
			}
			TickUntil(() => false);
		}

		Newtonsoft.Json.Linq.JObject Handle(string request, Dictionary<string, object> values)
		{
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>>();
			foreach (KeyValuePair<string, object> value in values) args[value.Key] = new List<string> { value.Value.ToString() };
			return Server.Players.Handle(request, new StandIns.Call(args, null));
		}

		[Fact]
		public void Poll_ShowsTheRunningTournament_AndTheFinishedOneOpensTheCollectPopupAndPaysThePlace()
		{
			EnterLobby();
			int id = Client.HSPlayer.ID;
			SpinElsewhere(1000, 5000, 0);

			WaitForPoll();
			Assert.True(Client.Tournament.Id >= 0 && !Client.Tournament.Completed);
			Assert.Equal(5000, Client.Tournament.GetPlayerById(id).Score);
			Assert.Equal(500010, Client.Tournament.PrizeCredits);
			Assert.Null(Live("TournamentsCollectPopup"));

			Server.Players.EndTournament();
			long before = (long)Handle("HSBaseServerRequest", new Dictionary<string, object> { { "player_id", id } })["player"]["credits"];
			WaitForPoll();
			// The collect answer brings the next (running) tournament; the won one is kept for the popup.
			Assert.False(Client.Tournament.Completed);
			Assert.Equal(250005, Client.WinningTournament.Payout);
			Assert.NotNull(Live("TournamentsCollectPopup"));
			Assert.Equal("You finished first in the tournament!", Live("TournamentsCollectPopup/PositionText").GetComponent<Text>().text);
			Assert.Equal(1, ServerCalls("HSTournamentCollectRequest"));
			Assert.Equal(before + 250005, (long)Handle("HSBaseServerRequest", new Dictionary<string, object> { { "player_id", id } })["player"]["credits"]);
		}
	
		[Fact]
		public void Share_AFacebookPlayersWonPlacePostsItsPayoutAsThePopupShowsIt()
		{
			StartServer();
			Server.Players.TournamentSeconds = 86400;
			LogIn(facebook: true);
			PassAgeGate();
			SpinElsewhere(1000, 5000, 0);
			WaitForPoll();
			Server.Players.EndTournament();
			WaitForPoll();
			TickUntil(() => Live("TournamentsCollectPopup") != null);

			// First place of a 500,010 prize: 250,005 hundredths, 2,500 coins.
			FB.Calls.Clear();
			Tap("TournamentsCollectPopup/ContinueButton");
			string feed = Assert.Single(FB.Calls, c => c.StartsWith("Feed("));
			Assert.Contains("description=Won 2,500 coins in a tournament.", feed);
		}

		[Fact]
		public void InASlot_ThePanelShowsRankTimerAndPrize_AndThePollUpdatesThePrize()
		{
			EnterLobby();
			SpinElsewhere(1000, 5000, 0);
			Press(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1"));
			TickUntil(() => Live("HSTournamentsPanel") != null && Client.HSPlayer.PlayerIsInSlotGame);
			PlayerLoop.Run(90, 1f / 60f);

			Assert.Equal("1  PLAYER", TextOf("HSTournamentsPanel/Info"));
			Assert.Equal("#1", TextOf("HSTournamentsPanel/Position"));
			Assert.Equal("5,000", TextOf("HSTournamentsPanel/Prize"));
			Assert.Matches("^\\d\\d:[0-5]\\d:[0-5]\\d$", TextOf("HSTournamentsPanel/Timer/Value"));
			Assert.Equal("#1", TextOf("HSTournamentsPanel/Items/Item0/Rank"));
			Assert.Equal("50", TextOf("HSTournamentsPanel/Items/Item0/Score"));

			// A big bet elsewhere adds its contribution (a hundredth) to the prize and its win to the score; once the
			// items' clips have shown them, the next poll redraws the standings.
			Assert.False(Live("HSTournamentsPanel/Items").GetComponent<HSTournamentsPlayerItemController>().IsItemsMoving);
			SpinElsewhere(100000, 2500, 5000);
			WaitForPoll();
			Assert.Equal("5,010", TextOf("HSTournamentsPanel/Prize"));
			Assert.Equal("75", TextOf("HSTournamentsPanel/Items/Item0/Score"));
		}
	
		[Fact]
		public void InASlot_ThePanelsTopPlayersAndCurrentTabs_SwitchTheStandings_TheTopPlayersTabOverTheOthersWhileChosen()
		{
			EnterLobby();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(() => Live("HSTournamentsPanel") != null && Client.HSPlayer.PlayerIsInSlotGame);
			PlayerLoop.Run(90, 1f / 60f);
			HSTournamentsPlayerItemController items = Live("HSTournamentsPanel/Items").GetComponent<HSTournamentsPlayerItemController>();
			Canvas tab = Live("HSTournamentsPanel/TopPlayers/Checkmark").GetComponent<Canvas>();

			Touch(Live("HSTournamentsPanel/TopPlayers").GetComponent<Toggle>()).isOn = true;
			TickUntil(() => Live("HSTournamentsPanel/Current").GetComponent<Toggle>().interactable);
			Assert.Equal(EPlayerItemState.Top, items.PlayerItemState);
			Assert.Equal(12, tab.sortingOrder);

			Touch(Live("HSTournamentsPanel/Current").GetComponent<Toggle>()).isOn = true;
			TickUntil(() => Live("HSTournamentsPanel/Current").GetComponent<Toggle>().interactable);
			Assert.Equal(EPlayerItemState.Current, items.PlayerItemState);
			Assert.Equal(10, tab.sortingOrder);

			// Only the chosen tab's mark is drawn over the others: with the store open over the slot, no tab takes a tap.
			Tap("SlotDashboard/BuyButton");
			TickUntil(() => Live("BuyCoinsStore") != null);
			foreach (string toggle in new[] { "TopPlayers", "Current", "PrizePayouts" })
				Assert.Throws<System.InvalidOperationException>(() => Touch(Live("HSTournamentsPanel/" + toggle).GetComponent<Toggle>()));
		}

		[Fact]
		public void Loyalty_TheLoginBringsTheStatusAndCycle_AndANewPlayerSeesTheIntro()
		{
			StartServer();
			Server.Players.LoyaltyEnabled = true;
			LogIn();
			TickUntil(() => InLobby() && Live("HSLoyaltyIntroPopup") != null);
			HSLoyaltyPlayerStatusModel status = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel;
			Assert.Equal("Member", status.actualStatusModel.name);
			Assert.Equal("Silver", status.nextStatusModel.name);
			Assert.True(Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleSecondsRemaining > 0);
			Assert.True(Live("HSLoyaltyIntroPopup/Intro").activeSelf);

			// After a while the intro gives way to the invitation to join.
			PlayerLoop.Run(360, 1f / 60f);
			Assert.True(Live("HSLoyaltyIntroPopup/Join").activeSelf);
			Assert.False(Live("HSLoyaltyIntroPopup/Intro").activeSelf);
			Press(Live("HSLoyaltyIntroPopup/CloseButton"));
			TickUntil(() => Live("HSLoyaltyIntroPopup") == null);
			Assert.Null(Live("HSLoyaltyIntroPopup"));
		}
	}
}
