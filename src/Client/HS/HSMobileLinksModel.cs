/*
 * Holds one string per store platform, read from the android, ios and kindle keys under the
 * container id "mobile_links". An absent key leaves its property null.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
	[JsonObject("mobile_links", MemberSerialization = MemberSerialization.OptIn)]
	public class HSMobileLinksModel : SGRecordKeyObject
	{
        public HSMobileLinksModel() : base()
		{ }


		[JsonProperty("android")]
		public string Android { get; set; }

        [JsonProperty("ios")]
        public string iOS { get; set; }

        [JsonProperty("kindle")]
        public string Kindle { get; set; }
	}
}
