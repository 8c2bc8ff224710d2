// Stand-in for UnityEngine.Resources: assets are files under Resources.RootPath (default: the
// "Resources" folder next to the program). Resources.Load("a/b") reads "<root>/a/b.<ext>":
//   b.prefab.json -> a prefab GameObject (an asset: not live; Instantiate it), see SerializedData
//   b.asset.json  -> a ScriptableObject, see SerializedData
//   b.png / b.jpg -> a blank Texture2D
//   anything else -> a TextAsset (text and bytes)
// Asking for a TextAsset always gives the raw file. Asking for a component type gives that component
// of a prefab. Loaded assets are cached until UnloadAsset (or PlayerLoop.Reset).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public static class Resources
	{
		public static string RootPath = Path.Combine(AppContext.BaseDirectory, "Resources");

		static readonly Dictionary<string, Object> s_Cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }

		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }

		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			if (string.IsNullOrEmpty(path)) return null;
			string full = Path.Combine(RootPath, path.Replace('\\', '/').TrimStart('/'));
			string dir = Path.GetDirectoryName(full), baseName = Path.GetFileName(full);
			if (string.IsNullOrEmpty(baseName) || !Directory.Exists(dir)) return null;
			List<string> files = new List<string>();
			foreach (StringComparison cmp in new[] { StringComparison.Ordinal, StringComparison.OrdinalIgnoreCase })
			{
				foreach (string f in Directory.GetFiles(dir))
					if (string.Equals(AssetFiles.AssetName(Path.GetFileName(f)), baseName, cmp) && !files.Contains(f)) files.Add(f);
			}
			bool raw = type == typeof(TextAsset);
			foreach (string f in files)
			{
				string key = (raw ? "raw:" : "") + f;
				Object asset;
				if (!s_Cache.TryGetValue(key, out asset) || asset == null)
				{
					asset = AssetFiles.Create(Path.GetFileName(f), File.ReadAllBytes(f), raw);
					if (asset is null) continue;
					s_Cache[key] = asset;
				}
				Object match = AssetFiles.Match(asset, type);
				if (match is not null) return match;
			}
			return null;
		}

		/// <summary>Forgets the asset, so the next Load reads the file again.</summary>
		public static void UnloadAsset(Object assetToUnload)
		{
			List<string> keys = new List<string>();
			foreach (KeyValuePair<string, Object> p in s_Cache)
				if (ReferenceEquals(p.Value, assetToUnload)) keys.Add(p.Key);
			foreach (string k in keys) s_Cache.Remove(k);
		}

		/// <summary>Nothing to free here; the operation is done at once.</summary>
		public static AsyncOperation UnloadUnusedAssets() { return AsyncOperation.Done(); }

		/// <summary>Every object still alive, assets and inactive ones included.</summary>
		public static T[] FindObjectsOfTypeAll<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in PlayerLoop.AllObjects(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}

		internal static void ClearCache() { s_Cache.Clear(); }
	}

	/// <summary>The file-name rules shared by Resources and AssetBundle.</summary>
	internal static class AssetFiles
	{
		/// <summary>The asset name of a file: "x.prefab.json" / "x.asset.json" / "x.ext" give "x".</summary>
		internal static string AssetName(string fileName)
		{
			foreach (string suffix in new[] { ".prefab.json", ".asset.json" })
				if (fileName.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)) return fileName.Substring(0, fileName.Length - suffix.Length);
			return Path.GetFileNameWithoutExtension(fileName);
		}

		/// <summary>The asset for a file's bytes; null (with an error) when its description cannot be read.</summary>
		internal static Object Create(string fileName, byte[] bytes, bool raw)
		{
			try { return CreateAsset(fileName, bytes, raw); }
			catch (Exception e)
			{
				Debug.LogError("Cannot read asset '" + fileName + "': " + e.Message);
				return null;
			}
		}

		static Object CreateAsset(string fileName, byte[] bytes, bool raw)
		{
			string name = AssetName(fileName);
			string lower = fileName.ToLowerInvariant();
			if (!raw && lower.EndsWith(".prefab.json"))
			{
				GameObject go = SerializedData.CreatePrefab(Text(bytes));
				go.m_Name = name;
				return go;
			}
			if (!raw && lower.EndsWith(".asset.json"))
			{
				ScriptableObject so = SerializedData.CreateAsset(Text(bytes));
				if (so is not null) so.m_Name = name;
				return so;
			}
			if (!raw && (lower.EndsWith(".png") || lower.EndsWith(".jpg") || lower.EndsWith(".jpeg")))
			{
				Texture2D t = new Texture2D(2, 2);
				t.name = name;
				return t;
			}
			return new TextAsset(name, bytes);
		}

		internal static string Text(byte[] bytes) { return new TextAsset("", bytes).text; }

		/// <summary>The asset if it is of the type; for a prefab and a component type, that component.</summary>
		internal static Object Match(Object asset, Type type)
		{
			if (asset is null) return null;
			if (type is null || type.IsInstanceOfType(asset)) return asset;
			GameObject go = asset as GameObject;
			if (go is not null && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
			return null;
		}
	}
}
