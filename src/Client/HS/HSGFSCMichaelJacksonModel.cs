/*
 * Holds a single show-dialog flag read from its promo JSON object; the public setter lets client
 * code change it.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject("michael_jackson_gfsc_promo", MemberSerialization = MemberSerialization.OptIn)]
	public class HSGFSCMichaelJacksonModel : SGRecordKeyObject
	{
		public HSGFSCMichaelJacksonModel()
		{
		}

		[JsonProperty("show_dialog")]
		public bool ShowDialog { get; set; }
	}
}
