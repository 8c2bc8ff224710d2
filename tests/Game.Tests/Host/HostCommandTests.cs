using System;
using System.Collections.Generic;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra;
using UnityEngine;
using Xunit;

namespace Game.Tests.Host
{
	/// <summary>
	/// The host's commands (example/Player) stand in for a finger: `call` fires a UI control's event,
	/// sets a UI input or reads a property and refuses anything else; it and `tap X Y` press and
	/// release the touch in Input, so the games and the client see it.
	/// </summary>
	public class HostCommandTests : LobbyHost
	{
		static void Run(string line)
		{
			Player.Program.Run(line.Split(' '));
		}

		public override void Dispose()
		{
			// The cheat switch is static, as in the engine: a later test starts with it off.
			PhantomGame.CONFIG_IsCheatingEnabled = false;
			base.Dispose();
		}

		[Fact]
		public void Call_RefusesTheAgeGatesHandlers_AndTheGateClosesOnlyThroughItsSubmitButton()
		{
			StartServer();
			LogIn();
			TickUntil(() => InLobby() && Live("AgeGatePopup") != null);
			PlayerLoop.Tick(1f / 60f);

			Assert.Throws<ArgumentException>(() => Run("call AgeGatePopup RENNOTIA.Client.HS.HSAgeGatePopupController HandleAgeGateResponse"));
			Assert.Throws<ArgumentException>(() => Run("call AgeGatePopup RENNOTIA.Client.HS.HSAgeGatePopupController SubmitAge"));
			TickUntil(() => Live("AgeGatePopup") == null);
			Assert.NotNull(Live("AgeGatePopup"));

			Run("call AgeGatePopup/DateField UnityEngine.UI.InputField set_text 01/15/1990");
			Run("call AgeGatePopup/SubmitButton UnityEngine.UI.Button onClick");
			TickUntil(() => Live("AgeGatePopup") == null);
			Assert.Null(Live("AgeGatePopup"));
			Assert.Equal(1, ServerCalls("HSAgeGateConfirmServerRequest"));
		}

		[Fact]
		public void LoginScreenAgeGate_GuestAndFacebookAreRefusedUntilAnAdultDateIsPlayedThroughIt_AlsoAfterAMinorsDate()
		{
			StartServer();
			LoadStartScene();
			TickUntil(() => HSOnboardLoader.Instance != null && HSOnboardLoader.Instance.State == HSOnboardLoader.States.AgeGate);
			PlayerLoop.Tick(1f / 60f);
			const string gate = "call Start/OnboardLoader/AgeGate/", guest = "call Start/OnboardLoader/GuestButton UnityEngine.UI.Button onClick";

			Assert.Throws<ArgumentException>(() => Run(guest));
			Assert.Throws<ArgumentException>(() => Run("call Start/OnboardLoader/FacebookButton UnityEngine.UI.Button onClick"));
			// 15 January of ten years ago, then of 36 years ago (the years list starts at this year).
			foreach (string button in new[] { "Months/DateButton(Clone)[0]", "Days/DateButton(Clone)[14]", "Years/DateButton(Clone)[10]", "PlayButton", "YoungBox/OkButton" })
				Run(gate + button + " UnityEngine.UI.Button onClick");
			Assert.Throws<ArgumentException>(() => Run(guest));
			Assert.Throws<ArgumentException>(() => Run("call Start/OnboardLoader/FacebookButton UnityEngine.UI.Button onClick"));
			Run(gate + "Years/DateButton(Clone)[36] UnityEngine.UI.Button onClick");
			Run(gate + "PlayButton UnityEngine.UI.Button onClick");

			Run(guest);
			TickUntil(() => Client.HSPlayer.PlayerIsLoggedIn);
			Assert.True(Client.HSPlayer.PlayerIsLoggedIn);
			Assert.Equal(1, PlayerPrefs.GetInt("age_gate", 0));
		}

