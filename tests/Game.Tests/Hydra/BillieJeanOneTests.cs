/*
 * These tests load the slot with a bankroll and hook counters onto the slot's spin, line payout,
 * payout and insufficient-funds events. The seeded test draws the reel stops from the math model
 * first, then reseeds and spins. The reels must land on those same stops and pay the line wins
 * that follow from them. The second test checks that a bankroll one credit short of the total bet
 * refuses the spin and leaves everything untouched.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra.BillieJeanOne;
using UnityEngine;
using Xunit;

namespace Game.Tests.Hydra
{
	/// <summary>
	/// BillieJeanOne loaded as the client loads a slot: SGSlotGameInterface.DoLoad instantiates the
	/// prefab description from src/Resources, and the game reads its math, layout and paylines from
	/// the BillieJeanOneIterationOne folder there.
	/// </summary>
	public class BillieJeanOneTests : Game.Tests.Games.SlotGameTestBase
	{
		/// <summary>
		/// With the game's 25 paylines, the total bet is 25 × 10 = 250.
		/// </summary>
		const long BetPerLine = 10;

		readonly List<SlotLinePay> m_LinePays = new List<SlotLinePay>();
		readonly List<long> m_Payouts = new List<long>();
		int m_SpinsStarted;
		int m_InsufficientFunds;

		public BillieJeanOneTests() : base("bj1-")
		{
		}

		BillieJeanOneSlotGame Load(long bankroll)
		{
			BillieJeanOneSlotGame game = LoadGame<BillieJeanOneSlotGame>("BillieJeanOne", bankroll, BetPerLine);
			m_Slot.OnSpinStarted.AddListener(s => m_SpinsStarted++);
			m_Slot.OnLinePayout.AddListener((s, pay) => m_LinePays.Add(pay));
			m_Slot.OnPayout.AddListener((s, pay) => m_Payouts.Add(pay.Credits));
			m_Slot.OnInsufficentFunds.AddListener(s => m_InsufficientFunds++);
			return game;
		}

		[Fact]
		public void SeededSpinStopsWhereTheMathSaysAndPaysItsLineWins()
		{
			BillieJeanOneSlotGame game = Load(100000);
			Assert.Equal(25, m_Slot.TotalPaylines);
			Assert.Equal(25 * BetPerLine, m_Slot.TotalBet);

			const int seed = 15;
			UnityEngine.Random.seed = seed;
			int[] stops = new int[BillieJeanOneSlotEnums.NUM_OF_REELS];
			for (int r = 0; r < stops.Length; r++)
				stops[r] = game.mathModel.GetNextReelStop(BillieJeanOneSlotEnums.REEL_SET_MAIN, r);
			// Reseeding is required: the draws above advanced the generator, so without it the
			// spin would use different stops from the expected ones.
			UnityEngine.Random.seed = seed;

			m_Slot.Spin();
			// The cap is 3000 ticks of 0.02 s, so the spin has up to 60 s of game time to submit
			// its result.
			for (int i = 0; i < 3000 && m_Submitted.Count == 0; i++)
				PlayerLoop.Tick(0.02f);

			Assert.Single(m_Submitted);
			for (int r = 0; r < stops.Length; r++)
				Assert.Equal(stops[r], game.GetReelSet(BillieJeanOneSlotEnums.REEL_SET_MAIN).GetReel(r).GetReelPosition());
			// These stops put four H in a row on lines 10 (1,2,2,2,1) and 11 (3,2,2,2,3).
			Assert.Equal(2, m_LinePays.Count);
			Assert.All(m_LinePays, pay => { Assert.Equal(BillieJeanOneSlotEnums.SYMBOL_H, pay.SymbolRank); Assert.Equal(4, pay.NumberOfSymbols); });
			// Pays are indexed by symbol count minus one, so index 3 is the pay for four H. Two
			// lines × that pay × 10 per line gives the expected win.
			long win = 2 * game.mathModel.GetHydraSymbolPays(BillieJeanOneSlotEnums.SYMBOL_H)[3] * BetPerLine;
			Assert.Equal(new long[] { win }, m_Payouts);
			Assert.Equal(win, m_Submitted[0]);
			// The bankroll is 100000 − 250 + win, which shows the bet was taken once and the win
			// added once.
			Assert.Equal(100000 - 25 * BetPerLine + win, m_Slot.Bankroll);
			Assert.Equal(1, m_SpinsStarted);
		}

		[Fact]
		public void SpinWithoutCreditsForTheTotalBetIsRefused()
		{
			// 249 credits is one short of the 250 total bet.
			BillieJeanOneSlotGame game = Load(25 * BetPerLine - 1);
			int position = game.GetReelSet(BillieJeanOneSlotEnums.REEL_SET_MAIN).GetReel(0).GetReelPosition();

			m_Slot.Spin();
			PlayerLoop.Run(10, 0.02f);

			Assert.Equal(1, m_InsufficientFunds);
			Assert.Equal(0, m_SpinsStarted);
			Assert.Empty(m_Submitted);
			Assert.Equal(25 * BetPerLine - 1, m_Slot.Bankroll);
			// The first reel's position is unchanged, so the refused spin never moved the reels.
			Assert.Equal(position, game.GetReelSet(BillieJeanOneSlotEnums.REEL_SET_MAIN).GetReel(0).GetReelPosition());
		}
	}
}
