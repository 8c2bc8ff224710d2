/*
 * UUID configuration response that adds the minimum client version and an app store URL. Json.NET
 * fills both despite their private setters.
 */
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using Newtonsoft.Json;
using RENNOTIA.Client.HS;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSUUIDConfigServerResponse : SGUUIDConfigServerResponse
	{
		public HSUUIDConfigServerResponse ()
		{
		}

		[JsonProperty("minimum_version")]
		public int MinimumVersion { get; private set; }

		[JsonProperty("app_store_url")]
		public string AppStoreUrl { get; private set; }
	}
}
