/*
 * Holds three integers from the server, read from the slot, table and rank keys. Any absent key
 * leaves its value zero.
 */
using Newtonsoft.Json;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSPlayerLevelTrackModel : SGRecord
    {
        public HSPlayerLevelTrackModel()
        { }

        [JsonProperty("slot")]
        public int Slot { get; set; }

        [JsonProperty("table")]
        public int Table { get; set; }

        [JsonProperty("rank")]
        public int Rank { get; set; }
    }
}
