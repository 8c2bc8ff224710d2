/*
 * Reads a list of flag strings from JSON; the constructor sets nothing, so Flags stays null until
 * the JSON assigns it.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject("first_time_user_experience", MemberSerialization = MemberSerialization.OptIn)]
    public class HSFTUEModel : SGRecordKeyObject
    {
        public HSFTUEModel()
        {
        }

        [JsonProperty("flags")]
        public List<string> Flags { get; private set; }
    }
}
