/*
 * Holds the server's rate-the-app settings under the container id "rate_the_app". Json.NET fills
 * the rewards, links string and feedback choices through the private setters, so other code can
 * only read them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
    [JsonObject("rate_the_app", MemberSerialization = MemberSerialization.OptIn)]
    public class HSAppRateModel : SGRecordKeyObject
    {
        public HSAppRateModel() 
        { 
        }


        [JsonProperty("reward_yes")]
        public long RewardYes { get; private set; }

        [JsonProperty("reward_no")]
        public long RewardNo { get; private set; }

        [JsonProperty("links")]
        public string Links { get; private set; }

        [JsonProperty("feedback_choices")]
        public Dictionary<string, string> FeedbackChoices { get; private set; }
    }
}
