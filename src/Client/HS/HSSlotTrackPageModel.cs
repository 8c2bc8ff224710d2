/*
 * Slot track page records: a page carries an asset name, read into the private mobile_prefab
 * field, and a dictionary of icons keyed by string. Each icon holds an int id, a type and its
 * attribute record.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSSlotTrackPageModel : SGRecord
    {
        [JsonProperty("mobile_prefab")]
        string m_AssetName;

        [JsonProperty("elements")]
        public Dictionary<string, HSSlotIconModel> SlotIcons { get; private set; }

        public string AssetName { get { return m_AssetName; } private set { m_AssetName = value; } }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSSlotIconModel : SGRecord
    {
        /// <summary>
        /// Id is an int here but a string in the container element record that uses the same id
        /// key.
        /// </summary>
        [JsonProperty("id")]
        public int Id { get; private set; }

        [JsonProperty("type")]
        public string Type { get; private set; }

        [JsonProperty("attributes")]
        public HSSlotIconAttributeModel Attributes { get; private set; }
    }
}
