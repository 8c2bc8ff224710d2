/*
 * Holds a single show-dialog flag read from its promo JSON object; the public setter lets client
 * code change it.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject("michael_jackson_jpsc_promo", MemberSerialization = MemberSerialization.OptIn)]
	public class HSJPSCMichaelJacksonModel : SGRecordKeyObject
	{
		public HSJPSCMichaelJacksonModel()
		{
		}

		[JsonProperty("show_dialog")]
		public bool ShowDialog { get; set; }
	}
}
