using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;

namespace Game.Tests.Client
{
	/// <summary>
	/// Per-test setup for the HS client tests: a fresh player loop and data folder, a copy of
	/// src/Resources whose configuration points at a free port (a test may change its copy first),
	/// then Begin() starts the stand-in game server on that port and loads the start scene
	/// (Start.prefab) as the engine does.
	/// </summary>
	public abstract class ClientHost : IDisposable
	{
		protected readonly string ResourcesPath;
		protected readonly int Port;
		protected StandIns.GameServer Server;

		protected ClientHost()
		{
			// As in a new process: no client yet (the start scene only creates one when none is set).
			RENNOTIA.Client.SGGlobals.Instance.Client = null;
			PlayerLoop.Reset();
			// The same reel stops every run: a spin's win (and a big win's popup) does not vary.
			UnityEngine.Random.seed = 1;
			string temp = Path.Combine(Path.GetTempPath(), "client-tests-" + Guid.NewGuid().ToString("N"));
			Application.persistentDataPath = Path.Combine(temp, "data");
			ResourcesPath = Path.Combine(temp, "Resources");
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Copy(Path.Combine(Path.GetDirectoryName(SourceFile()), "..", "..", "..", "src", "Resources"), ResourcesPath);
			string config = Path.Combine(ResourcesPath, "HSClientConfiguration.json");
			File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:8470", "127.0.0.1:" + Port));
			Resources.RootPath = ResourcesPath;
		}

		private static string SourceFile([CallerFilePath] string path = null) { return path; }

		protected static void Copy(string from, string to)
		{
			Directory.CreateDirectory(to);
			foreach (string file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)));
			foreach (string dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
		}

		protected static HSClient Client { get { return HSClient.Instance; } }

		/// <summary>
		/// Starts the game server, loads the start scene and ticks until the onboarding screen reaches
		/// the state (by default the login screen asking for a login, past the age gate).
		/// </summary>
		protected void Begin(HSOnboardLoader.States state = HSOnboardLoader.States.Login)
		{
			Server = new StandIns.GameServer(Port, ResourcesPath);
			Server.Start();
			UnityEngine.Object.Instantiate(Resources.Load<GameObject>("Start")).name = "Start";
			if (state == HSOnboardLoader.States.Login) TickToLogin();
			else TickUntil(() => HSOnboardLoader.Instance != null && HSOnboardLoader.Instance.State == state && UnityEngine.Object.FindObjectOfType<HSLoginScreenController>() != null);
			Assert(HSOnboardLoader.Instance.State == state, "the onboarding screen did not reach " + state);
		}

		/// <summary>
		/// Ticks until the login screen asks for a login. A device that has not passed the login
		/// screen's age gate meets it first: it is answered with an adult's birth date.
		/// </summary>
		protected static void TickToLogin()
		{
			TickUntil(() => HSOnboardLoader.Instance != null && UnityEngine.Object.FindObjectOfType<HSLoginScreenController>() != null
				&& (HSOnboardLoader.Instance.State == HSOnboardLoader.States.Login || HSOnboardLoader.Instance.State == HSOnboardLoader.States.AgeGate));
			if (HSOnboardLoader.Instance == null || HSOnboardLoader.Instance.State != HSOnboardLoader.States.AgeGate) return;
			EnterBirthDate("01", "15", "1990");
			TickUntil(() => HSOnboardLoader.Instance.State == HSOnboardLoader.States.Login);
		}

		/// <summary>Picks a birth date on the login screen's age gate, as its buttons read ("02", "29", "1990"), and taps Play.</summary>
		protected static void EnterBirthDate(string month, string day, string year)
		{
			PickDate("Months", month);
			PickDate("Days", day);
			PickDate("Years", year);
			PressOnLoginScreen("AgeGate/PlayButton");
			PlayerLoop.Tick(1f / 60f);
		}

		/// <summary>Taps the button of the age gate's list (Months, Days, Years) that reads the label.</summary>
		protected static void PickDate(string list, string label)
		{
			Press(HSOnboardLoader.Instance.transform.Find("AgeGate/" + list).GetComponentsInChildren<HSAgeGateButtonController>()
				.First(b => b.GetButtonText() == label).gameObject);
			PlayerLoop.Tick(1f / 60f);
		}

