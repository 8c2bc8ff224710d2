using System.Collections.Generic;
using System.Linq;
using Game.Tests.Client;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests.Lobby
{
	/// <summary>
	/// ClientHost for the start, login and lobby tests: the server's request log, the lobby's live
	/// objects, a start without the server and a second start in the same data folder.
	/// </summary>
	public abstract class LobbyHost : ClientHost
	{
		/// <summary>One line per request the server answered, e.g. "GET /login/guest -> 200 HSGuestLoginServerRequest ok".</summary>
		protected readonly List<string> ServerLog = new List<string>();

		protected void StartServer()
		{
			Server = new StandIns.GameServer(Port, ResourcesPath);
			Server.Log = line => { lock (ServerLog) ServerLog.Add(line); };
			Server.Start();
		}

		/// <summary>Loads the start scene as the engine does.</summary>
		protected static void LoadStartScene()
		{
			Object.Instantiate(Resources.Load<GameObject>("Start")).name = "Start";
		}

		/// <summary>
		/// Quits the client and starts it again as a new process would: a fresh player loop and no
		/// client, the same data folder (preferences, device uuid, cached bundles) and server.
		/// </summary>
		protected static void Restart()
		{
			HSClient.Release();
			RENNOTIA.Client.SGGlobals.Instance.Client = null;
			PlayerLoop.Reset();
			LoadStartScene();
		}

		/// <summary>Loads the start scene and, once the login screen asks, logs in as a guest or through Facebook.</summary>
		protected static void LogIn(bool facebook = false)
		{
			LoadStartScene();
			TickToLogin();
			PressOnLoginScreen(facebook ? "FacebookButton" : "GuestButton");
		}

		/// <summary>Ticks into the lobby and answers its age gate (the server asks every new player) with an adult's birth date.</summary>
		protected static void PassAgeGate()
		{
			TickUntil(() => InLobby() && Object.FindObjectOfType<HSAgeGatePopupController>() != null);
			PlayerLoop.Tick(1f / 60f);
			HSAgeGatePopupController gate = Object.FindObjectOfType<HSAgeGatePopupController>();
			gate.transform.Find("DateField").GetComponent<InputField>().text = "01/15/1990";
			gate.SubmitAge();
			TickUntil(() => Object.FindObjectOfType<HSAgeGatePopupController>() == null);
		}

		/// <summary>
		/// Logs in as a guest, closes the minigame's intro popup that comes first (its name, if any),
		/// answers the age gate and opens BillieJeanOne (game 1) from its lobby icon.
		/// </summary>
		protected static void OpenBillieJeanOne(string intro = null)
		{
			LogIn();
			if (intro != null) ClosePopup(intro, "OkButton");
			PassAgeGate();
			Tap("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1");
			TickUntil(InSlot);
		}

		/// <summary>
		/// Starts the server with game id on preview (unlocked), logs in as a guest, answers the age
		/// gate, closes the preview's popup and opens the game from its lobby icon; the icon is returned.
		/// </summary>
		protected SlotIconController OpenGame(int id)
		{
			StartServer();
			Server.Players.PreviewGame = id;
			Server.Players.PreviewEnds = System.DateTime.UtcNow.AddDays(1);
			LogIn();
			PassAgeGate();
			ClosePreviewPopup();
			SlotIconController icon = Live("BaseLobby/SlotTrack").GetComponentsInChildren<SlotIconController>(true).First(i => i.GetID() == id);
			Press(icon.gameObject);
			TickUntil(InSlot);
			return icon;
		}

		/// <summary>Closes the popup that shows the game on preview, as the player does.</summary>
		protected static void ClosePreviewPopup()
		{
			ClosePopup("ExclusiveFirstLookPopup", "CloseButton");
		}

		/// <summary>The popup is up with all it loads (its request no longer processing) and not closing.</summary>
		protected static bool Opened(string popup)
		{
			HSPopup live = Live(popup) == null ? null : Live(popup).GetComponent<HSPopup>();
			return live != null && live.State != HSPopupState.Closed && !((HSPopupRequestController)live.Request).Processing;
		}

		/// <summary>Waits until the popup is opened, as a player waits for it, taps its button and waits until it is gone.</summary>
		protected static void ClosePopup(string popup, string button)
		{
			TickUntil(() => Opened(popup));
			Tap(popup + "/" + button);
			TickUntil(() => Live(popup) == null);
		}

		/// <summary>Taps the button of a live object, e.g. "SlotDashboard/SpinButton".</summary>
		protected static void Tap(string path)
		{
			Press(Live(path));
		}

		/// <summary>Taps spin: the dashboard's spin button, or the stop button in its place after a spin, whose tap spins.</summary>
		protected static void TapSpin()
		{
			Tap(Live("SlotDashboard/SpinButton").activeInHierarchy ? "SlotDashboard/SpinButton" : "SlotDashboard/StopButton");
		}

		protected static string TextOf(string path)
		{
			return Live(path).GetComponent<Text>().text;
		}

		/// <summary>The player's credits as the server keeps them.</summary>
		protected long ServerCredits()
		{
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>> { { "player_id", new List<string> { Client.HSPlayer.ID.ToString() } } };
			return (long)Server.Players.Handle("HSBaseServerRequest", new StandIns.Call(args, null))["player"]["credits"];
		}

		/// <summary>
		/// A BillieJeanOne spin at 100 a line from another session of the player, straight to the server,
		/// keyed as the client keys it; payouts are the player's lifetime wins so far.
		/// </summary>
		protected void SpinElsewhere(long bet, long won = 0, long payouts = 0)
		{
			int id = Client.HSPlayer.ID;
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>>();
			foreach (KeyValuePair<string, object> arg in new Dictionary<string, object> { { "player", id }, { "game", 1 }, { "creditsBet", bet }, { "creditsWon", won }, { "lineBet", 100 },
				{ "key", Md5("SPIN_KEY_SALT_PLACEHOLDER" + id + bet + won + payouts) } })
				args[arg.Key] = new List<string> { arg.Value.ToString() };
			Server.Players.Handle("HSSpinRequest", new StandIns.Call(args, null));
		}

		protected static string Md5(string value)
		{
			return System.Convert.ToHexString(System.Security.Cryptography.MD5.HashData(System.Text.Encoding.UTF8.GetBytes(value))).ToLowerInvariant();
		}

		protected int ServerCalls(string request)
		{
			lock (ServerLog) return ServerLog.Count(l => l.Contains(" " + request + " ok"));
		}

		/// <summary>The lobby is up: its controller lives, the player is logged in, the loading and login screens are gone.</summary>
		protected static bool InLobby()
		{
			return Object.FindObjectOfType<HSBaseLobbyController>() != null && Client.HSPlayer.PlayerIsLoggedIn
				&& HSOnboardLoader.Instance.State == HSOnboardLoader.States.Idle && Object.FindObjectOfType<HSLoginScreenController>() == null;
		}

		/// <summary>The slot is up: the game loaded, its dashboard lives, the load screen is gone.</summary>
		protected static bool InSlot()
		{
			return Client.HSPlayer.PlayerIsInSlotGame && Client.Slots.Interface.IsLoaded && Object.FindObjectOfType<HSSlotDashboardController>() != null
				&& Object.FindObjectOfType<HSSlotLoadController>() == null;
		}

		/// <summary>A live object by path from its root, e.g. "BaseLobby/BotBar/Bankroll".</summary>
		protected static GameObject Live(string path)
		{
			string[] parts = path.Split('/');
			GameObject root = Object.FindObjectsOfType<Transform>().Select(t => t.root.gameObject).FirstOrDefault(g => g.name == parts[0]);
			Transform found = root == null ? null : parts.Length == 1 ? root.transform : root.transform.Find(string.Join("/", parts.Skip(1)));
			return found == null ? null : found.gameObject;
		}

		public override void Dispose()
		{
			// The Facebook stand-in is static: a later test starts logged out, as a new process would.
			if (FB.IsLoggedIn) FB.Logout();
			base.Dispose();
		}
	}
}
