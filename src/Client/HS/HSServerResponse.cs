/*
 * Base response for this client. It maps the server's top-level JSON sections onto model objects
 * on top of SGServerResponse. Serialization is opt-in, so only members marked with JsonProperty
 * are read. Any new section therefore needs that attribute to be filled.
 */
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using Newtonsoft.Json;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSServerResponse : SGServerResponse, IHSServerResponse, ISGServerResponse
	{
		public HSServerResponse ()
		{
		}

		[JsonProperty("player")]
		public HSPlayerModel Player { get; set; }

		[JsonProperty("debug")]
		public HSDebugModel DebugModel { get; set; }

		[JsonProperty("containers")]
		public HSLobbyContainersModel LobbyContainers { get; set; }

		[JsonProperty("settings")]
		public HSSettingsModel PlayerSettings { get; set; }

		[JsonProperty("games")]
		public HSGameDataModel GameDataModel { get; set; }

		/// <summary>
		/// The shop section arrives as an array of store models rather than as a single object.
		/// </summary>
		[JsonProperty("shop")]
		public HSStoreModel[] Stores { get; set; }

		/// <summary>
		/// The friends section is deserialized into the property named GiftsData.
		/// </summary>
		[JsonProperty("friends")]
		public HSFriendsDataModel GiftsData { get; set; }

		[JsonProperty("level_up")]
		public HSLevelUpModel LevelUp { get; set; }

		[JsonProperty("share")]
		public HSShareModel Share { get; set; }

		[JsonProperty("visible_config")]
		public HSVisibleConfigModel VisibleConfig { get; set; }
	}
}
