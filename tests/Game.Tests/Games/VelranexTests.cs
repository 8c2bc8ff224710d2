using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.ChimneyStacksHD;
using RENNOTIA.Foundation.Slot.Hydra.Velranex.ThunderhornHD;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// The Velranex games loaded from their prefab descriptions and math data under
	/// src/Resources, spun through the slot interface.
	/// </summary>
	public class VelranexTests : IDisposable
	{
		readonly LockItLinkVelranexHost m_Host = new LockItLinkVelranexHost();

		public void Dispose()
		{
			m_Host.Dispose();
		}

		/// <summary>
		/// What the visible window of a ways set pays at the bet per line: for each symbol on the
		/// first reel (wilds standing in), the product of its matches per reel over the reels in a
		/// row, times its pay for that many reels.
		/// </summary>
		static long WaysWin(HydraReelSet set, HydraPhantomMathModel math, int iSymbolCount, Func<int, bool> isWild, Func<int, bool> pays, long betPerLine)
		{
			long total = 0;
			for (int symbol = 0; symbol < iSymbolCount; symbol++)
			{
				if (!pays(symbol))
					continue;
				long ways = 1;
				int reels = 0;
				for (int r = 0; r < set.GetNumberOfReels(); r++)
				{
					int matches = 0;
					for (int row = 1; row <= set.GetNumberOfVisibleRowsForReel(r); row++)
					{
						int id = set.GetSymbolImageIndex(r, row);
						if (id == symbol || isWild(id))
							matches++;
					}
					if (matches == 0)
						break;
					ways *= matches;
					reels++;
				}
				int[] symbolPays = math.GetHydraSymbolPays(symbol);
				if (reels > 0 && symbolPays[reels - 1] > 0)
					total += symbolPays[reels - 1] * betPerLine * ways;
			}
			return total;
		}

		[Fact]
		public void ThunderhornSeededSpinLandsOnTheWeightedStopsAndPaysItsWays()
		{
			ThunderhornHDSlotGame game = m_Host.Load<ThunderhornHDSlotGame>("ThunderhornHD", 100000);
			long bet = 40 * LockItLinkVelranexHost.BetPerLine;
			Assert.Equal(bet, m_Host.Slot.TotalBet);

			const int seed = 3;
			UnityEngine.Random.seed = seed;
			int[] stops = new int[5];
			for (int r = 0; r < stops.Length; r++)
				stops[r] = game.mathModel.GetNextReelStop(ThunderhornHDEnum.REEL_SET_MAIN, r);
			UnityEngine.Random.seed = seed;

			m_Host.SpinToEnd();

			HydraReelSet main = game.GetReelSet(ThunderhornHDEnum.REEL_SET_MAIN);
			for (int r = 0; r < stops.Length; r++)
				Assert.Equal(stops[r], main.GetReel(r).GetReelPosition());
			long win = WaysWin(main, game.mathModel, ThunderhornHDEnum.SYMBOL_COUNT, id => id == ThunderhornHDEnum.SYMBOL_WILD,
				id => id != ThunderhornHDEnum.SYMBOL_BONUS, LockItLinkVelranexHost.BetPerLine);
			Assert.True(win > 0, "the seed should give a win");
			Assert.Equal(win, m_Host.Submitted[0]);
			Assert.Equal(100000 - bet + win, m_Host.Slot.Bankroll);
		}

		[Fact]
		public void ThunderhornBonusSymbolsStartMultipliedFreeSpinsWithWildMultipliersAndRetrigger()
		{
			ThunderhornHDSlotGame game = m_Host.Load<ThunderhornHDSlotGame>("ThunderhornHD", 100000);
			long bet = 40 * LockItLinkVelranexHost.BetPerLine;
			HydraReelSet main = game.GetReelSet(ThunderhornHDEnum.REEL_SET_MAIN);
			HydraReelSet free = game.GetReelSet(ThunderhornHDEnum.REEL_SET_FREE);
			// Three bonus symbols on the first three reels; the first free spin shows a wild on
			// reel 1 that completes wins on every reel; the second shows three bonus symbols again.
			int[] bonusStops = { 3, 4, 5, 7, 8 };
			main.CheatAllReels(Stops(bonusStops));
			main.SetReelsToCheat();
			free.CheatAllReels(Stops(8, 9, 12, 7, 13));
			free.SetReelsToCheat();

			int spins = 0;
			long firstFreeWin = -1, firstFreeExpected = 0;
			int wildMultiplier = 0;
			List<long> freePayouts = new List<long>();
			int retriggers = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => spins++);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => retriggers += ((SlotEventBonusStarted)e).bonusID == ThunderhornHDEnum.BONUS_RETRIGGER ? 1 : 0);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, e =>
			{
				SlotEventPayout payout = (SlotEventPayout)e;
				if (!payout.bDoingFreeSpins || !game.m_bDoingFreeSpins)
					return;
				freePayouts.Add(payout.creditsPaid);
				if (firstFreeWin < 0)
				{
					firstFreeWin = payout.creditsPaid;
					wildMultiplier = free.GetHydraSymbolImage(1, 1).GetPaylineMultiplier();
					firstFreeExpected = 2 * wildMultiplier * WaysWin(free, game.mathModel, ThunderhornHDEnum.SYMBOL_COUNT, id => id == ThunderhornHDEnum.SYMBOL_WILD,
						id => id != ThunderhornHDEnum.SYMBOL_BONUS, LockItLinkVelranexHost.BetPerLine);
				}
			});
			UnityEngine.Random.seed = 13;
			bool bRetriggerSet = false;
			m_Host.SpinToEnd(20000, () =>
			{
				if (spins == 2 && !bRetriggerSet)
				{
					free.CheatAllReels(Stops(bonusStops));
					free.SetReelsToCheat();
					bRetriggerSet = true;
				}
			});

			Assert.True(wildMultiplier > 1, "the seed should give the wild a multiplier");
			Assert.Equal((50 + 200 + 25) * LockItLinkVelranexHost.BetPerLine * 2 * wildMultiplier, firstFreeExpected);
			Assert.Equal(firstFreeExpected, firstFreeWin);
			// 8 free spins for three bonus symbols, 5 more for each retrigger (the forced one and
			// those the free spins land).
			Assert.True(retriggers >= 1);
			Assert.Equal(1 + 8 + 5 * retriggers, spins);
			Assert.False(game.m_bDoingFreeSpins);
			long round = 0;
			freePayouts.ForEach(p => round += p);
			Assert.Equal(new long[] { round }, m_Host.Payouts.ToArray());
			Assert.Equal(round, m_Host.Submitted[0]);
			Assert.Equal(100000 - bet + round, m_Host.Slot.Bankroll);
		}

		const long ChimneyTotalBet = (40 + 10) * LockItLinkVelranexHost.BetPerLine;

		static long LinesTotal(HydraReelSet set)
		{
			long total = 0;
			foreach (WinningLineInfo line in set.GetCurrentWinningLines())
				total += line.creditsWon;
			return total;
		}

		static int FindCheat(HydraReelSlotGame game, string text)
		{
			for (int i = 0; i <= game.pCheatWindow.GetLastCustomButtonIndex(); i++)
				if (game.pCheatWindow.GetCustomCheat(i).sText == text)
					return i;
			throw new InvalidOperationException("no cheat " + text);
		}

		[Fact]
		public void ChimneyStacksSeededSpinPaysTheLinesOfItsReelSet()
		{
			ChimneyStacksHDSlotGame game = m_Host.Load<ChimneyStacksHDSlotGame>("ChimneyStacksHD", 100000);
			Assert.Equal(ChimneyTotalBet, m_Host.Slot.TotalBet);

			UnityEngine.Random.seed = 2;
			m_Host.SpinToEnd();

			long lines = LinesTotal(game.GetReelSet(0));
			Assert.True(lines > 0, "the seed should give a line win");
			Assert.Equal(lines, m_Host.Submitted[0]);
			Assert.Equal(100000 - ChimneyTotalBet + lines, m_Host.Slot.Bankroll);
		}

		/// <summary>
		/// The game's free-spin cheat: three scatters start ten free spins after a tap; its free
		/// reels land a whole stacked wild on reel 2 first, which stays locked for the round.
		/// </summary>
		[Fact]
		public void ChimneyStacksScattersStartFreeSpinsWithALockedStackedWild()
		{
			ChimneyStacksHDSlotGame game = m_Host.Load<ChimneyStacksHDSlotGame>("ChimneyStacksHD", 100000);
			HydraReelSet free = game.GetReelSet(1);
			SlotGameTestBase.PressFreeSpinCheat(game.pCheatWindow);
			UnityEngine.Random.seed = 6;

			int freeSpins = 0;
			long freeWins = 0;
			bool bWildStayed = true;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => freeSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, e =>
			{
				SlotEventPayout payout = (SlotEventPayout)e;
				if (payout.bDoingFreeSpins && game.m_bDoingFreeSpins)
				{
					freeWins += payout.creditsPaid;
					bWildStayed &= free.GetReel(2).GetIsReelLocked() && free.GetSymbolImageIndex(2, 1) == 0;
				}
			});
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, e =>
			{
				if (game.m_bDoingFreeSpins)
					bWildStayed &= free.GetReel(2).GetIsReelLocked() && free.GetSymbolImageIndex(2, 1) == 0;
			});
			m_Host.SpinToEnd(30000, () =>
			{
				Input.ResetInputState();
				if (game.m_CurrentBonusStack.Size() > 0 && game.GetCurrentBonusID() == 92)
					Input.SetMouseButton(0, false, false, true);
			});
			Input.ResetInputState();

			Assert.Equal(10, freeSpins);
			Assert.True(bWildStayed);
			Assert.True(freeWins > 0);
			// The round's win, then the scatter pay of the spin that started it.
			long scatter = game.mathModel.GetHydraSymbolPays(10)[2] * ChimneyTotalBet;
			Assert.Equal(new long[] { freeWins, scatter }, m_Host.Payouts.ToArray());
			Assert.Equal(freeWins + scatter, m_Host.Submitted[0]);
			Assert.Equal(100000 - ChimneyTotalBet + freeWins + scatter, m_Host.Slot.Bankroll);
			Assert.False(free.GetReel(2).GetIsReelLocked());
			Assert.True(game.GetReelSet(0).GetIsActive() && !free.GetIsActive());
		}

		[Fact]
		public void ChimneyStacksFiveOfAKindCheatShowsTheCelebrationAndPaysTheLine()
		{
			ChimneyStacksHDSlotGame game = m_Host.Load<ChimneyStacksHDSlotGame>("ChimneyStacksHD", 100000);
			game.pCheatWindow.Press(FindCheat(game, "FiveOfKind"));
			bool bCelebrated = false;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => bCelebrated |= ((SlotEventBonusStarted)e).bonusID == 97);

			m_Host.SpinToEnd();

			Assert.True(bCelebrated);
			HydraReelSet main = game.GetReelSet(0);
			Assert.Contains(m_Host.LinePays, pay => pay.NumberOfSymbols == 5);
			long lines = LinesTotal(main);
			Assert.True(lines >= 50 * 10 * LockItLinkVelranexHost.BetPerLine);
			Assert.Equal(lines, m_Host.Submitted[0]);
		}

		/// <summary>
		/// The games whose source is a controller alone: they load, take the bet of a spin and
		/// pay nothing, since they have no reels.
		/// </summary>
		static int[][] Stops(params int[] stops)
		{
			int[][] result = new int[stops.Length][];
			for (int i = 0; i < stops.Length; i++)
				result[i] = new int[] { stops[i] };
			return result;
		}
	}
}
