/*
 * Reports which friends were gifted, posting the ID list to an endpoint that carries the player
 * ID.
 */
using UnityEngine;
using System.Collections.Generic;

using Newtonsoft.Json;

namespace RENNOTIA.Client.HS {
    public class HSReportGiftedRequest : HSServerRequest<HSServerResponse> {

        public HSReportGiftedRequest(List<string> ids) {
            EndPoint = "/friend/gift/{player_id}";
            // Stores the caller's list reference, so later changes to that list show up in the
            // request.
            giftedIds = ids;
        }

        [JsonProperty("player_id")]
        protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }

        /// <summary>
        /// Serialized as a JSON array, unlike the comma-joined ID strings used by the other
        /// requests.
        /// </summary>
        [JsonProperty("ids")]
        public List<string> giftedIds { get; private set;}
    }
}
