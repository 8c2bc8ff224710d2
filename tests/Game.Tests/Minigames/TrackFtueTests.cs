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
	/// The track minigame and hot slots, fed by the server's "mini_game" and "hot_slots" records: the
	/// lobby's feature bubbles, the track's popup with its payout dialog and the heat meter's intro;
	/// and the first-time tutorial flags and the stickers.
	/// </summary>
	public class TrackFtueTests : LobbyHost
	{
		/// <summary>Logs in as a guest and answers the age gate that outranks the lobby's other popups.</summary>
		void Login()
		{
			if (HSOnboardLoader.Instance == null) LoadStartScene();
			TickToLogin();
			PressOnLoginScreen("GuestButton");
			PassAgeGate();
		}

		int m_answered;

		void OpenSlot()
		{
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			Client.Add<HSSpinSubmitComplete>(e => m_answered++);
		}

		/// <summary>Taps spin and waits for the server's answer and the reels' stop, continuing past a big win's popup.</summary>
		void Spin()
		{
			int expected = m_answered + 1;
			TapSpin();
			TickUntil(() =>
			{
				if (Opened("BigWinPopup") && Live("BigWinPopup").GetComponent<HSPopup>().State != HSPopupState.Blocked) Tap("BigWinPopup/ContinueButton");
				return m_answered == expected && Client.Slots.Interface.SpinState == ISGSlotGameInterfaceSpinState.Idle;
			});
		}

		/// <summary>The popup is up, its request done (the popup manager has it on its stack) and started.</summary>
		static void WaitOpened(string popup)
		{
			TickUntil(() => Opened(popup));
			PlayerLoop.Tick(1f / 60f);
		}

		/// <summary>The checkpoint payout dialog's amount, one digit a Text.</summary>
		static string PaidAmount()
		{
			return string.Concat(Live("RoadTripPayoutPopup/Amount").GetComponentsInChildren<Text>().Select(t => t.text));
		}

		[Fact]
		public void Track_SpinsMoveTheBubbleAlong_TheCheckpointPaysItsPrizeAndOpensTheTrackAndPayout_AndBetsHeatTheMeter()
		{
			StartServer();
			Server.Players.TrackSeconds = 3 * 24 * 3600;
			Server.Players.HotSlotsSeconds = 2 * 3600;
			Server.Players.TrackCheckpointBet = 5000;
			Server.Players.HotSlotsTierBet = 5000;
			Login();

			// The heat meter's intro shows once; the lobby's feature bubbles show the track and the meter.
			WaitOpened("HeatMeterPopup");
			Assert.Equal("1x", TextOf("HeatMeterPopup/Multiplier"));
			Tap("HeatMeterPopup/CloseButton");
			TickUntil(() => Live("HeatMeterPopup") == null);
			Assert.False(Client.HeatMeterModel.ShowDialog);
			TickUntil(() => Live("FeatureBubbles/RoadTripMinigameFeatureBubble") != null && Live("FeatureBubbles/HeatMeterFeatureBubble") != null);
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Equal("2 Days", TextOf("FeatureBubbles/RoadTripMinigameFeatureBubble/Timer"));
			// Under its two hours, the meter shows the whole hour left.
			Assert.Equal("1 Hrs", TextOf("FeatureBubbles/HeatMeterFeatureBubble/Timer"));
			Assert.Equal("1x", TextOf("FeatureBubbles/HeatMeterFeatureBubble/Multiplier"));
			Assert.Equal(0f, Live("FeatureBubbles/RoadTripMinigameFeatureBubble/Progress").GetComponent<Scrollbar>().value);

			OpenSlot();
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));

			// 2,500 of the 5,000 a checkpoint takes: half way there, and the meter half through its first tier.
			Spin();
			Assert.Equal(0.5f, Live("FeatureBubbles/RoadTripMinigameFeatureBubble/Progress").GetComponent<Scrollbar>().value);
			Assert.Equal(50f / 300f, Live("FeatureBubbles/HeatMeterFeatureBubble/Meter").GetComponent<Scrollbar>().value, 4);
			Assert.Null(Live("RoadTripMinigamePopup"));

			// The next spin reaches the first checkpoint: its 1,000 coins reach the server's and the
			// client's credits, and the track opens on its first board, the others hidden.
			long before = ServerCredits();
			Spin();
			TickUntil(() => Live("RoadTripMinigamePopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal(1, Client.TrackMinigamesModel.Minigames["RoadTrip"].CurrentCheckpoint);
			long credits = ServerCredits();
			Assert.Equal(before - 2500 + wins[1] + 100000, credits);
			TickUntil(() => Client.HSPlayer.Credits == credits);
			Assert.Equal("1,000", TextOf("RoadTripMinigamePopup/Boards/Board0/Prize0"));
			Assert.Equal("6,000", TextOf("RoadTripMinigamePopup/Boards/Board0/Prize5"));
			Assert.Equal("?", TextOf("RoadTripMinigamePopup/Boards/Board1/Prize0"));
			Assert.True(Live("RoadTripMinigamePopup/Boards/Board0").activeSelf);
			Assert.False(Live("RoadTripMinigamePopup/Boards/Board1").activeSelf);
			Assert.False(Live("RoadTripMinigamePopup/LeftArrow").activeSelf);
			Assert.Equal("1.5x", TextOf("FeatureBubbles/HeatMeterFeatureBubble/Multiplier"));

			// The payout dialog opens over the track, showing what the checkpoint paid, and collects; the
			// next board shows its prizes.
			WaitOpened("RoadTripPayoutPopup");
			Assert.Equal("Collect", TextOf("RoadTripPayoutPopup/CollectButton/Label"));
			Assert.Equal("1000", PaidAmount());
			Tap("RoadTripPayoutPopup/CollectButton");
			TickUntil(() => Live("RoadTripPayoutPopup") == null);
			Tap("RoadTripMinigamePopup/RightArrow");
			Assert.Equal("2,000", TextOf("RoadTripMinigamePopup/Boards/Board1/Prize0"));
			Assert.Equal("?", TextOf("RoadTripMinigamePopup/Boards/Board0/Prize0"));
			Assert.True(Live("RoadTripMinigamePopup/Boards/Board1").activeSelf);
			Tap("RoadTripMinigamePopup/CloseButton");
			TickUntil(() => Live("RoadTripMinigamePopup") == null);
			Assert.Equal(credits, Client.HSPlayer.Credits);
		}

		/// <summary>Starts the server with a three-day track whose checkpoints each take 2,500 of bets, logs in and opens the slot.</summary>
		void OpenSlotOnATrackOfCheckpointsEvery2500()
		{
			StartServer();
			Server.Players.TrackSeconds = 3 * 24 * 3600;
			Server.Players.TrackCheckpointBet = 2500;
			Login();
			OpenSlot();
		}

		[Fact]
		public void Track_ABoardsLastCheckpointAlsoPaysThePotTheBetsFilled_InTheGrandPayoutDialog()
		{
			OpenSlotOnATrackOfCheckpointsEvery2500();
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));
			long before = ServerCredits();

			// Each 2,500 bet reaches a checkpoint, whose payout dialog opens over the track.
			for (int spin = 1; spin <= 6; spin++)
			{
				Spin();
				WaitOpened("RoadTripPayoutPopup");
				Assert.Equal(spin, Client.TrackMinigamesModel.Minigames["RoadTrip"].CurrentCheckpoint);
				if (spin == 6) break;
				Tap("RoadTripPayoutPopup/CollectButton");
				Tap("RoadTripMinigamePopup/CloseButton");
				TickUntil(() => Live("RoadTripMinigamePopup") == null && Live("RoadTripPayoutPopup") == null);
			}

			// The sixth ends the first board: its last prize, 6,000 (the checkpoint's dialog shows it, not
			// the next board's first), and the pot of 1% of the six bets (1.50) in the grand payout
			// dialog, over the checkpoint's, on the next board.
			Assert.Equal("6000", PaidAmount());
			WaitOpened("RoadTripGrandPayoutPopup");
			Assert.Equal("6,001", TextOf("RoadTripGrandPayoutPopup/Amount"));
			Assert.True(Live("RoadTripMinigamePopup/Boards/Board1").activeSelf);
			long credits = ServerCredits();
			Assert.Equal(before - 6 * 2500 + wins.Sum() + 2100000 + 150, credits);
			Assert.Equal(credits, Client.HSPlayer.Credits);
			Tap("RoadTripGrandPayoutPopup/CollectButton");
			TickUntil(() => Live("RoadTripGrandPayoutPopup") == null);
			Assert.Equal(0, Client.TrackMinigamesModel.Minigames["RoadTrip"].GrandPrizeBalance);
			Assert.Equal(6, Client.TrackMinigamesModel.Minigames["RoadTrip"].CurrentCheckpoint);
		}

		[Fact]
		public void Track_TheLastBoardsEndStartsTheTrackAgain_AndItsGrandPayoutDialogShowsWhatThatBoardPaid()
		{
			OpenSlotOnATrackOfCheckpointsEvery2500();

			// Each 2,500 bet reaches a checkpoint; a board's end also opens the grand payout dialog, over the checkpoint's.
			for (int spin = 1; spin < 24; spin++)
			{
				Spin();
				if (spin % 6 == 0) ClosePopup("RoadTripGrandPayoutPopup", "CollectButton");
				ClosePopup("RoadTripPayoutPopup", "CollectButton");
				ClosePopup("RoadTripMinigamePopup", "CloseButton");
			}

			// The 24th ends the last board and starts the track again; its dialog shows that board's last
			// prize, 24,000, and the pot of its six bets (1.50), as the server paid, not board 0's.
			long before = ServerCredits(), won = 0;
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => won = slot.AccumulatedPayout);
			Spin();
			WaitOpened("RoadTripGrandPayoutPopup");
			Assert.Equal(0, Client.TrackMinigamesModel.Minigames["RoadTrip"].CurrentCheckpoint);
			Assert.Equal(before - 2500 + won + 2400150, ServerCredits());
			Assert.Equal("24,001", TextOf("RoadTripGrandPayoutPopup/Amount"));
		}

		[Fact]
		public void Tutorial_TheServersFlagsForANewPlayer_ClearAsTheLobbyTheFirstSlotAndTheFirstSpinAreReached_AndARestartGetsNone()
		{
			StartServer();
			LoadStartScene();
			TickToLogin();
			List<string> arrived = null;
			Client.FirstTimeUserModel.OnUpdated.AddListener(() => arrived = arrived ?? new List<string>(Client.FirstTimeUserModel.Flags));
			Login();
			Assert.Equal(new[] { "welcome_lobby", "first_spin", "home_button" }, arrived);
			Assert.Equal(new[] { "first_spin", "home_button" }, Client.FirstTimeUserModel.Flags);

			OpenSlot();
			Assert.Equal(new[] { "home_button" }, Client.FirstTimeUserModel.Flags);
			Spin();
			Assert.Empty(Client.FirstTimeUserModel.Flags);

			// The same device's player, having played, is given no steps to take.
			Restart();
			TickUntil(InLobby);
			Assert.Empty(Client.FirstTimeUserModel.Flags);
		}

		[Fact]
		public void Stickers_TheJackpotStickerTheServerSends_SitsAtItsAnchorOnTheJackpotGamesTile_AgainAfterASlot_ShowingThePot()
		{
			StartServer();
			Server.Players.JackpotsEnabled = true;
			Login();
			const string tile = "BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1/Stickers";
			TickUntil(() => Live(tile + "/JackpotPosition/JackpotSticker_1x1") != null);
			Assert.Equal(1, Live(tile).GetComponent<HSStickerableController>().ID);

			// A spin at the jackpot game brings its pot; back in the lobby the new tile wears the sticker again, showing it.
			OpenSlot();
			ClosePopup("HSJackpotBetPopupScreen", "CloseButton");
			int entered = 0;
			Client.Add<HSPlayerEnteredLobbyEvent>(e => entered++);
			Spin();
			Tap("SlotDashboard/HomeButton");
			TickUntil(() => entered == 1 && Live(tile + "/JackpotPosition/JackpotSticker_1x1") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("50,000", Live(tile + "/JackpotPosition/JackpotSticker_1x1/Payout/Amount").GetComponent<Text>().text);
			Assert.Single(Live(tile + "/JackpotPosition").transform.Cast<Transform>());
		}
	}
}
