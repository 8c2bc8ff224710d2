using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Blade.RagingRhino;
using RENNOTIA.Foundation.Slot.Hydra.HotShotProgressive;
using RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra;
using RENNOTIA.Foundation.Slot.Hydra.ReelBoost.ZeusIII;
using RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD.SuperJungleWild;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// The Reel Boost, Hot Shot and Money Burst games loaded as the client loads a slot
	/// (SGSlotGameInterface.DoLoad on the prefab description in src/Resources/Slots), their math
	/// read from their bundle folders there; and the rules of the math models and reel sets that
	/// have no game.
	/// </summary>
	public class ReelBoostMoneyBurstTests : SlotGameTestBase
	{
		const long BetPerLine = 10;
		const long Bankroll = 1000000;
		const int ZeusSeed = 4;
		const int HotShotSeed = 5;
		const int DeanSeed = 6;

		readonly List<int> m_BonusesStarted = new List<int>();
		int m_FreeSpins;
		int m_Ready;

		public ReelBoostMoneyBurstTests() : base("games-d-")
		{
		}

		void ListenToGame()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => m_BonusesStarted.Add(((SlotEventBonusStarted)e).bonusID));
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => m_FreeSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, e => m_Ready++);
		}

		T Load<T>(string prefab) where T : HydraReelSlotGame
		{
			T game = LoadGame<T>(prefab, Bankroll, BetPerLine);
			ListenToGame();
			return game;
		}

		/// <summary>
		/// A spin request, then ticks until the game is ready for the next spin.
		/// </summary>
		void RunSpin()
		{
			int ready = m_Ready;
			SlotEventDispatcher.VetoableBroadcast(new SlotEventRequestRepeatBetExternal());
			for (int i = 0; i < 20000 && m_Ready == ready; i++)
				PlayerLoop.Tick(0.02f);
			Assert.Equal(ready + 1, m_Ready);
		}

		/// <summary>
		/// Seeds the random, draws the stops the math would give every reel of the sets in spin
		/// order, and seeds it again.
		/// </summary>
		static int[][] SeededStops(int seed, PhantomMathModel model, HydraReelSlotGame game, params int[] sets)
		{
			UnityEngine.Random.seed = seed;
			int[][] stops = new int[sets.Length][];
			for (int s = 0; s < sets.Length; s++)
			{
				stops[s] = new int[game.GetReelSet(sets[s]).GetNumberOfReels()];
				for (int r = 0; r < stops[s].Length; r++)
					stops[s][r] = model.GetNextReelStop(sets[s], r);
			}
			UnityEngine.Random.seed = seed;
			return stops;
		}

		static void AssertLandedOn(HydraReelSlotGame game, int set, int[] stops)
		{
			for (int r = 0; r < stops.Length; r++)
				Assert.Equal(stops[r], game.GetReelSet(set).GetReel(r).GetReelPosition());
		}

		/// <summary>
		/// What a set's reels pay now, as the set computes it (lines and scatters).
		/// </summary>
		static long Wins(HydraReelSlotGame game, int set)
		{
			long total = 0;
			foreach (WinningLineInfo line in game.GetReelSet(set).GetDummyPaylines(game.GetTotalBetAmount(false), BetPerLine, false))
				total += line.creditsWon;
			return total;
		}

		/// <summary>
		/// Sums what the active set pays at the end of every spin (the base spin and its free spins).
		/// </summary>
		long[] CountSpinWins(HydraReelSlotGame game)
		{
			long[] total = new long[1];
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, e => total[0] += Wins(game, game.m_bDoingFreeSpins ? 1 : 0));
			return total;
		}

		/// <summary>
		/// The seed's stops show 8, wild (1), 8, 8 on line 3 (the bottom row) and 8, wild, 8 on line
		/// 19 (rows 3, 1, 3): four 8s pay 40 a line and three 20.
		/// </summary>
		[Fact]
		public void SuperJungleWildSeededSpinPaysItsLinesFromThePayTable()
		{
			SuperJungleWildSlotGame game = Load<SuperJungleWildSlotGame>("SuperJungleWild");
			int[][] stops = SeededStops(6, game.mathModel, game, 0);

			RunSpin();

			AssertLandedOn(game, 0, stops[0]);
			Assert.Equal(new[] { 103, 69, 115, 100, 109, 96 }, stops[0]);
			long win = (40 + 20) * BetPerLine;
			Assert.Equal(new[] { win }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + win, m_Slot.Bankroll);
			Assert.Empty(m_BonusesStarted);
		}

		/// <summary>
		/// The free-spin cheat lands three bonus symbols on the base reels and again on the first
		/// free spin: ten heat meter free spins, ten more with the retrigger's TRIGGERED bonus, then
		/// the bonus end; every spin's win is paid.
		/// </summary>
		[Fact]
		public void SuperJungleWildFreeSpinCheatPlaysTheHeatMeterFreeSpinsWithARetrigger()
		{
			SuperJungleWildSlotGame game = Load<SuperJungleWildSlotGame>("SuperJungleWild");
			game.bInstaSpinsEnabled = true;
			long[] spinWins = CountSpinWins(game);
			PressFreeSpinCheat(game.pCheatWindow);

			RunSpin();

			Assert.True(m_FreeSpins >= 2 * HydraReelBoostSlotGameHD.HEAT_METER_FREE_SPINS);
			Assert.Equal(97, m_BonusesStarted[0]);
			Assert.Equal(HydraReelBoostSlotGameHD.BONUSID_BONUS_END, m_BonusesStarted[m_BonusesStarted.Count - 1]);
			Assert.False(game.m_bDoingFreeSpins);
			Assert.True(spinWins[0] > 0);
			Assert.Equal(spinWins[0], game.GetTotalWinAmount());
			Assert.Equal(new[] { spinWins[0] }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + spinWins[0], m_Slot.Bankroll);
		}

		/// <summary>
		/// The seed's stops show 8, 8, 8, 10 on line 17 (rows 2, 2, 3, 2): three 8s pay 5 a line.
		/// </summary>
		[Fact]
		public void ZeusIIISeededSpinPaysItsLinesFromThePayTable()
		{
			ZeusIIISlotGame game = Load<ZeusIIISlotGame>("ZeusIII");
			Assert.IsType<ZeusIII96Percent>(game.mathModel);
			int[][] stops = SeededStops(ZeusSeed, game.mathModel, game, 0);

			RunSpin();

			AssertLandedOn(game, 0, stops[0]);
			Assert.Equal(new[] { 32, 39, 22, 16, 0 }, stops[0]);
			long win = 5 * BetPerLine;
			Assert.Equal(new[] { win }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + win, m_Slot.Bankroll);
		}

		/// <summary>
		/// Three bonus symbols (the cheat) give the 96% model's ten free spins on the free-spin set;
		/// their wins are paid with the spin's.
		/// </summary>
		[Fact]
		public void ZeusIIIBonusSymbolsAwardTheModelsFreeSpins()
		{
			ZeusIIISlotGame game = Load<ZeusIIISlotGame>("ZeusIII");
			game.bInstaSpinsEnabled = true;
			long[] spinWins = CountSpinWins(game);
			Assert.Equal(new[] { 0, 5, 10, 25, 50 }, new[] { 1, 2, 3, 4, 5 }.Select(n => game.mathModel.GetNumberOfInitialFreeSpins(n)));
			PressFreeSpinCheat(game.pCheatWindow);

			RunSpin();

			Assert.True(m_FreeSpins >= 10);
			Assert.Equal(new[] { spinWins[0] }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + spinWins[0], m_Slot.Bankroll);
		}

		/// <summary>
		/// All six sets land their weighted stops; the main set pays its lines and each mini game
		/// its combination from the model's table.
		/// </summary>
		[Fact]
		public void HotShotProgressiveSeededSpinPaysTheMainLinesAndEachMiniGame()
		{
			HotShotProgressiveSlotGame game = Load<HotShotProgressiveSlotGame>("HotShotProgressive");
			int[][] stops = SeededStops(HotShotSeed, game.GetMathModel(), game, 0, 1, 2, 3, 4, 5);

			RunSpin();

			long win = Wins(game, 0);
			long miniWins = 0;
			for (int set = 0; set < stops.Length; set++)
			{
				AssertLandedOn(game, set, stops[set]);
				if (set > 0)
					miniWins += game.GetMathModel().GetPayForReelStops(set, stops[set]) * BetPerLine;
			}
			Assert.True(miniWins > 0);
			Assert.Equal(new[] { win + miniWins }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + win + miniWins, m_Slot.Bankroll);
		}

		/// <summary>
		/// The seed's stops show 11, 11, 11, 8 on line 7 (rows 3, 3, 2, 1): three 11s pay 5 a line.
		/// </summary>
		[Fact]
		public void DeanMartinsSeededSpinPaysItsLinesFromThePayTable()
		{
			DeanMartinsWildPartyHydraSlotGame game = Load<DeanMartinsWildPartyHydraSlotGame>("DeanMartinsWildPartyHydra");
			int[][] stops = SeededStops(DeanSeed, game.mathModel, game, 0);

			RunSpin();

			AssertLandedOn(game, 0, stops[0]);
			Assert.Equal(new[] { 34, 23, 38, 33, 36 }, stops[0]);
			Assert.Equal(new[] { 5 * BetPerLine }, m_Submitted);
		}

		/// <summary>
		/// Three bonus symbols (the cheat) start the pick'em bonus; the pick (automatic with insta
		/// spins) awards the free spins of its prize, which play on the free-spin set and are paid.
		/// </summary>
		[Fact]
		public void DeanMartinsPickemAwardsThePickedPrizesFreeSpins()
		{
			DeanMartinsWildPartyHydraSlotGame game = Load<DeanMartinsWildPartyHydraSlotGame>("DeanMartinsWildPartyHydra");
			game.bInstaSpinsEnabled = true;
			long[] spinWins = CountSpinWins(game);
			PressFreeSpinCheat(game.pCheatWindow);

			RunSpin();

			Assert.Equal(new[] { DeanMartinsWildPartyHydraSlotGame.BONUSID_PICKEM }, m_BonusesStarted);
			PhantomArrayList<int> prizes = ((HydraPhantomMathModel)game.mathModel).GetArrayList(DeanMartinsWildPartyHydraMathModel.PICK_FREE_SPINS);
			Assert.Contains(m_FreeSpins, prizes.GetRange(1, 11));
			Assert.Equal(new[] { spinWins[0] }, m_Submitted);
			Assert.Equal(Bankroll - m_Slot.TotalBet + spinWins[0], m_Slot.Bankroll);
		}

		// ---- Math models and reel sets with no game

		static string RainforestMath(int fullReelWildId, int doLightningId)
		{
			return "{ \"reels\": { \"Main\": [[0]], \"Free\": [[0]], \"LW\": [[0]] }, \"values\": { \"FS_Count\": [0, 0, 0, 8] }, \"pays\": [[[0]]],"
				+ " \"weights\": { \"Full_Reel_Wild_Weights\": [[" + fullReelWildId + ", 1]], \"Do_Lightning_Wild\": [[" + doLightningId + ", 1]], \"Num_Lightning_Wilds\": [[4, 1]] } }";
		}

		/// <summary>
		/// The full-reel-wild ID's bits pick reels 1-4 (reel 0 always); lightning wilds come only
		/// when the "do" table draws 1.
		/// </summary>
		[Fact]
		public void RainforestDreamReadsFullReelWildsFromTheDrawnBitsAndLightningFromItsTables()
		{
			RainforestDreamMathModel model = new RainforestDreamMathModel();
			model.SetMathLoader(new MathLoader(RainforestMath(10, 1), false, false));
			model.InitMathVars();
			Assert.Equal(new[] { true, true, false, true, false }, model.GetReelsForFullReelWilds());
			Assert.Equal(4, model.GetNumberLightningWilds());

			model.SetMathLoader(new MathLoader(RainforestMath(0, 2), false, false));
			model.InitWeightTables();
			Assert.Equal(new[] { true, false, false, false, false }, model.GetReelsForFullReelWilds());
			Assert.Equal(0, model.GetNumberLightningWilds());
		}

		/// <summary>
		/// A paying symbol pays pay(run) x ways x bet: ways multiply the matching rows of each
		/// reel of the run, a wild with a wild multiplier m counting m ways.
		/// </summary>
		[Fact]
		public void RagingRhinoPaysTheWaysOfEachPayingSymbol()
		{
			HydraSymbol[] symbols = { new HydraSymbol(0, null, 0.1f, 0.1f), new HydraSymbol(1, null, 0.1f, 0.1f), new HydraSymbol(2, null, 0.1f, 0.1f) };
			symbols[0].SetWildBehavior(true, true);
			symbols[0].SetWildOnlyMultiplierBehavior(3, false);
			symbols[1].SetSymbolPay(new[] { 0, 0, 5 });
			int[][] strips = { new[] { 1, 2, 1 }, new[] { 0, 2, 2 }, new[] { 1, 1, 2 } };
			RagingRhinoReelSet set = new RagingRhinoReelSet();
			set.SetNumberOfReels(strips.Length);
			for (int r = 0; r < strips.Length; r++)
				set.Add(new HydraSlotReel(r, symbols, strips[r], 3, new PhantomRect(r * 0.3f, 0f, 0.3f, 1f)));
			set.SetBetPerLine(BetPerLine);
			set.SetPayingSymbols(new PhantomArrayList<HydraSymbol> { symbols[1] });

			set.DoAnywayPayPayouts();

			WinningLineInfo line = Assert.Single(set.pCurrentWinningLines);
			// Reel 0: two; reel 1: the x3 wild; reel 2: two. 2 x 3 x 2 = 12 ways at 5 each.
			Assert.Equal(5 * 12 * BetPerLine, line.creditsWon);
			Assert.Equal(5, line.symbolsOfInterest.Size());
		}

		static string HotShotMath(int mainStop, int miniStop)
		{
			string[] sets = { "Translated Blazing Sevens Reels", "Translated Diamond Line Reels", "Translated Double JP Triple B7 Reels", "Translated Triple JP Triple B7 Reels", "Translated B7s 7x Pay Reels" };
			string[] weightNames = { "MiniB7s", "MiniDL", "MiniDJ", "MiniTJ", "Mini7X" };
			int[] firstIds = { 12, 18, 27, 34, 41 };
			List<string> reels = new List<string> { "\"Main\": [" + string.Join(", ", Enumerable.Repeat("[0, 1, 2, 3]", 5)) + "]" };
			List<string> weights = new List<string>();
			for (int i = 1; i <= 5; i++)
				weights.Add("\"MainWeightedReel_" + i + "\": [[" + mainStop + ", 1]]");
			for (int s = 0; s < sets.Length; s++)
			{
				string strip = "[" + string.Join(", ", Enumerable.Range(firstIds[s], 7)) + "]";
				reels.Add("\"" + sets[s] + "\": [" + strip + ", " + strip + ", " + strip + "]");
				for (int i = 1; i <= 3; i++)
					weights.Add("\"" + weightNames[s] + "WeightedReel_" + i + "\": [[" + miniStop + ", 1]]");
			}
			return "{ \"reels\": { " + string.Join(", ", reels) + " }, \"weights\": { " + string.Join(", ", weights) + " } }";
		}

		/// <summary>
		/// A mini game pays its three symbols' combination (triples, their special mixes, then any
		/// mix of the set's lower symbols); the main set has no combination pays. Main stops are
		/// one back from the weighted draw, mini stops the draw itself.
		/// </summary>
		[Fact]
		public void HotShotProgressivePaysMiniGameCombinationsFromItsTables()
		{
			HotShotProgressiveMathModel model = new HotShotProgressiveMathModel();
			model.SetMathLoader(new MathLoader(HotShotMath(2, 4), false, false));
			model.InitMathVars();

			// Blazing Sevens strips start at symbol 12, Double Jackpot's at 27.
			Assert.Equal(10, model.GetPayForReelStops(1, new[] { 0, 0, 0 }));
			Assert.Equal(2, model.GetPayForReelStops(1, new[] { 2, 1, 0 }));
			Assert.Equal(4, model.GetPayForReelStops(1, new[] { 3, 3, 3 }));
			Assert.Equal(1, model.GetPayForReelStops(1, new[] { 4, 3, 4 }));
			Assert.Equal(0, model.GetPayForReelStops(1, new[] { 0, 3, 5 }));
			Assert.Equal(100, model.GetPayForReelStops(3, new[] { 0, 0, 1 }));
			Assert.Equal(0, model.GetPayForReelStops(0, new[] { 1, 1, 1, 1, 1 }));
			Assert.Equal(1, model.GetNextReelStop(0, 0));
			Assert.Equal(4, model.GetNextReelStop(5, 2));
		}
	}
}
