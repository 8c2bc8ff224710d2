using System.Collections.Generic;
using System.Linq;
using Game.Tests.Client;
using RENNOTIA.Client.HS;
using UnityEngine;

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
