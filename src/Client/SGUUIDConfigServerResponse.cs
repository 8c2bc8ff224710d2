/*
 * The UUID config reply, which adds the player and asset manifest to the standard response fields.
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	public class SGUUIDConfigServerResponse : SGServerResponse, ISGAssetServiceManifestUpdateEvent, ISGUUIDEvent
	{
		public SGUUIDConfigServerResponse()
		{
		}
		/// <summary>
		/// The private setters are still filled by Json.NET because of the JsonProperty attributes.
		/// </summary>
		[JsonProperty("player")]
		public SGPlayer Player
		{
			get;
			private set;
		}
		[JsonProperty("manifest")]
		public SGAssetServiceManifest Manifest
		{
			get;
			private set;
		}
		/// <summary>
		/// Null when the reply has no player.
		/// </summary>
		public string UUID
		{
			get
			{
				return (this.Player != null) ? this.Player.UUID : null;
			}
		}
	}
}
