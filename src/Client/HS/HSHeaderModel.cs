/*
 * Header records read by Json.NET: a header maps string keys to elements, and each element has an
 * id, a type and attributes. The attributes hold an asset, an action name and parameters, which
 * name a game id, a prefab and three image names. The shape follows the container element records
 * but has its own parameter type with a prefab field.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSHeaderModel : SGRecord
    {
        [JsonProperty("elements")]
        public Dictionary<string, HSHeaderElementModel> Elements { get; private set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSHeaderElementModel : SGRecord
    {
        [JsonProperty("id")]
        public string Id { get; private set; }

        [JsonProperty("type")]
        public string Type { get; private set; }

        [JsonProperty("attributes")]
        public HSHeaderAttributesModel Attributes { get; private set; }

        /// <summary>
        /// Has no JSON attribute, so under opt-in it is never read from or written to JSON and
        /// stays false after parsing until code sets it.
        /// </summary>
        public bool beingUsed;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSHeaderAttributesModel : SGRecord
    {
        [JsonProperty("asset")]
        public string Asset { get; private set; }

        [JsonProperty("action_name")]
        public string ActionName { get; private set; }

        [JsonProperty("parameters")]
        public HSHeaderParametersModel Parameters { get; private set; }

    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSHeaderParametersModel : SGRecord
    {
        [JsonProperty("game_id")]
        public int GameId { get; private set; }

        [JsonProperty("prefab")]
        public string Prefab { get; private set; }

        /// <summary>
        /// The attribute sets the JSON key headline_name, so the property can end in Path while the
        /// key ends in _name, and renaming the property leaves the mapping intact.
        /// </summary>
        [JsonProperty("headline_name")]
        public string HeadlinePath { get; private set; }

        [JsonProperty("logo_name")]
        public string LogoPath { get; private set; }

        [JsonProperty("background_name")]
        public string BackgroundPath { get; private set; }
    }
}
