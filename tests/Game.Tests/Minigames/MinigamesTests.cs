using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Minigames
{
	/// <summary>
	/// The lobby's minigames, fed by records in the server's replies: the progressive jackpot of
	/// BillieJeanOne (game 1), which eligible spins feed and the spin reaching its must-hit amount wins,
	/// and its cash wheel, which every n-th eligible spin spins to the wedge the server drew.
	/// </summary>
	public class MinigamesTests : LobbyHost
	{
		[Fact]
		public void Jackpot_AnEligibleSpinFeedsThePot_AndTheSpinReachingItsMustHitWinsItInThePopup()
		{
			StartServer();
			Server.Players.JackpotsEnabled = true;
			long seed = Server.Players.JackpotSeed;
			Server.Players.JackpotMustHit = seed + 500;
			OpenBillieJeanOne();
			TickUntil(() => Live("HSJackpotBetPopupScreen") != null);
			Tap("HSJackpotBetPopupScreen/CloseButton");
			TickUntil(() => Live("HSJackpotBetPopupScreen") == null);
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			// 100 a line is below the jackpot's 200: the spin neither feeds nor wins the pot.
			TapSpin();
			TickUntil(() => answered == 1);
			HSJackpotInstanceModel jackpot = Client.Jackpots.InstanceDict["1_1"];
			Assert.False(jackpot.SpinResult.Eligible);
			Assert.Equal(seed, jackpot.CurrentPayout);
			Assert.True(Client.JackpotController.IsGameHasJackpot(1));
			Assert.Equal(200, Client.JackpotController.GetJackpotMinimumBet(1));

			// 200 a line on 25 lines: 10% of the 5,000 bet brings the pot to its must-hit amount.
			long before = ServerCredits();
			Tap("SlotDashboard/BetUp");
			TapSpin();
			TickUntil(() => answered == 2 && Live("JackpotWinPopup") != null);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Equal("50,005", Live("JackpotWinPopup/WinAmount").GetComponent<Text>().text);
			Assert.Equal("Collect", Live("JackpotWinPopup/CollectButton/Label").GetComponent<Text>().text);
			long credits = ServerCredits();
			Assert.Equal(before - 5000 + wins[1] + 5000500, credits);
			Assert.Equal(credits, Client.HSPlayer.Credits);

			Tap("JackpotWinPopup/CollectButton");
			TickUntil(() => Live("JackpotWinPopup") == null);
			Assert.Null(Live("JackpotWinPopup"));
		}

		[Fact]
		public void CashWheel_TheNthEligibleSpinOpensTheWheel_WhichStopsOnTheServersWedgeAndPaysItTimesTheBetsMultiplier()
		{
			StartServer();
			Server.Players.CashWheelGame = 1;
			Server.Players.CashWheelEvery = 2;
			// A player who has not won the wheel is shown its intro in the lobby; without the bets
			// dialog, entering its game shows the wheel's bet info.
			LogIn();
			TickUntil(() => InLobby() && Live("CashWheelIntroPopup") != null);
			Tap("CashWheelIntroPopup/OkButton");
			PassAgeGate();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(() => InSlot() && Live("CashWheelBetInfoPopup") != null);
			Tap("CashWheelBetInfoPopup/OkButton");
			TickUntil(() => Live("CashWheelBetInfoPopup") == null);
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			// 200 a line (multiplier 2): the first eligible spin does not spin the wheel, the second does.
			Tap("SlotDashboard/BetUp");
			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle);
			Assert.Null(Live("CashWheelPopup"));
			long before = ServerCredits();
			TapSpin();
			TickUntil(() => answered == 2 && Live("CashWheelPopup") != null);
			HSCashWheelSpinResultModel result = Client.CashWheel.Instances["1"].SpinResult;
			List<long> wedges = Client.CashWheel.Instances["1"].WedgeValues;
			Assert.True(result.Won);
			Assert.Equal(wedges[(int)result.PrizeIndex] * 2, result.CreditsGained);

			// The wheel is built from the server's wedges and stops on the drawn one.
			Tap("CashWheelPopup/SpinButton");
			TickUntil(() => Live("CashWheelPopup/CollectShare").activeSelf && Live("CashWheelPopup/Total").GetComponent<Text>().text == string.Format("{0:#,###0}", result.CreditsGained / 100));
			Transform wheel = Live("CashWheelPopup/Wheel").transform;
			Assert.Equal(wedges.Count, wheel.childCount);
			Assert.True(wheel.GetChild((int)result.PrizeIndex).GetComponent<Animator>().GetBool("winner"));
			Assert.Equal(string.Format("{0:#,###0}", wedges[(int)result.PrizeIndex] / 100), Live("CashWheelPopup/WedgeAmount").GetComponent<Text>().text);
			Assert.Equal("X2", Live("CashWheelPopup/Multiplier").GetComponent<Text>().text);
			Assert.Equal(before - 5000 + wins[1] + result.CreditsGained, ServerCredits());
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);

			Tap("CashWheelPopup/CollectShare");
			TickUntil(() => Live("CashWheelPopup") == null);
			Assert.Null(Live("CashWheelPopup"));
		}
	}
}
