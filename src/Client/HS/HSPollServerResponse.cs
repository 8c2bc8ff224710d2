/*
 * Poll response that takes its tournament model from the base response's Feature data and formats
 * its status for logging.
 */
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSPollServerResponse : HSServerResponse, IHSTournamentData, IHSServerResponse, ISGServerResponse
	{
		public HSPollServerResponse ()
		{
		}

		public override string ToString ()
		{
			return string.Format ("[HSTournamentResponse: Status={0}, Tournement={1}]",
				IsOk ? "Ok" : "Failed",
				Tournament == null ? "null" : Tournament.ToString ());
		}

		public HSTournamentModel Tournament {
			get {
				// With no Feature data a new, empty model is returned. On this path Tournament is
				// never null, and each call builds a fresh instance.
				if (Feature == null) {
					return new HSTournamentModel ();
				}
				return Feature.Get<HSTournamentModel> ();
			}
		}
	}
}
