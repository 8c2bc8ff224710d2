/*
 * The default slot game request, expecting SGServerResponse.
 */
namespace RENNOTIA.Client
{
	public class SGSlotGameServerRequest : SGSlotGameServerRequest<SGServerResponse>
	{
		public SGSlotGameServerRequest()
		{
		}
	}
}
