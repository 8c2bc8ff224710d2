/*
 * Request that reports whether the player rated the app, sent with the player ID as a string.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
	public class HSAppReviewCollectServerRequest : HSServerRequest<HSAppReviewCollectSeverResponse> {
		
		[JsonProperty("player_id")]
		public string PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }
		
		/// <summary>
		/// UserDidRate is not serialized itself and reaches the request only here, as "1" for true
		/// or "0" for false.
		/// </summary>
		[JsonProperty("reward_yes_no")]
		public string RewardYesNo { get { return UserDidRate ? "1" : "0"; } }
		
		public bool UserDidRate;
    }
}
