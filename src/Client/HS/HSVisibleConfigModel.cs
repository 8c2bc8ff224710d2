/*
 * Config values read by Json.NET through private setters. They cover cheat permission, a big win
 * threshold, an incentive amount, poll interval and timeout, jackpot and tournament toggles, three
 * bets dialog flags and a store link.
 */
using Newtonsoft.Json;


namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSVisibleConfigModel : SGRecord
    {
        /// <summary>
        /// Has no JSON attribute, so every new instance starts with true and parsing never changes
        /// it.
        /// </summary>
        public bool HideJackpotSliders = true;

        [JsonProperty("can_cheat")]
        public bool canCheat { get; private set; }

        [JsonProperty("big_win_threshold")]
        public int BigWinThreshold { get; private set; }

        [JsonProperty("mobile_fb_incentive")]
        public int FacebookIncentive { get; private set; }

        /// <summary>
        /// Plain ints with no range checks here, and only the key poll_seconds states a unit.
        /// </summary>
        [JsonProperty("poll_seconds")]
        public int PollInterval { get; private set; }

        [JsonProperty("poll_timeout")]
        public int PollTimeout { get; private set; }

        [JsonProperty("jackpots_enabled")]
        public bool JackpotsEnabled { get; private set; }

        [JsonProperty("tournament_enabled")]
        public bool TournamentsEnabled { get; private set; }

        [JsonProperty("new_jp_bets_dialog")]
        public bool NewJPBetsDialog { get; private set; }

        [JsonProperty("new_cw_bets_dialog")]
        public bool NewCWBetsDialog { get; private set; }

        [JsonProperty("new_pap_bets_dialog")]
        public bool NewPAPBetsDialog { get; private set; }

        [JsonProperty("app_store_link")]
        public string AppStoreLink { get; private set; }

    }
}
