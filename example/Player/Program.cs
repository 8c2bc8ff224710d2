// The host example: does what the engine does when it loads the start scene, and nothing more. It sets
// the data paths and Resources.RootPath, creates the start object from its description
// (src/Resources/Start.prefab.json) and runs the player loop at 60 frames a second of simulated time,
// paced in real time (the client talks to a real server). Typed commands on standard input stand in
// for what a scene and a finger do:
//   prefab <ResourcesPath>                          instantiate a prefab description from src/Resources
//   add <GameObjectPath> <ComponentType>            create a component (and the GameObjects on the path)
//   call <GameObjectPath> <ComponentType> <Member> [args...]   (a path part "Name[N]" is the Nth of that name)
//                                                   what a finger does to a UI control of an active
//                                                   object: fire its UnityEvent (onClick, onValueChanged,
//                                                   ...) or set what a player types or toggles (set_text,
//                                                   set_isOn, set_value), as a tap on it; touch an
//                                                   enabled Collider (OnMouseDown: its object's scripts
//                                                   get OnMouseDown, then OnMouseUp and OnMouseUpAsButton,
//                                                   as the engine sends them); or read a property
//                                                   (get_...). Anything else is refused.
//   tap <X> <Y>                                     a touch at a point of the game's screen, in its
//                                                   coordinates (fractions of the screen, y down)
//   tick <N>   print   records   quit              (lines starting with # are skipped)
// A tap presses the touch (mouse button 0) in Input for a frame and releases it the next, as a finger
// does; a UI control's event fires on the release, the control's position being the touched point.
// A touch on what an active input blocker is drawn above (an open popup's) is refused.
// Time stands still between commands. With --frames N, or when standard input holds no command, it
// runs N frames (default 600) and prints.
// Usage: Player [--resources DIR] [--data DIR] [--start PATH] [--frames N] [--no-sleep]
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	public static class Program
	{
		const float FrameTime = 1f / 60f;
		static bool s_Sleep = true;

		public static int Main(string[] args)
		{
			string resources = null, data = null, start = "Start";
			int frames = -1;
			for (int i = 0; i < args.Length; i++)
			{
				string next = i + 1 < args.Length ? args[i + 1] : null;
				switch (args[i])
				{
					case "--resources": resources = next; i++; break;
					case "--data": data = next; i++; break;
					case "--start": start = next; i++; break;
					case "--frames": frames = int.Parse(next, CultureInfo.InvariantCulture); i++; break;
					case "--no-sleep": s_Sleep = false; break;
					default: Console.Error.WriteLine("usage: Player [--resources DIR] [--data DIR] [--start PATH] [--frames N] [--no-sleep]"); return 2;
				}
			}
			resources = resources ?? FindResources();
			if (resources is null) { Console.Error.WriteLine("Player: src/Resources not found; pass --resources DIR"); return 2; }
			data = Path.GetFullPath(data ?? Path.Combine(Path.GetTempPath(), "Player"));
			Directory.CreateDirectory(data);
			Application.persistentDataPath = data;
			Application.dataPath = Path.Combine(data, "Data");
			Resources.RootPath = resources;
			// The engine loads the game's script assemblies before the scene.
			foreach (AssemblyName reference in Assembly.GetExecutingAssembly().GetReferencedAssemblies()) Assembly.Load(reference);
			Console.WriteLine("Player: resources " + resources + ", data " + data);

			if (Instantiate(start) is null) return 1;
			if (frames >= 0) { Tick(frames); Print(); return 0; }

			BlockingCollection<string> lines = new BlockingCollection<string>();
			Thread reader = new Thread(() =>
			{
				try { for (string l = Console.In.ReadLine(); l is not null; l = Console.In.ReadLine()) lines.Add(l); }
				catch (IOException) { }
				finally { lines.CompleteAdding(); }
			});
			reader.IsBackground = true;
			reader.Start();
			bool any = false;
			foreach (string line in lines.GetConsumingEnumerable())
			{
				string[] words = Split(line);
				if (words.Length == 0 || words[0].StartsWith("#", StringComparison.Ordinal)) continue;
				any = true;
				if (words[0] == "quit") break;
				try { Run(words); }
				catch (TargetInvocationException e) { Console.Error.WriteLine("Player: " + line + ": " + e.InnerException); }
				catch (Exception e) { Console.Error.WriteLine("Player: " + line + ": " + e.Message); }
				if (Application.quitRequested) break;
			}
			if (!any) { Tick(600); Print(); }
			PlayerLoop.Quit();
			return 0;
		}

		/// <summary>src/Resources above the working folder or the program's folder.</summary>
		static string FindResources()
		{
			foreach (string from in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
				for (DirectoryInfo d = new DirectoryInfo(from); d is not null; d = d.Parent)
				{
					string r = Path.Combine(d.FullName, "src", "Resources");
					if (Directory.Exists(r)) return r;
				}
			return null;
		}

		public static void Run(string[] w)
		{
			switch (w[0])
			{
				case "prefab": Need(w, 2); Instantiate(w[1]); break;
				case "add": Need(w, 3); Add(w[1], w[2]); break;
				case "call": Need(w, 4); Call(w[1], w[2], w[3], w.Skip(4).ToArray()); break;
				case "tap":
					Need(w, 3);
					float x = float.Parse(w[1], CultureInfo.InvariantCulture), y = float.Parse(w[2], CultureInfo.InvariantCulture);
					Reach(null);
					Touch(new Vector3(x * Screen.width, (1f - y) * Screen.height, 0f), null, null);
					Console.WriteLine("tapped " + w[1] + " " + w[2]);
					break;
				case "tick": Need(w, 2); Tick(int.Parse(w[1], CultureInfo.InvariantCulture)); break;
				case "print": Print(); break;
				case "records": Records(); break;
				default: throw new ArgumentException("unknown command (prefab, add, call, tap, tick, print, records, quit)");
			}
		}

		static void Need(string[] w, int count)
		{
			if (w.Length < count) throw new ArgumentException("missing arguments");
		}

		/// <summary>Words split at spaces; "double quotes" keep spaces.</summary>
		static string[] Split(string line)
		{
			List<string> words = new List<string>();
			StringBuilder b = null;
			bool quoted = false;
			foreach (char c in line)
			{
				if (c == '"') { quoted = !quoted; b = b ?? new StringBuilder(); continue; }
				if (char.IsWhiteSpace(c) && !quoted) { if (b is not null) { words.Add(b.ToString()); b = null; } continue; }
				(b = b ?? new StringBuilder()).Append(c);
			}
			if (b is not null) words.Add(b.ToString());
			return words.ToArray();
		}

		static void Tick(int frames)
		{
			Stopwatch clock = Stopwatch.StartNew();
			for (int i = 0; i < frames && !Application.quitRequested; i++)
			{
				PlayerLoop.Tick(FrameTime);
				int wait = (int)((i + 1) * FrameTime * 1000f - clock.ElapsedMilliseconds);
				if (s_Sleep && wait > 0) Thread.Sleep(wait);
			}
		}

		// ---- objects ----

		static GameObject Instantiate(string path)
		{
			GameObject prefab = Resources.Load<GameObject>(path);
			if (prefab is null) { Console.Error.WriteLine("Player: no prefab '" + path + "' under " + Resources.RootPath); return null; }
			GameObject go = Object.Instantiate(prefab);
			go.name = prefab.name;
			return go;
		}

		/// <summary>The live root GameObjects (of active objects), oldest first.</summary>
		static List<GameObject> Roots()
		{
			return Object.FindObjectsOfType<Transform>().Select(t => t.root.gameObject).Distinct()
				.OrderBy(g => g.GetInstanceID()).ToList();
		}

		static GameObject Find(string path, bool create)
		{
			string[] parts = path.Split('/');
			Transform top = Pick(Roots().Select(r => r.transform), parts[0]);
			GameObject go = top is null ? null : top.gameObject;
			if (go is null && create) go = new GameObject(parts[0]);
			for (int i = 1; i < parts.Length && go is not null; i++)
			{
				Transform child = Child(go.transform, parts[i]);
				if (child is null && create) { child = new GameObject(parts[i]).transform; child.SetParent(go.transform, false); }
				go = child is null ? null : child.gameObject;
			}
			if (go is null) throw new ArgumentException("no live object '" + path + "'");
			return go;
		}

		/// <summary>A child by name; "Name[N]" is the Nth (from 0) of the children of that name.</summary>
		static Transform Child(Transform parent, string part)
		{
			int open = part.LastIndexOf('[');
			if (open < 0 || !part.EndsWith("]")) return parent.Find(part);
			return Pick(parent.Cast<Transform>(), part);
		}

		/// <summary>The object a path part names among these, in order: "Name[N]" is the Nth (from 0) of that name.</summary>
		static Transform Pick(IEnumerable<Transform> objects, string part)
		{
			int open = part.LastIndexOf('[');
			if (open < 0 || !part.EndsWith("]")) return objects.FirstOrDefault(t => t.name == part);
			string name = part.Substring(0, open);
			int n = int.Parse(part.Substring(open + 1, part.Length - open - 2), CultureInfo.InvariantCulture);
			return objects.Where(t => t.name == name).Skip(n).FirstOrDefault();
		}

		static Type FindType(string name)
		{
			Type found = null;
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type[] types;
				try { types = a.GetTypes(); }
				catch (ReflectionTypeLoadException e) { types = e.Types.Where(t => t is not null).ToArray(); }
				foreach (Type t in types)
					if (typeof(Component).IsAssignableFrom(t) && (t.FullName == name || t.Name == name))
					{
						if (t.FullName == name) return t;
						found = found ?? t;
					}
			}
			if (found is null) throw new ArgumentException("no component type '" + name + "'");
			return found;
		}

		static void Add(string path, string type)
		{
			Component c = Find(path, true).AddComponent(FindType(type));
			Console.WriteLine("added " + c.GetType().Name + " to " + path);
		}

		/// <summary>
		/// A finger on a live component: fires a UnityEvent of an engine UI control or sets a UI input's
		/// text, isOn or value, as a tap on an active object's enabled, interactable control; touches an
		/// enabled collider, whose object's scripts get the engine's mouse messages; or reads a public
		/// property. Anything else (a method, a setter of another member) is refused.
		/// </summary>
		static void Call(string path, string type, string member, string[] args)
		{
			GameObject go = Find(path, false);
			Component c = go.GetComponent(FindType(type));
			if (c == null) throw new ArgumentException("no " + type + " on '" + path + "'");
			string name = member.StartsWith("get_", StringComparison.Ordinal) || member.StartsWith("set_", StringComparison.Ordinal) ? member.Substring(4) : null;
			PropertyInfo p = name is null ? null : c.GetType().GetProperty(name, BindingFlags.Instance | BindingFlags.Public);
			if (p is not null && member[0] == 'g' && p.GetMethod is not null && p.GetIndexParameters().Length == 0 && args.Length == 0)
			{
				Console.WriteLine("read " + c.GetType().Name + "." + name + " -> " + p.GetValue(c));
				return;
			}
			if (p is not null && member[0] == 's' && p.SetMethod is not null && c is Selectable && (name == "text" || name == "isOn" || name == "value") && args.Length == 1)
			{
				object value = Convert(args[0], p.PropertyType);
				Touch(go, c, null, () => p.SetValue(c, value));
				Console.WriteLine("set " + c.GetType().Name + "." + name + " = " + args[0]);
				return;
			}
			if (c is Collider && member == "OnMouseDown" && args.Length == 0)
			{
				Touch(go, c, () => go.SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver), () =>
				{
					go.SendMessage("OnMouseUp", SendMessageOptions.DontRequireReceiver);
					go.SendMessage("OnMouseUpAsButton", SendMessageOptions.DontRequireReceiver);
				});
				Console.WriteLine("touched " + c.GetType().Name + " on '" + go.name + "'");
				return;
			}
			MemberInfo m = c is UIBehaviour && c.GetType().Assembly == typeof(UIBehaviour).Assembly
				? c.GetType().GetMember(member, BindingFlags.Instance | BindingFlags.Public).FirstOrDefault() : null;
			object evt = m is PropertyInfo ? ((PropertyInfo)m).GetValue(c) : m is FieldInfo ? ((FieldInfo)m).GetValue(c) : null;
			MethodInfo invoke = evt is UnityEventBase ? evt.GetType().GetMethod("Invoke") : null;
			if (invoke is null)
				throw new ArgumentException("refused: " + c.GetType().Name + "." + member + " is no UI control's event, UI input's set_text/set_isOn/set_value, collider's OnMouseDown or property's get_");
			if (invoke.GetParameters().Length != args.Length)
				throw new ArgumentException(c.GetType().Name + "." + member + " takes " + invoke.GetParameters().Length + " argument(s)");
			object[] values = invoke.GetParameters().Select((q, i) => Convert(args[i], q.ParameterType)).ToArray();
			Touch(go, c, null, () => invoke.Invoke(evt, values));
			Console.WriteLine("fired " + c.GetType().Name + "." + member);
		}

		/// <summary>A tap on a control: refused on an inactive object, a disabled component or a control that takes no input.</summary>
		static void Touch(GameObject go, Component c, Action press, Action release)
		{
			if (!go.activeInHierarchy) throw new ArgumentException("refused: '" + go.name + "' is inactive");
			if (c is Behaviour && !((Behaviour)c).enabled || c is Collider && !((Collider)c).enabled) throw new ArgumentException("refused: " + c.GetType().Name + " on '" + go.name + "' is disabled");
			if (c is Selectable && !((Selectable)c).interactable) throw new ArgumentException("refused: " + c.GetType().Name + " on '" + go.name + "' is not interactable");
			Reach(go);
			Touch(go.transform.position, press, release);
		}

		/// <summary>Refuses a touch on the object (null: the game's screen) that an input blocker drawn above it takes, or whose canvas takes none.</summary>
		static void Reach(GameObject go)
		{
			if (!EventSystem.Raycasts(go)) throw new ArgumentException("refused: '" + go.name + "' is on a canvas whose GraphicRaycaster is off");
			Graphic cover = EventSystem.Covering(go);
			if (cover is not null) throw new ArgumentException("refused: " + (go is null ? "the game's screen" : "'" + go.name + "'") + " is behind '" + cover.name + "'");
		}

		/// <summary>
		/// A touch at a screen point (pixels, origin bottom-left, as Input.mousePosition): pressed for a
		/// frame, released the next, then lifted; press runs as the touch is pressed, release as it is released.
		/// </summary>
		static void Touch(Vector3 screen, Action press, Action release)
		{
			try
			{
				Input.mousePosition = screen;
				Input.touchCount = 1;
				Input.SetMouseButton(0, true, true);
				if (press is not null) press();
				Tick(1);
				Input.SetMouseButton(0, false, false, true);
				if (release is not null) release();
				Tick(1);
			}
			finally
			{
				Input.SetMouseButton(0, false);
				Input.touchCount = 0;
			}
		}

		static object Convert(string s, Type type)
		{
			Type t = Nullable.GetUnderlyingType(type) ?? type;
			if (s == "null" && !type.IsValueType) return null;
			if (t == typeof(string) || t == typeof(object)) return s;
			if (t.IsEnum) return Enum.Parse(t, s, true);
			if (t == typeof(bool)) return bool.Parse(s);
			return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
		}

		// ---- output ----

		static void Print()
		{
			Console.WriteLine("--- frame " + Time.frameCount + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");
			foreach (GameObject root in Roots()) Print(root, 0);
		}

		static void Print(GameObject go, int depth)
		{
			StringBuilder b = new StringBuilder(new string(' ', depth * 2)).Append(go.name);
			if (!go.activeSelf) b.Append(" (inactive)");
			List<string> comps = new List<string>();
			foreach (Component c in go.GetComponents<Component>())
			{
				if (c is Transform) continue;
				string s = c.GetType().Name;
				Behaviour be = c as Behaviour;
				if (be is not null && !be.enabled) s += " (disabled)";
				Text text = c as Text;
				if (text is not null) s += " \"" + text.text.Replace("\n", "\\n") + "\"";
				comps.Add(s);
			}
			if (comps.Count > 0) b.Append(" [").Append(string.Join(", ", comps)).Append(']');
			Console.WriteLine(b.ToString());
			foreach (Transform child in go.transform) Print(child.gameObject, depth + 1);
		}

		static void Records()
		{
			ISGClient client = SGGlobals.Instance.Client;
			if (client is null) { Console.WriteLine("records: no client"); return; }
			HSClient hs = client as HSClient;
			HSPlayerModel player = hs is not null ? hs.HSPlayer : null;
			Console.WriteLine("records: device uuid " + (client.Device is null ? "-" : client.Device.UUID));
			if (client.Player is null) { Console.WriteLine("  no player"); return; }
			Console.WriteLine("  player uuid " + client.Player.UUID + ", credits " + client.Player.Credits
				+ (player is null ? "" : ", logged in " + player.PlayerIsLoggedIn
				+ ", level " + (player.Level is null || player.Level.SlotLevel is null ? "-" : player.Level.SlotLevel.Value.ToString())));
			if (hs is not null && hs.gameListClient is not null)
				Console.WriteLine("  games " + hs.gameListClient.Count + ": "
					+ string.Join(", ", hs.gameListClient.Values.Select(g => g.Id + " " + g.Name)));
		}
	}
}
