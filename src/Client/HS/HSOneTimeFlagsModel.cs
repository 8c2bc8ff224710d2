/*
 * Carries the server's list of one-time flag strings under the container id "one_time_flags". The
 * list is null until a flags key is deserialized.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
	[JsonObject("one_time_flags", MemberSerialization = MemberSerialization.OptIn)]
	public class HSOneTimeFlagsModel : SGRecordKeyObject
	{
        public HSOneTimeFlagsModel() 
        { 
        }


		[JsonProperty("flags")]
		public List<string> flags { get; set; }
    }
}
