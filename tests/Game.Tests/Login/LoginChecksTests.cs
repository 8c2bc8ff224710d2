/*
 * These tests run the client from the Start prefab through the onboarding loader, login, age gates
 * and popups, using ticks of the player loop. SetVersion edits the client configuration before
 * start to trigger forced or soft updates. StartServer brings up a server whose log lines are
 * collected, and ServerCalls counts them to prove which requests succeeded. Restart simulates a
 * new launch that keeps saved preferences and the running server. Error tests stop or replace the
 * server mid-flow and check the popup each failure shows and what its button does.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Game.Tests.Client;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Login
{
	/// <summary>
	/// The checks around the login: forced and soft update, the age gates, error and retry popups.
	/// The stand-in server's minimum version is 90 and its current version 100; the client's is 100
	/// ("1.0.0") unless a test lowers it.
	/// </summary>
	public class LoginChecksTests : ClientHost
	{
		/// <summary>
		/// Log lines are collected here. Both the writer and the reader take a lock on the list.
		/// </summary>
		private readonly List<string> m_serverCalls = new List<string>();

		private static T Live<T>() where T : Object
		{
			// Returns the first active object of the type, or null when none exists. Tests use
			// that null to wait for popups to appear and disappear.
			return Object.FindObjectOfType<T>();
		}

		private void SetVersion(string version)
		{
			// Must run before the client starts, since it rewrites the version text in the
			// configuration resource.
			EditResource("HSClientConfiguration.json", "\"version\": \"1.0.0\"", "\"version\": \"" + version + "\"");
		}

		private void StartServer()
		{
			Server = new StandIns.GameServer(Port, ResourcesPath);
			// The log is attached before Start so no early line is missed.
			Server.Log = line => { lock (m_serverCalls) m_serverCalls.Add(line); };
			Server.Start();
		}

		private int ServerCalls(string text)
		{
			// Matching is by substring, so "HSAgeGateConfirmServerRequest" counts every outcome
			// while "… ok" counts only successes.
			lock (m_serverCalls) return m_serverCalls.Count(line => line.Contains(text));
		}

		/// <summary>A new run of the app on this device: the client is gone, the data folder and the server stay.</summary>
		private static void Restart()
		{
			// The client is released, the global reference cleared and the loop reset before a new
			// Start is created. Otherwise the old client could still be found and reused.
			HSClient.Release();
			SGGlobals.Instance.Client = null;
			PlayerLoop.Reset();
			// Instantiate names a copy "Start(Clone)", so the name is set back to "Start".
			Object.Instantiate(Resources.Load<GameObject>("Start")).name = "Start";
		}

		/// <summary>Types a birth date into the lobby's age gate popup and submits it.</summary>
		private static HSAgeGatePopupController SubmitAge(string date)
		{
			TickUntil(() => Live<HSAgeGatePopupController>() != null);
			// One more frame passes after the popup appears before its field is touched.
			PlayerLoop.Tick(1f / 60f);
			HSAgeGatePopupController popup = Live<HSAgeGatePopupController>();
			popup.transform.Find("DateField").GetComponent<InputField>().text = date;
			popup.SubmitAge();
			return popup;
		}

		private static string Text(Component root, string path)
		{
			return root.transform.Find(path).GetComponent<Text>().text;
		}

		[Fact]
		public void ForcedUpdate_AVersionBelowTheMinimumStopsTheStartAtTheUpdateScreen()
		{
			// 0.8.0 is below the server minimum of 90, so the loader must stop at ForcedUpdate.
			SetVersion("0.8.0");
			StartServer();
			Object.Instantiate(Resources.Load<GameObject>("Start")).name = "Start";
			TickUntil(() => HSOnboardLoader.Instance != null && HSOnboardLoader.Instance.State == HSOnboardLoader.States.ForcedUpdate);
			// Sixty frames at 60 per second, one second in total, show the state holds rather than
			// passing through.
			PlayerLoop.Run(60, 1f / 60f);

			Assert.Equal(HSOnboardLoader.States.ForcedUpdate, HSOnboardLoader.Instance.State);
			Assert.Null(Live<HSClientInitializationLoadingController>());
			Assert.Null(Live<HSLoginScreenController>());
			PressOnLoginScreen("UpdateButton");
			Assert.Equal(Server.Url + "store/android", Application.lastOpenedURL);
		}

		[Fact]
		public void SoftUpdate_AnOlderVersionIsOfferedTheUpdateOncePerVersion()
		{
			// 0.9.5 lies between the minimum and current versions, so only the soft offer applies.
			SetVersion("0.9.5");
			Begin();
			GuestLogin();
			SubmitAge("01/15/1990");
			TickUntil(() => Live<HSSoftUpdateController>() != null);
			HSSoftUpdateController popup = Live<HSSoftUpdateController>();
			Assert.NotNull(popup);
			Assert.True(popup.transform.Find("SoftMessage").gameObject.activeSelf);
			Assert.False(popup.transform.Find("HardMessage").gameObject.activeSelf);
			Press(popup.transform.Find("DeclineButton").gameObject);
			PlayerLoop.Run(2, 1f / 60f);
			Assert.Null(Live<HSSoftUpdateController>());
			// Declining records the server's current version, 100. The next start compares against
			// this value and skips the offer.
			Assert.Equal(100, PlayerPrefs.GetInt("current_game_version", -1));

			// The next start logs in by itself and enters the lobby without the offer.
			Restart();
			TickUntil(() => Live<HSSoftUpdatePopupRequestManager>() != null);
			// Waiting for the manager to appear and then go away means the soft-update check has
			// run and finished.
			TickUntil(() => Live<HSSoftUpdatePopupRequestManager>() == null);
			PlayerLoop.Run(30, 1f / 60f);
			Assert.NotNull(Live<HSLobbyManagerController>());
			Assert.Null(Live<HSSoftUpdateController>());
		}

		[Fact]
		public void LoginScreenAgeGate_ANewDeviceMeetsIt_AMinorAndDaysTheMonthLacksAreRefused_AnAdultPassesToLoginAndIsRemembered()
		{
			Begin(HSOnboardLoader.States.AgeGate);
			Transform gate = HSOnboardLoader.Instance.transform.Find("AgeGate");

			// A birth year ten years back makes a minor, who gets the YoungBox and stays on the
			// gate.
			EnterBirthDate("03", "10", (System.DateTime.Now.Year - 10).ToString());
			Assert.True(gate.Find("YoungBox").gameObject.activeSelf);
			Assert.Equal(HSOnboardLoader.States.AgeGate, HSOnboardLoader.Instance.State);
			Press(gate.Find("YoungBox/OkButton").gameObject);

			// A day the month lacks is cleared and Play turned off: the 31st on choosing April, and
			// 29 February of a year without it once Play is tapped.
			PickDate("Months", "01");
			PickDate("Days", "31");
			PickDate("Months", "04");
			Assert.Equal("-", Text(gate, "Day"));
			Assert.False(gate.Find("PlayButton").GetComponent<Button>().interactable);
			// 1990 is not a leap year, so 29 February is cleared. 1988 is a leap year, so the same
			// date passes below.
			EnterBirthDate("02", "29", "1990");
			Assert.Equal("-", Text(gate, "Day"));
			Assert.False(gate.Find("PlayButton").GetComponent<Button>().interactable);
			Assert.False(gate.Find("YoungBox").gameObject.activeSelf);
			Assert.Equal(HSOnboardLoader.States.AgeGate, HSOnboardLoader.Instance.State);

			EnterBirthDate("02", "29", "1988");
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
			// The saved date uses month/day/year without leading zeros.
			Assert.Equal("2/29/1988", PlayerPrefs.GetString("player_age", null));

			Restart();
			TickUntil(() => Live<HSLoginScreenController>() != null);
			PlayerLoop.Tick(1f / 60f);
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
		}

		[Fact]
		public void AgeGatePopup_TheServerFlagAsksForABirthDate_AnAdultDateConfirmsAndClearsIt()
		{
			Begin();
			// The log is attached to the server Begin started, so requests from here on are
			// counted.
			Server.Log = line => { lock (m_serverCalls) m_serverCalls.Add(line); };
			GuestLogin();
			Assert.Contains("age_gate", Client.OneTimeFlagsModel.flags);

			// Typing "12" adds the slash; clearing the whole field then shows the whole placeholder.
			TickUntil(() => Live<HSAgeGatePopupController>() != null);
			PlayerLoop.Tick(1f / 60f);
			InputField field = Live<HSAgeGatePopupController>().transform.Find("DateField").GetComponent<InputField>();
			field.text = "1";
			field.text = "12";
			// After "12" the slash is added, so the filler shows only the part still missing.
			Assert.Equal("DD/YYYY", Text(field, "Filler"));
			field.text = "";
			Assert.Equal("MM/DD/YYYY", Text(field, "Filler"));

			HSAgeGatePopupController popup = SubmitAge("01/15/" + (System.DateTime.Now.Year - 10));
			PlayerLoop.Run(10, 1f / 60f);
			Assert.Equal("Sorry, you must be at least 18 years old to play!", Text(popup, "Error"));
			// The minor's date is refused on the client and no confirmation reaches the server.
			Assert.Equal(0, ServerCalls("HSAgeGateConfirmServerRequest"));

			SubmitAge("01/15/1990");
			TickUntil(() => Live<HSAgeGatePopupController>() == null && ServerCalls("HSAgeGateConfirmServerRequest ok") == 1);
			Assert.Null(Live<HSAgeGatePopupController>());
			Assert.DoesNotContain("age_gate", Client.OneTimeFlagsModel.flags);
			Assert.Equal(1, ServerCalls("HSAgeGateConfirmServerRequest ok"));
		}

		[Fact]
		public void Errors_ALoginTimeOutOffersARetry_RetryResendsTheLogin()
		{
			// A 1-second timeout with a single attempt makes the failure arrive quickly.
			EditResource("Requests/HSGuestLoginServerRequest.asset.json", "\"fields\": {", "\"fields\": { \"m_timeout\": 1, \"m_retries\": 1,");
			Begin();
			// The server stops answering: connections are accepted and left waiting.
			Server.Stop();
			// A bare listener on the same port takes connections into its backlog but never reads
			// or answers them, so the login waits until it times out.
			TcpListener silent = new TcpListener(IPAddress.Loopback, Port);
			silent.Start();
			PressOnLoginScreen("GuestButton");
			TickUntil(() => Live<HSErrorRetryPopupController>() != null);
			PlayerLoop.Tick(1f / 60f);
			// The listener is stopped only after the popup shows, so the timeout happened while it
			// was listening.
			silent.Stop();
			HSErrorRetryPopupController popup = Live<HSErrorRetryPopupController>();
			Assert.NotNull(popup);
			Assert.Equal("< Error Code: 17 > ", Text(popup, "Code"));
			// A login that failed leaves no remembered login method.
			Assert.Equal(LoginMethod.NotSet, Client.PreferredLoginMethod());

			// A working server must be back before Retry, or the resent login would fail again.
			StartServer();
			Press(popup.transform.Find("RetryButton").gameObject);
			TickUntil(() => Client.PreferredLoginMethod() == LoginMethod.Guest && ServerCalls("HSGuestLoginServerRequest ok") == 1);
			Assert.Null(Live<HSErrorRetryPopupController>());
			Assert.Equal(1, ServerCalls("HSGuestLoginServerRequest ok"));
			Assert.NotEqual(0, Client.HSPlayer.ID);
		}

		[Fact]
		public void Errors_AServerErrorShowsTheErrorPopup_ContinueReloadsTheGame()
		{
			Begin();
			GuestLogin();
			TickUntil(() => Live<HSAgeGatePopupController>() != null);
			// A new server does not know the player, so it refuses the confirmation.
			Server.Stop();
			StartServer();
			SubmitAge("01/15/1990");
			TickUntil(() => Live<HSErrorPopupController>() != null);
			PlayerLoop.Tick(1f / 60f);
			HSErrorPopupController popup = Live<HSErrorPopupController>();
			Assert.NotNull(popup);
			Assert.Equal("Something went wrong! Please press continue to refresh your game!", Text(popup, "Message"));
			Assert.Equal("Error(37) - Player ID:" + Client.HSPlayer.ID, Text(popup, "PlayerID"));

			// Continue reloads: the login screen comes back and logs in again with the remembered method.
			Press(popup.transform.Find("ContinueButton").gameObject);
			// Continue logs in again with the remembered guest method and reaches the age gate
			// again. The wait needs both conditions.
			TickUntil(() => ServerCalls("HSGuestLoginServerRequest ok") == 1 && Live<HSAgeGatePopupController>() != null);
			Assert.Null(Live<HSErrorPopupController>());
			Assert.Equal(1, ServerCalls("HSAgeGateConfirmServerRequest error unknown_player"));
			Assert.Equal(1, ServerCalls("HSGuestLoginServerRequest ok"));
			Assert.NotNull(Live<HSAgeGatePopupController>());
		}
	}
}
