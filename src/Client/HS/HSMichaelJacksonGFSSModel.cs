/*
 * Keyed promo record holding one JSON flag that says whether to show its dialog.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject( "michael_jackson_gf_promo", MemberSerialization = MemberSerialization.OptIn )]
	public class HSMichaelJacksonGFSSModel : SGRecordKeyObject
	{
		[JsonProperty( "show_dialog" )]
		public bool ShowDialog { get; set; }
	}
}
