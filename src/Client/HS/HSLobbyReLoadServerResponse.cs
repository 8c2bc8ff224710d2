/*
 * Response to a lobby reload. Besides the shared fields it carries an asset manifest, which is
 * exposed through ISGAssetServiceManifestUpdateEvent.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSLobbyReLoadServerResponse : HSServerResponse, ISGAssetServiceManifestUpdateEvent
	{
		public HSLobbyReLoadServerResponse ()
		{
		}

		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest { get; set; }
	}
}