		/// <summary>Replaces text in a file of the Resources copy.</summary>
		protected void EditResource(string path, string from, string to)
		{
			string file = Path.Combine(ResourcesPath, path);
			string text = File.ReadAllText(file);
			Assert(text.Contains(from), path + " has no '" + from + "'");
			File.WriteAllText(file, text.Replace(from, to));
		}

		/// <summary>Writes a file under the Resources copy, e.g. a ScriptableObject ("X.asset.json") a scene refers to.</summary>
		protected void WriteResource(string path, string json)
		{
			string file = Path.Combine(ResourcesPath, path);
			Directory.CreateDirectory(Path.GetDirectoryName(file));
			File.WriteAllText(file, json);
		}

		/// <summary>Creates a scene object from its description (SerializedData) and gives it a frame to start.</summary>
		protected static GameObject Place(string prefab)
		{
			GameObject template = SerializedData.CreatePrefab(prefab);
			GameObject go = UnityEngine.Object.Instantiate(template);
			go.name = template.name;
			PlayerLoop.Tick(1f / 60f);
			return go;
		}

		/// <summary>Taps a button as a finger does: see <see cref="Touch"/>.</summary>
		protected static void Press(GameObject go)
		{
			Touch(go.GetComponent<Button>()).onClick.Invoke();
		}

		/// <summary>Taps a button of the login screen by its path under the onboard loader, e.g. "GuestButton".</summary>
		protected static void PressOnLoginScreen(string path)
		{
			Press(HSOnboardLoader.Instance.transform.Find(path).gameObject);
		}

		/// <summary>
		/// A finger's touch on a control, as the host's `call` makes it: refused on an inactive control,
		/// one that takes no input, one on a canvas whose GraphicRaycaster is off or one behind an active
		/// raycast target drawn above it (an input blocker).
		/// </summary>
		protected static T Touch<T>(T control) where T : Selectable
		{
			Assert(control.isActiveAndEnabled && control.interactable, "'" + control.name + "' takes no tap");
			Assert(UnityEngine.EventSystems.EventSystem.Raycasts(control.gameObject), "'" + control.name + "' is on a canvas that takes no touches");
			Graphic cover = UnityEngine.EventSystems.EventSystem.Covering(control.gameObject);
			Assert(cover == null, "'" + control.name + "' is behind '" + (cover == null ? "" : cover.name) + "'");
			return control;
		}

		/// <summary>Taps the login screen's guest button and ticks until the login is done and remembered.</summary>
		protected static void GuestLogin()
		{
			PressOnLoginScreen("GuestButton");
			TickUntil(() => Client.PreferredLoginMethod() == LoginMethod.Guest);
			Assert(Client.HSPlayer.ID != 0 && Client.PreferredLoginMethod() == LoginMethod.Guest, "the guest login did not finish");
		}

		private static void Assert(bool condition, string message)
		{
			if (!condition) throw new InvalidOperationException(message);
		}

		/// <summary>Ticks frames (1/60 s of game time), giving the network 2 ms each, until done or 3000 frames.</summary>
		protected static void TickUntil(Func<bool> done)
		{
			for (int i = 0; i < 3000 && !done(); i++)
			{
				PlayerLoop.Tick(1f / 60f);
				Thread.Sleep(2);
			}
		}

		/// <summary>
		/// Ticks frames as TickUntil does, letting 5 ms of real time pass each (for timers the code keeps in
		/// wall-clock time), until done or the seconds are up; returns the seconds taken.
		/// </summary>
		protected static double TickInRealTimeUntil(Func<bool> done, double seconds)
		{
			Stopwatch clock = Stopwatch.StartNew();
			while (!done() && clock.Elapsed.TotalSeconds < seconds)
			{
				PlayerLoop.Tick(1f / 60f);
				Thread.Sleep(5);
			}
			return clock.Elapsed.TotalSeconds;
		}

		public virtual void Dispose()
		{
			HSClient.Release();
			RENNOTIA.Client.SGGlobals.Instance.Client = null;
			PlayerLoop.Reset();
			if (Server != null) Server.Stop();
		}
	}
}
