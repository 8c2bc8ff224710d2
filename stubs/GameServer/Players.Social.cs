// Stands in for the game server's social side: what friends on other devices do to a player (a friend
// sends a gift or asks for help), as gifts and asks kept with the player that HSGiftInfoServerRequest,
// HSAcceptGiftRequest and HSDeclineRequestRequest answer from; and the "share" texts of the login reply
// that HSFacebookService.PostFeed fills (~WIN_AMT~, ~GAME_NAME~, ~PLACE~ ... replaced by the client).
using System;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>The player with that Facebook id, once logged in; null before.</summary>
		Player ByFacebookId(string facebookId)
		{
			return m_players.Values.FirstOrDefault(p => p.FacebookId == facebookId);
		}

		/// <summary>A friend sends the player a gift, as that friend's HSSendRequestRequest of type gift does.</summary>
		public void GiftFrom(string friendFacebookId, string facebookId)
		{
			lock (m_lock)
			{
				Player player = ByFacebookId(facebookId);
				if (player == null) throw new ServerError("unknown_player", "No player with Facebook id " + facebookId);
				player.Gifts.Add(new Gift { Index = player.NextGiftIndex++, Giver = friendFacebookId, Amount = GiftAmount });
				player.GiftsReceived++;
			}
		}

		/// <summary>A friend asks the player for coins, as that friend's HSSendRequestRequest of type askfor does.</summary>
		public void AskFrom(string friendFacebookId, string facebookId)
		{
			lock (m_lock)
			{
				Player player = ByFacebookId(facebookId);
				if (player == null) throw new ServerError("unknown_player", "No player with Facebook id " + facebookId);
				player.Asks[friendFacebookId] = DateTime.UtcNow;
			}
		}

		/// <summary>The credits of the player with that Facebook id.</summary>
		public long CreditsOf(string facebookId)
		{
			lock (m_lock) return ByFacebookId(facebookId).Credits;
		}

		/// <summary>The indexes of the player's uncollected gifts.</summary>
		public int[] GiftsOf(string facebookId)
		{
			lock (m_lock) return ByFacebookId(facebookId).Gifts.Select(g => g.Index).ToArray();
		}
			/// <summary>The Facebook ids the player sent requests of that type to ("gift", "askfor" or "invite").</summary>
		public string[] SentBy(string facebookId, string type)
		{
			lock (m_lock)
			{
				Player player = ByFacebookId(facebookId);
				return (type == "gift" ? player.Gifted : type == "askfor" ? player.Asked : player.Invited).OrderBy(id => id, StringComparer.Ordinal).ToArray();
			}
		}
			/// <summary>One title, description and picture per kind of feed post.</summary>
		static readonly string[][] s_shares =
		{
			new[] { "default", "Come play at the casino!", "Free slots with friends.", "share/default.png" },
			new[] { "big_win", "Big win of ~WIN_AMT~ coins!", "A big win on ~GAME_NAME~.", "share/big_win_~SHORT_NAME~.png" },
			new[] { "daily_bonus_wheel", "~WIN_AMT~ coins from the daily wheel!", "The daily bonus wheel paid out.", "share/daily_bonus_wheel.png" },
			new[] { "pick_a_prize", "Picked a prize of ~WIN_AMT~ coins!", "Pick a prize paid out.", "share/pick_a_prize.png" },
			new[] { "tournament", "Finished ~PLACE~ in a tournament!", "Won ~WIN_AMT~ coins in a tournament.", "share/tournament.png" },
			new[] { "jackpot", "Jackpot of ~WIN_AMT~ coins!", "Hit the jackpot on ~GAME_NAME~.", "share/jackpot.png" },
			new[] { "game_locking", "~GAME_NAME~ unlocked!", "A new slot is open.", "share/unlock.png" },
			new[] { "cash_wheel", "~WIN_AMT~ coins from the cash wheel!", "The cash wheel paid out.", "share/cash_wheel.png" },
			new[] { "challenges_checkpoint", "Challenge checkpoint reached!", "~WIN_AMT~ coins on the way.", "share/challenge.png" },
			new[] { "date_challenges_checkpoint", "Challenge checkpoint reached!", "~WIN_AMT~ coins on the way.", "share/challenge.png" },
			new[] { "date_challenges_redeemed", "Challenge prize redeemed!", "~WIN_AMT~ coins collected.", "share/challenge.png" },
		};

		/// <summary>The "share" record of the login reply: the texts PostFeed fills for each kind of post.</summary>
		JObject Share()
		{
			JObject share = new JObject();
			foreach (string[] s in s_shares) share[s[0]] = new JObject { ["title"] = s[1], ["description"] = s[2], ["image"] = s[3] };
			share["mini_game"] = new JObject { ["checkpoint"] = share["challenges_checkpoint"].DeepClone(), ["grand_prize"] = share["jackpot"].DeepClone() };
			return share;
		}
	}
}
