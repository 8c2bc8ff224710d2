/*
 * Shop feature flags in a keyed record that Json.NET fills: a timed offer with expiration and
 * cooldown counts in seconds, an ooc_before_spin flag and a split purchase button flag.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("shops", MemberSerialization = MemberSerialization.OptIn)]
    public class HSShopFeaturesModel : SGRecordKeyObject
    {
        [JsonProperty("timed_offer")]
        public HSTimedOfferModel TimedOffer { get; set; }

        [JsonProperty("ooc_before_spin")]
        public bool ShowOOCBeforeSpin { get; set; }

        [JsonProperty("split_purchase_button")]
        public bool SplitPurchaseButton { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSTimedOfferModel : SGRecord
    {
        /// <summary>
        /// Both second counts are stored as raw longs with no receipt time recorded, unlike the
        /// sticker and bonus records, which stamp when their countdown arrives.
        /// </summary>
        [JsonProperty("expiration_seconds_remaining")]
        public long ExpirationSecondsRemaining { get; set; }

        [JsonProperty("cooldown_seconds_remaining")]
        public long CooldownSecondsRemaining { get; set; }

        [JsonProperty("animated_button")]
        public bool AnimatedButton { get; set; }
    }
}
