/*
 * Request that names one gift by index for the current player. The player ID is read from the
 * HSClient singleton when the request is serialized.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSAcceptGiftRequest : HSServerRequest<HSAcceptGiftResponse> {
        [JsonProperty("player_id")]
        protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }

		[JsonProperty("gift_index")]
		public int GiftIndex { get; set; }
    }
}
