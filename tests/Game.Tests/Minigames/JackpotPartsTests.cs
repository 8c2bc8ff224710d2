using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Minigames
{
	/// <summary>
	/// The jackpot's parts in BillieJeanOne (game 1) once the server enables jackpots: the top bar
	/// showing the pot and the hint telling whether the bet is eligible for it, and the bet dialog
	/// entering the slot opens until the player's first eligible bet there, and the quick-fire: once
	/// the pot reaches its quick-fire amount it must hit in a countdown the lobby's popup shows, so the
	/// next eligible spin wins it.
	/// </summary>
	public class JackpotPartsTests : LobbyHost
	{
		/// <summary>Logs in as a guest with jackpots enabled and opens BillieJeanOne from its lobby icon.</summary>
		void OpenSlot()
		{
			Server.Players.JackpotsEnabled = true;
			LogIn();
			PassAgeGate();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
		}

		[Fact]
		public void TopBar_ShowsThePotAsSpinsFeedIt_AndTheHintTellsWhetherTheBetIsEligible()
		{
			StartServer();
			OpenSlot();
			TickUntil(() => Object.FindObjectOfType<HSJackpotTopBarController>() != null);
			HSJackpotTopBarController bar = Object.FindObjectOfType<HSJackpotTopBarController>();
			Text payout = bar.transform.Find("NormalBar/Payout").GetComponent<Text>();
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Equal("50,000", payout.text);
			Assert.False(bar.m_TripleBar.gameObject.activeSelf);
			TickUntil(() => Live("HSJackpotBetPopupScreen") != null);
			Tap("HSJackpotBetPopupScreen/CloseButton");
			TickUntil(() => Live("HSJackpotBetPopupScreen") == null);

			// 200 a line on 25 lines meets the jackpot's minimum: the eligible hint shows the minimum total bet.
			Tap("SlotDashboard/BetUp");
			HSJackpotEligibleHint[] hints = bar.m_EligibleHintController.m_EligibleHint;
			Assert.True(hints[(int)EHSJackpotEligibleState.Eligible].gameObject.activeInHierarchy);
			Assert.Equal("50", hints[(int)EHSJackpotEligibleState.Eligible].MinimumBet.text);
			Assert.True(bar.m_IsNormalEligible.IsChecked);

			// An eligible spin puts 10% of its 5,000 bet into the pot, which the bar shows.
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			TapSpin();
			TickUntil(() => answered == 1);
			HSJackpotInstanceModel jackpot = Client.Jackpots.InstanceDict["1_1"];
			Assert.True(jackpot.SpinResult.Eligible);
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Equal(string.Format("{0:#,###0}", jackpot.CurrentPayout * .01f), payout.text);
			Assert.True(jackpot.CurrentPayout >= Server.Players.JackpotSeed + 500);

			// Back to 100 a line: the not-eligible hint replaces the eligible one and the check goes.
			Tap("SlotDashboard/BetDown");
			Assert.True(hints[(int)EHSJackpotEligibleState.NotEligible].gameObject.activeInHierarchy);
			Assert.False(hints[(int)EHSJackpotEligibleState.Eligible].gameObject.activeInHierarchy);
			Assert.False(bar.m_IsNormalEligible.IsChecked);
		}

		[Fact]
		public void BetPopup_OpensOnEnteringTheSlotUntilAnEligibleBet_AndItsChoiceSetsTheBet()
		{
			StartServer();
			OpenSlot();
			TickUntil(() => Live("HSJackpotBetPopupScreen") != null);
			PlayerLoop.Run(2, 1f / 60f);

			// The player's line bets 100, 200 and 500 on 25 lines: two offers below the jackpot's 200 a line, two at or above.
			Assert.Equal(new[] { "25", "25", "50", "125" }, Enumerable.Range(0, 4).Select(i => TextOf("HSJackpotBetPopupScreen/Bet" + i + "/Label")));
			Tap("HSJackpotBetPopupScreen/Bet2");
			TickUntil(() => Live("HSJackpotBetPopupScreen") == null);
			Assert.Null(Live("HSJackpotBetPopupScreen"));
			Assert.Equal(200, Client.Slots.Interface.BetPerLine);
			Assert.Equal("50", TextOf("SlotDashboard/TotalBet"));

			// The spin at that bet is eligible; the dialog no longer offers bets.
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			TapSpin();
			TickUntil(() => answered == 1);
			Assert.True(Client.Jackpots.InstanceDict["1_1"].SpinResult.Eligible);
			Assert.Null(Client.Jackpots.InstanceDict["1_1"].DialogDenominationIndices);
		}

		[Fact]
		public void QuickFire_ThePotReachingItsAmountRaisesTheLobbyPopupsCountdown_AndTheNextEligibleSpinWinsThePot()
		{
			StartServer();
			long seed = Server.Players.JackpotSeed;
			Server.Players.JackpotQuickFireAt = seed + 500;
			OpenSlot();
			TickUntil(() => Live("HSJackpotBetPopupScreen") != null);
			Tap("HSJackpotBetPopupScreen/Bet2");
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);

			// 10% of the 5,000 bet brings the pot to the quick-fire amount; back in the lobby its popup counts down.
			TapSpin();
			TickUntil(() => answered == 1 && Client.Slots.Interface.SpinState == RENNOTIA.Foundation.Slot.ISGSlotGameInterfaceSpinState.Idle);
			Assert.False(Client.Jackpots.InstanceDict["1_1"].SpinResult.Win);
			Tap("SlotDashboard/HomeButton");
			TickUntil(() => Live("QuickFirePopup") != null);
			PlayerLoop.Run(10, 1f / 60f);
			Assert.Matches("^00:09:5[0-9]$", TextOf("QuickFirePopup/Timer/Value"));
			Tap("QuickFirePopup/CloseButton");
			TickUntil(() => Live("QuickFirePopup") == null && InLobby());

			// The next eligible spin wins the pot.
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			Assert.Equal(200, Client.Slots.Interface.BetPerLine);
			TapSpin();
			TickUntil(() => answered == 2 && Live("JackpotWinPopup") != null);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Equal(string.Format("{0:#,###0}", (seed + 1000) / 100), TextOf("JackpotWinPopup/WinAmount"));
		}

		public override void Dispose()
		{
			// The quick-fire's parameters are static: a later test starts without them, as a new process would.
			HSJackpotQuickFireController.StickerParameterModel = null;
			base.Dispose();
		}
	}
}
