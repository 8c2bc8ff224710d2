/*
 * Response to accepting a single gift. It carries only the shared HSServerResponse fields.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSAcceptGiftResponse : HSServerResponse
	{
		public HSAcceptGiftResponse ()
		{
		}
	}
}
