// Stand-in for UnityEngine.AssetBundle: a zip file whose entries are the assets. An entry is named
// by its file name without the suffix (same rules as Resources: .prefab.json, .asset.json, images,
// anything else a TextAsset) or by its full path in the zip. Assets are created on first Load.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class AssetBundle : Object
	{
		readonly List<KeyValuePair<string, byte[]>> m_Entries = new List<KeyValuePair<string, byte[]>>();
		readonly Dictionary<string, Object> m_Loaded = new Dictionary<string, Object>();

		AssetBundle() { }

		/// <summary>The bundle in a zip's bytes, or null (with an error) when they are not a zip.</summary>
		internal static AssetBundle FromBytes(byte[] data, string name)
		{
			if (data is null) return null;
			AssetBundle bundle = new AssetBundle();
			bundle.m_Name = name ?? "";
			try
			{
				using (ZipArchive zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
				{
					foreach (ZipArchiveEntry e in zip.Entries)
					{
						if (e.Name.Length == 0) continue;
						using (Stream s = e.Open())
						using (MemoryStream ms = new MemoryStream())
						{
							s.CopyTo(ms);
							bundle.m_Entries.Add(new KeyValuePair<string, byte[]>(e.FullName, ms.ToArray()));
						}
					}
				}
			}
			catch (InvalidDataException e)
			{
				Debug.LogError("AssetBundle '" + name + "' is not a valid bundle: " + e.Message);
				return null;
			}
			return bundle;
		}

		/// <summary>The bundle in a file, or null when the file is missing or not a bundle.</summary>
		public static AssetBundle CreateFromFile(string path)
		{
			if (string.IsNullOrEmpty(path) || !File.Exists(path)) return null;
			return FromBytes(File.ReadAllBytes(path), Path.GetFileNameWithoutExtension(path));
		}

		static bool Matches(string entry, string name)
		{
			string file = Path.GetFileName(entry);
			string dir = entry.Substring(0, entry.Length - file.Length);
			string asset = AssetFiles.AssetName(file);
			return string.Equals(asset, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(entry, name, StringComparison.OrdinalIgnoreCase)
				|| string.Equals(dir + asset, name, StringComparison.OrdinalIgnoreCase);
		}

		Object Get(KeyValuePair<string, byte[]> entry, bool raw)
		{
			string key = (raw ? "raw:" : "") + entry.Key;
			Object asset;
			if (!m_Loaded.TryGetValue(key, out asset) || asset == null)
			{
				asset = AssetFiles.Create(Path.GetFileName(entry.Key), entry.Value, raw);
				m_Loaded[key] = asset;
			}
			return asset;
		}

		public bool Contains(string name)
		{
			foreach (KeyValuePair<string, byte[]> e in m_Entries)
				if (Matches(e.Key, name)) return true;
			return false;
		}

		/// <summary>The named asset of the type (a TextAsset request gives the raw entry), or null.</summary>
		public Object Load(string name, Type type)
		{
			if (name is null) return null;
			foreach (KeyValuePair<string, byte[]> e in m_Entries)
			{
				if (!Matches(e.Key, name)) continue;
				Object match = AssetFiles.Match(Get(e, type == typeof(TextAsset)), type);
				if (match is not null) return match;
			}
			return null;
		}

		public Object[] LoadAll(Type type)
		{
			List<Object> list = new List<Object>();
			foreach (KeyValuePair<string, byte[]> e in m_Entries)
			{
				Object match = AssetFiles.Match(Get(e, false), type);
				if (match is not null) list.Add(match);
			}
			return list.ToArray();
		}

		/// <summary>Loads at once; the request is already done.</summary>
		public AssetBundleRequest LoadAsync(string name, Type type)
		{
			AssetBundleRequest request = new AssetBundleRequest();
			request.m_Asset = Load(name, type);
			request.isDone = true;
			request.progress = 1f;
			return request;
		}

		/// <summary>Releases the bundle (it then compares as null); with true, destroys the assets loaded from it.</summary>
		public void Unload(bool unloadAllLoadedObjects)
		{
			if (unloadAllLoadedObjects)
				foreach (Object o in m_Loaded.Values) if (o is not null) DestroyImmediate(o);
			m_Loaded.Clear();
			m_Entries.Clear();
			m_Destroyed = m_Dead = true;
		}
	}

	public class AssetBundleRequest : AsyncOperation
	{
		internal Object m_Asset;
		public Object asset { get { return m_Asset; } }
	}
}
