/*
 * Request that sends the current player's ID as text and a set of flags, where the flags come from
 * a Unity-serialized string array and are flattened into one string under the "flags[]" key.
 */
using UnityEngine;

using Newtonsoft.Json;

using System.Text;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
	public class HSAgeGateConfirmServerRequest : HSServerRequest<HSAgeGateConfirmServerResponse> {
		[JsonProperty("player_id")]
		public string PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString(); } }

		/// <summary>
		/// Order near int.MaxValue puts this value after the other serialized members. Flags
		/// ["a","b"] gives "a&amp;flags[]=b", empty Flags gives an empty string, and a null array
		/// throws in the foreach.
		/// </summary>
		[JsonProperty("flags[]", Order = int.MaxValue - 3)]
		public string AccessToken {
			get{
				StringBuilder accessTokens = new StringBuilder();
				string separator = string.Empty;
				foreach (string Flag in Flags)
				{
					accessTokens.Append(separator + Flag);
					separator = "&flags[]=";
				}
				return accessTokens.ToString();
			}
		}
		
		private string token;

		[SerializeField] private string[] Flags;
    }
}
