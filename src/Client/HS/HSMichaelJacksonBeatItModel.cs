/*
 * Keyed promo record whose only JSON value says whether to show its dialog.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject( "michael_jackson_qh_promo", MemberSerialization = MemberSerialization.OptIn )]
	public class HSMichaelJacksonBeatItModel : SGRecordKeyObject
	{
		[JsonProperty( "show_dialog" )]
		public bool ShowDialog { get; set; }
	}
}
