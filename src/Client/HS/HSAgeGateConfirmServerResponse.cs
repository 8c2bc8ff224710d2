/*
 * Response to an age-gate confirmation. When its flags list is set during deserialization, each
 * listed key is removed from the client's one-time flags model.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSAgeGateConfirmServerResponse : HSServerResponse, IHSServerResponse, ISGServerResponse
	{
		private List<string> m_flags;

		public HSAgeGateConfirmServerResponse ()
		{
		}

		[JsonProperty("flags")]
		public List<string> flags {
			get {
				return m_flags;
			}
			// The removal is a side effect of assignment, so the flags are cleared as soon as
			// Json.NET fills this property. Every later assignment repeats the removal for the new
			// list.
			set {
				m_flags = value;
				foreach (string key in m_flags) {
					SGMonoBehaviourSingleton<HSClient>.Instance.OneTimeFlagsModel.flags.Remove (key);
				}
			}
		}
	}
}
