/*
 * One tournament entrant from JSON: ids, name, score, contribution, platform and position.
 */
using RENNOTIA.Client.IO;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject("tournament_player", MemberSerialization = MemberSerialization.OptIn)]
	public class HSTournamentPlayerModel : SGRecord
	{
		/// <summary>
		/// A PlayerId of -1 marks an empty entry; HSTournamentModel.GetPlayerById returns one of
		/// these when no player matches.
		/// </summary>
		public HSTournamentPlayerModel ()
		{
			this.PlayerId = -1;
			this.UserId = string.Empty;
			this.FirstName = string.Empty;
			this.Score = 0L;
			this.Contribution = 0L;
			this.Platform = string.Empty;
			this.Position = 0;
		}

		[JsonProperty("player_id")]
		public int PlayerId { get; set; }

		[JsonProperty("user_id")]
		public string UserId { get; set; }

		[JsonProperty("first_name")]
		public string FirstName { get; set; }

		[JsonProperty("score")]
		public long Score { get; set; }

		[JsonProperty("contribution")]
		public long Contribution { get; set; }

		[JsonProperty("platform")]
		public string Platform { get; set; }

		[JsonProperty("position")]
		public int Position { get; set; }

		/// <summary>
		/// Builds the log string by concatenation, so any null string prints as empty.
		/// </summary>
		public override string ToString ()
		{
			return "[HSPlayerModel: PlayerId=" + this.PlayerId + " UserId=" + this.UserId + " FirstName=" + this.FirstName 
				+ " Score=" + Score + " Contribution=" + this.Contribution 
					+ " Platform=" + this.Platform + " Position=" + this.Position + "]";
		}
	}
}
