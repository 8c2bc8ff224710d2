/*
 * Top-level lobby layout read by Json.NET: four private dictionaries keyed by string hold slot
 * center pages, footer containers, header containers and loyalty slot track pages. Public
 * properties let code read or replace each dictionary.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLobbyContainersModel : SGRecord
    {
        [JsonProperty("slot_center")]
        Dictionary<string, HSSlotTrackPageModel> m_SlotTrack;

        [JsonProperty("footer")]
        Dictionary<string, HSContainerElementModel> m_Footer;

        [JsonProperty("header")]
        Dictionary<string, HSHeaderModel> m_Header;

        /// <summary>
        /// Uses the same page type as slot_center, so loyalty pages are read with the same icon and
        /// attribute structure.
        /// </summary>
        [JsonProperty("loyalty_v2")]
        Dictionary<string, HSSlotTrackPageModel> m_LoyaltySlotTrack;

        public Dictionary<string, HSSlotTrackPageModel> SlotTrack { get { return m_SlotTrack; } set { m_SlotTrack = value; } }
        public Dictionary<string, HSContainerElementModel> Footer { get { return m_Footer; } set { m_Footer = value; } }
        public Dictionary<string, HSHeaderModel> Header { get { return m_Header; } set { m_Header = value; } }
        public Dictionary<string, HSSlotTrackPageModel> LoyaltySlotTrack { get { return m_LoyaltySlotTrack; } set { m_LoyaltySlotTrack = value; } }
    }
}
