/*
 * Request that collects the bonus wheel, sending the player ID, the friend count and a hash key
 * that also covers LastBonusTime.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
	public class HSBonusWheelCollectServerRequest : HSServerRequest<HSBonusWheelCollectServerResponse> {
		
		[JsonProperty("player_id")]
		protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }

		[JsonProperty("friend_count")]
		public int FriendCount { get; set;}
		
		/// <summary>
		/// Not serialized; it only feeds the key.
		/// </summary>
		public long LastBonusTime {get; set;}
		
		/// <summary>
		/// Concatenates a fixed prefix, player ID, FriendCount and LastBonusTime with no
		/// separators, so ID 5, 3 friends and time 100 hash prefix plus "53100".
		/// </summary>
		[JsonProperty("key", Order = 3)]
		protected string Key { 
			get {
				string toCompare = 	"SERVER_SALT_PLACEHOLDER" + 
									PlayerId.ToString() + 
									FriendCount.ToString() +
									LastBonusTime.ToString();
				return toCompare.Md5Sum(); 
			} 
		}
    }   
}
