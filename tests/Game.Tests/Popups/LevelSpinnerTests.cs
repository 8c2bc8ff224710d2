using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Popups
{
	/// <summary>
	/// The level-up count on the slot dashboard's XP bar and the slot-unlocked popup when a spin reaches
	/// a game's unlock level (the stand-in server levels a player up every 1000 points times the level,
	/// a point a coin bet; the n-th game opens at level 2n-1), the shared loading spinner, and the
	/// welcome popup for the first Facebook login's incentive.
	/// </summary>
	public class LevelSpinnerTests : LobbyHost
	{
		private void EnterLobby()
		{
			StartServer();
			LogIn();
			TickUntil(InLobby);
		}

		private static string Text(string path)
		{
			return Live(path).GetComponent<Text>().text;
		}

		[Fact]
		public void ASpinReachingCluesLevel_CountsTheXpBarUpToIt_AndOpensTheSlotUnlockedPopup()
		{
			EnterLobby();
			// Another session brings the player to level 2 with 1990 of its 2000 points; the client starts again.
			SpinElsewhere(299000);
			Restart();
			PassAgeGate();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("2", Text("SlotDashboard/XpBar/Level"));
			Assert.False(Live("SlotDashboard/XpBar/LevelUp").activeSelf);

			// The 25 coin spin makes level 3, which opens Clue: the bar fills, wraps and counts the level up.
			TapSpin();
			TickUntil(() => Live("SlotDashboard/XpBar/LevelUp").activeSelf || Live("BigWinPopup") != null);
			if (Live("BigWinPopup") != null) Tap("BigWinPopup/ContinueButton");
			TickUntil(() => Live("SlotDashboard/XpBar/LevelUp").activeSelf);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal("3", Text("SlotDashboard/XpBar/Level"));
			Assert.Equal("3", Text("SlotDashboard/XpBar/LevelUp/Level"));
			Assert.Equal("+300 Coins Rewarded!", Text("SlotDashboard/XpBar/LevelUp/Coins"));
			Assert.Equal(30000, Client.LevelUp.Credits);

			TickUntil(() => Live("SlotUnlockedPopup") != null && Live("SlotUnlockedPopup/Logo").transform.childCount > 0);
			Assert.Equal(2, Client.HSPlayer.lastUnlockedSlotData.Id);
			Assert.Equal("Clue_1x2", Live("SlotUnlockedPopup/Icon").transform.GetChild(0).name);
			Assert.Equal("Play Slot!", Text("SlotUnlockedPopup/PlayButton/Label"));
			Assert.True(Live("SlotDashboard").GetComponent<HSSlotDashboardController>().SlotComingSoonPopupShown);
			TickUntil(() => !Live("SlotDashboard/XpBar/LevelUp").activeSelf);
			Assert.False(Live("SlotDashboard/XpBar/LevelUp").activeSelf);

			// Its play button closes it and opens the unlocked game.
			Tap("SlotUnlockedPopup/PlayButton");
			TickUntil(() => Live("SlotUnlockedPopup") == null && InSlot() && Client.Slots.Interface.Info.ID == 2);
			Assert.Null(Live("SlotUnlockedPopup"));
			Assert.Equal(2, Client.Slots.Interface.Info.ID);
		}

		[Fact]
		public void TappingASlotIcon_ShowsTheSpinnerWithItsIcon_UntilTheSlotsLoadingScreenIsUp()
		{
			EnterLobby();
			// A new player is asked for the age gate first; the popup manager hides the spinner as a popup opens.
			PassAgeGate();
			GameObject content = Live("Popups/LoadingSpinner/Content");
			Assert.False(content.activeSelf);

			// The tap shows the spinner at once, and the slot game manager shows it (again, if a lobby
			// popup opening hid it) while it loads the game's loading screen; its icon comes from the bundles.
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			Assert.True(content.activeSelf);
			Assert.Equal("", Text("Popups/LoadingSpinner/Content/Text"));
			TickUntil(() => content.activeSelf && Live("LoadingSpinnerIcon") != null || Live("BillieJeanOne_LoadingScreen") != null);
			Assert.NotNull(Live("LoadingSpinnerIcon"));
			Assert.Null(Live("BillieJeanOne_LoadingScreen"));

			// Once the loading screen is loaded the manager hides it, icon and all.
			TickUntil(() => !content.activeSelf && Live("BillieJeanOne_LoadingScreen") != null);
			Assert.NotNull(Live("BillieJeanOne_LoadingScreen"));
			Assert.False(content.activeSelf);
			PlayerLoop.Tick(1f / 60f);
			Assert.Null(Live("LoadingSpinnerIcon"));
			TickUntil(InSlot);
			Assert.False(content.activeSelf);
		}

		[Fact]
		public void FirstFacebookLogin_PaysTheIncentive_AndTheWelcomePopupShowsItOnce_ByName()
		{
			StartServer();
			Server.Players.FacebookIncentive = 250000;
			LogIn(true);
			// Not a new player's welcome: the age gate is asked first, the welcome popup shows the award after it.
			PassAgeGate();
			TickUntil(() => Live("WelcomePopup") != null && Text("WelcomePopup/Amount") == "2,500");

			Assert.Equal("Welcome " + Client.HSPlayer.FirstName + "!", Text("WelcomePopup/Title"));
			Assert.Equal(StandIns.Players.StartCredits + 250000, Client.HSPlayer.Credits);
			Tap("WelcomePopup/CollectButton");
			TickUntil(() => Live("WelcomePopup") == null);
			Assert.Equal(0, Client.FBIncentive.Award);

			// The next Facebook start is not paid again and shows no welcome.
			Restart();
			TickUntil(() => InLobby() && ServerCalls("HSFacebookLoginServerRequest") == 2);
			PlayerLoop.Run(120, 1f / 60f);
			Assert.Equal(2, ServerCalls("HSFacebookLoginServerRequest"));
			Assert.Null(Live("WelcomePopup"));
			Assert.Equal(StandIns.Players.StartCredits + 250000, Client.HSPlayer.Credits);
		}
	}
}
