/*
 * Game-load request that names the current player and the selected slot game, both sent as ID
 * strings.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSGameLoadServerRequest : HSServerRequest<HSServerResponse> {
		[JsonProperty("player")]
		public string Player { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }

		/// <summary>
		/// Reads SlotGameInfo at serialization, so it must be set first or a NullReferenceException
		/// is thrown.
		/// </summary>
		[JsonProperty("game")]
		public string Game { get { return SlotGameInfo.ID.ToString(); } }

        /// <summary>
        /// Unity-serialized backing field for SlotGameInfo.
        /// </summary>
        [SerializeField] private SGSlotGameInfo m_slotGameInfo;
        public SGSlotGameInfo SlotGameInfo { 
            get { return m_slotGameInfo; }
            set { m_slotGameInfo = value; }
        }
    }
}
