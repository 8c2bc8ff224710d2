/*
 * Response to collecting a tournament reward. It carries only the shared response fields under
 * opt-in serialization.
 */
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using Newtonsoft.Json;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSTournamentCollectResponse : HSServerResponse, IHSServerResponse, ISGServerResponse
	{
		public HSTournamentCollectResponse ()
		{
		}
	}
}
