/*
 * Represents one jackpot instance read from JSON: its game id and own id, name, denomination
 * indices, minimum bet, last winner, current payout, rollup value and a nested spin result. The
 * spin result holds win, eligibility and credits gained.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using RENNOTIA.Client.Requests;
using RENNOTIA.Client.Responses;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSJackpotInstanceModel : SGRecord
	{
		public HSJackpotInstanceModel()
		{}

		[JsonProperty("game_id")]
		public int GameId {get; set;}
		[JsonProperty("id")]
		public int Id {get; set;}
		[JsonProperty("name")]
		public string Name {get; set;}
		[JsonProperty("dialog_denomination_indices")]
		public List<int> DialogDenominationIndices {get; set;}
		/// <summary>
		/// MinimumBet is an int, while the payouts and credits are longs.
		/// </summary>
		[JsonProperty("minimum_bet")]
		public int MinimumBet {get; set;}
		[JsonProperty("last_winner_name")]
		public string LastWinnerName {get; set;}
		[JsonProperty("last_winner_payout")]
		public long LastWinnerPayout {get; set;}
		[JsonProperty("current_payout")]
		public long CurrentPayout {get; set;}
		[JsonProperty("rollup")]
		public double RollUp {get; set;}
		/// <summary>
		/// A public field rather than a property; its JsonProperty attribute still lets opt-in
		/// serialization map it.
		/// </summary>
		[JsonProperty("spin_result")]
		public HSJackpotSpinRersult SpinResult;

	}

	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSJackpotSpinRersult : SGRecord
	{
		public HSJackpotSpinRersult()
		{}

		[JsonProperty("won")]
		public bool Win{get; set;}
		[JsonProperty("eligible")]
		public bool Eligible {get; set;}
		[JsonProperty("credits_gained")]
		public long CreditGained {get; set;}
	}
}
