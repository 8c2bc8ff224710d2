/*
 * Attributes for a slot icon, also used as the parameters of container elements. Json.NET fills a
 * game id through a private setter backed by a field, plus an asset and background, logo and
 * headline image names.
 */
using Newtonsoft.Json;


namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSSlotIconAttributeModel : SGRecord
    {
        int m_GameID;

        [JsonProperty("game_id")]
        public int GameId { get { return m_GameID; } private set { m_GameID = value; } }

        [JsonProperty("asset")]
        public string Asset { get; private set; }

        [JsonProperty("background_name")]
        public string BackgroundName { get; private set; }

        [JsonProperty("logo_name")]
        public string LogoName { get; private set; }

        [JsonProperty("headline_name")]
        public string HeadlineName { get; private set; }
    }
}
