/*
 * Holds the current version number and a force flag read from JSON; the setters are private, so
 * code outside the class can't change either value.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("soft_update", MemberSerialization = MemberSerialization.OptIn)]
    public class HSCurrentVersionModel : SGRecordKeyObject
    {
        public HSCurrentVersionModel()
        {
        }

        [JsonProperty("current_version")]
        public int CurrentVersion { get; private set; }

		[JsonProperty("force")]
		public bool Force { get; private set; }
    }
}
