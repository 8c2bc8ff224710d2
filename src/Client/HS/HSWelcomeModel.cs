using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Extra bonus for a new player
    /// </summary>
    [JsonObject("new_player_welcome", MemberSerialization = MemberSerialization.OptIn)]
    public class HSWelcomeModel : SGRecordKeyObject
    {
        /// <summary>
        /// The bankroll is a long so that large credit amounts do not overflow int.
        /// </summary>
        [JsonProperty("bankroll")]
        public long Bankroll { get; set; }
    }
}
