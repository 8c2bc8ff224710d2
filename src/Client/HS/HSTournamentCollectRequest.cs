/*
 * Request to collect a tournament reward, answered by HSTournamentCollectResponse.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSTournamentCollectRequest : HSServerRequest<HSTournamentCollectResponse>
	{
		public HSTournamentCollectRequest ()
		{
		}

		[JsonProperty("player_id")]
		public string PlayerId { 
			get { 
				// The player id is read from the client singleton at serialization time, not
				// stored on the request.
				return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString ();
			} 
		}
	}
}
