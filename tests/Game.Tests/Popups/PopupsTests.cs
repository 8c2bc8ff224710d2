using System;
using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Popups
{
	/// <summary>
	/// The lobby's popups and rewards: the popup queue, the daily bonus wheel, the welcome bonus, the
	/// message of the day, the app review and the promotions. The stand-in server asks every new player
	/// for the age gate (a high priority popup); the others come when its operator settings turn them on.
	/// </summary>
	public class PopupsTests : LobbyHost
	{
		/// <summary>Starts the server and logs in as a guest until the lobby is up.</summary>
		private void EnterLobby(Action<StandIns.Players> operatorSettings)
		{
			StartServer();
			operatorSettings(Server.Players);
			LogIn();
			TickUntil(InLobby);
		}

		private bool Logged(string text)
		{
			lock (ServerLog) return ServerLog.Any(l => l.Contains(text));
		}

		[Fact]
		public void BonusWheel_WaitsBehindTheAgeGateAndAPause_SpinsToTheServersWedge_AndItsCollectPaysIt()
		{
			EnterLobby(players => players.OfferBonusWheel = true);
			TickUntil(() => Object.FindObjectOfType<HSAgeGatePopupController>() != null);
			PlayerLoop.Run(30, 1f / 60f);

			// The age gate outranks the wheel: the wheel's request waits in the queue until it closes,
			// and while the queue is paused (as a request that pauses popups does) it waits on.
			HSPopupRequestController wheel = Live("BaseLobby/BonusWheelPopupRequestManager/Request").GetComponent<HSPopupRequestController>();
			Assert.True(wheel.alreadyBroadcast);
			Assert.Null(Live("BonusWheelPopup"));
			Client.Broadcast(new HSPausePopupsEvent());
			PassAgeGate();
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Null(Live("BonusWheelPopup"));
			Client.Broadcast(new HSUnpausePopupsEvent());
			TickUntil(() => Live("BonusWheelPopup") != null);
			PlayerLoop.Tick(1f / 60f);

			int wedge = Client.BonusWheel.WinningWedge;
			long won = Client.BonusWheel.WedgeList[wedge].Value;
			Assert.Equal(wedge, Live("BonusWheelPopup/Wheel").GetComponent<Animator>().GetInteger("stop"));
			Assert.Equal("1", Live("BonusWheelPopup/Days/Count").GetComponent<Text>().text);
			Assert.Equal("2K", Live("BonusWheelPopup/Wheel/Wedge7").GetComponent<Text>().text);
			Assert.Equal("COLLECT", Live("BonusWheelPopup/CollectButton/Text").GetComponent<Text>().text);

			// The opening's clips count the wheel's payout and the total up to the wedge (a first day and no friends add nothing).
			string amount = string.Format("{0:#,##0}", won / 100);
			TickUntil(() => TextOf("BonusWheelPopup/TotalWin") == amount);
			Assert.Equal(amount, TextOf("BonusWheelPopup/TotalWin"));
			Assert.Equal(amount, TextOf("BonusWheelPopup/Wheel/Bonus"));
			Assert.Equal("0", TextOf("BonusWheelPopup/Days/Bonus"));

			// A second tap while the collect is on its way sends nothing more.
			Button collect = Live("BonusWheelPopup/CollectButton").GetComponent<Button>();
			collect.onClick.Invoke();
			collect.onClick.Invoke();
			TickUntil(() => Live("BonusWheelPopup") == null);

			Assert.Equal(1, ServerCalls("HSBonusWheelCollectServerRequest"));
			Assert.Equal(StandIns.Players.StartCredits + won, Client.HSPlayer.Credits);
			Assert.Equal(0, Client.BonusWheel.CurrentConsecutiveDays);
			Assert.Null(Object.FindObjectOfType<HSBonusWheelPopupRequestManager>());
		}

		[Fact]
		public void Welcome_ShowsTheNewPlayersBonusOnce_AndHoldsBackTheOtherPopupsOnThatFirstVisit()
		{
			EnterLobby(players => players.WelcomeBonus = 500000);
			TickUntil(() => Live("WelcomePopup") != null && Live("WelcomePopup/Amount").GetComponent<Text>().text == "5,000");

			Assert.Equal("Welcome!", Live("WelcomePopup/Title").GetComponent<Text>().text);
			Assert.Equal(StandIns.Players.StartCredits + 500000, Client.HSPlayer.Credits);
			Press(Live("WelcomePopup/CollectButton"));
			TickUntil(() => Live("WelcomePopup") == null);
			PlayerLoop.Run(60, 1f / 60f);

			// A first-time player is not asked anything else on that visit; the next start shows no
			// welcome and asks for the age gate.
			Assert.Equal(0, Client.WelcomeModel.Bankroll);
			Assert.Null(Object.FindObjectOfType<HSWeclomePopupRequestManager>());
			Assert.Null(Object.FindObjectOfType<HSAgeGatePopupController>());
			Restart();
			TickUntil(() => InLobby() && Object.FindObjectOfType<HSAgeGatePopupController>() != null);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Null(Live("WelcomePopup"));
			Assert.Equal(StandIns.Players.StartCredits + 500000, Client.HSPlayer.Credits);
		}

		[Fact]
		public void AfterAFirstVisit_TheNextLobbyEntryShowsEachHeldBackPopupOnce_WithOneOfEachManager()
		{
			EnterLobby(players => { players.WelcomeBonus = 500000; players.OfferBonusWheel = true; players.MessageOfTheDay = "/motd/a.png"; });
			TickUntil(() => Live("WelcomePopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Tap("WelcomePopup/CollectButton");
			TickUntil(() => Live("WelcomePopup") == null);

			// The next lobby entry (a reload) has one of each manager; it asks the age gate, then shows the wheel and the message once each.
			HSAsyncRequestController reload = Live("LobbyManager/LobbyReload").GetComponent<HSAsyncRequestController>();
			reload.Trigger();
			TickUntil(() => reload.IsDone && InLobby() && Object.FindObjectOfType<HSAgeGatePopupController>() != null);
			Assert.Single(Object.FindObjectsOfType<HSAgeGatePopupRequestManager>());
			Assert.Single(Object.FindObjectsOfType<HSBonusWheelPopupRequestManager>());
			Assert.Single(Object.FindObjectsOfType<HSMessageOfTheDayPopupRequestManager>());
			Assert.Single(Object.FindObjectsOfType<HSPollController>());
			Assert.Single(Object.FindObjectsOfType<HSFTUEManagerController>());
			PassAgeGate();
			TickUntil(() => Live("BonusWheelPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Tap("BonusWheelPopup/CollectButton");
			TickUntil(() => Live("MessageOfTheDayPopup") != null);
			Tap("MessageOfTheDayPopup/CloseButton");
			PlayerLoop.Run(120, 1f / 60f);

			Assert.Null(Live("BonusWheelPopup"));
			Assert.Null(Live("MessageOfTheDayPopup"));
			Assert.Null(Object.FindObjectOfType<HSErrorPopupController>());
			Assert.Equal(1, ServerCalls("HSBonusWheelCollectServerRequest"));
			Assert.Null(Object.FindObjectOfType<HSBonusWheelPopupRequestManager>());
		}

		[Fact]
		public void MessageOfTheDay_ShowsAfterTheAgeGate_UnveilsOnceTheServersImageArrives_AndNotAgainOnAReload()
		{
			EnterLobby(players => { players.MessageOfTheDay = "/motd/holiday.png"; players.MessageOfTheDayLegal = "No purchase necessary."; });
			PassAgeGate();
			TickUntil(() => Live("MessageOfTheDayPopup") != null);
			Assert.Equal(0f, Live("MessageOfTheDayPopup/Legal").GetComponent<Text>().color.a);
			TickUntil(() => !Live("MessageOfTheDayPopup/Spinner").activeSelf);

			// The popup stays faded behind its spinner until the message image (the server's blank
			// placeholder, asked for under the bundle domain) has downloaded.
			Assert.True(Logged("/motd/holiday.png -> 200"));
			Assert.Equal("No purchase necessary.", Live("MessageOfTheDayPopup/Legal").GetComponent<Text>().text);
			Assert.Equal(1f, Live("MessageOfTheDayPopup/Legal").GetComponent<Text>().color.a);
			Assert.Equal(1f, Live("MessageOfTheDayPopup/Background").GetComponent<RawImage>().color.a);
			Assert.Equal(1, Live("MessageOfTheDayPopup/Background").GetComponent<RawImage>().texture.width);
			Press(Live("MessageOfTheDayPopup/CloseButton"));
			TickUntil(() => Live("MessageOfTheDayPopup") == null);
			Assert.True(Client.HSPlayer.hasSeenMessageOfTheDay);

			HSAsyncRequestController reload = Live("LobbyManager/LobbyReload").GetComponent<HSAsyncRequestController>();
			reload.Trigger();
			TickUntil(() => reload.IsDone && InLobby());
			PlayerLoop.Run(60, 1f / 60f);
			Assert.Null(Live("MessageOfTheDayPopup"));
			Assert.Null(Object.FindObjectOfType<HSMessageOfTheDayPopupRequestManager>());
		}

		[Fact]
		public void AppReview_FollowsABigWin_AndItsFeedbackCollectsTheSmallerReward()
		{
			EnterLobby(players => players.AskForReview = true);
			PassAgeGate();
			Press(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1"));
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Object.FindObjectOfType<HSSlotDashboardController>() != null && Object.FindObjectOfType<HSSlotLoadController>() == null);

			// This seed wins 420 coins on a 25 coin bet: the big win comes first, the review after it.
			UnityEngine.Random.seed = 15;
			TapSpin();
			TickUntil(() => Live("BigWinPopup/Amount")?.GetComponent<Text>().text == "420");
			Assert.Null(Live("AppReviewPopup"));
			Press(Live("BigWinPopup/ContinueButton"));
			TickUntil(() => Live("AppReviewPopup") != null);
			PlayerLoop.Tick(1f / 60f);

			Assert.Equal("1,000", Live("AppReviewPopup/WinAmount").GetComponent<Text>().text);
			Assert.Equal("Leave your feedback and receive 500 FREE COINS!", Live("AppReviewPopup/Feedback").GetComponent<Text>().text);
			Assert.Equal("I don't win enough", Live("AppReviewPopup/Options/Option1/Label").GetComponent<Text>().text);
			Assert.False(Live("AppReviewPopup/SubmitButton").GetComponent<Button>().interactable);
			Live("AppReviewPopup/Options/Option1").GetComponent<Toggle>().isOn = true;
			Assert.True(Live("AppReviewPopup/SubmitButton").GetComponent<Button>().interactable);
			Press(Live("AppReviewPopup/SubmitButton"));
			TickUntil(() => Live("AppReviewPopup") == null);

			Dictionary<string, List<string>> args = new Dictionary<string, List<string>> { { "player_id", new List<string> { Client.HSPlayer.ID.ToString() } } };
			Assert.Equal(StandIns.Players.StartCredits - 2500 + 42000 + 50000, (long)Server.Players.Handle("HSBaseServerRequest", new StandIns.Call(args, null))["player"]["credits"]);
			Assert.Equal(1, ServerCalls("HSAppReviewCollectServerRequest"));
			Assert.True(Client.HSPlayer.alreadyShownRateMe);
		}

		[Fact]
		public void Promotion_ShowsOnceAPlayer_AndItsPlayButtonOpensThePlatformsStoreLink()
		{
			EnterLobby(players => players.Promotions.Add("michael_jackson_qh_promo"));
			PassAgeGate();
			TickUntil(() => Live("MichaelJacksonBeatItPopup") != null);
			PlayerLoop.Tick(1f / 60f);

			// Only the promotion the server runs shows; its play button opens the Android store link.
			Assert.Null(Live("MichaelJacksonGFSSPopup"));
			Press(Live("MichaelJacksonBeatItPopup/PlayButton"));
			TickUntil(() => Live("MichaelJacksonBeatItPopup") == null);
			Assert.Equal("https://store.example/promo/beat_it/android", Application.lastOpenedURL);
			Assert.False(Client.MichaelJacksonBeatItModel.ShowDialog);

			Restart();
			TickUntil(InLobby);
			PlayerLoop.Run(120, 1f / 60f);
			Assert.Null(Live("MichaelJacksonBeatItPopup"));
			Assert.Null(Object.FindObjectOfType<HSMichaelJacksonBeatItPopupRequestManager>());
		}
	}
}
