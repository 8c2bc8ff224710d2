/*
 * Message-of-the-day record read by Json.NET: a header image name, the message, legal text and a
 * background colour, all as strings. The header image is held in a private backing field.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("message_of_the_day", MemberSerialization = MemberSerialization.OptIn)]
    public class HSMessageOfTheDayModel : SGRecordKeyObject
    {
        string mHeaderImage;

        [JsonProperty("header_image")]
        public string HeaderImage { get { return mHeaderImage; } set { mHeaderImage = value; } }

        [JsonProperty("message")]
        public string Message { get; set; }

        [JsonProperty("legal_text")]
        public string LegalText { get; set; }

        [JsonProperty("background_hex_color")]
        public string BackgroundHexColor { get; set; }
    }
}
