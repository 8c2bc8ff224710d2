/*
 * Carries server flags that enable the debug console and tools. Json.NET sets them through the
 * private setters, and a missing key leaves the flag false.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSDebugModel : SGRecord
    {
        public HSDebugModel() : base()
        { }


        [JsonProperty("console")]
        public bool consoleEnabled { get; private set;} 

        [JsonProperty("tools")]
        public bool toolsEnabled { get; private set;} 
    }
}
