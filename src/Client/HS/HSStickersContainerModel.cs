/*
 * Sticker changes as read by Json.NET: a container lists stickers to add and to remove, each keyed
 * by string, plus sticker types whose stickers are all removed. Each sticker names an element id,
 * a type, a prefab and parameters. The parameters turn the server's rolldown seconds into a live
 * countdown by stamping the time the value was set.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSStickersContainerModel : SGRecord
    {
        [JsonProperty("add")]
        public Dictionary<string, HSStickerModel> StickersToAdd { get; private set; }

        [JsonProperty("remove")]
        public Dictionary<string, HSStickerModel> StickersToRemove { get; private set; }

        [JsonProperty("remove_all")]
        public List<string> RemoveAllStickerTypes { get; private set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSStickerModel : SGRecord
    {
        [JsonProperty("element_id")]
        public string ElementID { get; private set; }

        [JsonProperty("type")]
        public string Type { get; private set; }

        [JsonProperty("parameters")]
        public HSStickerParametersModel Parameters { get; private set; }

        [JsonProperty("prefab")]
        public string Prefab { get; private set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSStickerParametersModel : SGRecord
    {
        /// <summary>
        /// Set back to true on every rolldown assignment, so a fresh value from JSON shows the
        /// dialog again even if code cleared the flag.
        /// </summary>
        public bool ShowDialog = true;

        int m_RolldownSeconds;

        /// <summary>
        /// Local time of the last rolldown assignment, which the getter subtracts from to find the
        /// seconds passed.
        /// </summary>
        System.DateTime TimeReceivedSeconds;

        [JsonProperty("game_id")]
        public string GameID { get; private set; }

        [JsonProperty("rolldown_seconds")]
        public int RolldownSeconds
        {
            get
            {
                //Get number of secs passed since data received
                var secsPassed = (int)(System.DateTime.Now - TimeReceivedSeconds).TotalSeconds;
                // Example: 120 is received, and 45 seconds later the getter returns 75. The result
                // goes below zero once the time passes, and a change to the local clock shifts it.
                return m_RolldownSeconds - secsPassed;
            }
            private set
            {
                ShowDialog = true;
                m_RolldownSeconds = value;
                TimeReceivedSeconds = System.DateTime.Now;
            }
        }

        [JsonProperty("rolldown_date")]
        public string RolldownDate { get; private set; }
    }
}
