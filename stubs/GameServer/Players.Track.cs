// Stands in for the game server's track minigame ("mini_game": a track of boards of checkpoints that
// bets move a player along, each checkpoint paying its reward and each board's last one also the grand
// prize pot the bets fill), its hot slots ("hot_slots": a heat meter whose tiers, climbed by bets,
// multiply the experience a spin earns, while its event runs), the first-time tutorial flags
// ("first_time_user_experience") and the jackpot game's lobby sticker. Amounts are in credits.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>The track minigame's key (the client's prefab names take it) and its shown name.</summary>
		public string TrackName = "RoadTrip";
		public string TrackShortName = "Road Trip";
		/// <summary>The track: TrackBoards boards of TrackPrizesPerBoard checkpoints; TrackCheckpointBet credits bet reach the next one.</summary>
		public int TrackBoards = 4;
		public int TrackPrizesPerBoard = 6;
		public long TrackCheckpointBet = 250000;
		/// <summary>The first checkpoint's reward; a checkpoint pays it times its place on its board times its board's number.</summary>
		public long TrackRewardBase = 100000;
		/// <summary>Percent of every bet that goes into the grand prize pot a board's last checkpoint pays.</summary>
		public long TrackGrandContribution = 1;
		/// <summary>Operator settings: how long the track and the hot slots events run from the first time a player is told of them (0: not running).</summary>
		public int TrackSeconds;
		public int HotSlotsSeconds;
		/// <summary>The heat meter's experience multipliers, one a tier; TierBet credits bet fill a tier.</summary>
		public float[] HotSlotsTiers = { 1f, 1.5f, 2f, 3f };
		public long HotSlotsTierBet = 100000;

		/// <summary>A player's place on the track, the pot its bets filled, and its heat meter.</summary>
		class Track
		{
			public int Checkpoint;
			public long Progress;
			public int Completed;
			public long Pot;
			/// <summary>The pot the last board completion paid, sent once with that spin's record.</summary>
			public long PaidPot = -1;
			public int Tier;
			public long Heat;
			public bool IntroShown;
		}

		readonly Dictionary<int, Track> m_tracks = new Dictionary<int, Track>();
		DateTime m_trackEnds, m_hotSlotsEnds;

		Track TrackOf(Player player)
		{
			Track track;
			if (!m_tracks.TryGetValue(player.Id, out track)) m_tracks[player.Id] = track = new Track();
			if (m_trackEnds == default(DateTime)) m_trackEnds = DateTime.UtcNow.AddSeconds(TrackSeconds);
			if (m_hotSlotsEnds == default(DateTime)) m_hotSlotsEnds = DateTime.UtcNow.AddSeconds(HotSlotsSeconds);
			return track;
		}

		/// <summary>The reward of checkpoint index i (0-based): its place on its board times its board's number times the base.</summary>
		long TrackReward(int i)
		{
			return TrackRewardBase * (1 + i % TrackPrizesPerBoard) * (1 + i / TrackPrizesPerBoard);
		}

		/// <summary>
		/// A spin's bet, while the events run: it moves the player along the track (one checkpoint at
		/// most; reaching it pays its reward, and a board's last checkpoint also the pot; the last board's
		/// starts the track again), fills the pot and heats the meter, whose tier multiplies the spin's
		/// experience. Called before the spin's level is checked.
		/// </summary>
		void TrackSpin(Player player, long bet)
		{
			Track track = TrackOf(player);
			track.PaidPot = -1;
			if (DateTime.UtcNow < m_trackEnds)
			{
				track.Pot += bet * TrackGrandContribution / 100;
				track.Progress = Math.Min(track.Progress + bet, TrackCheckpointBet * 2 - 1);
				if (track.Progress >= TrackCheckpointBet)
				{
					track.Progress -= TrackCheckpointBet;
					long gained = TrackReward(track.Checkpoint);
					track.Checkpoint++;
					if (track.Checkpoint % TrackPrizesPerBoard == 0)
					{
						gained += track.Pot;
						track.PaidPot = track.Pot;
						track.Pot = 0;
					}
					if (track.Checkpoint == TrackBoards * TrackPrizesPerBoard)
					{
						track.Checkpoint = 0;
						track.Completed++;
					}
					player.Credits += gained;
					player.Payouts += gained;
				}
			}
			if (DateTime.UtcNow < m_hotSlotsEnds)
			{
				AddExperience(player, (long)(bet / 100 * (HotSlotsTiers[track.Tier] - 1f)));
				track.Heat += bet;
				while (track.Heat >= HotSlotsTierBet && track.Tier < HotSlotsTiers.Length - 1)
				{
					track.Heat -= HotSlotsTierBet;
					track.Tier++;
				}
				if (track.Tier == HotSlotsTiers.Length - 1) track.Heat = Math.Min(track.Heat, HotSlotsTierBet);
			}
		}

		/// <summary>
		/// Adds the "mini_game" and "hot_slots" records (and, at login, the tutorial flags and the jackpot
		/// sticker) to a reply's features. The lists the client fills in place (the meter's tiers, the
		/// flags) go only with the login.
		/// </summary>
		void AddTrack(Player player, JObject reply, bool login)
		{
			Track track = TrackOf(player);
			if (reply["features"] == null) reply["features"] = new JObject();
			JObject features = (JObject)reply["features"];
			DateTime now = DateTime.UtcNow;
			if (now < m_trackEnds)
			{
				JObject instance = new JObject
				{
					["seconds_remaining"] = (int)(m_trackEnds - now).TotalSeconds, ["grand_prize_balance"] = track.PaidPot >= 0 ? track.PaidPot : track.Pot,
					["current_checkpoint"] = track.Checkpoint, ["current_checkpoint_pct"] = (int)(track.Progress * 100 / TrackCheckpointBet),
					["mini_games_completed"] = track.Completed, ["updated"] = !login, ["version"] = 1, ["short_name"] = TrackShortName,
					["reward_data"] = new JArray(Enumerable.Range(0, TrackBoards * TrackPrizesPerBoard).Select(TrackReward)),
				};
				features["mini_game"] = new JObject { ["instances"] = new JObject { [TrackName] = instance } };
			}
			if (now < m_hotSlotsEnds)
			{
				JObject hot = new JObject
				{
					["tier"] = track.Tier, ["tier_percentage"] = track.Heat * 100f / HotSlotsTierBet,
					["seconds_remaining"] = (int)(m_hotSlotsEnds - now).TotalSeconds,
				};
				if (login)
				{
					hot["tiers"] = new JArray(HotSlotsTiers);
					hot["show_dialog"] = !track.IntroShown;
					track.IntroShown = true;
				}
				features["hot_slots"] = hot;
			}
			if (login)
			{
				// The tutorial's steps the player has not taken yet: the lobby of a first session, a first slot, a first spin.
				List<string> flags = new List<string>();
				if (player.Sessions == 1) flags.Add("welcome_lobby");
				if (player.CurrentGame == 0) flags.Add("first_spin");
				if (player.Spins == 0) flags.Add("home_button");
				features["first_time_user_experience"] = new JObject { ["flags"] = new JArray(flags) };
				// While jackpots are enabled, the jackpot game's lobby tile wears the jackpot sticker (added to the "jackpots" record's stickers).
				if (JackpotsEnabled && m_games.Any(g => g.Id == JackpotGame))
				{
					JObject sticker = new JObject { ["element_id"] = JackpotGame.ToString(), ["type"] = "jackpot", ["prefab"] = "JackpotSticker", ["parameters"] = new JObject { ["game_id"] = JackpotGame.ToString() } };
					if (features["jackpots"] == null) features["jackpots"] = new JObject();
					features["jackpots"]["stickers"] = new JObject { ["add"] = new JObject { [JackpotGame.ToString()] = sticker } };
				}
			}
			reply["player"]["credits"] = player.Credits;
			reply["player"]["total_lifetime_payouts"] = player.Payouts;
		}
	}
}
