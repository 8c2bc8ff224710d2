// Stand-in for UnityEngine.PlayerPrefs: int/float/string values kept in PlayerPrefs.json under
// Application.persistentDataPath; loaded lazily, reloaded when that path changes, written on every change.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		/// <summary>
		/// Unity keeps these values in a store of the platform, such as the Windows registry, and
		/// not in a JSON file under persistentDataPath.
		/// </summary>
		private const string FileName = "PlayerPrefs.json";
		private static readonly object s_lock = new object();
		private static Dictionary<string, object> s_values;
		private static string s_loadedFrom;

		private static Dictionary<string, object> Values
		{
			get
			{
				string path = Path.Combine(Application.persistentDataPath, FileName);
				if (s_values == null || s_loadedFrom != path)
				{
					s_values = new Dictionary<string, object>();
					s_loadedFrom = path;
					JObject json = null;
					try
					{
						if (File.Exists(path))
						{
							// Strings stay strings: no date parsing.
							using (var reader = new JsonTextReader(new StringReader(File.ReadAllText(path))) { DateParseHandling = DateParseHandling.None })
								json = JObject.Load(reader);
						}
					}
					catch (JsonException e) { Debug.LogWarning("PlayerPrefs: unreadable " + path + ": " + e.Message); }
					if (json != null)
					{
						foreach (JProperty p in json.Properties())
						{
							switch (p.Value.Type)
							{
								case JTokenType.Integer: s_values[p.Name] = p.Value.Value<int>(); break;
								case JTokenType.Float: s_values[p.Name] = p.Value.Value<float>(); break;
								case JTokenType.String: s_values[p.Name] = p.Value.Value<string>(); break;
							}
						}
					}
				}
				return s_values;
			}
		}

		private static T Get<T>(string key, T defaultValue)
		{
			lock (s_lock)
			{
				object v;
				return Values.TryGetValue(key, out v) && v is T ? (T)v : defaultValue;
			}
		}

		private static void Set(string key, object value)
		{
			// Unity holds changes in memory until Save or application quit; here every Set,
			// DeleteKey and DeleteAll rewrites the whole file at once.
			lock (s_lock) { Values[key] = value; Write(); }
		}

		private static void Write()
		{
			string json = JsonConvert.SerializeObject(Values, Formatting.Indented);
			string tmp = s_loadedFrom + ".tmp";
			File.WriteAllText(tmp, json);
			File.Move(tmp, s_loadedFrom, true);
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
		public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }

		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value ?? ""); }

		public static void DeleteKey(string key)
		{
			lock (s_lock) { if (Values.Remove(key)) Write(); }
		}

		public static void DeleteAll()
		{
			lock (s_lock) { Values.Clear(); Write(); }
		}

		public static void Save()
		{
			lock (s_lock) Write();
		}
	}
}
