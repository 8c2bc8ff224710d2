/*
 * Request for the session bonus, answered by HSSessionBonusResponse.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSSessionBonusServerRequest : HSServerRequest<HSSessionBonusResponse>
	{
		public HSSessionBonusServerRequest ()
		{
		}

		[JsonProperty("player_id")]
		public string PlayerId { 
			// The player id is read from the client singleton each time this property is
			// serialized. It is not stored on the request.
			get { 
				return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString ();
			} 
		}
	}
}
