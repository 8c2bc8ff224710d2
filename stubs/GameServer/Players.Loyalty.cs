// Stands in for the game server's loyalty programme (the "loyalty_v2" record): statuses reached by the
// reward points a player earns in a cycle (a calendar month), one point per coin bet, which the spins
// already count as experience. Off unless the operator turns it on (LoyaltyEnabled).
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

		/// <summary>The statuses in order: name, points to qualify, loyalty lobby page.</summary>
		static readonly (string Name, int Points, int Page)[] s_statuses = { ("Member", 0, 0), ("Silver", 1000, 0), ("Gold", 10000, 1) };

		class Loyalty
		{
			public DateTime CycleStart;
			public long ExperienceAtStart;
			public int LastCycleStatus;
			public bool IntroShown;
			public bool NewCycle;
			public int StatusShown;
		}

		readonly Dictionary<int, Loyalty> m_loyalty = new Dictionary<int, Loyalty>();

		static DateTime CycleStart(DateTime now)
		{
			return new DateTime(now.Year, now.Month, 1, 0, 0, 0, DateTimeKind.Utc);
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
		/// dialogs. Each dialog is shown once: the introduction, a new cycle, a status reached.
		/// </summary>
		JObject LoyaltyRecord(Player player)
		{
			DateTime now = DateTime.UtcNow, start = CycleStart(now), end = start.AddMonths(1);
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
			long points = player.TotalExperience - loyalty.ExperienceAtStart;
			int status = StatusFor(points);
			JObject dialogs = new JObject
			{
				["introduction"] = new JObject { ["display"] = !loyalty.IntroShown, ["new_reward_points"] = points },
				["new_cycle"] = new JObject { ["display"] = loyalty.NewCycle && loyalty.IntroShown },
				["new_status"] = new JObject { ["display"] = status > loyalty.StatusShown },
			};
			loyalty.IntroShown = true;
			loyalty.NewCycle = false;
			loyalty.StatusShown = Math.Max(loyalty.StatusShown, status);
			JObject statuses = new JObject();
			for (int i = 0; i < s_statuses.Length; i++)
			{
				statuses[i.ToString()] = new JObject
				{
					["name"] = s_statuses[i].Name, ["reward_points_to_qualify"] = s_statuses[i].Points, ["status_theme"] = i == 0 ? "default" : s_statuses[i].Name,
					["themes"] = new JObject { [i == 0 ? "default" : s_statuses[i].Name] = new JObject { ["text_color"] = "FFFFFF", ["item_color"] = "FFFFFF", ["slot_color"] = "FFFFFF" } },
					["lobby_page"] = s_statuses[i].Page, ["slots_unlocked"] = new JArray(m_games.Skip(i).Take(i > 0 ? 1 : 0).Select(g => g.Id)),
					["benefits_display"] = new JObject { ["0"] = (100 + 10 * i) + "%" },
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
						["current_cycle_start_date"] = start.ToString("yyyy-MM-dd"), ["current_cycle_end_date"] = end.ToString("yyyy-MM-dd"),
					},
					["benefit_descriptions"] = new JObject { ["0"] = "Rewards multiplier" },
					["statuses"] = statuses,
				},
				["player_status"] = new JObject
				{
					["status_id"] = status, ["last_cycle_status_id"] = loyalty.LastCycleStatus, ["reward_points"] = points,
					["level_up_rewards_points"] = status + 1 < s_statuses.Length ? s_statuses[status + 1].Points : s_statuses[status].Points, ["locking_change"] = false,
				},
			};
		}
	}
}
