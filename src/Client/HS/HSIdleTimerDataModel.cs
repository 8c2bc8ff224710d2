/*
 * Holds idle-game settings from JSON: default and session second counts, a header, a message and a
 * show-dialog flag. All setters are private, so code outside the class can't change them.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("idle_game", MemberSerialization = MemberSerialization.OptIn)]
    public class HSIdleTimerDataModel : SGRecordKeyObject
    {
        public HSIdleTimerDataModel()
        {
        }

        [JsonProperty("default_seconds")]
        public int defaultSeconds { get; private set; }

        [JsonProperty("session_seconds")]
        public int sessionSeconds { get; private set; }

        [JsonProperty("header")]
        public string header { get; private set; }

        [JsonProperty("message")]
        public string message { get; private set; }

        [JsonProperty("show_dialog")]
        public bool showDialog { get; private set; }
    }
}
