/*
 * Tournament state from JSON: player and leader lists, prize, payout, pay table and timing.
 * GetPlayerById finds an entry by id. GetVictoryData packs the id, the payout and the local
 * client's own entry into a victory record.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RENNOTIA.Client.IO;
using RENNOTIA.Common.Game;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject("tournament", MemberSerialization = MemberSerialization.OptIn)]
	public class HSTournamentModel : SGRecordKeyObject
	{
		public HSTournamentModel ()
		{
			this.Id = -1;
			this.NextStarts = -1;
		}

		/// <summary>
		/// DefaultValue -1 with Populate makes a missing id deserialize as -1, matching the
		/// constructor.
		/// </summary>
		[DefaultValue (-1)]
		[JsonProperty ("id", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public int Id { get; set; }

		[JsonProperty("completed")]
		public bool Completed { get; set; }

		[JsonProperty("players", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<HSTournamentPlayerModel> PlayerList { get; set; }

		[JsonProperty("leaders", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<HSTournamentPlayerModel> LeadersList { get; set; }

		[JsonProperty("seconds_remaining")]
		public int SecondRemaining { get; set; }

		[JsonProperty("prize_credits")]
		public long PrizeCredits { get; set; }

		/// <summary>
		/// When payout is absent it becomes 0; an explicit JSON null still leaves it null.
		/// </summary>
		[JsonProperty("payout", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		[DefaultValue (0)]
		public long? Payout { get; set; }

		[JsonProperty("contribution")]
		public long Contribution { get; set; }

		[JsonProperty("player_count")]
		public int PlayerCount { get; set; }

		[JsonProperty("pay_table", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public List<long> PayoutTableList { get; set; }

		[JsonProperty("total_time")]
		public int TotalTime { get; set; }

		[DefaultValue (-1)]
		[JsonProperty("next_starts", DefaultValueHandling = DefaultValueHandling.Populate, ObjectCreationHandling = ObjectCreationHandling.Replace)]
		public int NextStarts { get; set; }

		[JsonIgnore]
		public bool IsValid
		{
			// True if either value is non-negative: Id -1 with NextStarts 120 is valid, and both
			// at -1 is not.
			get { return this.Id >= 0 || this.NextStarts >= 0; }
		}

		/// <summary>
		/// Linear scan. A null or empty list, or no match, yields a new placeholder with PlayerId
		/// -1 instead of null, so a PlayerId of -1 means not found.
		/// </summary>
		public HSTournamentPlayerModel GetPlayerById (int aPlayerID)
		{
			if (this.PlayerList == null || this.PlayerList.Count == 0)
			{
				return new HSTournamentPlayerModel ();
			}
			else
			{
				foreach (HSTournamentPlayerModel tmpPlayer in this.PlayerList)
				{
					if (tmpPlayer.PlayerId == aPlayerID)
					{
						return tmpPlayer;
					}
				}
				return new HSTournamentPlayerModel ();
			}
		}

		public HSTournamentsVictoryData GetVictoryData ()
		{
			// The cast to long throws InvalidOperationException when Payout is null. The entry
			// looked up is the one whose id matches the HSClient singleton's Player.ID.
			return new HSTournamentsVictoryData (this.Id, (long)this.Payout,
			                                     this.GetPlayerById ((SGMonoBehaviourSingleton<HSClient>.Instance).Player.ID));
		}

		public override string ToString ()
		{
			return string.Format ("[HSTournamentModel: IsValid={0}, Id={1}, SecondRemaining={2}, NextStart={3}, Completed={4}]",
			                      this.IsValid.ToString (), this.Id.ToString (),
			                      this.SecondRemaining.ToString (), this.NextStarts.ToString (), this.Completed.ToString ());
		}
	}
}
