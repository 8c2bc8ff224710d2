// Stands in for the game server's loyalty programme (the "loyalty_v2" record): statuses reached by the
// reward points a player earns in a cycle (a calendar month), one point per coin bet, which the spins
// already count as experience. Off unless the operator turns it on (LoyaltyEnabled). The loyalty lobby
// ("loyalty_v2" container, page "0", prefab "LoyaltySlotTrackPage", icons of type "loyalty_game") lists
// the games the statuses unlock, one a status (the first games by id); a game opens at its status.
// A coin package earns a point per cent paid, and the held status's bonus percent more points and
// credits; once a test's own call takes receipts as paid (PurchasesVerified), a verified purchase pays them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>Operator setting: whether the login and the lobby reload send the loyalty record.</summary>
		public bool LoyaltyEnabled { get; set; }

		/// <summary>
		/// Purchase receipts are taken as paid (a store's sandbox); off, as billing is unpaid here. No operator
		/// setting (--set does not reach an internal member): only a test's own call turns it on.
		/// </summary>
		internal bool PurchasesVerified { get; set; }

		/// <summary>The store receipts already paid: a receipt pays once.</summary>
		readonly HashSet<string> m_paidReceipts = new HashSet<string>();

		/// <summary>Operator setting: how far the programme's clock runs ahead of real time (to bring a cycle's end near).</summary>
		public TimeSpan LoyaltyClock { get; set; }

		/// <summary>The share of the next status's points (percent) from which the record advertises it, once a status.</summary>
		const int ApproachPercent = 75;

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
			public long PurchasePoints;
			public JObject Purchase;
			public int Advertised;
			public bool ProgressShown;
			public bool EndingShown;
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
			DateTime start = CycleStart(DateTime.UtcNow + LoyaltyClock);
			Loyalty loyalty;
			if (!m_loyalty.TryGetValue(player.Id, out loyalty)) m_loyalty[player.Id] = loyalty = new Loyalty { CycleStart = start, ExperienceAtStart = player.TotalExperience };
			if (loyalty.CycleStart != start)
			{
				loyalty.LastCycleStatus = StatusFor(Points(player, loyalty));
				loyalty.CycleStart = start;
				loyalty.ExperienceAtStart = player.TotalExperience;
				loyalty.PurchasePoints = 0;
				loyalty.NewCycle = true;
				loyalty.StatusShown = loyalty.Advertised = 0;
				loyalty.ProgressShown = loyalty.EndingShown = false;
			}
			return loyalty;
		}

		/// <summary>The status the player holds: the one reached in this cycle, or last cycle's if higher.</summary>
		int LoyaltyStatus(Player player)
		{
			Loyalty loyalty = Standing(player);
			return Math.Max(StatusFor(Points(player, loyalty)), loyalty.LastCycleStatus);
		}

		/// <summary>The cycle's points: the coins bet and the points purchases earned since it started.</summary>
		static long Points(Player player, Loyalty loyalty)
		{
			return player.TotalExperience - loyalty.ExperienceAtStart + loyalty.PurchasePoints;
		}

		/// <summary>Adds the coin packages' loyalty figures when the programme is on: a point per cent paid, and the held status's bonus percent more points and credits.</summary>
		void AddLoyaltyOffers(Player player, JArray items)
		{
			if (!LoyaltyEnabled) return;
			int bonus = s_statuses[LoyaltyStatus(player)].Bonus;
			foreach (JObject item in items)
			{
				int points = (int)Math.Round((double)item["cost"] * 100);
				long credits = (long)item["shop_credits"];
				item["loyalty_v2_base_reward_points"] = item["loyalty_v2_shop_reward_points"] = points;
				item["loyalty_v2_status_reward_points"] = points * bonus / 100;
				item["loyalty_v2_total_reward_points"] = points + points * bonus / 100;
				item["loyalty_v2_status_credits"] = credits * bonus / 100;
				item["loyalty_v2_status_reward_point_multiplier"] = item["loyalty_v2_credits_multiplier"] = 1 + bonus / 100f;
				item["total_credits"] = credits + credits * bonus / 100;
			}
		}

		/// <summary>
		/// HSPurchaseVerificationRequest once receipts are taken as paid: the token names one of the player's
		/// packages, whose product the posted receipt (HSPurchaseReceipt) and its store receipt (the Play
		/// store's purchase data, Base64 JSON) name, a receipt not paid before; the player gets the package's
		/// credits (with the status bonus) and its points, and the purchase dialog.
		/// </summary>
		JObject VerifiedPurchase(Player player, Call call)
		{
			JArray items = (JArray)StoreData(call)["shop"][0]["items"];
			AddLoyaltyOffers(player, items);
			JObject item = (JObject)items.FirstOrDefault(i => (string)i["token"] == call.Get("token"));
			if (item == null) throw new ServerError("bad_token", "bad token");
			string data = null;
			try
			{
				JObject receipt = JObject.Parse(call.Body);
				data = (string)receipt["data"];
				JObject purchase = JObject.Parse(Encoding.UTF8.GetString(Convert.FromBase64String(data)));
				if ((string)receipt["product_id"] != (string)item["product_id"] || (string)purchase["productId"] != (string)item["product_id"]) data = null;
			}
			catch (Exception)
			{
				data = null;
			}
			if (data == null) throw new ServerError("unverified", "could not verify purchase");
			if (!m_paidReceipts.Add(data)) throw new ServerError("duplicate", "duplicate receipt");
			long statusCredits = (long?)item["loyalty_v2_status_credits"] ?? 0;
			player.Credits += (long)item["shop_credits"] + statusCredits;
			JObject reply = Reply(player, "player");
			reply["features"] = new JObject();
			if (!LoyaltyEnabled) return reply;
			Loyalty loyalty = Standing(player);
			int status = LoyaltyStatus(player);
			loyalty.PurchasePoints += (int)item["loyalty_v2_total_reward_points"];
			loyalty.Purchase = new JObject
			{
				["display"] = true, ["loyalty_v2_total_reward_points"] = item["loyalty_v2_total_reward_points"], ["base_credits"] = item["base_credits"],
				["shop_credits"] = (long)item["shop_credits"] - (long)item["base_credits"], ["loyalty_v2_status_credits"] = statusCredits, ["last_status_id"] = status,
			};
			AddLoyalty(player, (JObject)reply["features"]);
			return reply;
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
		/// regained after a new cycle), a verified purchase, the next status advertised, halfway back to
		/// last cycle's status, and the status reminder as the cycle ends.
		/// </summary>
		JObject LoyaltyRecord(Player player)
		{
			DateTime now = DateTime.UtcNow + LoyaltyClock, start = CycleStart(now), end = start.AddMonths(1);
			Loyalty loyalty = Standing(player);
			long points = Points(player, loyalty);
			int status = StatusFor(points), next = status + 1;
			bool endingSoon = (end - now).TotalDays < 3;
			JObject dialogs = new JObject
			{
				["introduction"] = new JObject { ["display"] = !loyalty.IntroShown, ["new_reward_points"] = points },
				["new_cycle"] = new JObject { ["display"] = loyalty.NewCycle && loyalty.IntroShown },
				["new_status"] = new JObject { ["display"] = status > loyalty.StatusShown && status > loyalty.LastCycleStatus },
				["regaining_status"] = new JObject { ["display"] = status > loyalty.StatusShown && status <= loyalty.LastCycleStatus },
				["purchase"] = loyalty.Purchase ?? new JObject { ["display"] = false },
				// The next status once its points are near; halfway back to last cycle's status; the status reminder as the cycle ends.
				["advertise_next_status"] = new JObject { ["display"] = next < s_statuses.Length && loyalty.Advertised < next && points * 100 >= s_statuses[Math.Min(next, s_statuses.Length - 1)].Points * ApproachPercent, ["next_status_id"] = next },
				["regaining_percent"] = new JObject { ["display"] = !loyalty.ProgressShown && status < loyalty.LastCycleStatus && points * 2 >= s_statuses[loyalty.LastCycleStatus].Points },
				["status"] = new JObject { ["display"] = !loyalty.EndingShown && endingSoon },
			};
			if ((bool)dialogs["advertise_next_status"]["display"]) loyalty.Advertised = next;
			loyalty.ProgressShown |= (bool)dialogs["regaining_percent"]["display"];
			loyalty.EndingShown |= endingSoon;
			loyalty.Purchase = null;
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
						["cycle_seconds_remaining"] = (int)(end - now).TotalSeconds, ["cycle_ending_soon"] = endingSoon, ["cycle_length_calendar_months"] = 1,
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
