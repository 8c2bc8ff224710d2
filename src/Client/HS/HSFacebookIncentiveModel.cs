/*
 * Carries the credits awarded by an incentive, read into an int, so the JSON value must fit in
 * int's range.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("mobile_fb_incentive", MemberSerialization = MemberSerialization.OptIn)]
    public class HSFacebookIncentiveModel: SGRecordKeyObject
    {
        public HSFacebookIncentiveModel()
        {
        }

        [JsonProperty("credits_awarded")]
        public int Award { get; set; }
    }    
}
