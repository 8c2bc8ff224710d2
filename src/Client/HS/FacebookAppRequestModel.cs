using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Parsed from the app request dialog result; the setters are private, so only deserialization
    /// fills these values.
    /// </summary>
    [JsonObject(MemberSerialization.OptIn)]
    public class FacebookAppRequestModel
    {
        public FacebookAppRequestModel() {}

        //Contains whether the user cancelled the app request.
        [JsonProperty("cancelled")]
        public bool cancelled{get; private set;}

        //Contains the unique ID of the app request if the user sent it.
        [JsonProperty("request")]
        public string requestID{get; private set;}

        //Contains the list of facebook ids that received the request.
        [JsonProperty("to")]       
        public List<string> ids{get; private set;}
    }
}
