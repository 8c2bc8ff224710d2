/*
 * Gift-info request that sends the current player ID and the Facebook access token, both read from
 * the HSClient singleton when serialized.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSGiftInfoServerRequest : HSServerRequest<HSGiftInfoServerResponse> {
        [JsonProperty("player_id")]
        public string PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }

        [JsonProperty("accessToken")]
        public string AccessToken { get { return ((ISGFacebookService)SGMonoBehaviourSingleton<HSClient>.Instance.FacebookService).AccessToken; } }
    }
}
