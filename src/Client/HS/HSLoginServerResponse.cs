/*
 * Login response carrying the shared fields plus an asset manifest, the minimum client version,
 * the connection type and an app store URL.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSLoginServerResponse : HSServerResponse, ISGAssetServiceManifestUpdateEvent
	{
		public HSLoginServerResponse ()
		{
		}

		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest { get; set; }

		/// <summary>
		/// Json.NET still fills the properties with private setters, because they carry
		/// JsonProperty attributes.
		/// </summary>
		[JsonProperty("minimum_version")]
		public int MinimumVersion { get; private set; }

		[JsonProperty("connection_type")]
		public string ConnectionType { get; private set; }

		[JsonProperty("app_store_url")]
		public string AppStoreUrl { get; private set; }
	}
}