		[Fact]
		public void ATouchBehindAnOpenPopupsInputBlocker_IsRefused_TheLobbysAgeGateAndThePreviewPopupAfterItTakeTheirOwn()
		{
			StartServer();
			Server.Players.PreviewGame = 26;
			Server.Players.PreviewEnds = DateTime.UtcNow.AddDays(1);
			LogIn();
			TickUntil(() => InLobby() && Live("AgeGatePopup") != null);
			PlayerLoop.Tick(1f / 60f);
			const string icon = "call BaseLobby/SlotTrack/SlotTrackPage[4]/Icon1/DeanMartinsWildPartyHydra_1x1 UnityEngine.UI.Button onClick";

			// The preview's popup is queued behind the age gate, whose blocker stays on.
			Assert.Throws<ArgumentException>(() => Run(icon));
			Assert.Throws<ArgumentException>(() => Run("tap 0.5 0.5"));
			Run("call AgeGatePopup/DateField UnityEngine.UI.InputField set_text 01/15/1990");
			Run("call AgeGatePopup/SubmitButton UnityEngine.UI.Button onClick");
			TickUntil(() => Live("ExclusiveFirstLookPopup") != null);
			Assert.Throws<ArgumentException>(() => Run(icon));
			Run("call ExclusiveFirstLookPopup/CloseButton UnityEngine.UI.Button onClick");

			Run(icon);
			TickUntil(InSlot);
			Assert.Equal(26, Client.Slots.Interface.Info.ID);
		}

		[Fact]
		public void APathsFirstPart_PicksTheNthOfItsName_SoTheLobbysSecondBannerLaunchesItsGame()
		{
			StartServer();
			LogIn();
			PassAgeGate();
			List<int> launched = new List<int>();
			Client.Add<HSLoadSlotGameEvent>(e => launched.Add(e.slotId));

			// The server's header lists two ads, in this order: game 2 coming soon, play game 1.
			Run("call BannerAd[1] UnityEngine.UI.Button onClick");
			Assert.Equal(new[] { 1 }, launched);
		}

		[Fact]
		public void ATapThroughCall_IsATouch_SoTheTournamentPollPausedForIdlenessResumesOnTheNextSpin()
		{
			StartServer();
			Server.Players.PollTimeoutSeconds = 4;
			OpenBillieJeanOne();
			int paused = 0, resumed = 0, answered = 0;
			Client.Add<HSPollingTimeoutPause>(e => paused++);
			Client.Add<HSPollingTimeoutResume>(e => resumed++);
			Client.Add<HSSpinSubmitComplete>(e => answered++);
			TickUntil(() => paused == 1);
			int polls = ServerCalls("HSPollServerRequest");

			Run("call SlotDashboard/SpinButton UnityEngine.UI.Button onClick");
			TickUntil(() => answered == 1);

			Assert.Equal(1, resumed);
			// The poll asks once a minute of game time, well within the timeout's seconds.
			for (int i = 0; i < 400 && ServerCalls("HSPollServerRequest") == polls; i++)
			{
				PlayerLoop.Tick(0.25f);
				System.Threading.Thread.Sleep(1);
			}
			Assert.Equal(polls + 1, ServerCalls("HSPollServerRequest"));
		}

		[Fact]
		public void TapsOnTheGamesScreen_PressTheCheatWindowsFreeSpinCheat_AndPickDeanMartinsPrize()
		{
			StartServer();
			Server.Players.CanCheat = true;
			Server.Players.PreviewGame = 26;
			Server.Players.PreviewEnds = DateTime.UtcNow.AddDays(1);
			LogIn();
			PassAgeGate();
			TickUntil(() => Live("ExclusiveFirstLookPopup") != null);
			Run("call ExclusiveFirstLookPopup/CloseButton UnityEngine.UI.Button onClick");
			Run("call BaseLobby/SlotTrack/SlotTrackPage[4]/Icon1/DeanMartinsWildPartyHydra_1x1 UnityEngine.UI.Button onClick");
			TickUntil(InSlot);
			HydraReelSlotGame game = (HydraReelSlotGame)Client.Slots.Interface.Slot;
			int freeSpins = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => freeSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);

			Run("call SlotDashboard/CheatsButton UnityEngine.UI.Button onClick");
			Assert.True(Client.Slots.Interface.CheatsEnabled);
			// The free-spin cheat's button lies at the window's top right (0.84, 0.02, 0.15 x 0.07).
			Run("tap 0.915 0.055");
			Run("call SlotDashboard/SpinButton UnityEngine.UI.Button onClick");
			TickUntil(() => game.m_eGameState == GameStates.DOING_BONUS);
			Assert.Equal(DeanMartinsWildPartyHydraSlotGame.BONUSID_PICKEM, game.GetCurrentBonusID());

			// The first pick'em item (rectangle 60 of the game's layout data), tapped each second until
			// the opened curtains let it be picked.
			for (int s = 0; s < 30 && game.m_eGameState == GameStates.DOING_BONUS; s++)
			{
				Run("tap 0.375 0.3");
				for (int f = 0; f < 60; f++)
					PlayerLoop.Tick(1f / 60f);
			}
			TickUntil(() => freeSpins > 0);
			Assert.Equal(1, freeSpins);
			Assert.True(game.m_bDoingFreeSpins);
		}
	}
}
