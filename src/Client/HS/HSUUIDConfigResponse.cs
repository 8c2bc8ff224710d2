/*
 * Response whose UUID comes from the deserialized player model rather than from a JSON field of
 * its own.
 */
using RENNOTIA.Client.Foundation;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization.OptIn)]
	public class HSUUIDConfigResponse : HSServerResponse, ISGUUIDEvent
	{
		public HSUUIDConfigResponse ()
		{
		}

		[JsonIgnore]
		public string UUID { get { return Player.UUID; } }
	}
}
