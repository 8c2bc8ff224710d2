/*
 * Holds share content from JSON, with one HSShareDetailsModel per share context. Mini games
 * instead nest a checkpoint and a grand-prize pair inside HSMiniGameShareModel. Each details entry
 * carries a caption, a description and an image string, read from the title, description and image
 * keys.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSShareModel : SGRecord
    {
        public HSShareModel() {}

    	/// <summary>
    	/// A context missing from the JSON leaves its property null; nothing in this class falls
    	/// back to Default.
    	/// </summary>
    	[JsonProperty("default")]
        public HSShareDetailsModel Default {get; private set;}

        [JsonProperty("big_win")]
        public HSShareDetailsModel Bigwin {get; private set;}

        [JsonProperty("daily_bonus_wheel")]
        public HSShareDetailsModel DailyBonusWheel {get; private set;}

        [JsonProperty("pick_a_prize")]
        public HSShareDetailsModel PickAPrize {get; private set;}

        [JsonProperty("tournament")]
        public HSShareDetailsModel Tournament {get; private set;}

        [JsonProperty("jackpot")]
        public HSShareDetailsModel Jackpot {get; private set;}

        /// <summary>
        /// Unlock is read from the game_locking key.
        /// </summary>
        [JsonProperty("game_locking")]
        public HSShareDetailsModel Unlock {get; private set;}

        [JsonProperty("cash_wheel")]
        public HSShareDetailsModel CashWheel {get; private set;}

        [JsonProperty("mini_game")]
        public HSMiniGameShareModel MiniGame {get; private set;}

		[JsonProperty("challenges_checkpoint")]
		public HSShareDetailsModel ChallengesCheckpoint { get; private set; }

		[JsonProperty("date_challenges_checkpoint")]
		public HSShareDetailsModel DateChallengesCheckpoint { get; private set; }
		[JsonProperty("date_challenges_redeemed")]
		public HSShareDetailsModel DateChallengesRedeemed { get; private set; }
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSMiniGameShareModel : SGRecord
    {
        public HSMiniGameShareModel() {}

        [JsonProperty("checkpoint")]
        public HSShareDetailsModel Checkpoint {get; private set;}

        [JsonProperty("grand_prize")]
        public HSShareDetailsModel GrandPrize {get; private set;}
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSShareDetailsModel : SGRecord
    {
        public HSShareDetailsModel() {}

        [JsonProperty("title")]
        public string Caption {get; private set;}

        [JsonProperty("description")]
        public string Description {get; private set;}

        /// <summary>
        /// A plain string; nothing here checks that it is a valid URL.
        /// </summary>
        [JsonProperty("image")]
        public string PictureURL {get; private set;}
    }
}
