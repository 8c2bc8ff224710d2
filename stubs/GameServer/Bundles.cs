// Stands in for the game's asset-bundle server: every folder src/Resources/Bundles/<name>/ is a client
// bundle, and every bundle a game info (src/Resources/Games) names is a slot bundle of the game's data
// folder (src/Resources/<bundle name less ".unity3d">/) and its prefab description. A bundle is a zip of its
// files (what the engine stand-in's AssetBundle reads), packed as the client configuration's
// SGAssetBundleService names ("compression" / "slot_compression": SGLZ4CompressionService gives an LZ4
// frame, SG7zipCompressionService LZMA with its 13-byte header; "fileExtension" ends the file name),
// and is served at the URL the client builds from that service's "url" settings:
//   client  <url path>/<platform>/[<branch build id>/]<name>.unity3d.<version><ext>
//   slot    <url path>/<build target>/<name>.<version><ext>
// The version is a hash of the folder's content, so a changed folder is downloaded again.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public class Bundles
	{
		class Packing
		{
			public string Prefix;
			public string Extension;
			public string Method;
		}

		class Bundle
		{
			public string Name;
			public int Version;
			public byte[] Data;
			public List<KeyValuePair<string, long>> Assets = new List<KeyValuePair<string, long>>();
		}

		readonly string m_resources;
		readonly Packing m_client;
		readonly Packing m_slot;
		readonly object m_lock = new object();
		string m_stamp;
		Dictionary<string, Bundle> m_clientBundles = new Dictionary<string, Bundle>();
		Dictionary<string, Bundle> m_slotBundles = new Dictionary<string, Bundle>();

		public Bundles(string resources)
		{
			m_resources = resources;
			JObject config = JObject.Parse(File.ReadAllText(Path.Combine(resources, "HSClientConfiguration.json")));
			JArray services = (JArray)config["services"];
			JObject service = services.Children<JObject>().First(s => ((string)s["$type"]).EndsWith("SGAssetBundleService"));
			string env = (string)config["env"] ?? "Development";
			m_client = ReadPacking(services, service, "client_configurations", "compression", env);
			m_slot = ReadPacking(services, service, "slot_configurations", "slot_compression", env);
		}

		static Packing ReadPacking(JArray services, JObject service, string configurations, string compression, string env)
		{
			Packing packing = new Packing();
			packing.Prefix = new Uri((string)service[configurations][env]["url"]).AbsolutePath;
			string id = service[compression] != null ? (string)service[compression]["$ref"] ?? (string)service[compression]["$id"] : null;
			JObject compressor = services.Children<JObject>().FirstOrDefault(s => id != null && (string)s["$id"] == id) ?? service[compression] as JObject;
			packing.Extension = compressor != null ? (string)compressor["fileExtension"] ?? string.Empty : string.Empty;
			packing.Method = compressor != null ? (string)compressor["$type"] : null;
			return packing;
		}

		/// <summary>The manifest the UUID-config and login replies carry ("revision", "cb", "sb", "cm").</summary>
		public JObject Manifest()
		{
			lock (m_lock)
			{
				Refresh();
				JArray client = new JArray();
				JObject map = new JObject();
				foreach (Bundle bundle in m_clientBundles.Values.OrderBy(b => b.Name, StringComparer.Ordinal))
				{
					JArray assets = new JArray();
					foreach (KeyValuePair<string, long> asset in bundle.Assets)
					{
						assets.Add(new JObject { ["n"] = asset.Key, ["s"] = asset.Value });
						map[asset.Key] = bundle.Name;
					}
					client.Add(new JObject { ["n"] = bundle.Name, ["s"] = bundle.Data.Length, ["v"] = bundle.Version, ["a"] = assets, ["d"] = new JArray() });
				}
				JArray slot = new JArray();
				foreach (Bundle bundle in m_slotBundles.Values.OrderBy(b => b.Name, StringComparer.Ordinal))
				{
					slot.Add(new JObject { ["n"] = bundle.Name, ["s"] = bundle.Data.Length, ["v"] = bundle.Version });
				}
				int revision = Hash(Encoding.UTF8.GetBytes(string.Join(";", m_clientBundles.Values.Concat(m_slotBundles.Values).Select(b => b.Name + "." + b.Version).OrderBy(s => s, StringComparer.Ordinal))));
				return new JObject { ["revision"] = revision, ["cb"] = client, ["sb"] = slot, ["cm"] = map };
			}
		}

		/// <summary>The packed bundle a bundle URL path names, when its version is the current one.</summary>
		public bool TryGetBundle(string path, out byte[] data)
		{
			data = null;
			foreach (bool slot in new[] { false, true })
			{
				Packing packing = slot ? m_slot : m_client;
				if (!path.StartsWith(packing.Prefix, StringComparison.Ordinal) || !path.EndsWith(packing.Extension, StringComparison.Ordinal)) continue;
				string file = path.Substring(path.LastIndexOf('/') + 1);
				file = file.Substring(0, file.Length - packing.Extension.Length);
				Match match = Regex.Match(file, slot ? @"^(.+)\.(\d+)$" : @"^(.+)\.unity3d\.(\d+)$");
				if (!match.Success) continue;
				lock (m_lock)
				{
					Refresh();
					Bundle bundle;
					if ((slot ? m_slotBundles : m_clientBundles).TryGetValue(match.Groups[1].Value, out bundle) && bundle.Version.ToString() == match.Groups[2].Value)
					{
						data = bundle.Data;
						return true;
					}
				}
			}
			return false;
		}

		/// <summary>Packs the bundles again when a file was added, changed or removed.</summary>
		void Refresh()
		{
			StringBuilder stamp = new StringBuilder();
			foreach (string file in Directory.GetFiles(m_resources, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
			{
				FileInfo info = new FileInfo(file);
				stamp.Append(file).Append('|').Append(info.Length).Append('|').Append(info.LastWriteTimeUtc.Ticks).Append('\n');
			}
			if (stamp.ToString() == m_stamp) return;
			Dictionary<string, List<KeyValuePair<string, string>>> client = new Dictionary<string, List<KeyValuePair<string, string>>>();
			string root = Path.Combine(m_resources, "Bundles");
			if (Directory.Exists(root))
			{
				foreach (string dir in Directory.GetDirectories(root)) client[Path.GetFileName(dir)] = Files(dir);
			}
			m_clientBundles = Pack(client, m_client);
			m_slotBundles = Pack(SlotContents(), m_slot);
			m_stamp = stamp.ToString();
		}

		/// <summary>The slot bundles the game infos (src/Resources/Games) name: the game's data folder (the bundle's name less ".unity3d") and, in the first, its prefab description.</summary>
		Dictionary<string, List<KeyValuePair<string, string>>> SlotContents()
		{
			Dictionary<string, List<KeyValuePair<string, string>>> bundles = new Dictionary<string, List<KeyValuePair<string, string>>>();
			string games = Path.Combine(m_resources, "Games");
			if (!Directory.Exists(games)) return bundles;
			foreach (string file in Directory.GetFiles(games, "*.asset.json"))
			{
				JToken fields = JObject.Parse(File.ReadAllText(file))["fields"];
				if (fields == null || fields["m_assetBundleNames"] == null) continue;
				string prefab = (string)fields["m_slotPrefabResourcesPath"];
				foreach (string name in fields["m_assetBundleNames"].Values<string>())
				{
					List<KeyValuePair<string, string>> contents = Files(Path.Combine(m_resources, Regex.Replace(name, @"\.unity3d$", string.Empty)));
					string path = prefab != null ? Path.Combine(m_resources, prefab + ".prefab.json") : null;
					if (path != null && File.Exists(path)) contents.Add(new KeyValuePair<string, string>(Path.GetFileName(path), path));
					prefab = null;
					bundles[name] = contents;
				}
			}
			return bundles;
		}

		/// <summary>A folder's files as (entry name, path), in a fixed order.</summary>
		static List<KeyValuePair<string, string>> Files(string dir)
		{
			if (!Directory.Exists(dir)) return new List<KeyValuePair<string, string>>();
			return Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal)
				.Select(f => new KeyValuePair<string, string>(Path.GetRelativePath(dir, f).Replace('\\', '/'), f)).ToList();
		}

		static Dictionary<string, Bundle> Pack(Dictionary<string, List<KeyValuePair<string, string>>> contents, Packing packing)
		{
			Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>();
			foreach (KeyValuePair<string, List<KeyValuePair<string, string>>> pair in contents)
			{
				Bundle bundle = new Bundle { Name = pair.Key };
				MemoryStream zipped = new MemoryStream();
				MemoryStream content = new MemoryStream();
				using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
				{
					foreach (KeyValuePair<string, string> file in pair.Value)
					{
						string entryName = file.Key;
						byte[] bytes = File.ReadAllBytes(file.Value);
						ZipArchiveEntry entry = zip.CreateEntry(entryName);
						entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
						using (Stream stream = entry.Open()) stream.Write(bytes, 0, bytes.Length);
						byte[] name = Encoding.UTF8.GetBytes(entryName + "\n");
						content.Write(name, 0, name.Length);
						content.Write(bytes, 0, bytes.Length);
						bundle.Assets.Add(new KeyValuePair<string, long>(AssetName(Path.GetFileName(entryName)), bytes.Length));
					}
				}
				bundle.Version = Hash(content.ToArray());
				bundle.Data = Compress(zipped.ToArray(), packing.Method);
				bundles[bundle.Name] = bundle;
			}
			return bundles;
		}

		/// <summary>The engine stand-in's asset name: "X.prefab.json" and "X.asset.json" give "X", others lose their extension.</summary>
		static string AssetName(string file)
		{
			foreach (string suffix in new[] { ".prefab.json", ".asset.json" })
			{
				if (file.EndsWith(suffix, StringComparison.OrdinalIgnoreCase)) return file.Substring(0, file.Length - suffix.Length);
			}
			return Path.GetFileNameWithoutExtension(file);
		}

		static byte[] Compress(byte[] data, string method)
		{
			MemoryStream output = new MemoryStream();
			if (method != null && method.EndsWith("SGLZ4CompressionService"))
			{
				using (LZ4.LZ4Stream coder = new LZ4.LZ4Stream(output, LZ4.LZ4StreamMode.Compress, true, 1024 * 1024)) coder.Write(data, 0, data.Length);
			}
			else if (method != null && method.EndsWith("SG7zipCompressionService"))
			{
				SevenZip.Sdk.Compression.Lzma.Encoder coder = new SevenZip.Sdk.Compression.Lzma.Encoder();
				coder.WriteCoderProperties(output);
				output.Write(BitConverter.GetBytes((long)data.Length), 0, 8);
				coder.Code(new MemoryStream(data), output, data.Length, -1L, null);
			}
			else
			{
				output.Write(data, 0, data.Length);
			}
			return output.ToArray();
		}

		/// <summary>FNV-1a, kept positive and non-zero, for versions and revisions.</summary>
		static int Hash(byte[] data)
		{
			uint hash = 2166136261;
			foreach (byte b in data) hash = (hash ^ b) * 16777619;
			int value = (int)(hash & 0x7fffffff);
			return value == 0 ? 1 : value;
		}
	}
}
