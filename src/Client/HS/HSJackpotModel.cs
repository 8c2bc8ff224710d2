/*
 * Holds the top-level jackpots record: a stickers container plus a dictionary of
 * HSJackpotInstanceModel entries, keyed by the property names of the JSON instances object.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using RENNOTIA.Client.Requests;
using RENNOTIA.Client.Responses;

namespace RENNOTIA.Client.HS
{
	[JsonObject("jackpots", MemberSerialization = MemberSerialization.OptIn)]
	public class HSJackpotModel : SGRecordKeyObject
	{
		public HSJackpotModel()
		{}

		[JsonProperty("stickers")]
		public HSStickersContainerModel JackpotStickers {get; set; }
		
		[JsonProperty("instances")]
		public Dictionary<string, HSJackpotInstanceModel> InstanceDict { get; set; }
	}
}
