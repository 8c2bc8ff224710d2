using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Loyalty
{
	/// <summary>
	/// The loyalty programme (on when the server's operator turns it on): the loyalty lobby with the
	/// games the statuses unlock, the status meter, the refresh of the record and its popups.
	/// </summary>
	public class LoyaltyTests : LobbyHost
	{
		const string Track = "LoyaltyLobby/SlotTrack/LoyaltySlotTrackPage/";

		/// <summary>Logs in as a guest with the programme on (and, given idleRestartSeconds, the server's idle reload after them) and ticks into the lobby, past the intro, the age gate and the other login popups.</summary>
		void EnterLobby(bool jackpots = false, int idleRestartSeconds = 0)
		{
			StartServer();
			Server.Players.LoyaltyEnabled = true;
			Server.Players.JackpotsEnabled = jackpots;
			if (idleRestartSeconds > 0)
			{
				Server.Players.IdleSessionSeconds = 1;
				Server.Players.IdleRestartSeconds = idleRestartSeconds;
			}
			// The programme's clock at mid-month: no test meets a cycle's end unless it moves the clock there.
			System.DateTime now = System.DateTime.UtcNow;
			Server.Players.LoyaltyClock = new System.DateTime(now.Year, now.Month, 15, 0, 0, 0, System.DateTimeKind.Utc) - now;
			LogIn();
			TickUntil(() => InLobby() && Live("LoyaltyNavButton") != null && Live("HSLoyaltyIntroPopup") != null);
			Tap("HSLoyaltyIntroPopup/CloseButton");
			TickUntil(() => Live("HSLoyaltyIntroPopup") == null);
			PassAgeGate();
			// Other lobby popups queued at login are closed as a player would.
			for (int i = 0; i < 5; i++)
			{
				PlayerLoop.Run(60, 1f / 60f);
				foreach (HSPopup popup in Object.FindObjectsOfType<HSPopup>()) popup.OnClose();
			}
			PlayerLoop.Run(10, 1f / 60f);
		}

		/// <summary>Asks for the player's record again (HSBaseServerRequest, as a loyalty popup does when it closes after the cycle ended).</summary>
		void Refresh()
		{
			int calls = ServerCalls("HSBaseServerRequest");
			Client.Broadcast(Object.Instantiate(Resources.Load<HSBaseServerRequest>("Requests/HSBaseServerRequest")));
			TickUntil(() => ServerCalls("HSBaseServerRequest") > calls);
		}

		static bool InLoyaltyLobby()
		{
			return Client.HSPlayer.currentLobbyType == HSLobbyTypes.Loyalty && Live(Track + "Icon2") != null && Live(Track + "Icon2").transform.childCount > 0
				&& Live("BaseLobby") == null && Live("LoyaltyNavBar") != null;
		}

		static SlotIconController Icon(string path)
		{
			return Live(Track + path).GetComponent<SlotIconController>();
		}

		[Fact]
		public void TheLoyaltyButton_OpensTheLoyaltyLobby_WithItsGamesLockedPerStatus_AndBackLeadsToTheLobby()
		{
			EnterLobby();
			int opened = 0;
			Client.Add<HSLoyaltyTransitionCompletedEvent>(e => opened++);
			Tap("LoyaltyNavButton");
			PlayerLoop.Run(30, 1f / 60f);

			// The shutters' clip closes them before the loyalty lobby loads; they open once it is in.
			Assert.True(Live("LoyaltyTransition").GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ShutterClose"));
			Assert.Null(Live("LoyaltyLobby"));
			TickUntil(() => InLoyaltyLobby() && opened == 1);
			Assert.True(InLoyaltyLobby());
			Assert.Equal(1, opened);
			Assert.NotNull(Live("LoyaltyLobbyBackground"));

			// A member plays the member's game; the silver and gold games show the status that opens them.
			Assert.False(Icon("Icon0/BillieJeanOne_Loyalty1x1").Locked());
			Assert.True(Icon("Icon1/Clue_Loyalty1x1").Locked());
			Assert.True(Icon("Icon2/ChimneyStacksHD_Loyalty1x1").Locked());
			Assert.Equal("SILVER", TextOf(Track + "Icon1/Clue_Loyalty1x1/Lock/Rank"));
			Assert.Equal("GOLD", TextOf(Track + "Icon2/ChimneyStacksHD_Loyalty1x1/Lock/Rank"));
			Press(Icon("Icon1/Clue_Loyalty1x1").gameObject);
			PlayerLoop.Run(120, 1f / 60f);
			Assert.False(Client.HSPlayer.playerLoadingSlotGame);

			Tap("LoyaltyNavBar/Back");
			TickUntil(() => InLobby() && Client.HSPlayer.currentLobbyType == HSLobbyTypes.Base && Live("LoyaltyLobby") == null && Live("LoyaltyNavBar") == null && opened == 2);
			Assert.Equal(HSLobbyTypes.Base, Client.HSPlayer.currentLobbyType);
			Assert.Equal(2, opened);
			Assert.NotNull(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1"));
		}

		[Fact]
		public void TheLoyaltyButtonInASlot_ReloadsTheLoyaltyLobby_WhoseJackpotGameShowsItsSticker()
		{
			EnterLobby(true);
			Tap("LoyaltyNavButton");
			TickUntil(InLoyaltyLobby);
			Tap(Track + "Icon0/BillieJeanOne_Loyalty1x1");
			TickUntil(InSlot);
			ClosePopup("HSJackpotBetPopupScreen", "CloseButton");

			Tap("LoyaltyNavButton");
			TickUntil(() => InLoyaltyLobby() && Live(Track + "Icon0/BillieJeanOne_Loyalty1x1/Lock/JackpotSticker_1x1") != null);
			Assert.NotNull(Live(Track + "Icon0/BillieJeanOne_Loyalty1x1/Lock/JackpotSticker_1x1"));
		}

		[Fact]
		public void TheIntrosJoinButton_ClosesTheIntro_AndOpensTheLoyaltyLobby()
		{
			StartServer();
			Server.Players.LoyaltyEnabled = true;
			LogIn();
			TickUntil(() => InLobby() && Live("HSLoyaltyIntroPopup/Join") != null && Live("HSLoyaltyIntroPopup/Join").activeSelf);
			Tap("HSLoyaltyIntroPopup/Join/JoinButton");
			TickUntil(InLoyaltyLobby);
			Assert.True(InLoyaltyLobby());
			Assert.Null(Live("HSLoyaltyIntroPopup"));
		}

		[Fact]
		public void TheMeterAndStatus_FollowThePlayReportedToTheServer_AndANewStatusReloadsTheLobbyWithItsGameOpen()
		{
			EnterLobby();
			Tap("LoyaltyNavButton");
			TickUntil(InLoyaltyLobby);
			TickUntil(() => TextOf("LoyaltyNavBar/Meter/Percent") == "0%");
			Assert.True(Live("LoyaltyNavBar/Status/Member").activeSelf);
			Assert.True(Live("LoyaltyNavBar/Meter/Next/Silver").activeSelf);

			// 600 coins bet elsewhere: 600 of the 1000 points Silver takes.
			SpinElsewhere(60000);
			Refresh();
			TickUntil(() => TextOf("LoyaltyNavBar/Meter/Percent") == "60%");
			Assert.Equal("60%", TextOf("LoyaltyNavBar/Meter/Percent"));
			Assert.Equal(600, Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints);

			// 600 more reach Silver: the record says the locks changed, so the loyalty lobby reloads
			// (refresh=loyalty_v2) and opens Silver's game; the meter heads for Gold.
			SpinElsewhere(60000);
			Refresh();
			TickUntil(() => ServerCalls("HSLobbyReLoadServerRequest") == 1 && InLoyaltyLobby() && !Icon("Icon1/Clue_Loyalty1x1").Locked());
			Assert.False(Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lockingChange);
			Assert.False(Icon("Icon1/Clue_Loyalty1x1").Locked());
			Assert.True(Icon("Icon2/ChimneyStacksHD_Loyalty1x1").Locked());
			TickUntil(() => TextOf("LoyaltyNavBar/Meter/Percent") == "12%");
			Assert.Equal("12%", TextOf("LoyaltyNavBar/Meter/Percent"));
			Assert.True(Live("LoyaltyNavBar/Status/Silver").activeSelf);
			Assert.True(Live("LoyaltyNavButton/Silver").activeSelf);
		}

		[Fact]
		public void ANewStatus_ShowsItsPopup_ThenTheUnlockedGamesPopup_WhosePlayButtonOpensTheGame()
		{
			EnterLobby();
			SpinElsewhere(120000);
			Refresh();
			TickUntil(() => Live("HSLoyaltyStatusPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("Silver", TextOf("HSLoyaltyStatusPopup/Status"));
			Assert.Equal("1,200", TextOf("HSLoyaltyStatusPopup/Points"));
			Assert.True(Live("HSLoyaltyStatusPopup/SlotUnlocked").activeSelf);
			Assert.False(Live("HSLoyaltyStatusPopup/NoSlotUnlocked").activeSelf);

			// After a while the popup hands over to the unlocked game's popup and asks for the record again.
			int refreshes = ServerCalls("HSBaseServerRequest");
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup") != null && Live("HSLoyaltyStatusPopup") == null && ServerCalls("HSBaseServerRequest") > refreshes);
			Assert.Null(Live("HSLoyaltyStatusPopup"));
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup/Icon/Clue_Loyalty1x2") != null && Live("HSLoyaltySlotUnlockPopup/Logo/Clue_Logo") != null);
			Assert.NotNull(Live("HSLoyaltySlotUnlockPopup/Icon/Clue_Loyalty1x2"));
			Assert.True(ServerCalls("HSBaseServerRequest") > refreshes);

			// Play opens the game the status unlocked (Clue, id 2).
			Tap("HSLoyaltySlotUnlockPopup/PlayButton");
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Client.Slots.Interface.IsLoaded && Object.FindObjectOfType<HSSlotLoadController>() == null);
			Assert.Null(Live("HSLoyaltySlotUnlockPopup"));
			Assert.Equal(2, Client.Slots.Interface.Info.ID);
		}

		[Fact]
		public void HowItWorks_ShowsTheCycleLength_AndANewCycleShowsItsPopupWithLastCyclesStatus()
		{
			EnterLobby();
			Tap("LoyaltyNavButton");
			TickUntil(InLoyaltyLobby);
			Press(Live("LoyaltyLobby/HowItWorks"));
			TickUntil(() => Live("HSLoyaltyFAQPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("Every coin you bet is a reward point. Your status is set by the points you earn in a 1 month cycle.", TextOf("HSLoyaltyFAQPopup/Cycle"));
			Tap("HSLoyaltyFAQPopup/CloseButton");
			TickUntil(() => Live("HSLoyaltyFAQPopup") == null);
			Assert.Equal(LoyaltyDialogTypes.FAQ, Client.HSPlayer.lastDialogueTypeClosed);

			// The operator ends the cycle: the points start again and the popup names the new cycle.
			Server.Players.EndLoyaltyCycle();
			Refresh();
			TickUntil(() => Live("HSLoyaltyNewCyclePopup") != null);
			PlayerLoop.Tick(1f / 60f);
			System.DateTime now = System.DateTime.UtcNow;
			Assert.Equal(System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(now.Month).ToUpper() + " CYCLE", TextOf("HSLoyaltyNewCyclePopup/CycleName"));
			Assert.Equal(new System.DateTime(now.Year, now.Month, 1).AddMonths(1).ToString("MMMM dd, yyyy"), TextOf("HSLoyaltyNewCyclePopup/ResetDate"));
			Assert.Equal("Member", TextOf("HSLoyaltyNewCyclePopup/LastStatus"));
			Assert.Equal(0, Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints);
		}

		[Fact]
		public void TheStoreBadge_OffersTheNextStatusBonusToAMember_AndShowsTheEarnedOneOnceReached()
		{
			EnterLobby();
			Tap("BaseLobby/BotBar/BuyCoins");
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("Earn", TextOf("BuyCoinsStore/LoyaltyBadge/Top"));
			Assert.Equal("10%", TextOf("BuyCoinsStore/LoyaltyBadge/Percent"));
			Assert.Equal("SILVER", TextOf("BuyCoinsStore/LoyaltyBadge/Status"));
			Tap("BuyCoinsStore/CloseButton");
			TickUntil(() => Live("BuyCoinsStore") == null);

			SpinElsewhere(120000);
			Refresh();
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup/Logo/Clue_Logo") != null);
			Tap("HSLoyaltySlotUnlockPopup/CloseButton");
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup") == null);
			Tap("BaseLobby/BotBar/BuyCoins");
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("You've earned", TextOf("BuyCoinsStore/LoyaltyBadge/Top"));
			Assert.Equal("10%", TextOf("BuyCoinsStore/LoyaltyBadge/Percent"));
			Assert.Equal("SILVER", TextOf("BuyCoinsStore/LoyaltyBadge/Status"));
		}

		/// <summary>Reaches Silver by play elsewhere and closes the popups that announce it.</summary>
		void ReachSilver()
		{
			SpinElsewhere(120000);
			Refresh();
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup/Logo/Clue_Logo") != null);
			Tap("HSLoyaltySlotUnlockPopup/CloseButton");
			TickUntil(() => Live("HSLoyaltySlotUnlockPopup") == null);
		}

		[Fact]
		public void AVerifiedPurchase_PaysTheStatusBonus_AndShowsThePurchaseCompletePopupWithItsPoints()
		{
			EnterLobby();
			ReachSilver();
			Server.Players.PurchasesVerified = true;
			long credits = Server.Players.CreditsOf(Client.HSPlayer.ID);
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>> { { "player_id", new List<string> { Client.HSPlayer.ID.ToString() } } };
			int level = (int)Server.Players.Handle("HSBaseServerRequest", new StandIns.Call(args, null))["player"]["level"]["slot"];
			long shop = 199000L * (9 + level) / 10;

			// 1.99 paid in the store: 199 points and Silver's 10% more, the package's coins and 10% more.
			Tap("BaseLobby/BotBar/BuyCoins");
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);
			Tap("BuyCoinsStore/Item0");
			Unibiller.TestCompletePurchase("coins_1", "{\"json\":\"{\\\"orderId\\\":\\\"GPA.0003\\\",\\\"productId\\\":\\\"coins_1\\\"}\",\"signature\":\"c2ln\"}");
			TickUntil(() => Live("HSLoyaltyPurchaseCompletePopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal(credits + shop + shop / 10, Server.Players.CreditsOf(Client.HSPlayer.ID));
			Assert.Equal((shop / 100).ToString("#,0"), TextOf("HSLoyaltyPurchaseCompletePopup/Coins"));
			Assert.Equal((shop / 10 / 100).ToString("#,0"), TextOf("HSLoyaltyPurchaseCompletePopup/BonusCoins"));
			Assert.Equal("218", TextOf("HSLoyaltyPurchaseCompletePopup/Points"));
			Assert.Equal("SILVER", TextOf("HSLoyaltyPurchaseCompletePopup/Status"));
			Assert.Equal(1200 + 218, Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints);
			Tap("HSLoyaltyPurchaseCompletePopup/CloseButton");
			TickUntil(() => Live("HSLoyaltyPurchaseCompletePopup") == null);
			Assert.Null(Live("HSLoyaltyPurchaseCompletePopup"));
		}

		/// <summary>Waits for the popup, checks its texts (child name, text), then closes it.</summary>
		static void SeeAndClose(string popup, params (string Child, string Text)[] texts)
		{
			TickUntil(() => Live(popup) != null);
			PlayerLoop.Tick(1f / 60f);
			foreach ((string child, string text) in texts) Assert.Equal(text, TextOf(popup + "/" + child));
			Tap(popup + "/CloseButton");
			TickUntil(() => Live(popup) == null);
		}

		[Fact]
		public void NearingTheNextStatus_ItIsAdvertisedOnce()
		{
			EnterLobby();
			// 800 of Silver's 1000 points: past the 75% the record advertises from.
			SpinElsewhere(80000);
			Refresh();
			SeeAndClose("HSLoyaltyApproachingStatusPopup", ("NextStatus", "Silver"), ("ToNext", "200"), ("Percent", "80%"));
			SpinElsewhere(10000);
			Refresh();
			PlayerLoop.Run(60, 1f / 60f);
			Assert.Null(Live("HSLoyaltyApproachingStatusPopup"));
		}

		/// <summary>Reaches Silver, ends the cycle and closes the new cycle's popup: the player starts again from 0 with Silver kept.</summary>
		void SilverLastCycle()
		{
			EnterLobby();
			ReachSilver();
			Server.Players.EndLoyaltyCycle();
			Refresh();
			SeeAndClose("HSLoyaltyNewCyclePopup", ("LastStatus", "Silver"));
		}

		[Fact]
		public void HalfwayBackToLastCyclesStatus_TheProgressPopupShowsWhatIsLeft()
		{
			SilverLastCycle();
			SpinElsewhere(50000);
			Refresh();
			SeeAndClose("HSLoyaltyProgressPopup", ("LastStatus", "Silver"), ("Points", "500"), ("ToRegain", "500"), ("Percent", "50%"));
		}

		[Fact]
		public void LastCyclesStatusReachedAgain_ShowsTheStatusPopupAsRegained()
		{
			SilverLastCycle();
			SpinElsewhere(100000);
			Refresh();
			TickUntil(() => Live("HSLoyaltyStatusPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("Silver", TextOf("HSLoyaltyStatusPopup/Status"));
			Assert.Equal("1,000", TextOf("HSLoyaltyStatusPopup/Points"));
			// Asked for as a regained status, not a new one.
			Assert.True(Live("LoyaltyManager/StatusRegainPopup").GetComponent<HSPopupRequestController>().alreadyBroadcast);
			Assert.False(Live("LoyaltyManager/StatusPopup").GetComponent<HSPopupRequestController>().alreadyBroadcast);
		}

		[Fact]
		public void AsTheCycleEnds_ItsPopupCountsDown_ThenTheInfoPopupShows_AndClosingStartsTheNewCycle()
		{
			EnterLobby();
			// The server's clock 5 s before the end of next month's cycle (whatever today's date): that cycle opens, and ends soon.
			System.DateTime now = System.DateTime.UtcNow, end = new System.DateTime(now.Year, now.Month, 1, 0, 0, 0, System.DateTimeKind.Utc).AddMonths(2);
			Server.Players.LoyaltyClock = end - now - System.TimeSpan.FromSeconds(5);
			Refresh();
			SeeAndClose("HSLoyaltyNewCyclePopup");
			TickUntil(() => Live("HSLoyaltyCycleEndsPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("Member", TextOf("HSLoyaltyCycleEndsPopup/Status"));
			Assert.Matches("^00:00:0[1-5]$", TextOf("HSLoyaltyCycleEndsPopup/TimeLeft"));
			Assert.True(Live("HSLoyaltyCycleEndsPopup/Keep").activeSelf);

			// The countdown runs out (the server's clock moves on with it): closing asks for the record, which opens the new cycle.
			PlayerLoop.Run(420, 1f / 60f);
			Server.Players.LoyaltyClock += System.TimeSpan.FromSeconds(10);
			int refreshes = ServerCalls("HSBaseServerRequest");
			Tap("HSLoyaltyCycleEndsPopup/CloseButton");
			TickUntil(() => ServerCalls("HSBaseServerRequest") > refreshes);
			SeeAndClose("HSLoyaltyInfoPopup", ("Status", "Member"));
			SeeAndClose("HSLoyaltyNewCyclePopup", ("LastStatus", "Member"));
		}

		/// <summary>
		/// The game reloaded after the server's idle time in the loyalty lobby: the player is logged out, and the
		/// login runs the loyalty lobby's transition and login loader, which load the loyalty lobby a game opens from.
		/// The cycle ended meanwhile, so the re-login's record brings the new cycle's popup, whose art loads as the
		/// transition is placed, and the login still runs through the transition.
		/// </summary>
		[Fact]
		public void AnIdleReloadInTheLoyaltyLobbyWithALoyaltyPopupDue_LogsInToTheLoyaltyLobby_WhoseGameOpens()
		{
			EnterLobby(idleRestartSeconds: 4);
			Tap("LoyaltyNavButton");
			TickUntil(InLoyaltyLobby);
			GameObject lobby = Live("LoyaltyLobby");
			Server.Players.EndLoyaltyCycle();

			TickInRealTimeUntil(() => ServerCalls("HSGuestLoginServerRequest") == 2 && InLoyaltyLobby() && Live("HSLoyaltyNewCyclePopup") != null, 20);
			Assert.False(lobby);
			Assert.True(InLoyaltyLobby());
			ClosePopup("HSLoyaltyNewCyclePopup", "CloseButton");
			Tap(Track + "Icon0/BillieJeanOne_Loyalty1x1");
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Client.Slots.Interface.IsLoaded);
			Assert.Equal(1, Client.Slots.Interface.Info.ID);
		}

		[Fact]
		public void AnOpenLoyaltyGame_Plays_AndTheLoyaltyButtonInTheSlotLeadsBackToTheLoyaltyLobby()
		{
			EnterLobby();
			Tap("LoyaltyNavButton");
			TickUntil(InLoyaltyLobby);
			Tap(Track + "Icon0/BillieJeanOne_Loyalty1x1");
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Client.Slots.Interface.IsLoaded && Object.FindObjectOfType<HSSlotDashboardController>() != null
				&& Object.FindObjectOfType<HSSlotLoadController>() == null);
			Assert.True(Client.HSPlayer.PlayerIsInSlotGame);
			Assert.Equal(1, Client.Slots.Interface.Info.ID);
			Assert.Null(Live("LoyaltyLobby"));

			Tap("LoyaltyNavButton");
			TickUntil(() => !Client.HSPlayer.PlayerIsInSlotGame && InLoyaltyLobby() && Live("SlotDashboard") == null);
			Assert.True(InLoyaltyLobby());
			Assert.Null(Live("SlotDashboard"));
			Assert.Null(Client.Slots.Interface.Info);
			Assert.False(Client.HSPlayer.PlayerIsInSlotGame);
		}
	}
}
