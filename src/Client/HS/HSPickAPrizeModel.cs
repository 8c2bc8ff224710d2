/*
 * Models the pick-a-prize program. It combines program-wide state (the dialog flag, stickers and
 * credits awarded) with a string-keyed dictionary of instances. Each instance describes a game id,
 * minimum bet, dialog denomination indices, prize multipliers, the last winner and the latest spin
 * result. The constructors here allocate no lists, dictionaries or nested objects, so any
 * reference member stays null when its key is absent. Only the spin result has a copy constructor.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    [JsonObject("pick_a_prize", MemberSerialization = MemberSerialization.OptIn)]
    public class HSPickAPrizeModel : SGRecordKeyObject
    {
        public HSPickAPrizeModel() : base()
        { }

        /*
         * State for the whole Pick A Prize program
         */
        [JsonProperty("show_dialog")]
        public bool ShowDialog { get; set; }

        [JsonProperty("stickers")]
        public HSStickersContainerModel Stickers { get; set; }

        /// <summary>
        /// Program-wide credit amount; this is separate from CreditsGained in each instance's spin
        /// result.
        /// </summary>
        [JsonProperty("credits_awarded")]
        public long CreditsAwarded { get; set; }

        /*
         * Instances
         */
        [JsonProperty("instances")]
        public Dictionary<string, HSPickAPrizeInstanceModel> Instances { get; set; }
    }

    /// <summary>
    /// Describes one entry of the Instances dictionary, filled only by deserialization.
    /// </summary>
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSPickAPrizeInstanceModel : SGRecord
    {
        public HSPickAPrizeInstanceModel() : base()
        { }

        /*
         * Specification for each individual instance
         */
        [JsonProperty("game_id")]
        public int GameId { get; set; }

        [JsonProperty("minimum_bet")]
        public long MinimumBet { get; set; }

        [JsonProperty("dialog_denomination_indices")]
        public List<int> DialogDenominationIndices { get; set; }

        [JsonProperty("prize_multipliers")]
        public List<int> PrizeMultipliers { get; set; }


        /*
         * The Last Winner
         */
        [JsonProperty("last_winner_name")]
        public string LastWinnerName { get; set; }

        /// <summary>
        /// A long, like the other credit amounts in this file.
        /// </summary>
        [JsonProperty("last_winner_payout")]
        public long LastWinnerPayout { get; set; }

        // Results of a spin
        [JsonProperty("spin_result")]
        public HSPickAPrizeSpinResultModel SpinResult { get; set; }
    }

    /*
     * Result of a "pick a prize" style bonus spin.
     */
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSPickAPrizeSpinResultModel : SGRecord
    {
        public HSPickAPrizeSpinResultModel() : base()
        { }

        /// <summary>
        /// The copy gets its own list, or none when the source has none.
        /// </summary>
        public HSPickAPrizeSpinResultModel(HSPickAPrizeSpinResultModel cpy)
		{
            // Copies all seven properties declared in this class.
            Won = cpy.Won;
            Eligible = cpy.Eligible;
            CreditsGained = cpy.CreditsGained;
            CreditsBet = cpy.CreditsBet;
            PrizeIndex = cpy.PrizeIndex;
            WinningMultiplier = cpy.WinningMultiplier;
            PrizeMultipliers = cpy.PrizeMultipliers != null ? new List<int>(cpy.PrizeMultipliers) : null;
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
        public int PrizeIndex { get; set; }

        [JsonProperty("prize_multipliers")]
        public List<int> PrizeMultipliers { get; set; }

        [JsonProperty("winning_multiplier")]
        public int WinningMultiplier { get; set; }
    }
}
