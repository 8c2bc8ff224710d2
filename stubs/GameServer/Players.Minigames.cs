// Stands in for the game server's minigame logic: the progressive jackpots ("jackpots" record, keyed
// "<game>_<id>") and the cash wheel ("cash_wheel", keyed by game id), fed and paid by the spins the
// server is told of. Amounts are in credits.
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>The game with a jackpot; its pot starts at JackpotSeed and pays out once it reaches JackpotMustHit.</summary>
		public int JackpotGame = 1;
		public long JackpotSeed = 5000000;
		public long JackpotMustHit = 10000000;
		/// <summary>The line bet a spin needs to feed and win the pot.</summary>
		public long JackpotMinimumLineBet = 200;
		/// <summary>Percent of an eligible spin's bet that goes into the pot.</summary>
		const long JackpotContribution = 10;

		class Pot
		{
			public long Payout;
			public DateTime Since = DateTime.UtcNow;
			public int Wins;
			public string LastWinner;
			public long LastWinnerPayout;
		}

		/// <summary>The game with a cash wheel; every CashWheelEvery-th spin of a player there at CashWheelMinimumLineBet or more spins it.</summary>
		public int CashWheelGame = 1;
		public int CashWheelEvery = 10;
		public long CashWheelMinimumLineBet = 200;
		static readonly long[] s_cashWheelWedges = { 500000, 100000, 250000, 150000, 1000000, 200000, 300000, 100000, 750000, 150000, 400000, 100000000 };

		Pot m_pot;
		readonly Dictionary<int, int> m_cashWheelSpins = new Dictionary<int, int>();
		readonly Dictionary<int, long> m_cashWheelWins = new Dictionary<int, long>();
		int m_cashWheelWinCount;
		string m_cashWheelLastWinner;
		long m_cashWheelLastPayout;
		readonly Dictionary<int, int> m_cashWheelWinsSeen = new Dictionary<int, int>();

		/// <summary>The minigames a spin on a game feeds; each adds its record to the reply.</summary>
		void MinigameSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			JackpotSpin(player, game, bet, lineBet, reply);
			CashWheelSpin(player, game, bet, lineBet, reply);
		}
		/// <summary>Per player: the pot's win count it was last told of, so each other player's win is news once.</summary>
		readonly Dictionary<int, int> m_jackpotWinsSeen = new Dictionary<int, int>();

		/// <summary>
		/// A spin on the jackpot game: an eligible bet feeds the pot, and the spin that brings it to the
		/// must-hit amount wins it all; the pot starts again from the seed. Adds the "jackpots" record
		/// (with this spin's result) to the reply and the win to the player's credits.
		/// </summary>
		void JackpotSpin(Player player, Game game, long bet, long lineBet, JObject reply)
		{
			if (game.Id != JackpotGame) return;
			Pot pot = JackpotPot();
			bool eligible = lineBet >= JackpotMinimumLineBet, won = false;
			long gained = 0;
			if (eligible)
			{
				pot.Payout += bet * JackpotContribution / 100;
				if (pot.Payout >= JackpotMustHit)
				{
					won = true;
					gained = pot.Payout;
					player.Credits += gained;
					player.Payouts += gained;
					pot.Wins++;
					pot.LastWinner = "Guest " + player.Id;
					pot.LastWinnerPayout = gained;
					m_jackpotWinsSeen[player.Id] = pot.Wins;
					pot.Payout = JackpotSeed;
					pot.Since = DateTime.UtcNow;
				}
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
				int spins;
				m_cashWheelSpins.TryGetValue(player.Id, out spins);
				m_cashWheelSpins[player.Id] = ++spins;
				if (spins % CashWheelEvery == 0)
				{
					won = true;
					prize = new Random(player.Id * 7919 + player.Spins).Next(s_cashWheelWedges.Length);
					int index = Array.IndexOf(s_denominations, lineBet);
					gained = s_cashWheelWedges[prize] * (index < 0 ? lineBet / s_denominations[0] : s_denominations[index] / s_denominations[0]);
					player.Credits += gained;
					player.Payouts += gained;
					long total;
					m_cashWheelWins.TryGetValue(player.Id, out total);
					m_cashWheelWins[player.Id] = total + gained;
					m_cashWheelWinCount++;
					m_cashWheelLastWinner = "Guest " + player.Id;
					m_cashWheelLastPayout = gained;
					m_cashWheelWinsSeen[player.Id] = m_cashWheelWinCount;
				}
			}
			JObject result = new JObject { ["won"] = won, ["eligible"] = eligible, ["credits_gained"] = gained, ["credits_bet"] = bet, ["prize_index"] = prize };
			AddFeature(player, reply, "cash_wheel", CashWheel(player, result));
		}

		/// <summary>
		/// The "cash_wheel" record: the wheel of the cash wheel game, its multipliers (one a
		/// denomination), the intro dialog until the player's first wheel win, and another player's
		/// win not shown to this one yet.
		/// </summary>
		JObject CashWheel(Player player, JObject spinResult)
		{
			int seen;
			m_cashWheelWinsSeen.TryGetValue(player.Id, out seen);
			bool news = m_cashWheelWinCount > seen;
			m_cashWheelWinsSeen[player.Id] = m_cashWheelWinCount;
			long total;
			m_cashWheelWins.TryGetValue(player.Id, out total);
			JObject instance = new JObject
			{
				["game_id"] = CashWheelGame, ["minimum_bet"] = CashWheelMinimumLineBet, ["dialog_denomination_indices"] = null,
				["denomination_multipliers"] = new JArray(s_denominations.Select(d => d / s_denominations[0])),
				["wedge_values"] = new JArray(s_cashWheelWedges),
				["last_winner_name"] = news ? m_cashWheelLastWinner : null, ["last_winner_payout"] = news ? m_cashWheelLastPayout : 0,
				["spin_result"] = spinResult,
			};
			return new JObject { ["show_dialog"] = total == 0, ["credits_awarded"] = total, ["instances"] = new JObject { [CashWheelGame.ToString()] = instance } };
		}

		Pot JackpotPot()
		{
			if (m_pot == null) m_pot = new Pot { Payout = JackpotSeed };
			return m_pot;
		}

		/// <summary>The "jackpots" record: the pot, its roll-up since it was seeded, and another player's win not shown to this one yet.</summary>
		JObject Jackpots(Player player, JObject spinResult)
		{
			Pot pot = JackpotPot();
			int seen;
			m_jackpotWinsSeen.TryGetValue(player.Id, out seen);
			bool news = pot.Wins > seen;
			m_jackpotWinsSeen[player.Id] = pot.Wins;
			double seconds = Math.Max(1, (DateTime.UtcNow - pot.Since).TotalSeconds);
			JObject instance = new JObject
			{
				["game_id"] = JackpotGame, ["id"] = 1, ["name"] = "Jackpot", ["minimum_bet"] = JackpotMinimumLineBet,
				["last_winner_name"] = news ? pot.LastWinner : null, ["last_winner_payout"] = news ? pot.LastWinnerPayout : 0,
				["current_payout"] = pot.Payout, ["rollup"] = (pot.Payout - JackpotSeed) / seconds, ["spin_result"] = spinResult,
			};
			return new JObject { ["instances"] = new JObject { [JackpotGame + "_1"] = instance } };
		}
	}
}
