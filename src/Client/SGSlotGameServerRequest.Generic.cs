/*
 * Adds player and game ids to a request's JSON, so both appear in the URL query.
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	public class SGSlotGameServerRequest<T> : SGServerRequest<T> where T : SGServerResponse
	{
		public SGSlotGameServerRequest()
		{
		}
		[JsonProperty("player")]
		public int Player
		{
			get
			{
				// Read from Client at serialization time, not stored.
				return this.Client.Player.ID;
			}
		}
		[JsonProperty("game")]
		public int Game
		{
			get;
			set;
		}
	}
}
