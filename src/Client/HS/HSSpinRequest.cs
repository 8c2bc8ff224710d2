/*
 * Spin report sent to the server and answered by HSSpinResponse. Its key is the Md5Sum of a fixed
 * prefix followed by the player, bet, win and lifetime payout values written as decimal strings.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.Foundation;
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSSpinRequest : HSServerRequest<HSSpinResponse>
	{
		public HSSpinRequest ()
		{
		}

		/// <summary>
		/// Json.NET writes properties without an Order first. The ordered ones follow as
		/// creditsBet, creditsWon, lineBet, then key.
		/// </summary>
		[JsonProperty("key", Order = 3)]
		protected string Key { 
			get { 
				// Example: player 7, bet 100, won 0 and lifetime payouts 5000 append "710005000"
				// to the prefix before hashing.
				string key = "SPIN_KEY_SALT_PLACEHOLDER" + Player.ToString () + CreditsBet.ToString () + CreditsWon.ToString () + LifetimePayouts.ToString ();
				return key.Md5Sum ();
			} 
		}

		[JsonProperty("player")]
		public int Player { get; set; }

		[JsonProperty("game")]
		public int Game { get; set; }

		[JsonProperty("creditsBet", Order = 0)]
		public long CreditsBet { get; set; }

		[JsonProperty("creditsWon", Order = 1)]
		public long CreditsWon { get; set; }

		[JsonProperty("lineBet", Order = 2)]
		public long LineBet { get; set; }
		/// <summary>
		/// These two properties have no JsonProperty attribute, but LifetimePayouts still feeds the
		/// key.
		/// </summary>
		public long LifetimeSpins { get; set; }
		public long LifetimePayouts { get; set; }
	}
}
