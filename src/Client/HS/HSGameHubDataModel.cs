/*
 * Reads a hub display order as a string array and a string-to-string link map from JSON; both stay
 * null until deserialization assigns them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject("game_hub", MemberSerialization = MemberSerialization.OptIn)]
    public class HSGameHubDataModel : SGRecordKeyObject
    {
        public HSGameHubDataModel()
        {
        }
        
        [JsonProperty("display_order")]
        public string[] DisplayOrder { get; private set; }
        
        [JsonProperty("links")]
        public Dictionary<string, string> Links { get; private set; }
    }
}
