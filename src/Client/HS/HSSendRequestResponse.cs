/*
 * Response to sending a request. It lists the IDs that the server reports as already invited.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSSendRequestResponse : HSServerResponse
	{
		public HSSendRequestResponse ()
		{
		}

		[JsonProperty ("already_invited_ids")]
		public string[] alreadyInvitedIds { get; set; }
	}
}
