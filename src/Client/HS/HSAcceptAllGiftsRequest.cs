/*
 * Request body whose only serialized value is the current player's ID, read from the HSClient
 * singleton's player each time it is serialized.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    internal class HSAcceptAllGiftsRequest : HSServerRequest<HSAcceptAllGiftsResponse> {
		[JsonProperty("player_id")]
		protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }
    }
}
