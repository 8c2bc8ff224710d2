using System.Collections.Generic;
using System.IO;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.BillieJeanOne;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.SlotLoad
{
	/// <summary>
	/// BillieJeanOne opened and played from the lobby as the client does it: the icon, the slot load
	/// screen (lobby unload, slot bundle download, game load request, slot load, dashboard), the
	/// dashboard's spins against the stand-in server, and the way back to the lobby.
	/// </summary>
	public class SlotLoadTests : LobbyHost
	{
		/// <summary>Starts the client, logs in as a guest and answers the lobby's age gate.</summary>
		void EnterLobby(bool canCheat = false)
		{
			StartServer();
			Server.Players.CanCheat = canCheat;
			LogIn();
			PassAgeGate();
			Assert.True(InLobby());
		}

		static SlotIconController Icon(int id)
		{
			return Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true).First(i => i.GetID() == id);
		}

		/// <summary>Logs in and opens BillieJeanOne from its lobby icon.</summary>
		void OpenSlot(bool canCheat = false)
		{
			EnterLobby(canCheat);
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			Assert.True(InSlot());
		}

		public override void Dispose()
		{
			// The cheat switch is static, as in the engine: a later test starts with it off.
			PhantomGame.CONFIG_IsCheatingEnabled = false;
			SlotGame.CONFIG_handleCheatInputWithoutAltKey = true;
			base.Dispose();
		}

		[Fact]
		public void TappingAnUnlockedIcon_LoadsBillieJeanOneFromItsSlotBundle_WithThePlayersCreditsAndBets()
		{
			// Only the slot bundle holds the game's prefab and data: the client's own Resources lack them.
			string own = ResourcesPath + "Client";
			Copy(ResourcesPath, own);
			File.Delete(Path.Combine(own, "Slots", "BillieJeanOne.prefab.json"));
			Directory.Delete(Path.Combine(own, "BillieJeanOneIterationOne"), true);
			Resources.RootPath = own;
			EnterLobby();
			List<string> percents = new List<string>();
			int loads = 0;
			Client.Add<HSLoadSlotGameEvent>(e => loads++);

			Press(Icon(1).gameObject);
			// A second tap during the icon's selected animation loads nothing more.
			Press(Icon(1).gameObject);
			TickUntil(() =>
			{
				Text pct = Live("BillieJeanOne_LoadingScreen/LoadingBar/Pct")?.GetComponent<Text>();
				if (pct != null && !percents.Contains(pct.text)) percents.Add(pct.text);
				return InSlot();
			});

			Assert.True(InSlot());
			Assert.IsType<BillieJeanOneSlotGame>(Client.Slots.Interface.Slot);
			Assert.Equal(1, Client.Slots.Interface.Info.ID);
			Assert.Null(Object.FindObjectOfType<HSBaseLobbyController>());
			Assert.Equal(1, ServerCalls("HSGameLoadServerRequest"));
			Assert.Equal(1, loads);
			Assert.True(percents.Count > 2 && percents.Last() == "100%", string.Join(" ", percents));
			// The player's credits and bets: 25 lines at the lowest denomination.
			Assert.Equal(StandIns.Players.StartCredits, Client.Slots.Interface.Bankroll);
			Assert.Equal(new long[] { 100, 200, 500 }, Client.Slots.Interface.BetAmounts);
			Assert.Equal(25 * 100, Client.Slots.Interface.TotalBet);
			Assert.Equal("10,000", Live("SlotDashboard/Bankroll").GetComponent<Text>().text);
			Assert.Equal("25", Live("SlotDashboard/TotalBet").GetComponent<Text>().text);
		}

		[Fact]
		public void TappingALockedIcon_IsRefused()
		{
			EnterLobby();

			Press(Icon(2).gameObject);
			PlayerLoop.Run(180, 1f / 60f);

			// Clue opens at level 3: nothing loads and the lobby stays.
			Assert.True(Icon(2).Locked());
			Assert.False(Client.HSPlayer.playerLoadingSlotGame);
			Assert.Null(Object.FindObjectOfType<HSSlotLoadController>());
			Assert.Null(Client.Slots.Interface.Info);
			Assert.True(InLobby());
		}

		[Fact]
		public void LoadSlotTest_LoadsTheSlotById()
		{
			EnterLobby();

			Object.Instantiate(Resources.Load<GameObject>("Slots/LoadSlotTest")).GetComponent<Button>().onClick.Invoke();
			TickUntil(InSlot);

			Assert.True(InSlot());
			Assert.Equal(1, Client.Slots.Interface.Info.ID);
			Assert.Equal(1, ServerCalls("HSGameLoadServerRequest"));
		}

		[Fact]
		public void SpinAtARaisedBet_SendsBetWinAndKey_AndTheServerMovesTheCredits()
		{
			OpenSlot();
			List<long> wins = new List<long>();
			Client.Slots.Interface.OnDoSubmitSpin.AddListener((slot, done) => wins.Add(slot.AccumulatedPayout));
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);

			// Up to the top denomination and one back: 200 a line on 25 lines.
			Tap("SlotDashboard/BetUp");
			Tap("SlotDashboard/BetUp");
			Tap("SlotDashboard/BetDown");
			Assert.Equal("50", Live("SlotDashboard/TotalBet").GetComponent<Text>().text);
			TapSpin();
			TickUntil(() => answered == 1);

			Assert.Single(wins);
			long credits = StandIns.Players.StartCredits - 5000 + wins[0];
			Assert.Equal(credits, ServerCredits());
			Assert.Equal(credits, Client.HSPlayer.Credits);
			Assert.Equal(credits, Client.Slots.Interface.Bankroll);
			Assert.Equal(Client.FormatCredits(credits), Live("SlotDashboard/Bankroll").GetComponent<Text>().text);
		}

		[Fact]
		public void SpinTheServerRejects_ShowsTheLostConnectionPopup_AndRefundsTheBet()
		{
			OpenSlot();
			// A spin from another session (bet 100, won 100) moves the lifetime payouts the spin key
			// is salted with, so the server refuses this client's next key.
			SpinElsewhere(100, 100);
			int failed = 0;
			Client.Add<HSSpinSubmitFailed>(e => failed++);

			TapSpin();
			TickUntil(() => Live("ErrorPopup/Message")?.GetComponent<Text>().text.Length > 0);
			Assert.Equal("Something went wrong with your last spin. We've refunded your bet.", Live("ErrorPopup/Message").GetComponent<Text>().text);
			// The popup blocks the dashboard below it: only its Continue takes a tap.
			Assert.Throws<System.InvalidOperationException>(() => TapSpin());
			Tap("ErrorPopup/ContinueButton");
			TickUntil(() => failed == 1);

			// The refund puts the bet back on the credits the client last had from the server.
			Assert.Equal(1, failed);
			Assert.Equal(0, ServerCalls("HSSpinRequest"));
			Assert.Single(ServerLog, l => l.EndsWith("HSSpinRequest error invalid_key"));
			Assert.Equal(StandIns.Players.StartCredits, ServerCredits());
			Assert.Equal(StandIns.Players.StartCredits + 2500, Client.Slots.Interface.Bankroll);
		}

		[Fact]
		public void SpinWinningTenTimesTheBet_OpensTheBigWinPopup()
		{
			OpenSlot();
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);

			// This seed stops the reels on two lines of four H: 420 coins on a 25 coin bet.
			UnityEngine.Random.seed = 15;
			TapSpin();
			TickUntil(() => Live("BigWinPopup/Amount")?.GetComponent<Text>().text == "420");

			Assert.Equal("420", Live("BigWinPopup/Amount").GetComponent<Text>().text);
			Assert.Equal(StandIns.Players.StartCredits - 2500 + 42000, ServerCredits());
			Tap("BigWinPopup/ContinueButton");
			TickUntil(() => answered == 1 && Live("BigWinPopup") == null);
			Assert.Null(Live("BigWinPopup"));
			Assert.Equal(StandIns.Players.StartCredits - 2500 + 42000, Client.Slots.Interface.Bankroll);
		}

		[Fact]
		public void SpinWithoutCredits_OpensTheStore()
		{
			EnterLobby();
			// Another session spends every credit (its level-ups pay some back, spent in turn).
			while (ServerCredits() > 0)
				SpinElsewhere(ServerCredits(), 0);
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			List<string> popups = new List<string>();
			Client.Add<HSPopupRequestController>(r => popups.Add(r.name));

			TapSpin();
			TickUntil(() => Live("BuyCoinsStore") != null);

			// The game load brought the spent credits; the game refuses the spin and the dashboard's
			// out-of-coins request opens the coin store.
			Assert.Equal(0, Client.Slots.Interface.Bankroll);
			Assert.Equal(new[] { "OutOfCoins" }, popups);
			Assert.Equal("buy_coins", Live("BuyCoinsStore").GetComponent<HSStoreController>().Type);
			Assert.Equal(0, ServerCalls("HSSpinRequest"));
		}

		[Fact]
		public void HoldingSpin_OpensTheAutospins_WhoseTierSpinsThatManyTimes_EachSettledWithTheServer()
		{
			OpenSlot();
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);

			// Holding the spin button a second opens the autospin panel; its release spins nothing.
			HSSlotDashboardController dashboard = Live("SlotDashboard").GetComponent<HSSlotDashboardController>();
			dashboard.HandleOnSpinButtonHeld();
			PlayerLoop.Run(70, 1f / 60f);
			dashboard.HandleOnSpinButtonRelease();
			TapSpin();
			PlayerLoop.Run(10, 1f / 60f);
			Assert.True(Live("SlotDashboard/AutospinPanel").GetComponent<Animator>().GetBool("isOpen"));
			Assert.False(Client.Slots.Interface.IsSpinInProgress);
			// The buttons take the player's tiers (10, 25, 50, 100) from the last child up.
			Assert.Equal("10", Live("SlotDashboard/AutospinPanel/Autospin3/Label").GetComponent<Text>().text);
			// This seed makes the first spin a big win.
			UnityEngine.Random.seed = 15;
			Tap("SlotDashboard/AutospinPanel/Autospin3");
			Assert.True(Client.Slots.Interface.IsAutoSpinning);
			// The big win pauses the autospins until its popup is closed, a second after it shows.
			Dictionary<GameObject, int> shown = new Dictionary<GameObject, int>();
			for (int i = 0; i < 4 && answered < 10; i++)
			{
				TickUntil(() =>
				{
					GameObject popup = Live("BigWinPopup");
					if (popup != null && !shown.ContainsKey(popup)) shown[popup] = Time.frameCount;
					if (popup != null && Time.frameCount - shown[popup] == 60) Tap("BigWinPopup/ContinueButton");
					return answered == 10;
				});
			}
			TickUntil(() => !Client.Slots.Interface.IsAutoSpinning);

			Assert.Equal(10, answered);
			Assert.Equal(10, ServerCalls("HSSpinRequest"));
			Assert.False(Client.Slots.Interface.IsAutoSpinning);
			Assert.Equal(ServerCredits(), Client.HSPlayer.Credits);
			Assert.Equal(ServerCredits(), Client.Slots.Interface.Bankroll);
		}

		[Fact]
		public void CheatsWhereTheServerAllows_TurnOn_AndTheGamesFreeSpinCheatLandsBonusSymbols()
		{
			OpenSlot(canCheat: true);
			int answered = 0;
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			HSSlotDashboardController dashboard = Live("SlotDashboard").GetComponent<HSSlotDashboardController>();
			BillieJeanOneSlotGame game = (BillieJeanOneSlotGame)Client.Slots.Interface.Slot;

			dashboard.ToggleCheats();
			Assert.True(Client.Slots.Interface.CheatsEnabled);
			// A tap on the game's cheat window: the next spin stops every reel on a bonus symbol.
			game.pCheatWindow.PressFreeSpinCheat();
			TapSpin();
			TickUntil(() => answered == 1);

			for (int reel = 0; reel < BillieJeanOneSlotEnums.NUM_OF_REELS; reel++)
				Assert.True(game.GetReelSet(BillieJeanOneSlotEnums.REEL_SET_MAIN).GetReel(reel).GetSymbolCountOnReel(BillieJeanOneSlotEnums.SYMBOL_BONUS, false) > 0);
			dashboard.ToggleCheats();
			Assert.False(Client.Slots.Interface.CheatsEnabled);
		}

		[Fact]
		public void CheatsWhereTheServerDoesNotAllow_StayOff()
		{
			OpenSlot();

			Live("SlotDashboard").GetComponent<HSSlotDashboardController>().ToggleCheats();

			Assert.False(Client.VisibleConfigModel.canCheat);
			Assert.False(Client.Slots.Interface.CheatsEnabled);
		}

		/// <summary>
		/// A game whose preview the server ended while the lobby still shows it open: the server refuses
		/// its load, the load stops there, and the error popup's Continue reloads the game.
		/// </summary>
		[Fact]
		public void AGameLoadTheServerRefuses_StopsTheLoad_AndContinueReloadsTheGame()
		{
			StartServer();
			Server.Players.PreviewGame = 4;
			Server.Players.PreviewEnds = System.DateTime.UtcNow.AddDays(1);
			LogIn();
			PassAgeGate();
			ClosePreviewPopup();
			Server.Players.PreviewEnds = System.DateTime.UtcNow;
			Press(Icon(4).gameObject);
			TickUntil(() => Live("ErrorPopup/ContinueButton") != null);
			PlayerLoop.Run(300, 1f / 60f);
			Assert.Single(ServerLog, l => l.EndsWith("HSGameLoadServerRequest error game_locked"));
			Assert.False(Client.Slots.Interface.IsLoaded);
			Assert.Null(Live("SlotDashboard"));

			Tap("ErrorPopup/ContinueButton");
			TickUntil(() => ServerCalls("HSGuestLoginServerRequest") == 2 && InLobby());
			Assert.True(InLobby());
			Assert.True(Icon(4).Locked());
		}

		[Fact]
		public void HomeButton_LeavesTheSlotForTheLobby_WhichOpensItAgainFromTheCachedBundle()
		{
			OpenSlot();
			int left = 0, entered = 0;
			Client.Add<HSPlayerLeaveSlotEvent>(e => left++);
			Client.Add<HSPlayerEnteredLobbyEvent>(e => entered++);

			Tap("SlotDashboard/HomeButton");
			TickUntil(() => entered == 1);

			Assert.True(InLobby());
			Assert.Equal(1, left);
			Assert.False(Client.HSPlayer.PlayerIsInSlotGame);
			Assert.Null(Client.Slots.Interface.Info);
			Assert.Null(Live("SlotDashboard"));
			Assert.Null(Live("ParentObject"));
			Assert.Equal("10,000", Live("BaseLobby/BotBar/Bankroll").GetComponent<Text>().text);

			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			Assert.True(InSlot());
			Assert.Single(ServerLog, l => l.Contains("/bundles/slots/"));
		}

		[Fact]
		public void CancelOnTheLoadScreen_StopsTheDownload_AndReturnsToTheLobby()
		{
			EnterLobby();
			int entered = 0;
			Client.Add<HSPlayerEnteredLobbyEvent>(e => entered++);

			SGSlotGameInfo info = Resources.Load<SGSlotGameInfo>("Games/BillieJeanOne");

			// The cancel button shows once the lobby is unloaded; it is tapped while the slot
			// bundle is on its way.
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(() => { lock (ServerLog) return ServerLog.Any(l => l.Contains("/bundles/slots/")); });
			Assert.Equal("SLOT DOWNLOADING...", Live("BillieJeanOne_LoadingScreen/LoadingText").GetComponent<Text>().text);
			Assert.True(Live("BillieJeanOne_LoadingScreen/CancelButton").activeSelf);
			Tap("BillieJeanOne_LoadingScreen/CancelButton");
			TickUntil(() => entered == 1);
			PlayerLoop.Run(60, 1f / 60f);

			// The downloaded bytes were dropped: nothing is cached.
			Assert.NotNull(info.AssetBundles);
			Assert.False(info.IsCached);

			Assert.True(InLobby());
			Assert.Null(Live("BillieJeanOne_LoadingScreen"));
			Assert.Null(Client.Slots.Interface.Info);
			Assert.Null(Live("SlotDashboard"));
			Assert.Equal(0, ServerCalls("HSGameLoadServerRequest"));
			Assert.False(Client.HSPlayer.playerLoadingSlotGame);
		}
	}
}
