/*
 * Request that adjusts the player's bankroll by Award. The endpoint placeholders match the
 * JsonProperty names of the player ID, award and hash key.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSAwardCreditsServerRequest : HSServerRequest<HSServerResponse>, IHSAwardCreditsServerRequest {
		public HSAwardCreditsServerRequest(long award) {
            EndPoint = "/player/adjust_bankroll/{player_id}/{award}/{key}";
			Award = award;
		}
		
		[JsonProperty("player_id")]
		protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }

		/// <summary>
		/// Md5Sum of a fixed prefix followed by player ID, award and lifetime spins as decimal
		/// text. For example, ID 42, award 1000 and 7 spins append "4210007". The key is recomputed
		/// on every read.
		/// </summary>
		[JsonProperty("key")]
		protected string Key { get { return ("SERVER_SALT_PLACEHOLDER" + PlayerId.ToString() + Award.ToString() + SGMonoBehaviourSingleton<HSClient>.Instance.HSPlayer.LifetimeSpins.ToString()).Md5Sum(); } }

		[JsonProperty("award")]
		public long Award { get; set;}
    }   
}
