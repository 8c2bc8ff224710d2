using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.LobbyJobs
{
	/// <summary>
	/// What a player does in the lobby: reload and switch it, tap locked or disabled icons, banner ads and
	/// the preview popup, settings and logout, the idle reload, the session bonus and the debug popups.
	/// The stand-in server starts a player at level 1 with 10,000 coins: game 1 is open, game 2 opens at
	/// level 3; its operator settings (disabled games, preview, idle times) are set before the login.
	/// </summary>
	public class LobbyJobsTests : LobbyHost
	{
		/// <summary>
		/// Starts the server, logs in (guest or Facebook) and ticks into the lobby, then answers the
		/// lobby's age gate (the server asks every new player) with an adult's birth date.
		/// </summary>
		private void EnterLobby(Action<StandIns.Players> operatorSettings = null, bool facebook = false)
		{
			StartServer();
			if (operatorSettings != null) operatorSettings(Server.Players);
			LogIn(facebook);
			PassAgeGate();
			Assert.True(InLobby());
		}

		private static SlotIconController Icon(int game)
		{
			return Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true).Single(i => i.GetID() == game);
		}

		private static void OpenSettings()
		{
			Tap("BaseLobby/TopBar/Settings");
			TickUntil(() => Live("SettingsPopup") != null);
			PlayerLoop.Tick(1f / 60f);
		}

		[Fact]
		public void LobbyReload_AsksTheServerAndRebuildsTheLobby_AndASwitchLoadsTheLobbyTypeWithoutIt()
		{
			EnterLobby();
			GameObject lobby = Live("BaseLobby");
			int entered = 0;
			Client.Add<HSPlayerEnteredLobbyEvent>(e => entered++);

			HSAsyncRequestController reload = Live("LobbyManager/LobbyReload").GetComponent<HSAsyncRequestController>();
			reload.Trigger();
			PlayerLoop.Tick(1f / 60f);

			// The old lobby is gone at once and the loading screen covers the reload.
			Assert.False(lobby);
			Assert.Equal(HSOnboardLoader.States.Loading, HSOnboardLoader.Instance.State);
			Assert.Equal("Loading Lobby...", TextOf("Start/OnboardLoader/LoadingText"));
			TickUntil(() => reload.IsDone && InLobby());
			Assert.True(InLobby());
			Assert.Equal(1, ServerCalls("HSLobbyReLoadServerRequest"));
			Assert.Equal("10,000", TextOf("BaseLobby/BotBar/Bankroll"));
			Assert.Equal(6, Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true).Length);

			// A switch to the base lobby type runs its loader: a new lobby, no server request.
			lobby = Live("BaseLobby");
			HSAsyncRequestController change = Live("LobbyManager/LobbySwitch").GetComponent<HSAsyncRequestController>();
			change.Trigger();
			TickUntil(() => change.IsDone && InLobby());
			Assert.False(lobby);
			Assert.True(InLobby());
			Assert.Equal(2, entered);
			Assert.Equal(HSLobbyTypes.Base, Client.HSPlayer.currentLobbyType);
			Assert.Equal(1, ServerCalls("HSLobbyReLoadServerRequest"));
			Assert.Single(Object.FindObjectsOfType<HSBaseLobbyController>());
		}

		[Fact]
		public void LockedAndDisabledIcons_RefuseTheTap()
		{
			EnterLobby(players => players.DisabledGames.Add(1));
			int spinners = 0, loads = 0;
			Client.Add<HSLoadingSpinnerShowEvent>(e => spinners++);
			Client.Add<HSLoadSlotGameEvent>(e => loads++);
			SlotIconController disabled = Icon(1), locked = Icon(2);

			Press(disabled.gameObject);
			Press(locked.gameObject);
			PlayerLoop.Run(120, 1f / 60f);

			// Game 1 is open at level 1 but taken down by the server, game 2 opens at level 3: both
			// are dimmed and neither tap starts a load.
			Assert.True(disabled.Disabled() && !disabled.Locked());
			Assert.True(locked.Locked() && !locked.Disabled());
			Assert.True(disabled.GetComponent<Animator>().GetBool("Disabled"));
			Assert.True(locked.GetComponent<Animator>().GetBool("Disabled"));
			Assert.False(Icon(3).Disabled());
			Assert.Equal(0, spinners);
			Assert.Equal(0, loads);
			Assert.False(Client.HSPlayer.playerLoadingSlotGame);
		}

		[Fact]
		public void LockedGames_WearTheServersLockSticker_WhichTheLevelUpThatOpensTheGameTakesOff()
		{
			EnterLobby();
			const string page = "BaseLobby/SlotTrack/SlotTrackPage/", clue = page + "Icon1/Clue_1x1/Stickers/LockedSticker_1x1";
			Assert.Null(Live(page + "Icon0/BillieJeanOne_1x1/Stickers/LockedSticker_1x1"));
			Assert.Equal("3", TextOf(clue + "/Level"));

			// Another session brings the player to 1990 of level 2's 2000 points; a 25 coin spin makes level 3, which opens Clue.
			SpinElsewhere(299000);
			Tap(page + "Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			TapSpin();
			ClosePopup("SlotUnlockedPopup", "CloseButton");
			Tap("SlotDashboard/HomeButton");
			TickUntil(() => InLobby() && Live(page + "Icon2/ChimneyStacksHD_1x1/Stickers/LockedSticker_1x1") != null);
			Assert.Null(Live(clue));
		}

		[Fact]
		public void BannerAds_OpenTheComingSoonPopupOfTheNextGame_AndLaunchTheNewestOpenGame()
		{
			EnterLobby();
			List<int> launched = new List<int>();
			Client.Add<HSLoadSlotGameEvent>(e => launched.Add(e.slotId));

			// The server's header lists two ads, in this order: game 2 coming soon, play game 1.
			HSLobbyAdController[] banners = Object.FindObjectsOfType<HSLobbyAdController>().OrderBy(b => b.GetInstanceID()).ToArray();
			Assert.Equal(2, banners.Length);
			Press(banners[0].gameObject);
			TickUntil(() => Live("ComingSoonPopup/Logo/Clue_Logo") != null);

			Assert.Equal("CLUE COMING SOON!", TextOf("ComingSoonPopup/Title"));
			Assert.Equal("Clue", TextOf("ComingSoonPopup/Description"));
			Assert.NotNull(Live("ComingSoonPopup/Icon/Clue_1x2"));
			Tap("ComingSoonPopup/CloseButton");
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Null(Live("ComingSoonPopup"));
			Assert.Empty(launched);

			Press(banners[1].gameObject);
			Assert.Equal(new[] { 1 }, launched);
		}

		[Fact]
		public void TableGamesAd_OpensTheTableGamesPopupByName_WhichCloses()
		{
			EnterLobby(players => players.TableGamesAd = true);
			List<string> impressions = new List<string>();
			Client.Add<HSAnalyticsEvent>(e => { object location; if (e.EventData.TryGetValue("location", out location)) impressions.Add(location.ToString()); });

			// The operator's table games ad comes first in the header.
			HSLobbyAdController[] banners = Object.FindObjectsOfType<HSLobbyAdController>().OrderBy(b => b.GetInstanceID()).ToArray();
			Assert.Equal(3, banners.Length);
			Press(banners[0].gameObject);
			TickUntil(() => Live("TableGamesPopup") != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Contains("table_games_dialog", impressions);
			Tap("TableGamesPopup/CloseButton");
			TickUntil(() => Live("TableGamesPopup") == null);
			Assert.Null(Live("TableGamesPopup"));
		}

		[Fact]
		public void GamePreview_ShowsTheExclusiveFirstLookOnce_AndItsContinueLaunchesTheGame()
		{
			EnterLobby(players => { players.PreviewGame = 6; players.PreviewEnds = DateTime.UtcNow.AddHours(1); });
			List<int> launched = new List<int>();
			Client.Add<HSLoadSlotGameEvent>(e => launched.Add(e.slotId));
			TickUntil(() => Live("ExclusiveFirstLookPopup/Logo/WealthOfTheDragon_Logo") != null);
			PlayerLoop.Tick(1f / 60f);

			// Game 6 (level 11) is open to everyone during its preview; the popup counts its hour down.
			Assert.Equal("Wealth Of The Dragon", TextOf("ExclusiveFirstLookPopup/Description"));
			Assert.Matches("^00:59:[0-5][0-9]$", TextOf("ExclusiveFirstLookPopup/Timer"));
			Assert.NotNull(Live("ExclusiveFirstLookPopup/Icon/WealthOfTheDragon_1x2"));
			Assert.False(Icon(6).Locked());
			Tap("ExclusiveFirstLookPopup/ContinueButton");
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Equal(new[] { 6 }, launched);
			Assert.Null(Live("ExclusiveFirstLookPopup"));

			// The server shows the dialog once: the next start enters the lobby without it.
			Restart();
			TickUntil(InLobby);
			PlayerLoop.Run(120, 1f / 60f);
			Assert.True(InLobby());
			Assert.Null(Object.FindObjectOfType<HSExclusiveFirstLookPopupController>());
			Assert.Null(Object.FindObjectOfType<HSGamePreviewPopupRequestManager>());
		}

		/// <summary>
		/// The preview ends while the player is in a slot: going home reloads the lobby with the preview
		/// refresh, the game shows locked and a tap on it opens nothing.
		/// </summary>
		[Fact]
		public void GamePreview_EndedInASlot_TheNextLobbyEntryShowsTheGameLocked()
		{
			EnterLobby(players => { players.PreviewGame = 4; players.PreviewEnds = DateTime.UtcNow.AddSeconds(10); });
			Assert.False(Icon(4).Locked());
			ClosePreviewPopup();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickInRealTimeUntil(() => InSlot() && Client.GamePreview.sendGamePreviewRefresh, 30);

			Tap("SlotDashboard/HomeButton");
			TickUntil(() => InLobby() && ServerCalls("HSLobbyReLoadServerRequest") == 1);
			Assert.False(Client.GamePreview.sendGamePreviewRefresh);
			Assert.True(Icon(4).Locked());
			Press(Icon(4).gameObject);
			PlayerLoop.Run(120, 1f / 60f);
			Assert.Equal(1, ServerCalls("HSGameLoadServerRequest"));
			Assert.Null(Object.FindObjectOfType<HSSlotLoadController>());
		}

		[Fact]
		public void Settings_TogglesAreSavedOnTheServer_AndComeBackWithTheNextLogin()
		{
			EnterLobby();
			int saves = ServerCalls("HSSaveSettingsRequest");
			OpenSettings();

			// A guest sees its id and the Facebook login, not the logout.
			Assert.Equal("Player ID: " + Client.HSPlayer.ID, TextOf("SettingsPopup/PlayerID"));
			Assert.Equal("Version: 1.0.0", TextOf("SettingsPopup/Version"));
			Assert.True(Live("SettingsPopup/Login").activeSelf);
			Assert.False(Live("SettingsPopup/Logout").activeSelf);
			Tap("SettingsPopup/Music");
			Tap("SettingsPopup/Notifications");
			Assert.False(Client.SettingsModel.Music);
			Assert.False(Live("SettingsPopup/Music").GetComponent<Animator>().GetBool("isOn"));
			Tap("SettingsPopup/CloseButton");
			TickUntil(() => ServerCalls("HSSaveSettingsRequest") == saves + 1);
			Assert.Null(Live("SettingsPopup"));

			Restart();
			TickUntil(InLobby);
			Assert.True(InLobby());
			Assert.False(Client.SettingsModel.Music);
			Assert.False(Client.SettingsModel.Notifications);
			Assert.True(Client.SettingsModel.SoundEffects);
		}

		[Fact]
		public void Logout_ReturnsToTheLoginScreen_AndTheNextLoginEntersOneLobby()
		{
			EnterLobby(facebook: true);
			OpenSettings();
			Assert.True(Live("SettingsPopup/Logout").activeSelf);

			Tap("SettingsPopup/Logout");
			TickToLogin();

			PlayerLoop.Run(120, 1f / 60f);
			Assert.Null(Object.FindObjectOfType<HSErrorPopupController>());
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
			Assert.Null(Object.FindObjectOfType<HSBaseLobbyController>());
			Assert.False(FB.IsLoggedIn);
			Assert.False(Client.HSPlayer.PlayerIsLoggedIn);
			Assert.Equal(LoginMethod.NotSet, Client.PreferredLoginMethod());

			PressOnLoginScreen("GuestButton");
			TickUntil(InLobby);
			Assert.True(InLobby());
			Assert.Single(Object.FindObjectsOfType<HSLobbyManagerController>());
			Assert.Single(Object.FindObjectsOfType<HSBaseLobbyController>());
			Assert.Single(Object.FindObjectsOfType<HSPollController>());
			Assert.Single(Object.FindObjectsOfType<HSFTUEManagerController>());
			Assert.Single(Object.FindObjectsOfType<HSChallengesPayoutPopupABController>());
			Assert.Equal(6, Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true).Length);
			Assert.Equal(1, ServerCalls("HSGuestLoginServerRequest"));
		}

		/// <summary>Each login's lobby has one bubble for each live feature: a logout leaves no bubble behind, and the next login's challenges bubble opens their board.</summary>
		[Fact]
		public void Logout_TheNextLoginShowsEachLiveFeaturesBubbleOnce_AndTheChallengesBubbleOpensTheirBoard()
		{
			EnterLobby(players => { players.Challenges.On = true; players.TrackSeconds = 86400; players.HotSlotsSeconds = 3600; }, facebook: true);
			ClosePopup("HeatMeterPopup", "CloseButton");
			OpenSettings();
			Tap("SettingsPopup/Logout");
			TickToLogin();

			PressOnLoginScreen("FacebookButton");
			TickUntil(() => InLobby() && Live("FeatureBubbles/VegasChallengesFeatureBubble") != null);
			PlayerLoop.Run(60, 1f / 60f);
			Assert.Equal(new[] { "FeatureBubbles/HeatMeterFeatureBubble", "FeatureBubbles/RoadTripMinigameFeatureBubble", "FeatureBubbles/VegasChallengesFeatureBubble" },
				Object.FindObjectsOfType<HSFeatureBubbleController>().Where(b => b.name.EndsWith("FeatureBubble")).Select(b => b.transform.root.name + "/" + b.name).OrderBy(n => n));
			Tap("FeatureBubbles/VegasChallengesFeatureBubble/OpenButton");
			TickUntil(() => Live("ChallengesPopup") != null && TextOf("ChallengesPopup/Objective") != "");
			Assert.Equal("Spin 2 times", TextOf("ChallengesPopup/Objective"));
		}

		[Fact]
		public void IdleReload_AfterTheServersIdleTime_ReloadsTheGameAndLogsInAgain()
		{
			EnterLobby(players => { players.IdleSessionSeconds = 1; players.IdleRestartSeconds = 3; });
			int id = Client.HSPlayer.ID;
			string loadingText = null;
			Client.Add<HSReloadGameEvent>(e => loadingText = TextOf("Start/OnboardLoader/LoadingText"));
			GameObject lobby = Live("BaseLobby");

			// Nothing touched: after 3 s of real time the game reloads and logs in by itself.
			double seconds = TickInRealTimeUntil(() => ServerCalls("HSGuestLoginServerRequest") == 2 && InLobby(), 15);

			Assert.True(seconds > 2);
			Assert.Equal("Refreshing Game (1/2)...", loadingText);
			Assert.False(lobby);
			Assert.True(InLobby());
			Assert.Equal(2, ServerCalls("HSGuestLoginServerRequest"));
			Assert.Equal(id, Client.HSPlayer.ID);
			Assert.Equal(6, Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true).Length);
		}

		[Fact]
		public void SessionBonus_IsCollectedWhenItsTimerIsDone_AndItsTimerStartsAgain()
		{
			EnterLobby();
			Button collect = Live("BaseLobby/BotBar/SessionBonus").GetComponent<Button>();
			TickUntil(() => collect.interactable);
			Assert.True(Live("BaseLobby/BotBar/SessionBonus/Collect").activeSelf);
			Assert.False(Live("BaseLobby/BotBar/SessionBonus/Timer").activeSelf);

			// A second tap while the first is on its way is ignored.
			collect.onClick.Invoke();
			collect.onClick.Invoke();
			TickUntil(() => TextOf("BaseLobby/BotBar/Bankroll") == "10,500");

			Assert.Equal(1, ServerCalls("HSSessionBonusServerRequest"));
			Assert.Equal(StandIns.Players.StartCredits + 50000, Client.HSPlayer.Credits);
			Assert.Equal("10,500", TextOf("BaseLobby/BotBar/Bankroll"));
			Assert.False(collect.interactable);
			Assert.False(Live("BaseLobby/BotBar/SessionBonus/Collect").activeSelf);
			Assert.StartsWith("0:59:", TextOf("BaseLobby/BotBar/SessionBonus/Timer"));
		}

		[Fact]
		public void DebugPopups_ClearTheSlotCache_AndTheDeviceUuid_SoTheNextStartIsANewPlayer()
		{
			EnterLobby();
			int first = Client.HSPlayer.ID;
			string slots = Path.Combine(Application.persistentDataPath, "AssetBundles", "Slot", "android");
			Directory.CreateDirectory(slots);
			File.WriteAllText(Path.Combine(slots, "BillieJeanOneIterationOne.unity3d"), "a downloaded slot bundle");

			Object.Instantiate(Resources.Load<GameObject>("Bundles/lobby_popups/ClearResourcesPopup")).name = "ClearResourcesPopup";
			Tap("ClearResourcesPopup/ClearButton");
			Assert.Empty(Directory.GetFiles(slots));
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "AssetBundles", "client", "android", "lobby.unity3d")));

			Object.Instantiate(Resources.Load<GameObject>("Bundles/lobby_popups/ClearUUIDPopup")).name = "ClearUUIDPopup";
			Tap("ClearUUIDPopup/ClearButton");
			Assert.Equal(string.Empty, Client.Device.UUID);
			Assert.Equal(LoginMethod.NotSet, Client.PreferredLoginMethod());

			// The next start asks for a login, and the server makes a new player for the new device uuid.
			Restart();
			TickToLogin();
			PlayerLoop.Run(30, 1f / 60f);
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
			PressOnLoginScreen("GuestButton");
			TickUntil(InLobby);
			Assert.True(InLobby());
			Assert.NotEqual(first, Client.HSPlayer.ID);
		}
	}
}
