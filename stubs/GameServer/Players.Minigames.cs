// Stands in for the game server's minigame logic: the progressive jackpots ("jackpots" record, keyed
// "<game>_<id>"), the cash wheel ("cash_wheel", keyed by game id) and pick-a-prize ("pick_a_prize", keyed
// by game id), and the challenges ("challenges", "date_challenges": boards of checkpoints, each an
// objective the player's spins make progress on), fed and paid by the spins the server is told of.
// Amounts are in credits.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>Whether the jackpot runs (spins feed and win it) and the client shows its parts (the visible config's "jackpots_enabled"); off unless set.</summary>
		public bool JackpotsEnabled;
		/// <summary>The game with a jackpot; its pot starts at JackpotSeed and pays out once it reaches JackpotMustHit.</summary>
		public int JackpotGame = 1;
		public long JackpotSeed = 5000000;
		public long JackpotMustHit = 10000000;
		/// <summary>The line bet a spin needs to feed and win the pot.</summary>
		public long JackpotMinimumLineBet = 200;
		/// <summary>Percent of an eligible spin's bet that goes into the pot.</summary>
		const long JackpotContribution = 10;
		/// <summary>Quick-fire: once the pot reaches JackpotQuickFireAt it must hit within JackpotQuickFireSeconds, so the first eligible spin in that time wins it.</summary>
		public long JackpotQuickFireAt = 9500000;
		public int JackpotQuickFireSeconds = 600;

		class Pot
		{
			public long Payout;
			public DateTime Since = DateTime.UtcNow;
			public int Wins;
			public string LastWinner;
			public long LastWinnerPayout;
			public DateTime? QuickFireSince;
		}

		/// <summary>The game with a cash wheel (none unless set); every CashWheelEvery-th spin of a player there at CashWheelMinimumLineBet or more spins it.</summary>
		public int CashWheelGame;
		public int CashWheelEvery = 10;
		public long CashWheelMinimumLineBet = 200;
		/// <summary>Whether entering the cash wheel game offers its bets in the bet dialog (the visible config's "new_cw_bets_dialog"); off unless set.</summary>
		public bool CashWheelBetsDialog;
		static readonly long[] s_cashWheelWedges = { 500000, 100000, 250000, 150000, 1000000, 200000, 300000, 100000, 750000, 150000, 400000, 100000000 };

		Pot m_pot;
		readonly Wins m_cashWheelWins = new Wins();

		/// <summary>A minigame's wins: each player's eligible spins and total won, and the last win, which every other player is told of once.</summary>
		class Wins
		{
			readonly Dictionary<int, int> m_spins = new Dictionary<int, int>();
			readonly Dictionary<int, long> m_totals = new Dictionary<int, long>();
			readonly Dictionary<int, int> m_seen = new Dictionary<int, int>();
			int m_count;
			string m_lastWinner;
			long m_lastPayout;

			/// <summary>Counts an eligible spin of the player: true on every every-th.</summary>
			public bool CountSpin(Player player, int every)
			{
				int spins;
				m_spins.TryGetValue(player.Id, out spins);
				m_spins[player.Id] = ++spins;
				return spins % every == 0;
			}

			/// <summary>Pays the player a win and makes it the last win (its winner has seen it).</summary>
			public void Pay(Player player, long gained)
			{
				player.Credits += gained;
				player.Payouts += gained;
				m_totals[player.Id] = Total(player) + gained;
				m_count++;
				m_lastWinner = FirstName(player);
				m_lastPayout = gained;
				m_seen[player.Id] = m_count;
			}

			public long Total(Player player)
			{
				long total;
				m_totals.TryGetValue(player.Id, out total);
				return total;
			}

			/// <summary>Puts the last win into a record's instance, once for a player who has not seen it.</summary>
			public void AddLastWinner(Player player, JObject instance)
			{
				int seen;
				m_seen.TryGetValue(player.Id, out seen);
				bool news = m_count > seen;
				m_seen[player.Id] = m_count;
				instance["last_winner_name"] = news ? m_lastWinner : null;
				instance["last_winner_payout"] = news ? m_lastPayout : 0;
			}
		}

		/// <summary>The minigames a spin on a game feeds; each adds its record to the reply.</summary>
		void MinigameSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			JackpotSpin(player, game, bet, lineBet, reply);
			CashWheelSpin(player, game, bet, lineBet, reply);
			PickAPrizeSpin(player, game, bet, lineBet, reply);
			ChallengeSpin(Challenges, player, bet, lineBet, reply);
			ChallengeSpin(DateChallenges, player, bet, lineBet, reply);
		}
		/// <summary>Per player: the pot's win count it was last told of, so each other player's win is news once.</summary>
		readonly Dictionary<int, int> m_jackpotWinsSeen = new Dictionary<int, int>();

		/// <summary>
		/// A spin on the jackpot game while jackpots are enabled: an eligible bet feeds the pot, and the
		/// spin that brings it to the must-hit amount wins it all; the pot starts again from the seed. Adds
		/// the "jackpots" record (with this spin's result) to the reply and the win to the player's credits.
		/// </summary>
		void JackpotSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			if (!JackpotsEnabled || game.Id != JackpotGame) return;
			Pot pot = JackpotPot();
			bool eligible = lineBet >= JackpotMinimumLineBet, won = false;
			long gained = 0;
			if (eligible)
			{
				m_jackpotBettors.Add(player.Id);
				bool firing = QuickFireSeconds(pot) > 0;
				pot.Payout += bet * JackpotContribution / 100;
				if (pot.Payout >= JackpotMustHit || firing)
				{
					won = true;
					gained = pot.Payout;
					player.Credits += gained;
					player.Payouts += gained;
					pot.Wins++;
					pot.LastWinner = FirstName(player);
					pot.LastWinnerPayout = gained;
					m_jackpotWinsSeen[player.Id] = pot.Wins;
					pot.Payout = JackpotSeed;
					pot.Since = DateTime.UtcNow;
					pot.QuickFireSince = null;
				}
				else if (pot.QuickFireSince == null && pot.Payout >= JackpotQuickFireAt) pot.QuickFireSince = DateTime.UtcNow;
			}
			AddFeature(player, reply, "jackpots", Jackpots(player, new JObject { ["won"] = won, ["eligible"] = eligible, ["credits_gained"] = gained }));
		}

		static void AddFeature(Player player, JObject reply, string name, JObject record)
		{
			reply["player"]["credits"] = player.Credits;
			reply["player"]["total_lifetime_payouts"] = player.Payouts;
			if (reply["features"] == null) reply["features"] = new JObject();
			reply["features"][name] = record;
		}

		/// <summary>
		/// A spin on the cash wheel game: every CashWheelEvery-th eligible spin spins the wheel, whose
		/// wedge (drawn from the player's id and spin count) pays its value times the multiplier of
		/// the spin's line bet.
		/// </summary>
		void CashWheelSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			if (game.Id != CashWheelGame) return;
			bool eligible = lineBet >= CashWheelMinimumLineBet, won = false;
			long gained = 0, prize = 0;
			if (eligible)
			{
				if (m_cashWheelWins.CountSpin(player, CashWheelEvery))
				{
					won = true;
					prize = new Random(player.Id * 7919 + player.Spins).Next(s_cashWheelWedges.Length);
					int index = Array.IndexOf(s_denominations, lineBet);
					gained = s_cashWheelWedges[prize] * (index < 0 ? lineBet / s_denominations[0] : s_denominations[index] / s_denominations[0]);
					m_cashWheelWins.Pay(player, gained);
				}
			}
			JObject result = new JObject { ["won"] = won, ["eligible"] = eligible, ["credits_gained"] = gained, ["credits_bet"] = bet, ["prize_index"] = prize };
			AddFeature(player, reply, "cash_wheel", CashWheel(player, result));
		}

		/// <summary>
		/// The "cash_wheel" record: the wheel of the cash wheel game, its multipliers (one a
		/// denomination), the bets its bet dialog offers, the intro dialog until the player's first
		/// wheel win, and another player's win not shown to this one yet.
		/// </summary>
		JObject CashWheel(Player player, JObject spinResult)
		{
			long total = m_cashWheelWins.Total(player);
			JObject instance = new JObject
			{
				["game_id"] = CashWheelGame, ["minimum_bet"] = CashWheelMinimumLineBet, ["dialog_denomination_indices"] = DialogBets(player, CashWheelMinimumLineBet),
				["denomination_multipliers"] = new JArray(s_denominations.Select(d => d / s_denominations[0])),
				["wedge_values"] = new JArray(s_cashWheelWedges),
				["spin_result"] = spinResult,
			};
			m_cashWheelWins.AddLastWinner(player, instance);
			return new JObject { ["show_dialog"] = total == 0, ["credits_awarded"] = total, ["instances"] = new JObject { [CashWheelGame.ToString()] = instance } };
		}

		Pot JackpotPot()
		{
			if (m_pot == null) m_pot = new Pot { Payout = JackpotSeed };
			return m_pot;
		}

		/// <summary>Each game's pay lines (the "paylines" of the PaylineConfiguration_*.txt in its bundle's data folder): the games list's "bet_lines", which minimum line bets are scaled by.</summary>
		static int ReadBetLines(string resources, JObject gameInfo)
		{
			int lines = 0;
			foreach (JToken bundle in (JArray)gameInfo["fields"]["m_assetBundleNames"] ?? new JArray())
			{
				string folder = System.IO.Path.Combine(resources, ((string)bundle).Replace(".unity3d", ""));
				string file = System.IO.Directory.Exists(folder) ? System.IO.Directory.GetFiles(folder, "PaylineConfiguration_*.txt").FirstOrDefault() : null;
				if (file != null) lines = ((JArray)JObject.Parse(System.IO.File.ReadAllText(file))["paylines"]).Count;
			}
			return lines;
		}

		/// <summary>The players who have placed an eligible bet on the jackpot game (the bet dialog no longer asks them).</summary>
		readonly HashSet<int> m_jackpotBettors = new HashSet<int>();

		/// <summary>
		/// The "jackpots" record: the pot, its roll-up since it was seeded, another player's win not
		/// shown to this one yet, and, until the player's first eligible bet, the bets the bet dialog
		/// offers (indices into the player's denominations: the lowest and highest below the minimum,
		/// the lowest at or above it and the highest).
		/// </summary>
		JObject Jackpots(Player player, JObject spinResult)
		{
			Pot pot = JackpotPot();
			long[] denominations = Denominations(player);
			int below = Array.FindLastIndex(denominations, d => d < JackpotMinimumLineBet), eligible = Array.FindIndex(denominations, d => d >= JackpotMinimumLineBet);
			JArray offered = below < 0 || eligible < 0 || m_jackpotBettors.Contains(player.Id) ? null : new JArray(0, below, eligible, denominations.Length - 1);
			int seen;
			m_jackpotWinsSeen.TryGetValue(player.Id, out seen);
			bool news = pot.Wins > seen;
			m_jackpotWinsSeen[player.Id] = pot.Wins;
			double seconds = Math.Max(1, (DateTime.UtcNow - pot.Since).TotalSeconds);
			JObject instance = new JObject
			{
				["game_id"] = JackpotGame, ["id"] = 1, ["name"] = "Jackpot", ["minimum_bet"] = JackpotMinimumLineBet, ["dialog_denomination_indices"] = offered,
				["last_winner_name"] = news ? pot.LastWinner : null, ["last_winner_payout"] = news ? pot.LastWinnerPayout : 0,
				["current_payout"] = pot.Payout, ["rollup"] = (pot.Payout - JackpotSeed) / seconds, ["spin_result"] = spinResult,
			};
			JObject record = new JObject { ["instances"] = new JObject { [JackpotGame + "_1"] = instance } };
			int rolldown = QuickFireSeconds(pot);
			if (rolldown > 0)
			{
				// The game's jackpot sticker is replaced by one counting the quick-fire down.
				JObject sticker = new JObject { ["element_id"] = JackpotGame.ToString(), ["type"] = "jackpot", ["prefab"] = "JackpotSticker",
					["parameters"] = new JObject { ["game_id"] = JackpotGame.ToString(), ["rolldown_seconds"] = rolldown } };
				record["stickers"] = new JObject { ["remove"] = new JObject { [JackpotGame.ToString()] = sticker.DeepClone() }, ["add"] = new JObject { [JackpotGame.ToString()] = sticker } };
			}
			return record;
		}

		/// <summary>The seconds left for the pot's quick-fire to hit; 0 when none is running.</summary>
		int QuickFireSeconds(Pot pot)
		{
			return pot.QuickFireSince == null ? 0 : Math.Max(0, JackpotQuickFireSeconds - (int)(DateTime.UtcNow - pot.QuickFireSince.Value).TotalSeconds);
		}

		/// <summary>The bets a minigame's bet dialog offers (indices into the player's denominations): the highest one below the minimum line bet, then the first two at or above it.</summary>
		JArray DialogBets(Player player, long minimumLineBet)
		{
			long[] denominations = Denominations(player);
			List<int> offered = Enumerable.Range(0, denominations.Length).Where(i => denominations[i] >= minimumLineBet).Take(2).ToList();
			int below = Array.FindLastIndex(denominations, d => d < minimumLineBet);
			if (below >= 0) offered.Insert(0, below);
			return new JArray(offered);
		}

		/// <summary>The game with pick-a-prize (none unless set); every PickAPrizeEvery-th spin of a player there at PickAPrizeMinimumLineBet or more wins a pick.</summary>
		public int PickAPrizeGame;
		public int PickAPrizeEvery = 10;
		public long PickAPrizeMinimumLineBet = 200;
		/// <summary>The multipliers under the presents, one a present.</summary>
		static readonly int[] s_prizeMultipliers = { 2, 3, 4, 5, 6, 8, 10, 20 };

		readonly Wins m_pickAPrizeWins = new Wins();

		/// <summary>
		/// A spin on the pick-a-prize game: every PickAPrizeEvery-th eligible spin wins a pick. The
		/// presents' multipliers are shuffled and the prize drawn (from the player's id and spin
		/// count); the win, the bet times the drawn multiplier, goes to the player's credits now,
		/// and the client shows it when the player picks a present.
		/// </summary>
		void PickAPrizeSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			if (PickAPrizeGame == 0 || game.Id != PickAPrizeGame) return;
			bool eligible = lineBet >= PickAPrizeMinimumLineBet, won = false;
			long gained = 0;
			int prize = 0;
			int[] multipliers = (int[])s_prizeMultipliers.Clone();
			if (eligible)
			{
				if (m_pickAPrizeWins.CountSpin(player, PickAPrizeEvery))
				{
					won = true;
					Random random = new Random(player.Id * 7919 + player.Spins);
					for (int i = multipliers.Length - 1; i > 0; i--)
					{
						int j = random.Next(i + 1);
						int swap = multipliers[i]; multipliers[i] = multipliers[j]; multipliers[j] = swap;
					}
					prize = random.Next(multipliers.Length);
					gained = bet * multipliers[prize];
					m_pickAPrizeWins.Pay(player, gained);
				}
			}
			JObject result = new JObject
			{
				["won"] = won, ["eligible"] = eligible, ["credits_gained"] = gained, ["credits_bet"] = bet,
				["prize_index"] = prize, ["prize_multipliers"] = new JArray(multipliers), ["winning_multiplier"] = won ? multipliers[prize] : 0,
			};
			AddFeature(player, reply, "pick_a_prize", PickAPrize(player, result));
		}

		/// <summary>
		/// The "pick_a_prize" record: the game's instance with its minimum line bet, the bets the bet
		/// dialog offers, another player's win not shown to this one yet, and the intro dialog until
		/// the player's first win.
		/// </summary>
		JObject PickAPrize(Player player, JObject spinResult)
		{
			long total = m_pickAPrizeWins.Total(player);
			JObject instance = new JObject
			{
				["game_id"] = PickAPrizeGame, ["minimum_bet"] = PickAPrizeMinimumLineBet, ["dialog_denomination_indices"] = DialogBets(player, PickAPrizeMinimumLineBet),
				["prize_multipliers"] = new JArray(s_prizeMultipliers),
				["spin_result"] = spinResult,
			};
			m_pickAPrizeWins.AddLastWinner(player, instance);
			return new JObject { ["show_dialog"] = total == 0, ["credits_awarded"] = total, ["instances"] = new JObject { [PickAPrizeGame.ToString()] = instance } };
		}

		/// <summary>One checkpoint of a challenge board: its objective ("spin": spins, "bet": spins at BetAmount a line or more, "contribution_amount": credits bet) and its reward in credits.</summary>
		public class Checkpoint
		{
			public string Type;
			public int Complete;
			public long Amount;
			public long Reward;
		}

		/// <summary>A challenge programme: its boards (each the same checkpoints, the goals and rewards times the board's number) and each player's place on them.</summary>
		public class Challenge
		{
			public string Record;
			public string Name;
			public string DisplayName;
			public bool On;
			public int Boards = 2;
			public DateTime Ends = DateTime.UtcNow.AddDays(7);
			public List<Checkpoint> Checkpoints = new List<Checkpoint>();
			internal readonly Dictionary<int, ChallengeProgress> Players = new Dictionary<int, ChallengeProgress>();
		}

		internal class ChallengeProgress
		{
			public int Board;
			public int Checkpoint;
			public int Progress;
			public long CheckpointContribution;
			public long BoardContribution;
			public int Completions;
			public List<int> Awarded = new List<int>();
		}

		static List<Checkpoint> DefaultCheckpoints()
		{
			return new List<Checkpoint>
			{
				new Checkpoint { Type = "spin", Complete = 2, Reward = 50000 },
				new Checkpoint { Type = "contribution_amount", Amount = 20000, Reward = 100000 },
				new Checkpoint { Type = "bet", Complete = 2, Amount = 200, Reward = 150000 },
			};
		}

		/// <summary>The challenges and the date challenges (the second's objectives end on a date); both off unless turned on.</summary>
		public readonly Challenge Challenges = new Challenge { Record = "challenges", Name = "Vegas", DisplayName = "Vegas Challenges", Checkpoints = DefaultCheckpoints() };
		public readonly Challenge DateChallenges = new Challenge { Record = "date_challenges", Name = "Holiday", DisplayName = "Holiday Challenges", Checkpoints = DefaultCheckpoints() };

		ChallengeProgress Progress(Challenge challenge, Player player)
		{
			ChallengeProgress progress;
			if (!challenge.Players.TryGetValue(player.Id, out progress)) challenge.Players[player.Id] = progress = new ChallengeProgress();
			return progress;
		}

		/// <summary>
		/// A spin moves the player's current checkpoint on; the spin that meets its goal pays its
		/// reward to the credits and opens the next checkpoint (after the last, the next board; after
		/// the last board, the first again with one more completion). The record, with the reward
		/// of this spin if any, goes into the reply. A challenge past its end takes no progress and pays nothing.
		/// </summary>
		void ChallengeSpin(Challenge challenge, Player player, long bet, long lineBet, JObject reply)
		{
			if (!challenge.On || challenge.Checkpoints.Count == 0 || DateTime.UtcNow >= challenge.Ends) return;
			ChallengeProgress p = Progress(challenge, player);
			Checkpoint checkpoint = challenge.Checkpoints[p.Checkpoint];
			int scale = p.Board + 1;
			p.CheckpointContribution += bet;
			p.BoardContribution += bet;
			bool done;
			switch (checkpoint.Type)
			{
				case "contribution_amount": done = p.CheckpointContribution >= checkpoint.Amount * scale; break;
				case "bet": if (lineBet >= checkpoint.Amount) p.Progress++; done = p.Progress >= checkpoint.Complete * scale; break;
				default: p.Progress++; done = p.Progress >= checkpoint.Complete * scale; break;
			}
			JObject reward = null;
			if (done)
			{
				long amount = checkpoint.Reward * scale;
				player.Credits += amount;
				player.Payouts += amount;
				p.Awarded.Add(p.Checkpoint);
				reward = new JObject
				{
					["type"] = "coins", ["values"] = new JObject { ["credits_awarded"] = amount },
					["message"] = string.Format("Board {0}, checkpoint {1} complete: {2:#,###0} coins!", p.Board + 1, p.Checkpoint + 1, amount / 100),
				};
				p.Progress = 0;
				p.CheckpointContribution = 0;
				if (++p.Checkpoint == challenge.Checkpoints.Count)
				{
					p.Checkpoint = 0;
					p.BoardContribution = 0;
					p.Awarded.Clear();
					if (++p.Board == challenge.Boards) { p.Board = 0; p.Completions++; }
				}
			}
			JObject record = ChallengeRecord(challenge, player);
			if (reward != null) record["reward"] = reward;
			AddFeature(player, reply, challenge.Record, record);
		}

		/// <summary>The challenge's record: the player's board with its checkpoints (goals and rewards for that board) and the player's place and progress on it.</summary>
		JObject ChallengeRecord(Challenge challenge, Player player)
		{
			ChallengeProgress p = Progress(challenge, player);
			int scale = p.Board + 1;
			bool dated = challenge.Record == "date_challenges";
			JObject checkpoints = new JObject();
			for (int i = 0; i < challenge.Checkpoints.Count; i++)
			{
				Checkpoint c = challenge.Checkpoints[i];
				string goal = c.Type == "contribution_amount" ? string.Format("Bet {0:#,###0} coins", c.Amount * scale / 100)
					: c.Type == "bet" ? string.Format("Spin {0} times at {1:#,###0} a line", c.Complete * scale, c.Amount / 100) : string.Format("Spin {0} times", c.Complete * scale);
				JObject objective = new JObject
				{
					["type"] = c.Type, ["show_on_board"] = true, ["complete"] = c.Complete * scale, ["position"] = i, ["message"] = goal,
					["bet_amount"] = c.Type == "bet" ? c.Amount : 0, ["contribution_amount"] = c.Type == "contribution_amount" ? c.Amount * scale : 0,
					["seconds_remaining"] = Math.Max(0, (int)(challenge.Ends - DateTime.UtcNow).TotalSeconds),
				};
				if (dated) objective["end_date"] = challenge.Ends.ToString("yyyy-MM-dd HH:mm:ss");
				checkpoints[i.ToString()] = new JObject
				{
					["location"] = "any", ["objective"] = objective,
					["reward"] = new JObject { ["type"] = "coins", ["amount"] = c.Reward * scale, ["show_on_board"] = true, ["collectable_collectible"] = dated },
				};
			}
			return new JObject
			{
				["name"] = challenge.Name, ["display_name"] = challenge.DisplayName, ["seconds_remaining"] = Math.Max(0, (int)(challenge.Ends - DateTime.UtcNow).TotalSeconds),
				["max_completions"] = 0, ["total_boards"] = challenge.Boards,
				["board"] = new JObject { ["checkpoints"] = checkpoints, ["purchase_collectibles"] = 0 },
				["player_status"] = new JObject
				{
					["board"] = p.Board, ["checkpoint"] = p.Checkpoint, ["progress"] = p.Progress, ["checkpoint_contribution"] = p.CheckpointContribution,
					["checkpoint_win_contribution"] = 0, ["board_contribution"] = p.BoardContribution, ["completions"] = p.Completions,
					["awarded_checkpoints"] = new JArray(p.Awarded), ["board_purchases"] = 0, ["collectible_count"] = 0, ["completed_challenge_count"] = p.Completions,
				},
				["show_challenges_intro"] = false, ["display_lobby_popup"] = false, ["show_reminder_dialog"] = false,
			};
		}
	}
}
