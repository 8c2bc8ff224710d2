/*
 * Request for the UUID configuration, built on SGUUIDConfigServerRequest and answered by
 * HSUUIDConfigServerResponse.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSUUIDConfigServerRequest : SGUUIDConfigServerRequest<HSUUIDConfigServerResponse>
	{
		public HSUUIDConfigServerRequest ()
		{
		}

	}
		
}
