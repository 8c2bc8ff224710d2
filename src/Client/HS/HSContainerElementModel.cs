/*
 * Describes a container, such as the footer, as records Json.NET fills. A container holds an asset
 * name and a dictionary of elements keyed by string. Each element carries an id, a type and
 * attributes. The attributes reuse the slot icon attribute model for their parameters.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSContainerElementModel : SGRecord
    {
        /// <summary>
        /// Json.NET fills this private field through its attribute, and AssetName gives other code
        /// read-only access to it.
        /// </summary>
        [JsonProperty("mobile_prefab")]
        string m_AssetName;

        [JsonProperty("elements")]
        public Dictionary<string, HSElementInfoModel> Elements { get; private set; }

        public string AssetName { get { return m_AssetName; } private set { m_AssetName = value; } }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSElementInfoModel : SGRecord
    {
        [JsonProperty("id")]
        public string Id { get; private set; }

        [JsonProperty("type")]
        public string Type { get; private set; }

        [JsonProperty("attributes")]
        public HSAttributesModel Attributes { get; private set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSAttributesModel : SGRecord
    {
        [JsonProperty("asset")]
        public string Asset { get; private set; }

        [JsonProperty("action_name")]
        public string ActionName { get; private set; }

        [JsonProperty("parameters")]
        public HSSlotIconAttributeModel Parameters { get; private set; }
    }
}
