// Stands in for the game's server (the HTTP part): listens on 127.0.0.1, sends each request to the
// handler of the request class whose asset (src/Resources/Requests/<Class>.asset.json) names the
// endpoint, and serves the asset bundles. The players and their rules are in Players.cs, the bundles
// and the manifest in Bundles.cs.
//   dotnet run --project stubs/GameServer -- [--port 8470] [--resources src/Resources] [--disable-game ID]...
//     [--preview ID:SECONDS] [--idle SESSION_SECONDS:RESTART_SECONDS] [--loyalty on] [--set SETTING=VALUE]...   (operator settings, see Players)
//   new StandIns.GameServer(port, resourcesPath).Start() ... Stop()   (in-process, e.g. from tests)
// Replies are JSON: {"status": "ok", ...} or {"status": "error", "reason": ..., "message": ...} (HTTP
// 200, so the client reads the status); an unknown path gives HTTP 404.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public class GameServer
	{
		public const int DefaultPort = 8470;

		/// <summary>Endpoints the client's code names itself (no request asset holds them).</summary>
		static readonly Dictionary<string, string> s_codeEndpoints = new Dictionary<string, string>
		{
			{ "HSReportGiftedRequest", "/friend/gift/{player_id}" },
			{ "HSAwardCreditsServerRequest", "/player/adjust_bankroll/{player_id}/{award}/{key}" },
		};

		readonly HttpListener m_listener = new HttpListener();
		readonly List<KeyValuePair<Regex, string>> m_routes = new List<KeyValuePair<Regex, string>>();
		readonly Bundles m_bundles;
		readonly Players m_players;
		Task m_loop;

		public GameServer(int port, string resourcesPath)
		{
			Port = port;
			m_bundles = new Bundles(resourcesPath);
			m_players = new Players(resourcesPath, m_bundles, Url);
			foreach (string file in Directory.GetFiles(Path.Combine(resourcesPath, "Requests"), "*.asset.json"))
			{
				JObject asset = JObject.Parse(File.ReadAllText(file));
				string type = (string)asset["type"];
				string request = type.Substring(type.LastIndexOf('.') + 1);
				JObject fields = asset["fields"] as JObject;
				if (fields == null) continue;
				foreach (JProperty field in fields.Properties())
				{
					if (field.Name == "m_endpoint" || field.Name.EndsWith("Endpoint")) AddRoute((string)field.Value, request);
				}
			}
			foreach (KeyValuePair<string, string> code in s_codeEndpoints) AddRoute(code.Value, code.Key);
			m_listener.Prefixes.Add(Url);
		}

		public int Port { get; private set; }

		/// <summary>The players and the operator settings (disabled games, preview, idle times).</summary>
		public Players Players { get { return m_players; } }

		public string Url { get { return "http://127.0.0.1:" + Port + "/"; } }

		/// <summary>Called with one line per request when set.</summary>
		public Action<string> Log { get; set; }

		public void Start()
		{
			m_listener.Start();
			m_loop = Task.Run(async () =>
			{
				while (m_listener.IsListening)
				{
					HttpListenerContext context;
					try { context = await m_listener.GetContextAsync(); }
					catch (Exception) { break; }
					ThreadPool.QueueUserWorkItem(_ => Serve(context));
				}
			});
		}

		public void Stop()
		{
			if (m_listener.IsListening) m_listener.Stop();
			m_listener.Close();
			if (m_loop != null) m_loop.Wait(2000);
		}

		/// <summary>"/player/{player_id}/bonus" matches "/player/7/bonus" with player_id = 7.</summary>
		void AddRoute(string endpoint, string request)
		{
			if (string.IsNullOrEmpty(endpoint)) return;
			string pattern = Regex.Replace(Regex.Escape(endpoint), @"\\\{(\w+)}", "(?<$1>[^/]*)");
			m_routes.Add(new KeyValuePair<Regex, string>(new Regex("^" + pattern + "/?$"), request));
		}

		void Serve(HttpListenerContext context)
		{
			string raw = context.Request.RawUrl ?? "/";
			int q = raw.IndexOf('?');
			string path = Uri.UnescapeDataString(q < 0 ? raw : raw.Substring(0, q));
			int code = 200;
			string reason = "ok";
			try
			{
				byte[] bundle;
				if (m_bundles.TryGetBundle(path, out bundle))
				{
					Reply(context, 200, "application/octet-stream", bundle);
					return;
				}
				if (m_players.TryGetImage(path, out bundle)) { Reply(context, 200, "image/png", bundle); return; }
				foreach (KeyValuePair<Regex, string> route in m_routes)
				{
					Match match = route.Key.Match(path);
					if (!match.Success) continue;
					Dictionary<string, List<string>> args = ParseQuery(q < 0 ? string.Empty : raw.Substring(q + 1));
					foreach (Group group in match.Groups)
					{
						if (group.Name != "0") args[group.Name] = new List<string> { group.Value };
					}
					string body;
					using (StreamReader reader = new StreamReader(context.Request.InputStream, Encoding.UTF8)) body = reader.ReadToEnd();
					JObject reply;
					try
					{
						reply = m_players.Handle(route.Value, new Call(args, body));
					}
					catch (ServerError e)
					{
						reply = new JObject { ["status"] = "error", ["reason"] = e.Reason, ["message"] = e.Message };
					}
					reason = route.Value + " " + reply["status"] + (reply["reason"] != null ? " " + reply["reason"] : string.Empty);
					Reply(context, 200, "application/json", Encoding.UTF8.GetBytes(reply.ToString(Formatting.None)));
					return;
				}
				code = 404;
				reason = "not found";
				Reply(context, 404, "application/json", Encoding.UTF8.GetBytes("{\"status\":\"error\",\"reason\":\"not_found\",\"message\":\"No endpoint " + path + "\"}"));
			}
			catch (Exception e)
			{
				code = 500;
				reason = e.GetType().Name + ": " + e.Message;
				try { Reply(context, 500, "text/plain", Encoding.UTF8.GetBytes(e.ToString())); } catch (Exception) { }
			}
			finally
			{
				Action<string> log = Log;
				if (log != null) log(context.Request.HttpMethod + " " + path + " -> " + code + " " + reason);
			}
		}

		static void Reply(HttpListenerContext context, int status, string type, byte[] data)
		{
			context.Response.StatusCode = status;
			context.Response.ContentType = type;
			context.Response.ContentLength64 = data.Length;
			context.Response.OutputStream.Write(data, 0, data.Length);
			context.Response.OutputStream.Close();
		}

		/// <summary>
		/// The client does not escape its values ("+" and "=" of Base64 stay as they are) and repeats
		/// a key for a list ("flags[]=a&amp;flags[]=b"), so the query is split by hand.
		/// </summary>
		static Dictionary<string, List<string>> ParseQuery(string query)
		{
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>>();
			foreach (string pair in query.Split('&'))
			{
				if (pair.Length == 0) continue;
				int eq = pair.IndexOf('=');
				string key = Uri.UnescapeDataString(eq < 0 ? pair : pair.Substring(0, eq));
				string value = eq < 0 ? string.Empty : Uri.UnescapeDataString(pair.Substring(eq + 1));
				List<string> list;
				if (!args.TryGetValue(key, out list)) args[key] = list = new List<string>();
				list.Add(value);
			}
			return args;
		}

		/// <summary>The "src/Resources" folder above the working or program folder, or null.</summary>
		public static string FindResources()
		{
			foreach (string start in new[] { Directory.GetCurrentDirectory(), AppContext.BaseDirectory })
			{
				for (DirectoryInfo dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
				{
					string candidate = Path.Combine(dir.FullName, "src", "Resources");
					if (File.Exists(Path.Combine(candidate, "HSClientConfiguration.json"))) return candidate;
				}
			}
			return null;
		}

		const string Usage = "usage: GameServer [--port N] [--resources PATH] [--disable-game ID]... [--preview ID:SECONDS] [--idle SESSION_SECONDS:RESTART_SECONDS] [--loyalty on] [--set SETTING=VALUE]...";

		/// <summary>
		/// Sets an operator setting of Players, a public field or property by its name, e.g.
		/// "PickAPrizeGame=1", "TrackSeconds=86400", "LoyaltyClock=27.00:00:00" (a time span), a set or
		/// an array as comma-separated values ("Promotions=michael_jackson_qh_promo,..."), or, a level
		/// down, "Challenges.On=true" (a list's item by its index: "Challenges.Checkpoints.0.Reward=1000").
		/// A constant or a member that is not public is refused.
		/// </summary>
		static void Set(object target, string setting)
		{
			string[] pair = setting.Split('=', 2);
			string[] path = pair[0].Split('.');
			if (pair.Length < 2) throw new ArgumentException("SETTING=VALUE expected");
			for (int i = 0; i < path.Length; i++)
			{
				int index;
				if (target is System.Collections.IList list && int.TryParse(path[i], out index) && i < path.Length - 1) { target = list[index]; continue; }
				System.Reflection.FieldInfo field = target.GetType().GetField(path[i]);
				System.Reflection.PropertyInfo property = field == null ? target.GetType().GetProperty(path[i]) : null;
				if ((field == null || field.IsLiteral) && property == null) throw new ArgumentException("no setting " + pair[0]);
				Type type = field != null ? field.FieldType : property.PropertyType;
				object current = field != null ? field.GetValue(target) : property.GetValue(target);
				if (i < path.Length - 1) { target = current; continue; }
				Type item = type.IsArray ? type.GetElementType() : type.IsGenericType && type.GetGenericTypeDefinition() == typeof(HashSet<>) ? type.GetGenericArguments()[0] : null;
				if (item != null)
				{
					string[] values = pair[1].Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
					if (!type.IsArray)
					{
						// A set is filled in place (its field is read-only).
						type.GetMethod("Clear").Invoke(current, null);
						foreach (string value in values) type.GetMethod("Add").Invoke(current, new[] { Parse(value, item) });
						continue;
					}
					Array array = Array.CreateInstance(item, values.Length);
					for (int j = 0; j < values.Length; j++) array.SetValue(Parse(values[j], item), j);
					current = array;
				}
				else current = Parse(pair[1], type);
				if (field != null && !field.IsInitOnly) field.SetValue(target, current);
				else if (property != null && property.CanWrite) property.SetValue(target, current);
				else throw new ArgumentException(pair[0] + " cannot be set");
			}
		}

		static object Parse(string value, Type type)
		{
			if (type == typeof(TimeSpan)) return TimeSpan.Parse(value, System.Globalization.CultureInfo.InvariantCulture);
			return Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
		}

		public static int Main(string[] args)
		{
			int port = DefaultPort;
			string resources = null;
			List<int> disabled = new List<int>();
			string[] preview = null, idle = null;
			bool loyalty = false;
			List<string> settings = new List<string>();
			for (int i = 0; i + 1 < args.Length; i += 2)
			{
				if (args[i] == "--port") port = int.Parse(args[i + 1]);
				else if (args[i] == "--resources") resources = Path.GetFullPath(args[i + 1]);
				else if (args[i] == "--disable-game") disabled.Add(int.Parse(args[i + 1]));
				else if (args[i] == "--preview") preview = args[i + 1].Split(':');
				else if (args[i] == "--idle") idle = args[i + 1].Split(':');
				else if (args[i] == "--loyalty") loyalty = args[i + 1] == "on";
				else if (args[i] == "--set") settings.Add(args[i + 1]);
				else { Console.Error.WriteLine(Usage); return 2; }
			}
			resources = resources ?? FindResources();
			if (resources == null)
			{
				Console.Error.WriteLine("src/Resources not found; pass --resources PATH");
				return 2;
			}
			GameServer server = new GameServer(port, resources);
			server.Players.DisabledGames.UnionWith(disabled);
			server.Players.LoyaltyEnabled = loyalty;
			foreach (string setting in settings)
			{
				try
				{
					Set(server.Players, setting);
				}
				catch (Exception e)
				{
					Console.Error.WriteLine("--set " + setting + " refused: " + (e.InnerException ?? e).Message);
					return 2;
				}
			}
			if (preview != null)
			{
				server.Players.PreviewGame = int.Parse(preview[0]);
				server.Players.PreviewEnds = DateTime.UtcNow.AddSeconds(int.Parse(preview[1]));
			}
			if (idle != null)
			{
				server.Players.IdleSessionSeconds = int.Parse(idle[0]);
				server.Players.IdleRestartSeconds = int.Parse(idle[1]);
			}
			server.Log = line => Console.WriteLine(line);
			server.Start();
			Console.WriteLine("GameServer listening on " + server.Url + " (resources: " + resources + ")");
			ManualResetEventSlim stop = new ManualResetEventSlim();
			Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
			AppDomain.CurrentDomain.ProcessExit += (s, e) => stop.Set();
			stop.Wait();
			server.Stop();
			return 0;
		}
	}

	/// <summary>A refusal: the reply is {"status": "error", "reason": Reason, "message": Message}.</summary>
	public class ServerError : Exception
	{
		public ServerError(string reason, string message) : base(message)
		{
			Reason = reason;
		}

		public string Reason { get; private set; }
	}

	/// <summary>A request's arguments (query and endpoint keys) and body.</summary>
	public class Call
	{
		readonly Dictionary<string, List<string>> m_args;

		public Call(Dictionary<string, List<string>> args, string body)
		{
			m_args = args;
			Body = body;
		}

		public string Body { get; private set; }

		public string Get(string key)
		{
			List<string> values;
			return m_args.TryGetValue(key, out values) && values.Count > 0 ? values[0] : null;
		}

		public IEnumerable<string> All(string key)
		{
			List<string> values;
			return m_args.TryGetValue(key, out values) ? values : new List<string>();
		}

		public long Long(string key)
		{
			long value;
			if (!long.TryParse(Get(key), out value)) throw new ServerError("bad_request", "'" + key + "' is missing or not a number");
			return value;
		}

		/// <summary>A comma-separated value or a JSON array, without empty items.</summary>
		public List<string> List(string key)
		{
			string value = (Get(key) ?? string.Empty).Trim();
			List<string> list = new List<string>();
			if (value.StartsWith("["))
			{
				foreach (JToken item in JArray.Parse(value)) list.Add((string)item);
			}
			else
			{
				list.AddRange(value.Split(','));
			}
			list.RemoveAll(string.IsNullOrWhiteSpace);
			return list;
		}
	}
}
