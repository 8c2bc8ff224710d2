// Stands in for the game's asset-bundle server: every folder src/Resources/Bundles/<name>/ is a client
// bundle and every folder src/Resources/SlotBundles/<name>/ a slot bundle. A bundle is a zip of its
// folder's files (what the engine stand-in's AssetBundle reads), packed as the client configuration's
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

		/// <summary>Packs the folders again when a file was added, changed or removed.</summary>
		void Refresh()
		{
			StringBuilder stamp = new StringBuilder();
			foreach (string root in new[] { "Bundles", "SlotBundles" })
			{
				string dir = Path.Combine(m_resources, root);
				if (!Directory.Exists(dir)) continue;
				foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
				{
					FileInfo info = new FileInfo(file);
					stamp.Append(file).Append('|').Append(info.Length).Append('|').Append(info.LastWriteTimeUtc.Ticks).Append('\n');
				}
			}
			if (stamp.ToString() == m_stamp) return;
			m_clientBundles = Pack(Path.Combine(m_resources, "Bundles"), m_client);
			m_slotBundles = Pack(Path.Combine(m_resources, "SlotBundles"), m_slot);
			m_stamp = stamp.ToString();
		}

		static Dictionary<string, Bundle> Pack(string root, Packing packing)
		{
			Dictionary<string, Bundle> bundles = new Dictionary<string, Bundle>();
			if (!Directory.Exists(root)) return bundles;
			foreach (string dir in Directory.GetDirectories(root))
			{
				Bundle bundle = new Bundle { Name = Path.GetFileName(dir) };
				MemoryStream zipped = new MemoryStream();
				MemoryStream content = new MemoryStream();
				using (ZipArchive zip = new ZipArchive(zipped, ZipArchiveMode.Create, true))
				{
					foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
					{
						string entryName = Path.GetRelativePath(dir, file).Replace('\\', '/');
						byte[] bytes = File.ReadAllBytes(file);
						ZipArchiveEntry entry = zip.CreateEntry(entryName);
						entry.LastWriteTime = new DateTimeOffset(2000, 1, 1, 0, 0, 0, TimeSpan.Zero);
						using (Stream stream = entry.Open()) stream.Write(bytes, 0, bytes.Length);
						byte[] name = Encoding.UTF8.GetBytes(entryName + "\n");
						content.Write(name, 0, name.Length);
						content.Write(bytes, 0, bytes.Length);
						bundle.Assets.Add(new KeyValuePair<string, long>(AssetName(Path.GetFileName(file)), bytes.Length));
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
