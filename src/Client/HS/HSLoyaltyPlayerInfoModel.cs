/*
 * Loyalty data that Json.NET reads into nested records: a root holds the dialog group, the
 * configuration and the player's status. Most dialog records carry only a display flag, but the
 * purchase, intro and approaching-status dialogs add points, credits or a status id. The
 * configuration gives cycle timing, benefit texts and a dictionary of status records with colour
 * themes. Several status and theme members have no JSON attribute, so parsing leaves them at their
 * defaults and other code must fill them.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject("loyalty_v2", MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyPlayerInfoModel : SGRecordKeyObject
    {
        [JsonProperty("dialogs")]
        public HSLoyaltyDialogsModel loyaltyDialogsModel { get; set; }

        [JsonProperty("config")]
        public HSLoyaltyConfigModel loyaltyConfigModel { get; set; }

        [JsonProperty("player_status")]
        public HSLoyaltyPlayerStatusModel loyaltyPlayerStatusModel { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyDialogsModel : SGRecord
    {
        [JsonProperty("purchase")]
        public HSLoyaltyPurchaseDialogModel loyaltyPurchaseDialogModel { get; set; }

        [JsonProperty("status")]
        public HSLoyaltyStatusDialogModel loyaltyStatusDialogModel { get; set; }

        [JsonProperty("new_status")]
        public HSLoyaltyNewStatusDialogModel loyaltyNewStatusDialogModel { get; set; }

        [JsonProperty("regaining_status")]
        public HSLoyaltyRegainStatusDialogModel loyaltyRegainStatusDialogModel { get; set; }

        [JsonProperty("introduction")]
        public HSLoyaltyIntroDialogModel loyaltyIntroDialogModel { get; set; }

        [JsonProperty("new_cycle")]
        public HSLoyaltyNewCycleDialogModel loyaltyNewCycleDialogModel { get; set; }

        /// <summary>
        /// The key regaining_percent feeds the progress dialog model, so the key and the type name
        /// differ.
        /// </summary>
        [JsonProperty("regaining_percent")]
        public HSLoyaltyProgressDialogModel loyaltyProgressDialogModel { get; set; }

        /// <summary>
        /// The key advertise_next_status fills the approaching status dialog, which also carries
        /// the id of the next status.
        /// </summary>
        [JsonProperty("advertise_next_status")]
        public HSLoyaltyApproachingStatusDialogModel loyaltyApproachingStatusDialogModel { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyConfigModel : SGRecord
    {
        [JsonProperty("cycle")]
        public HSLoyaltyCycleModel loyaltyCycleModel { get; set; }

        [JsonProperty("benefit_descriptions")]
        public Dictionary<string, string> benefitsDescriptions { get; set; }

        /// <summary>
        /// Keys are strings while statusId and lastCycleStatusId are ints, so matching a status
        /// record to those ids needs a conversion to text.
        /// </summary>
        [JsonProperty("statuses")]
        public Dictionary<string, HSloyaltyStatusModel> loyaltyStatusesModel { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyCycleModel : SGRecord
    {
        /// <summary>
        /// Has no JSON attribute, so parsing leaves it at 0.
        /// </summary>
        public float timeOfLastLastUpdate;

        [JsonProperty("cycle_seconds_remaining")]
        public int cycleSecondsRemaining { get; set; }

        [JsonProperty("cycle_ending_soon")]
        public bool cycleEndingSoon { get; set; }

        [JsonProperty("cycle_length_calendar_months")]
        public int cycleLengthCalendarMonths { get; set; }

        /// <summary>
        /// Both cycle dates arrive as plain strings and are not parsed into dates here.
        /// </summary>
        [JsonProperty("current_cycle_end_date")]
        public string currentCycleEndDate { get; set; }

        [JsonProperty("current_cycle_start_date")]
        public string currentCycleStartDate { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyPlayerStatusModel : SGRecord
    {
        /// <summary>
        /// These four status models have no JSON attribute and stay null after parsing, so only the
        /// ids, points and locking flag come from JSON.
        /// </summary>
        public HSloyaltyStatusModel actualStatusModel { get; set; }

        public HSloyaltyStatusModel currentStatusModel { get; set; }

        public HSloyaltyStatusModel lastStatusModel { get; set; }

        public HSloyaltyStatusModel nextStatusModel { get; set; }

        [JsonProperty("status_id")]
        public int statusId { get; set; }

        [JsonProperty("last_cycle_status_id")]
        public int lastCycleStatusId { get; set; }

        [JsonProperty("reward_points")]
        public int rewardPoints { get; set; }

        [JsonProperty("level_up_rewards_points")]
        public int levelUpRewardsPoints { get; set; }

        [JsonProperty("locking_change")]
        public bool lockingChange { get; set; }

        /// <summary>
        /// Not serialized, so it is false after parsing until code sets it.
        /// </summary>
        public bool showHowItWorksOnLobbyEntered { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyApproachingStatusDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }

        [JsonProperty("next_status_id")]
        public int nextStatusId { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyNewCycleDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyProgressDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyEndCycleDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyHowItWorksDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyNewStatusDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyRegainStatusDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyStatusDialogModel : SGRecord
    {
        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyIntroDialogModel : SGRecord
    {
        [JsonProperty("new_reward_points")]
        public int newRewardPoints { get; set; }

        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLoyaltyPurchaseDialogModel : SGRecord
    {
        /// <summary>
        /// Points and credit totals here are long rather than int, and the property name
        /// newRewardPoints differs from the key loyalty_v2_total_reward_points.
        /// </summary>
        [JsonProperty("loyalty_v2_total_reward_points")]
        public long newRewardPoints { get; set; }


        [JsonProperty("shop_credits")]
        public long shopCoinsPurchased { get; set; }

        [JsonProperty("base_credits")]
        public long baseCoinsPurchased { get; set; }

        [JsonProperty("loyalty_v2_status_credits")]
        public long loyaltyCoinsBonus { get; set; }

        [JsonProperty("last_status_id")]
        public int lastStatusId { get; set; }

        [JsonProperty("display")]
        public bool display { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSloyaltyStatusModel : SGRecord
    {
        [JsonProperty("name")]
        public string name { get; set; }

        /// <summary>
        /// The key reward_points_to_qualify maps to rewardPoints, so this per-status value shares a
        /// name with the player's rewardPoints balance but comes from a different key.
        /// </summary>
        [JsonProperty("reward_points_to_qualify")]
        public int rewardPoints { get; set; }

        /// <summary>
        /// statusTheme is a plain string while themes is a dictionary of theme records keyed by
        /// string.
        /// </summary>
        [JsonProperty("status_theme")]
        public string statusTheme { get; set; }

        [JsonProperty("themes")]
        public Dictionary<string, HSloyaltyThemeModel> themes { get; set; }

        [JsonProperty("lobby_page")]
        public int lobbyPage { get; set; }

        /// <summary>
        /// Json.NET leaves this array null when the key is missing from the JSON.
        /// </summary>
        [JsonProperty("slots_unlocked")]
        public int[] slotsUnlocked { get; set; }

        [JsonProperty("benefits_display")]
        public Dictionary<string, string> benefitsDisplay { get; set; }

        /// <summary>
        /// Has no JSON attribute, so it stays null after parsing.
        /// </summary>
        public HSloyaltyThemeModel theme { get; set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSloyaltyThemeModel : SGRecord
    {
        /// <summary>
        /// All three colours arrive as strings, and nothing here parses or checks them.
        /// </summary>
        [JsonProperty("text_color")]
        public string textColor { get; set; }

        [JsonProperty("item_color")]
        public string itemColor { get; set; }

        [JsonProperty("slot_color")]
        public string slotColor { get; set; }
    }
}
