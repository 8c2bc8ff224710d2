/*
 * Minimal request that sends only the current player's ID as a string; subclasses add their own
 * serialized members to it.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSBaseServerRequest : HSServerRequest<HSServerResponse> {
		[JsonProperty("player_id")]
		public string PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }
    }
}
