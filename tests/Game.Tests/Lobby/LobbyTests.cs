using System.Collections.Generic;
using System.Linq;
using RENNOTIA.Client.HS;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
	public class LobbyTests : LobbyHost
	{
		[Fact]
		public void GuestLogin_ReachesTheLobby_WithTheRecordsFilledAndTheCreditsShown()
		{
			StartServer();
			LoadStartScene();
			TickToLogin();
			List<string> analytics = new List<string>();
			Client.Add<HSAnalyticsEvent>(e => analytics.Add(e.EventName));

			Press(Live("Start/OnboardLoader/GuestButton"));
			TickUntil(InLobby);

			// The player record, the games list and the feature records, as the server made them.
			HSPlayerModel player = Client.HSPlayer;
			Assert.True(InLobby());
			Assert.NotEqual(0, player.ID);
			Assert.Equal(Client.Device.UUID, player.UUID);
			Assert.Equal(StandIns.Players.StartCredits, player.Credits);
			Assert.Equal(1, player.Level.SlotLevel.Value);
			Assert.Equal(new[] { "BillieJeanOne", "Clue", "ChimneyStacksHD", "LoteriaElDiablitoHD", "TempleOfTheMayans", "WealthOfTheDragon",
				"GoldmineGulch", "NemosVoyage", "BillieJean", "CheersTwo", "EmpireGold", "KISSDestroyer", "WrathOfKhan", "ThunderhornHD",
				"EightyEightFortunesHD", "FuDaoLe", "HeavenlyRiches", "QuickHitPBWS", "SuperRedPhoenix", "Yahtzee", "BattleshipColossalReels",
				"ForbiddenDragonsHD", "ColossalWonderland", "ZeusIII", "HotShotProgressive", "DeanMartinsWildPartyHydra", "SuperJungleWild" },
				Client.gameListClient.Values.OrderBy(g => g.Id).Select(g => g.ShortName));
			Assert.Equal(50000, Client.SessionBonusModel.BonusAmount);
			Assert.Contains("age_gate", Client.OneTimeFlagsModel.flags);
			Assert.Equal(LoginMethod.Guest, Client.PreferredLoginMethod());

			// The lobby: the bottom bar shows the credits, the top bar the guest's buttons, the page
			// the six icons with their games, only the first open at level 1.
			Assert.Equal("10,000", Live("BaseLobby/BotBar/Bankroll").GetComponent<UnityEngine.UI.Text>().text);
			Assert.True(Live("BaseLobby/TopBar/ConnectFacebook").activeSelf);
			Assert.False(Live("BaseLobby/TopBar/Invite").activeSelf);
			SlotIconController[] icons = Live("BaseLobby/SlotTrack/SlotTrackPage").GetComponentsInChildren<SlotIconController>(true);
			Assert.Equal(new[] { 1, 2, 3, 4, 5, 6 }, icons.Select(i => i.GetID()));
			Assert.Equal(new[] { 1 }, icons.Where(i => !i.Locked()).Select(i => i.GetID()));
			// A locked icon's lock sticker names the level that opens it (the second game opens at 3); a tap wiggles it.
			Assert.Equal("3", Live("BaseLobby/SlotTrack/SlotTrackPage/Icon1/Clue_1x1/Stickers/LockedSticker_1x1/Level").GetComponent<UnityEngine.UI.Text>().text);
			PassAgeGate();
			Press(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon1/Clue_1x1"));
			Assert.True(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon1/Clue_1x1/Stickers/LockedSticker_1x1").GetComponent<Animator>().GetBool("Wiggle"));

			// HSPlayerEnteredLobbyEvent reached the client, the lobby (its one-time settings save
			// reached the server) and the purchasing object (the store was asked for).
			Assert.Contains("GameInstall", analytics);
			Assert.Contains("GameLobbyLoadComplete", analytics);
			TickUntil(() => ServerCalls("HSSaveSettingsRequest") == 1);
			Assert.Equal(1, ServerCalls("HSSaveSettingsRequest"));
			Assert.Equal(1, ServerCalls("HSStoreDataServerRequest"));
		}

		[Fact]
		public void ConnectFacebook_FromTheTopBar_ReloadsIntoTheLobbyAsTheSamePlayerThroughFacebook()
		{
			StartServer();
			LogIn();
			PassAgeGate();
			int id = Client.HSPlayer.ID;

			Tap("BaseLobby/TopBar/ConnectFacebook");
			TickUntil(() => ServerCalls("HSFacebookLoginServerRequest") == 1 && InLobby());

			Assert.Equal(id, Client.HSPlayer.ID);
			Assert.False(string.IsNullOrEmpty(Client.HSPlayer.FacebookId));
			Assert.Equal(LoginMethod.Facebook, Client.PreferredLoginMethod());
			Assert.True(Live("BaseLobby/TopBar/Invite").activeSelf);
			Assert.False(Live("BaseLobby/TopBar/ConnectFacebook").activeSelf);
		}

		[Fact]
		public void SecondStart_LogsInAgainWithTheRememberedMethod()
		{
			StartServer();
			LogIn();
			TickUntil(InLobby);
			int id = Client.HSPlayer.ID;

			// No tap: the remembered guest login runs by itself and the same player enters the lobby.
			Restart();
			TickUntil(InLobby);

			Assert.True(InLobby());
			Assert.Equal(id, Client.HSPlayer.ID);
			Assert.Equal(2, ServerCalls("HSGuestLoginServerRequest"));
			Assert.Equal(2, ServerCalls("HSUUIDConfigServerRequest"));
		}

		[Fact]
		public void FacebookLogin_SendsTheToken_AndReachesTheLobbyWithTheFacebookTopBar()
		{
			StartServer();
			LogIn(true);
			TickUntil(InLobby);

			// The server only links a Facebook id when the login carries an access token.
			Assert.True(InLobby());
			Assert.Equal(1, ServerCalls("HSFacebookLoginServerRequest"));
			Assert.False(string.IsNullOrEmpty(Client.HSPlayer.FacebookId));
			Assert.Equal(LoginMethod.Facebook, Client.PreferredLoginMethod());
			Assert.True(Live("BaseLobby/TopBar/Invite").activeSelf);
			Assert.False(Live("BaseLobby/TopBar/ConnectFacebook").activeSelf);
		}

		[Fact]
		public void CancelledFacebookLogin_StaysOnTheLoginScreen()
		{
			StartServer();
			LoadStartScene();
			TickToLogin();
			int reloads = 0;
			Client.Add<HSErrorPopupHandlerReloadGameEvent>(e => reloads++);

			FB.CancelNextLogin = true;
			PressOnLoginScreen("FacebookButton");
			TickUntil(() => reloads > 0);
			PlayerLoop.Run(120, 1f / 60f);

			// Nothing reached the server, nothing is remembered, the lobby was not loaded and the
			// login screen asks for a login again.
			Assert.Equal(1, reloads);
			Assert.Equal(0, ServerCalls("HSFacebookLoginServerRequest"));
			Assert.False(FB.IsLoggedIn);
			Assert.Equal(LoginMethod.NotSet, Client.PreferredLoginMethod());
			Assert.Null(Object.FindObjectOfType<HSBaseLobbyController>());
			Assert.NotNull(Object.FindObjectOfType<HSLoginScreenController>());
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
		}
	}
}
