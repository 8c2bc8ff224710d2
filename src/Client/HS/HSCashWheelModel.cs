/*
 * Defines the data shapes for a cash wheel feature read from JSON. The top-level record holds a
 * show-dialog flag, stickers, a credits-awarded total and a string-keyed map of instances. Each
 * instance carries its game id, minimum bet, denomination lists, wedge values, last winner details
 * and a nested spin result. The spin-result copy constructor gives a caller a separate object
 * holding the same won, eligible, credit and prize values. All setters are public, so client code
 * can also change these values after parsing.
 */
namespace RENNOTIA.Client.HS
{
    using System.Collections.Generic;
    using Newtonsoft.Json;

    [JsonObject("cash_wheel", MemberSerialization = MemberSerialization.OptIn)]
    public class HSCashWheelModel : SGRecordKeyObject
    {

        public HSCashWheelModel()
        {
        }

        [JsonProperty("show_dialog")]
        public bool ShowDialog { get; set; }

        [JsonProperty("stickers")]
        public HSStickersContainerModel Stickers { get; set; }

        /// <summary>
        /// The keys are the property names of the JSON instances object, and each value is one
        /// wheel instance.
        /// </summary>
        [JsonProperty("instances")]
        public Dictionary<string, HSCashWheelInstanceModel> Instances { get; set; }
		
		[JsonProperty("credits_awarded")]
		public long CreditsAwarded { get; set; }
	}

    [JsonObject(MemberSerialization.OptIn)]
	public class HSCashWheelInstanceModel : SGRecord
	{
        public HSCashWheelInstanceModel()
        {
        }

        [JsonProperty("game_id")]
        public int GameId { get; set; }

        [JsonProperty("minimum_bet")]
        public long MinimumBet { get; set; }

        [JsonProperty("dialog_denomination_indices")]
        public List<int> DialogDenominationIndices { get; set; }

        [JsonProperty("denomination_multipliers")]
        public List<int> DenominationMultipliers { get; set; }

        [JsonProperty("wedge_values")]
        public List<long> WedgeValues { get; set; }

        [JsonProperty("last_winner_name")]
        public string LastWinnerName { get; set; }

        [JsonProperty("last_winner_payout")]
        public long LastWinnerPayout { get; set; }

        [JsonProperty("spin_result")]
        public HSCashWheelSpinResultModel SpinResult { get; set; }
    }

    [JsonObject(MemberSerialization.OptIn)]
    public class HSCashWheelSpinResultModel: SGRecord
    {
        public HSCashWheelSpinResultModel()
        {
        }

        /// <summary>
        /// Copies the five values declared in this class one by one. They are all bools and longs,
        /// so changing the copy afterwards leaves cpy untouched.
        /// </summary>
        public HSCashWheelSpinResultModel(HSCashWheelSpinResultModel cpy)
        {
            Won = cpy.Won;
            Eligible = cpy.Eligible;
            CreditsGained = cpy.CreditsGained;
            CreditsBet = cpy.CreditsBet;
            PrizeIndex = cpy.PrizeIndex;
        }

        [JsonProperty("won")]
        public bool Won { get; set; }

        [JsonProperty("eligible")]
        public bool Eligible { get; set; }

        [JsonProperty("credits_gained")]
        public long CreditsGained { get; set; }

        [JsonProperty("credits_bet")]
        public long CreditsBet { get; set; }

        [JsonProperty("prize_index")]
        public long PrizeIndex { get; set; }
    }
}
