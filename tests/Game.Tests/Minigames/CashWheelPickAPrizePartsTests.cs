using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using Xunit;

namespace Game.Tests.Minigames
{
	/// <summary>
	/// The cash wheel's and pick-a-prize's parts in their game: the top bar showing whether the bet
	/// qualifies (the cash wheel's with the bet's multiplier, pick-a-prize's with its largest win),
	/// the cash wheel's bet dialog offering the bets around its minimum, and pick-a-prize's intro.
	/// </summary>
	public class CashWheelPickAPrizePartsTests : LobbyHost
	{
		[Fact]
		public void CashWheel_TheBetDialogOffersTheBetsAroundItsMinimum_AndTheTopBarShowsTheBetsMultiplierAndEligibility()
		{
			StartServer();
			Server.Players.CashWheelGame = 1;
			Server.Players.CashWheelBetsDialog = true;
			OpenBillieJeanOne("CashWheelIntroPopup");

			// 100 a line is below the wheel's 200; the dialog offers it, then 200 and 500 (in coins on 25 lines).
			TickUntil(() => Live("CashWheelBetPopup") != null && TextOf("CashWheelBetPopup/Bet0/Label") != "" && Live("CashWheelTopBar") != null);
			Assert.Equal(new[] { "25", "50", "125" }, new[] { TextOf("CashWheelBetPopup/Bet0/Label"), TextOf("CashWheelBetPopup/Bet1/Label"), TextOf("CashWheelBetPopup/Bet2/Label") });
			Assert.Equal("1", TextOf("CashWheelTopBar/Multiplier"));

			// A qualifying bet checks the bar and shows the eligible hint with that bet's multiplier.
			Tap("CashWheelBetPopup/Bet1");
			TickUntil(() => Live("CashWheelBetPopup") == null);
			Assert.Equal(5000, Client.Slots.Interface.TotalBet);
			Assert.True(Live("CashWheelTopBar/Check/Image").activeSelf);
			Assert.True(Live("CashWheelTopBar/EligibleHint").GetComponent<Animator>().GetBool("Activate"));
			Assert.Equal("2", TextOf("CashWheelTopBar/Multiplier"));
			Assert.Equal("x", TextOf("CashWheelTopBar/MultiplierX"));

			// Down to 100 a line: the bar unchecks and names the total bet the wheel needs.
			Tap("SlotDashboard/BetDown");
			Assert.Equal(2500, Client.Slots.Interface.TotalBet);
			Assert.False(Live("CashWheelTopBar/Check/Image").activeSelf);
			Assert.True(Live("CashWheelTopBar/NonEligibleHint").GetComponent<Animator>().GetBool("Activate"));
			Assert.Equal("50", TextOf("CashWheelTopBar/NonEligibleHint/MinBet"));
			Assert.Equal("1", TextOf("CashWheelTopBar/Multiplier"));

			// Back in the lobby the bar is gone.
			Tap("SlotDashboard/HomeButton");
			TickUntil(() => InLobby() && Live("CashWheelTopBar") == null);
			Assert.Null(Live("CashWheelTopBar"));
		}

		[Fact]
		public void PickAPrize_TheTopBarLightsWithAQualifyingBet_ShowingTheLargestWin_AndNamesTheNeededBetBelowIt()
		{
			StartServer();
			Server.Players.PickAPrizeGame = 1;
			OpenBillieJeanOne("PickAPrizeIntroPopup");

			// 100 a line is below pick-a-prize's 200: no possible win, no coins.
			TickUntil(() => Live("PickAPrizeTopBar") != null && Live("PickAPrizeBetPopup") != null && TextOf("PickAPrizeBetPopup/Bet1/Label") != "");
			Assert.False(Live("PickAPrizeTopBar/PossibleWin").activeSelf);
			Assert.DoesNotContain(new[] { "Small", "Medium", "Large" }, n => Live("PickAPrizeTopBar/CoinPiles/" + n).activeSelf);

			// The dialog's 200 a line qualifies: the bar lights and shows the largest multiplier (20) times the 50 coins bet.
			Tap("PickAPrizeBetPopup/Bet1");
			TickUntil(() => Live("PickAPrizeBetPopup") == null);
			Assert.True(Live("PickAPrizeTopBar/Check/Image").activeSelf);
			Assert.True(Live("PickAPrizeTopBar/Present").activeSelf && Live("PickAPrizeTopBar/Logo").activeSelf);
			Assert.False(Live("PickAPrizeTopBar/PresentDisabled").activeSelf || Live("PickAPrizeTopBar/LogoDisabled").activeSelf);
			Assert.True(Live("PickAPrizeTopBar/PossibleWin").activeSelf);
			Assert.Equal("1,000", TextOf("PickAPrizeTopBar/PossibleWin/Amount"));
			Assert.Contains(new[] { "Small", "Medium", "Large" }, n => Live("PickAPrizeTopBar/CoinPiles/" + n).activeSelf);

			// Back to 100 a line: the bar dims and names the total bet pick-a-prize needs.
			Tap("SlotDashboard/BetDown");
			Assert.False(Live("PickAPrizeTopBar/Check/Image").activeSelf);
			Assert.True(Live("PickAPrizeTopBar/PresentDisabled").activeSelf && Live("PickAPrizeTopBar/LogoDisabled").activeSelf);
			Assert.False(Live("PickAPrizeTopBar/PossibleWin").activeSelf);
			Assert.Equal("50", TextOf("PickAPrizeTopBar/NonEligibleHint/MinBet"));
			Assert.DoesNotContain(new[] { "Small", "Medium", "Large" }, n => Live("PickAPrizeTopBar/CoinPiles/" + n).activeSelf);
		}

		[Fact]
		public void PickAPrize_ThePlayerWithoutAWinIsShownTheIntroInTheLobby_OnceALogin()
		{
			StartServer();
			Server.Players.PickAPrizeGame = 1;
			LogIn();
			TickUntil(() => InLobby() && Live("PickAPrizeIntroPopup") != null);
			Assert.NotNull(Live("PickAPrizeIntroPopup"));
			Assert.False(Client.PickAPrize.ShowDialog);
			ClosePopup("PickAPrizeIntroPopup", "OkButton");
			PassAgeGate();

			// Back from the game, the lobby does not show it again.
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			ClosePopup("PickAPrizeBetPopup", "CloseButton");
			Tap("SlotDashboard/HomeButton");
			TickUntil(InLobby);
			PlayerLoop.Run(60, 1f / 60f);
			Assert.Null(Live("PickAPrizeIntroPopup"));
		}
	}
}
