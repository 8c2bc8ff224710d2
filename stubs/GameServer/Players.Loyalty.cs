// Stands in for the game server's loyalty programme (the "loyalty_v2" record): statuses reached by the
// reward points a player earns in a cycle (a calendar month), one point per coin bet, which the spins
// already count as experience. Off unless the operator turns it on (LoyaltyEnabled). The loyalty lobby
// ("loyalty_v2" container, page "0", prefab "LoyaltySlotTrackPage", icons of type "loyalty_game") lists
// the games the statuses unlock, one a status (the first games by id); a game opens at its status.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>Operator setting: whether the login and the lobby reload send the loyalty record.</summary>
		public bool LoyaltyEnabled { get; set; }

		/// <summary>The statuses in order: name, points to qualify, loyalty lobby page, theme colour (one "default" theme each), purchase bonus percent.</summary>
		static readonly (string Name, int Points, int Page, string Color, int Bonus)[] s_statuses = { ("Member", 0, 0, "FFFFFF", 0), ("Silver", 1000, 0, "C0C0C0", 10), ("Gold", 10000, 1, "FFD700", 25) };

		class Loyalty
		{
			public DateTime CycleStart;
			public long ExperienceAtStart;
			public int LastCycleStatus;
			public bool IntroShown;
			public bool NewCycle;
			public int StatusShown;
			public int StatusSent = -1;
		}

		readonly Dictionary<int, Loyalty> m_loyalty = new Dictionary<int, Loyalty>();

		/// <summary>Operator action: the players' running cycles end now (their points start again at 0; the next record opens the new cycle).</summary>
		public void EndLoyaltyCycle()
		{
			lock (m_lock) foreach (Loyalty loyalty in m_loyalty.Values) loyalty.CycleStart = loyalty.CycleStart.AddMonths(-1);
		}

		static DateTime CycleStart(DateTime now)
		{
			return new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
		}

		/// <summary>The loyalty games: status i unlocks the i-th game by id.</summary>
		List<Game> LoyaltyGames()
		{
			return m_games.Take(s_statuses.Length).ToList();
		}

		/// <summary>The player's standing, moved on to the running cycle (last cycle's status is kept for it).</summary>
		Loyalty Standing(Player player)
		{
			DateTime start = CycleStart(DateTime.UtcNow);
			Loyalty loyalty;
			if (!m_loyalty.TryGetValue(player.Id, out loyalty)) m_loyalty[player.Id] = loyalty = new Loyalty { CycleStart = start, ExperienceAtStart = player.TotalExperience };
			if (loyalty.CycleStart != start)
			{
				loyalty.LastCycleStatus = StatusFor(player.TotalExperience - loyalty.ExperienceAtStart);
				loyalty.CycleStart = start;
				loyalty.ExperienceAtStart = player.TotalExperience;
				loyalty.NewCycle = true;
				loyalty.StatusShown = 0;
			}
			return loyalty;
		}

		/// <summary>The status the player holds: the one reached in this cycle, or last cycle's if higher.</summary>
		int LoyaltyStatus(Player player)
		{
			Loyalty loyalty = Standing(player);
			return Math.Max(StatusFor(player.TotalExperience - loyalty.ExperienceAtStart), loyalty.LastCycleStatus);
		}

		/// <summary>Whether the loyalty programme decides this game's lock (instead of the level).</summary>
		bool LoyaltyLocks(Game game)
		{
			return LoyaltyEnabled && LoyaltyGames().Contains(game);
		}

		/// <summary>A loyalty game stays locked below the status that unlocks it.</summary>
		bool LoyaltyLocked(Player player, Game game)
		{
			return LoyaltyGames().IndexOf(game) > LoyaltyStatus(player);
		}

		/// <summary>Adds the loyalty lobby's slot track to the lobby containers when the programme is on.</summary>
		JObject AddLoyaltyTrack(JObject containers)
		{
			if (!LoyaltyEnabled) return containers;
			JObject icons = new JObject();
			List<Game> games = LoyaltyGames();
			for (int i = 0; i < games.Count; i++)
				icons[i.ToString()] = new JObject { ["id"] = games[i].Id, ["type"] = "loyalty_game", ["attributes"] = new JObject { ["game_id"] = games[i].Id, ["asset"] = games[i].ShortName } };
			containers["loyalty_v2"] = new JObject { ["0"] = new JObject { ["mobile_prefab"] = "LoyaltySlotTrackPage", ["elements"] = icons } };
			return containers;
		}

		/// <summary>HSBaseServerRequest: the player, the settings and, when on, the loyalty record (the popups' refresh).</summary>
		JObject LoyaltyRefresh(Call call)
		{
			Player player = Find(call, "player_id");
			JObject reply = Reply(player, "player", "settings");
			reply["features"] = new JObject();
			AddLoyalty(player, (JObject)reply["features"]);
			return reply;
		}

		static int StatusFor(long points)
		{
			int status = 0;
			for (int i = 0; i < s_statuses.Length; i++) if (points >= s_statuses[i].Points) status = i;
			return status;
		}

		/// <summary>Adds "loyalty_v2" to the features when the programme is on.</summary>
		void AddLoyalty(Player player, JObject features)
		{
			if (LoyaltyEnabled) features["loyalty_v2"] = LoyaltyRecord(player);
		}

		/// <summary>
		/// The player's standing in the running cycle; a new cycle keeps last cycle's status for the
		/// dialogs. Each dialog is shown once: the introduction, a new cycle, a status reached (new, or
		/// regained after a new cycle).
		/// </summary>
		JObject LoyaltyRecord(Player player)
		{
			DateTime now = DateTime.UtcNow, start = CycleStart(now), end = start.AddMonths(1);
			Loyalty loyalty = Standing(player);
			long points = player.TotalExperience - loyalty.ExperienceAtStart;
			int status = StatusFor(points);
			JObject dialogs = new JObject
			{
				["introduction"] = new JObject { ["display"] = !loyalty.IntroShown, ["new_reward_points"] = points },
				["new_cycle"] = new JObject { ["display"] = loyalty.NewCycle && loyalty.IntroShown },
				["new_status"] = new JObject { ["display"] = status > loyalty.StatusShown && status > loyalty.LastCycleStatus },
				["regaining_status"] = new JObject { ["display"] = status > loyalty.StatusShown && status <= loyalty.LastCycleStatus },
			};
			loyalty.IntroShown = true;
			loyalty.NewCycle = false;
			loyalty.StatusShown = Math.Max(loyalty.StatusShown, status);
			// A status that opens or closes loyalty games since the last record: the client reloads the loyalty lobby.
			int held = LoyaltyStatus(player);
			bool lockingChange = loyalty.StatusSent >= 0 && loyalty.StatusSent != held;
			loyalty.StatusSent = held;
			JObject statuses = new JObject();
			for (int i = 0; i < s_statuses.Length; i++)
			{
				statuses[i.ToString()] = new JObject
				{
					["name"] = s_statuses[i].Name, ["reward_points_to_qualify"] = s_statuses[i].Points, ["status_theme"] = "default",
					["themes"] = new JObject { ["default"] = new JObject { ["text_color"] = s_statuses[i].Color, ["item_color"] = s_statuses[i].Color, ["slot_color"] = s_statuses[i].Color } },
					["lobby_page"] = s_statuses[i].Page, ["slots_unlocked"] = new JArray(LoyaltyGames().Skip(i).Take(1).Select(g => g.Id)),
					["benefits_display"] = new JObject { ["0"] = s_statuses[i].Bonus + "%" },
				};
			}
			return new JObject
			{
				["dialogs"] = dialogs,
				["config"] = new JObject
				{
					["cycle"] = new JObject
					{
						["cycle_seconds_remaining"] = (int)(end - now).TotalSeconds, ["cycle_ending_soon"] = (end - now).TotalDays < 3, ["cycle_length_calendar_months"] = 1,
						["current_cycle_start_date"] = start.ToString("yyyy-MM-dd HH:mm:ss"), ["current_cycle_end_date"] = end.ToString("yyyy-MM-dd HH:mm:ss"),
					},
					["benefit_descriptions"] = new JObject { ["0"] = "Bonus coins on every purchase" },
					["statuses"] = statuses,
				},
				["player_status"] = new JObject
				{
					["status_id"] = status, ["last_cycle_status_id"] = loyalty.LastCycleStatus, ["reward_points"] = points,
					["level_up_rewards_points"] = status + 1 < s_statuses.Length ? s_statuses[status + 1].Points : s_statuses[status].Points, ["locking_change"] = lockingChange,
				},
			};
		}
	}
}
