using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.TempleOfTheMayans;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.Clue;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.EmpireGold;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WrathOfKhan;
using UnityEngine;
using Xunit;

namespace Game.Tests.Games
{
	/// <summary>
	/// The Original IP 2014 and 2015 HD games, loaded as the client loads a slot (their prefab
	/// descriptions in src/Resources/Slots) with their data from src/Resources: a seeded spin paid by
	/// its reel set's lines (one game's; the lobby tests spin every game), and each game's features.
	/// </summary>
	public class OriginalIPTests : SlotGameTestBase
	{
		const long BetPerLine = 10;
		const long Bankroll = 1000000;

		// The games and their controllers set these shared switches; they are put back afterwards.
		readonly bool m_OldCheating = PhantomGame.CONFIG_IsCheatingEnabled;
		readonly bool m_OldInGameDashboard = HydraReelSlotGame.CONFIG_UsingInGameDashboard;
		readonly bool m_OldDashboardPaycharts = HydraReelSlotGame.CONFIG_DashboardControlsPaycharts;
		readonly bool m_OldBehindPaycharts = HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts;
		readonly int m_OldGraphicsMode = HydraReelSlotGame.CONFIG_GraphicsMode;
		int m_ReadyForNewSpin;
		int m_FreeSpinsStarted;
		int m_FreeSpinsEnded;
		readonly List<int> m_Bonuses = new List<int>();
		readonly List<bool> m_Spins = new List<bool>();

		public OriginalIPTests() : base("gb-")
		{
		}

		public override void Dispose()
		{
			PhantomGame.CONFIG_IsCheatingEnabled = m_OldCheating;
			HydraReelSlotGame.CONFIG_UsingInGameDashboard = m_OldInGameDashboard;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = m_OldDashboardPaycharts;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = m_OldBehindPaycharts;
			HydraReelSlotGame.CONFIG_GraphicsMode = m_OldGraphicsMode;
			base.Dispose();
		}

		/// <summary>
		/// The game of the prefab Slots/name, loaded as the client loads a slot
		/// (SGSlotGameInterface.DoLoad), each spin's submission accepted.
		/// </summary>
		T LoadSlot<T>(string name) where T : HydraReelSlotGame
		{
			T game = LoadGame<T>(name, Bankroll, BetPerLine);
			Listen();
			return game;
		}

		void Listen()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => m_Bonuses.Add(((SlotEventBonusStarted)e).bonusID));
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.READY_FOR_NEW_SPIN, e => m_ReadyForNewSpin++);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_STARTED, e => m_FreeSpinsStarted++);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FREE_SPINS_ENDED, e => m_FreeSpinsEnded++);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => m_Spins.Add(((SlotEventSpinStarted)e).bFreeSpin));
		}

		/// <summary>
		/// A spin as the dashboard asks for it, run until the game is ready for the next one.
		/// </summary>
		void Spin(HydraReelSlotGame game, PhantomPoint[] taps = null)
		{
			int ready = m_ReadyForNewSpin;
			int iTap = 0;
			Assert.Equal(VetoResult.ALLOWED, SlotEventDispatcher.VetoableBroadcast(new SlotEvent(SlotEventTypes.REQUEST_REPEAT_BET_EXTERNAL)));
			for (int i = 0; i < 20000 && m_ReadyForNewSpin == ready; i++)
			{
				// A bonus waiting for the player is tapped through, at the next of the given points.
				if (game.m_eGameState == GameStates.DOING_BONUS && i % 4 == 0)
				{
					PhantomPoint at = taps != null ? taps[iTap++ % taps.Length] : new PhantomPoint(0.5f, 0.5f);
					Input.mousePosition = new Vector3(at.x * Screen.width, (1f - at.y) * Screen.height, 0f);
					Input.SetMouseButton(0, false, true, true);
				}
				PlayerLoop.Tick(0.05f);
				Input.ResetInputState();
			}
			Assert.Equal(ready + 1, m_ReadyForNewSpin);
		}

		/// <summary>
		/// What the lines pay on the window the set shows: per line the run from the first reel
		/// of its first symbol, pay x bet per line.
		/// </summary>
		static long LinePays(HydraReelSet set, int[][] lines, long betPerLine)
		{
			long total = 0;
			foreach (int[] line in lines)
			{
				HydraSymbol first = set.GetHydraSymbolImage(0, line[0]);
				int run = 1;
				while (run < line.Length && set.GetSymbolImageIndex(run, line[run]) == first.GetIndex())
					run++;
				total += first.GetSymbolPay(run) * betPerLine;
			}
			return total;
		}

		/// <summary>
		/// A 25-line Temple spin paid what its regular lines pay on the window shown, times the
		/// multiplier, more than nothing, and the bankroll moved by the bet and that win.
		/// </summary>
		static void AssertTemplePaysItsLines(TempleOfTheMayansSlotGame game, HydraReelSet set, int multiplier)
		{
			long win = multiplier * LinePays(set, new TempleOfTheMayansPaylineConfiguration().GetPaylineShapes(), BetPerLine);
			Assert.True(win > 0);
			Assert.Equal(win, set.GetWinningLinesTotal());
			Assert.Equal(Bankroll - 25 * BetPerLine + win, game.GetBankroll());
		}

		static int CheatIndex(HydraCheatWindow cheats, string text)
		{
			for (int i = 0; ; i++)
				if (cheats.GetCustomCheat(i).sText == text)
					return i;
		}

		/// <summary>
		/// The next spin of the set lands each reel on the given stop.
		/// </summary>
		static void ForceStops(HydraReelSet set, params int[] stops)
		{
			int[][] cheat = new int[stops.Length][];
			for (int i = 0; i < stops.Length; i++)
				cheat[i] = new[] { stops[i] };
			set.CheatAllReels(cheat);
			set.SetReelsToCheat();
		}

		/// <summary>
		/// A stop of the reel whose window shows the symbol on the row, or (row 0) does not show it
		/// at all.
		/// </summary>
		static int StopFor(HydraReelSet set, int reel, int symbol, int row)
		{
			HydraSlotReel r = set.GetReel(reel);
			int rows = r.GetNumberOfVisibleRows();
			for (int p = 0; p < r.GetNumberOfStops(); p++)
			{
				bool shown = false;
				for (int k = 0; k < rows; k++)
					shown |= r.GetSymbolIDAtReelStop(p + k) == symbol;
				if (row == 0 ? !shown : r.GetSymbolIDAtReelStop(p + row - 1) == symbol)
					return p;
			}
			throw new InvalidOperationException("no such stop");
		}

		static int Count(HydraReelSet set, int symbol)
		{
			int n = 0;
			for (int reel = 0; reel < set.GetNumberOfReels(); reel++)
				n += set.GetNumberOfSymbolsOnReel(reel, symbol);
			return n;
		}

		/// <summary>
		/// A spin that started free spins: they all ran on the free set (the base set hidden) and
		/// ended, back on the base set, with the spin's whole win credited.
		/// </summary>
		void AssertFreeSpinsRanAndPaid(HydraReelSlotGame game, long before, int baseSet, int freeSet, int minFreeSpins)
		{
			Assert.True(m_FreeSpinsStarted >= 1);
			Assert.Equal(m_FreeSpinsStarted, m_FreeSpinsEnded);
			Assert.True(m_Spins.FindAll(free => free).Count >= minFreeSpins);
			Assert.False(game.m_bDoingFreeSpins);
			Assert.True(game.GetReelSet(baseSet).GetIsActive());
			Assert.False(game.GetReelSet(freeSet).GetIsActive());
			Assert.Equal(before - game.GetTotalBetAmount(true) + game.GetTotalWinAmount(), game.GetBankroll());
		}

		static bool AnyWild(HydraReelSet set)
		{
			for (int reel = 0; reel < set.GetNumberOfReels(); reel++)
				for (int row = 1; row <= set.GetNumberOfVisibleRowsForReel(reel); row++)
					if (set.GetHydraSymbolImage(reel, row).SymbolIsWild())
						return true;
			return false;
		}

		static int WildReels(HydraReelSet set)
		{
			int n = 0;
			for (int reel = 1; reel < 5; reel++)
				if (((TempleOfTheMayansReel)set.GetReel(reel)).IsWild())
					n++;
			return n;
		}

		static int[] Shown(HydraSlotReel reel)
		{
			return new[] { reel.GetSymbolImageIndex(1), reel.GetSymbolImageIndex(2), reel.GetSymbolImageIndex(3) };
		}

		/// <summary>
		/// A finger on the screen at a point: pressed for a frame, released the next (release runs
		/// then, as a dashboard button's click does).
		/// </summary>
		static void Touch(PhantomPoint at, Action release = null)
		{
			Input.mousePosition = new Vector3(at.x * Screen.width, (1f - at.y) * Screen.height, 0f);
			Input.SetMouseButton(0, true, true);
			PlayerLoop.Tick(0.05f);
			Input.SetMouseButton(0, false, false, true);
			release?.Invoke();
			PlayerLoop.Tick(0.05f);
			Input.ResetInputState();
		}

		[Fact]
		public void TempleSeededSpinPaysTheLinesOfItsRegularSet()
		{
			TempleOfTheMayansSlotGame game = LoadSlot<TempleOfTheMayansSlotGame>("TempleOfTheMayans");
			HydraReelSet set = game.GetReelSet((int)TempleOfTheMayansReelSetIDS.REG);

			UnityEngine.Random.seed = 55;
			Spin(game);

			Assert.False(AnyWild(set));
			AssertTemplePaysItsLines(game, set, 1);
			Assert.Equal(new[] { false }, m_Spins);
		}

		[Fact]
		public void TempleGoldReelMultipliesTheLinesThroughIt()
		{
			TempleOfTheMayansSlotGame game = LoadSlot<TempleOfTheMayansSlotGame>("TempleOfTheMayans");
			HydraReelSet set = game.GetReelSet((int)TempleOfTheMayansReelSetIDS.REG);
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Toggle Reel2 Gold"));
			Assert.True(((TempleOfTheMayansReel)set.GetReel(1)).IsGold());
			Assert.Equal(3, ((TempleOfTheMayansSymbol)set.GetHydraSymbolImage(1, 1)).GetUnappliedPaylineMultiplier());

			UnityEngine.Random.seed = 28;
			Spin(game);

			// Every paying run starts on reel 0 and covers at least three reels, so reel 2's 3x applies.
			Assert.False(AnyWild(set));
			AssertTemplePaysItsLines(game, set, 3);
		}

		/// <summary>
		/// A reel keeps what it shows when it turns gold (the Reel2 gold cheat) and when it loses
		/// its gold: stop 11 of its gold strip (SkullReels) lands a doomsday over two hearts (the
		/// other stops show no reflector), which takes the gold and stays, and the spin pays the
		/// lines of the window shown.
		/// </summary>
		[Fact]
		public void TempleGoldGainAndLossKeepTheLandedSymbols()
		{
			TempleOfTheMayansSlotGame game = LoadSlot<TempleOfTheMayansSlotGame>("TempleOfTheMayans");
			HydraReelSet set = game.GetReelSet((int)TempleOfTheMayansReelSetIDS.REG);
			TempleOfTheMayansReel reel = (TempleOfTheMayansReel)set.GetReel(1);
			int[] before = Shown(reel);
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Toggle Reel2 Gold"));
			Assert.True(reel.IsGold());
			Assert.Equal(before, Shown(reel));

			int[] gold = ((HydraPhantomMathModel)game.mathModel).GetReelProbsForSet(TempleOfTheMayansSlotEnums.REEL_SET_SKULL_REELS)[1];
			Assert.Equal(new[] { TempleOfTheMayansSlotEnums.SYMBOL_DOOMSDAY, TempleOfTheMayansSlotEnums.SYMBOL_HEART, TempleOfTheMayansSlotEnums.SYMBOL_HEART }, new[] { gold[11], gold[12], gold[13] });
			ForceStops(set, 21, 11, 27, 0, 0);
			UnityEngine.Random.seed = 5;
			Spin(game);

			Assert.False(reel.IsGold());
			Assert.Equal(new[] { gold[11], gold[12], gold[13] }, Shown(reel));
			AssertTemplePaysItsLines(game, set, 1);
		}

		/// <summary>
		/// With a gold reel's locks saved, BetUp asks first. The release of its own tap (here on the
		/// Change button, layout rectangle 49) is no answer: the warning waits, and a tap on Do Not
		/// Change (rectangle 48) keeps the bet and the locks.
		/// </summary>
		[Fact]
		public void TempleBetWarningWaitsForATapAndDoNotChangeKeepsTheBetAndLocks()
		{
			TempleOfTheMayansSlotGame game = LoadSlot<TempleOfTheMayansSlotGame>("TempleOfTheMayans");
			TempleOfTheMayansReel reel = (TempleOfTheMayansReel)game.GetReelSet((int)TempleOfTheMayansReelSetIDS.REG).GetReel(1);
			m_Slot.DecrementBet();
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Toggle Reel2 Gold"));

			Touch(new PhantomPoint(0.625f, 0.59f), m_Slot.IncrementBet);
			Assert.True(game.IsChangeBetWarningInterfaceVisible());
			Assert.Equal(5, game.m_iBetPerLine);

			Touch(new PhantomPoint(0.375f, 0.59f));
			Assert.False(game.IsChangeBetWarningInterfaceVisible());
			Assert.Equal(5, game.m_iBetPerLine);
			Assert.True(reel.IsGold());
		}

		[Fact]
		public void TempleReflectorsTurnSuitReelsWildThenStartTheFreeSpins()
		{
			TempleOfTheMayansSlotGame game = LoadSlot<TempleOfTheMayansSlotGame>("TempleOfTheMayans");
			HydraReelSet set = game.GetReelSet((int)TempleOfTheMayansReelSetIDS.REG);

			// A reflector lands on reel 0 and turns one suit reel wild; the wild stays for the next spins.
			UnityEngine.Random.seed = 6;
			Spin(game);
			Assert.True(((TempleOfTheMayansReel)set.GetReel(0)).SymbolIsVisibleAtRow(TempleOfTheMayansSlotEnums.SYMBOL_REFLECTOR) >= 0);
			Assert.Equal(1, WildReels(set));

			// With all four suit reels wild, the next reflector starts the free spins instead.
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Setup Free Spin"));
			Assert.Equal(4, WildReels(set));
			long before = game.GetBankroll();
			Spin(game);

			Assert.Equal(1, m_FreeSpinsStarted);
			Assert.Equal(1, m_FreeSpinsEnded);
			Assert.Equal(8, m_Spins.FindAll(free => free).Count);
			Assert.False(game.m_bDoingFreeSpins);
			Assert.Equal(0, WildReels(set));
			Assert.True(set.GetIsActive());
			Assert.False(game.GetReelSet((int)TempleOfTheMayansReelSetIDS.FRS).GetIsActive());
			Assert.Equal(before - 25 * BetPerLine + game.GetTotalWinAmount(), game.GetBankroll());
		}

		/// <summary>
		/// The "Bonus Rounds" cheat's stops show three bonus symbols: the click to continue, then
		/// ten free spins on the free set.
		/// </summary>
		[Fact]
		public void WealthBonusRoundsCheatStartsItsFreeSpins()
		{
			WealthOfTheDragonSlotGame game = LoadSlot<WealthOfTheDragonSlotGame>("WealthOfTheDragon");
			HydraReelSet set = game.GetReelSet(WealthOfTheDragonSlotEnums.REEL_SET_MAIN);
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Bonus Rounds"));
			long before = game.GetBankroll();

			UnityEngine.Random.seed = 5;
			Spin(game);

			Assert.Equal(3, Count(set, WealthOfTheDragonSlotEnums.SYMBOL_BONUS_1));
			Assert.Equal(WealthOfTheDragonSlotEnums.BONUS_ID_CLICK_TO_CONTINUE, m_Bonuses.Find(id => id != WealthOfTheDragonSlotEnums.BONUS_ID_BURNING_WILDS));
			AssertFreeSpinsRanAndPaid(game, before, WealthOfTheDragonSlotEnums.REEL_SET_MAIN, WealthOfTheDragonSlotEnums.REEL_SET_FREE, 10);
		}

		/// <summary>
		/// The "Burning Wilds" cheat's stops show the tall A on two reels (1 and 3), so the burning
		/// wilds turn every G (9) and H (10) on the reels wild and leave the rest.
		/// </summary>
		[Fact]
		public void WealthBurningWildsTurnTheSymbolsOfTwoTallWildReelsWild()
		{
			WealthOfTheDragonSlotGame game = LoadSlot<WealthOfTheDragonSlotGame>("WealthOfTheDragon");
			HydraReelSet set = game.GetReelSet(WealthOfTheDragonSlotEnums.REEL_SET_MAIN);
			int[] stops = { 39, 30, 37, 14, 6 };
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Burning Wilds"));

			Spin(game);

			Assert.Equal(new[] { WealthOfTheDragonSlotEnums.BONUS_ID_BURNING_WILDS }, m_Bonuses);
			int burnt = 0;
			for (int reel = 0; reel < 5; reel++)
				for (int row = 1; row <= 4; row++)
				{
					int landed = set.GetReel(reel).GetSymbolIDAtReelStop(stops[reel] + row - 1);
					bool burns = landed == WealthOfTheDragonSlotEnums.SYMBOL_G || landed == WealthOfTheDragonSlotEnums.SYMBOL_H;
					burnt += burns ? 1 : 0;
					Assert.Equal(burns ? WealthOfTheDragonSlotEnums.SYMBOL_WILD : landed, set.GetSymbolImageIndex(reel, row));
				}
			Assert.Equal(5, burnt);
			Assert.Equal(Bankroll - game.GetTotalBetAmount(true) + set.GetWinningLinesTotal(), game.GetBankroll());
		}

		/// <summary>
		/// The tall A's top (2) and bottom (3) are pieces of the A (1), as the game sets them up, and
		/// pay as the A on a line: these stops show the top piece and two A's on line 7 and the top
		/// piece, two A's and the bottom piece on line 34, the only winning lines.
		/// </summary>
		[Fact]
		public void WealthTallAPiecesPayAsTheAOnALine()
		{
			WealthOfTheDragonSlotGame game = LoadSlot<WealthOfTheDragonSlotGame>("WealthOfTheDragon");
			HydraReelSet set = game.GetReelSet(WealthOfTheDragonSlotEnums.REEL_SET_MAIN);
			ForceStops(set, 17, 29, 31, 15, 8);

			Spin(game);

			int[][] shapes = game.pPaylineConfigData.GetPaylineShapes();
			int[] OnLine(int line) => Enumerable.Range(0, 5).Select(reel => set.GetSymbolImageIndex(reel, shapes[line][reel])).ToArray();
			const int a = WealthOfTheDragonSlotEnums.SYMBOL_A, top = WealthOfTheDragonSlotEnums.SYMBOL_A_TOP;
			Assert.Equal(new[] { top, a, a, WealthOfTheDragonSlotEnums.SYMBOL_H, WealthOfTheDragonSlotEnums.SYMBOL_G }, OnLine(6));
			Assert.Equal(new[] { top, a, a, WealthOfTheDragonSlotEnums.SYMBOL_A_BOT, WealthOfTheDragonSlotEnums.SYMBOL_G }, OnLine(33));
			int[] pays = game.mathModel.GetHydraSymbolPays(top);
			Assert.Equal(new[] { 6, 33 }, set.GetCurrentWinningLines().Select(line => line.paylineIndex).OrderBy(i => i));
			Assert.Equal((pays[2] + pays[3]) * BetPerLine, set.GetWinningLinesTotal());
			Assert.Equal(Bankroll - game.GetTotalBetAmount(true) + set.GetWinningLinesTotal(), game.GetBankroll());
		}

		/// <summary>
		/// After a spin at this bet, a bet-per-line change goes through and the next spins start,
		/// but a max-bet request shows the warning instead; a tap on its Change button (layout
		/// rectangle 17) makes the max bet and drops the jackpot progress.
		/// </summary>
		[Fact]
		public void WealthWarningAsksBeforeAMaxBetAndAChangeDropsTheJackpot()
		{
			WealthOfTheDragonSlotGame game = LoadSlot<WealthOfTheDragonSlotGame>("WealthOfTheDragon");
			WealthOfTheDragonMathModel math = (WealthOfTheDragonMathModel)game.mathModel;
			Spin(game);
			m_Slot.DecrementBet();
			Assert.Equal(5, game.m_iBetPerLine);
			Spin(game);
			Spin(game);
			Assert.True(math.GetJackpotValue() >= 3);

			m_Slot.MaxBet();
			Assert.Equal(5, game.m_iBetPerLine);
			Assert.True(game.IsChangeBetWarningInterfaceVisible());
			Input.mousePosition = new Vector3((0.55f + 0.15f / 2) * Screen.width, (1f - (0.6f + 0.08f / 2)) * Screen.height, 0f);
			Input.SetMouseButton(0, false, true, true);
			PlayerLoop.Tick(0.05f);
			Input.ResetInputState();

			Assert.False(game.IsChangeBetWarningInterfaceVisible());
			Assert.Equal(BetPerLine, game.m_iBetPerLine);
			Assert.Equal(0, math.GetJackpotValue());
		}

		[Fact]
		public void GoldmineGulchThreeBonusSymbolsStartTheMathClassesFreeSpins()
		{
			GoldmineGulchSlotGame game = LoadSlot<GoldmineGulchSlotGame>("GoldmineGulch");
			Assert.IsType<GoldmineGulch96Percent>(game.mathModel);
			HydraReelSet set = game.GetReelSet(GoldmineGulchSlotGame.REEL_SET_MAIN);
			const int bonus = (int)SYMBOL.BONUS;
			ForceStops(set, StopFor(set, 0, bonus, 1), StopFor(set, 1, bonus, 2), StopFor(set, 2, bonus, 3), StopFor(set, 3, bonus, 0), StopFor(set, 4, bonus, 0));
			long before = game.GetBankroll();

			UnityEngine.Random.seed = 5;
			Spin(game);

			Assert.Equal(3, Count(set, bonus));
			AssertFreeSpinsRanAndPaid(game, before, GoldmineGulchSlotGame.REEL_SET_MAIN, GoldmineGulchSlotGame.REEL_SET_FREE, game.mathModel.GetNumberOfInitialFreeSpins(3));
		}

		[Fact]
		public void BillieJeanWildBonusPutsBonusWildsWhereTheMathPlacesThem()
		{
			BillieJeanSlotGame game = LoadSlot<BillieJeanSlotGame>("BillieJean");
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Toggle Wild Bonus"));
			HydraReelSet set = game.GetReelSet(BillieJeanSlotEnums.REEL_SET_MAIN);

			UnityEngine.Random.seed = 2;
			Spin(game);

			BillieJeanMathModel math = (BillieJeanMathModel)game.mathModel;
			Assert.True(math.bDoWildBonus);
			Assert.True(math.sspWildList.Count >= 4);
			foreach (SlotSymbolPosition wild in math.sspWildList)
				Assert.Equal(BillieJeanSlotEnums.SYMBOL_BONUS_WILD, set.GetSymbolImageIndex(wild.reel, wild.row));
			Assert.Equal(Bankroll - game.GetTotalBetAmount(true) + set.GetWinningLinesTotal(), game.GetBankroll());
		}

		[Fact]
		public void BillieJeanThreeBonusSymbolsStartItsFreeSpins()
		{
			BillieJeanSlotGame game = LoadSlot<BillieJeanSlotGame>("BillieJean");
			HydraReelSet set = game.GetReelSet(BillieJeanSlotEnums.REEL_SET_MAIN);
			const int bonus = BillieJeanSlotEnums.SYMBOL_BONUS;
			ForceStops(set, StopFor(set, 0, bonus, 1), StopFor(set, 1, bonus, 2), StopFor(set, 2, bonus, 3), StopFor(set, 3, bonus, 0), StopFor(set, 4, bonus, 0));
			long before = game.GetBankroll();

			UnityEngine.Random.seed = 11;
			Spin(game);

			Assert.Equal(3, Count(set, bonus));
			AssertFreeSpinsRanAndPaid(game, before, BillieJeanSlotEnums.REEL_SET_MAIN, BillieJeanSlotEnums.REEL_SET_FREE, game.mathModel.GetNumberOfInitialFreeSpins(3));
		}

		[Fact]
		public void EmpireGoldRevealTurnsTheRevealSymbolsIntoTheSpinsChoice()
		{
			EmpireGoldSlotGame game = LoadSlot<EmpireGoldSlotGame>("EmpireGold");
			HydraReelSet set = game.GetReelSet(EmpireGoldSlotEnums.REEL_SET_MAIN);
			// The reveal cheat picks the first choice: the red tall wild.
			PhantomGame.CONFIG_IsCheatingEnabled = true;
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Next Reveal Choice"));
			ForceStops(set, StopFor(set, 0, EmpireGoldSlotEnums.SYMBOL_REVEAL1, 1), 0, 0, 0, 0, 0);

			UnityEngine.Random.seed = 4;
			Spin(game);

			for (int row = 1; row <= EmpireGoldSlotEnums.ROWS_COUNT; row++)
				Assert.Equal(EmpireGoldSlotEnums.SYMBOL_WILD_RED1 + row - 1, set.GetSymbolImageIndex(0, row));
			Assert.Equal(0, Count(set, EmpireGoldSlotEnums.SYMBOL_REVEAL1) + Count(set, EmpireGoldSlotEnums.SYMBOL_REVEAL4));
			Assert.Equal(Bankroll - game.GetTotalBetAmount(true) + set.GetWinningLinesTotal(), game.GetBankroll());
		}

		[Fact]
		public void EmpireGoldThreeTallWildReelsStartItsFreeSpins()
		{
			EmpireGoldSlotGame game = LoadSlot<EmpireGoldSlotGame>("EmpireGold");
			HydraReelSet set = game.GetReelSet(EmpireGoldSlotEnums.REEL_SET_MAIN);
			EmpireGoldMathModel math = (EmpireGoldMathModel)game.mathModel;
			// Reveal clumps on reels 1 to 3, all revealed as the red tall wild: one colour.
			PhantomGame.CONFIG_IsCheatingEnabled = true;
			game.pCheatWindow.Press(CheatIndex(game.pCheatWindow, "Next Reveal Choice"));
			const int reveal = EmpireGoldSlotEnums.SYMBOL_REVEAL1;
			ForceStops(set, StopFor(set, 0, reveal, 1), StopFor(set, 1, reveal, 1), StopFor(set, 2, reveal, 1), StopFor(set, 3, reveal, 0), StopFor(set, 4, reveal, 0), StopFor(set, 5, reveal, 0));
			long before = game.GetBankroll();
			long freePaid = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, e => freePaid += ((SlotEventPayout)e).bDoingFreeSpins ? ((SlotEventPayout)e).creditsPaid : 0);

			UnityEngine.Random.seed = 3;
			Spin(game);

			for (int reel = 0; reel < 3; reel++)
				Assert.Equal(EmpireGoldSlotEnums.SYMBOL_WILD_RED1, set.GetSymbolImageIndex(reel, 1));
			Assert.Equal(1, m_FreeSpinsStarted);
			AssertFreeSpinsRanAndPaid(game, before, EmpireGoldSlotEnums.REEL_SET_MAIN, EmpireGoldSlotEnums.REEL_SET_FREE, math.GetNumberOfFreeSpins(3, false));
			Assert.True(freePaid > 0);
		}

		[Fact]
		public void WrathOfKhanThreeBonusSymbolsStartFreeSpinsOnTheRewrittenFreeStrips()
		{
			WrathOfKhanSlotGame game = LoadSlot<WrathOfKhanSlotGame>("WrathOfKhan");
			HydraReelSet set = game.GetReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN);
			HydraReelSet free = game.GetReelSet(WrathOfKhanSlotEnums.REEL_SET_FREE);
			const int bonus = WrathOfKhanSlotEnums.SYMBOL_BONUS;
			ForceStops(set, StopFor(set, 0, bonus, 1), StopFor(set, 1, bonus, 2), StopFor(set, 2, bonus, 3), StopFor(set, 3, bonus, 0), StopFor(set, 4, bonus, 0));
			long before = game.GetBankroll();

			UnityEngine.Random.seed = 5;
			Spin(game);

			Assert.Equal(3, Count(set, bonus));
			AssertFreeSpinsRanAndPaid(game, before, WrathOfKhanSlotEnums.REEL_SET_MAIN, WrathOfKhanSlotEnums.REEL_SET_FREE, game.GetFreeSpinsAwarded(3));
			// During the free spins the ships show as C and D: no ship piece is left on the Free strips.
			for (int reel = 0; reel < free.GetNumberOfReels(); reel++)
				for (int p = 0; p < free.GetReel(reel).GetNumberOfStops(); p++)
					Assert.InRange(free.GetReel(reel).GetSymbolIDAtReelStop(p), 0, WrathOfKhanSlotEnums.SYMBOL_BONUS);
		}

		[Fact]
		public void WrathOfKhanThreeEnginesStartTheEnterpriseSpinsOnTheLinkedWarpReels()
		{
			WrathOfKhanSlotGame game = LoadSlot<WrathOfKhanSlotGame>("WrathOfKhan");
			HydraReelSet set = game.GetReelSet(WrathOfKhanSlotEnums.REEL_SET_MAIN);
			HydraReelSet warp = game.GetReelSet(WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE);
			const int engine = WrathOfKhanSlotEnums.SYMBOL_ENGINE;
			ForceStops(set, StopFor(set, 0, engine, 1), StopFor(set, 1, engine, 0), StopFor(set, 2, engine, 2), StopFor(set, 3, engine, 0), StopFor(set, 4, engine, 4));
			long before = game.GetBankroll();
			long warpPaid = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, e => warpPaid += ((SlotEventPayout)e).bDoingFreeSpins ? ((SlotEventPayout)e).creditsPaid : 0);

			UnityEngine.Random.seed = 5;
			Spin(game);

			Assert.Equal(3, Count(set, engine));
			AssertFreeSpinsRanAndPaid(game, before, WrathOfKhanSlotEnums.REEL_SET_MAIN, WrathOfKhanSlotEnums.REEL_SET_ENTERPRISE, game.GetEnterpriseSpinsAwarded(3));
			Assert.True(warpPaid > 0);
			// The six-row Warp reels move as one: each landed where the first did.
			for (int reel = 1; reel < warp.GetNumberOfReels(); reel++)
			{
				Assert.Equal(WrathOfKhanSlotEnums.NUM_OF_FEATURE_ROWS, warp.GetNumberOfVisibleRowsForReel(reel));
				Assert.Equal(warp.GetReel(0).GetReelPosition(), warp.GetReel(reel).GetReelPosition());
			}
		}

		[Fact]
		public void CluePickemPicksUntilACardThenPlaysThatCardsFreeSpins()
		{
			ClueSlotGame game = LoadSlot<ClueSlotGame>("Clue");
			HydraReelSet set = game.GetReelSet(ClueSlotEnums.REEL_SET_MAIN);
			List<PhantomPoint> symbols = new List<PhantomPoint>();
			for (int reel = 0; reel < ClueSlotEnums.REELS_COUNT; reel++)
				for (int row = 1; row <= ClueSlotEnums.ROWS_COUNT; row++)
					symbols.Add(set.GetHydraSymbolImage(reel, row).GetRectAtCurrentPosition().Center());
			long before = game.GetBankroll();

			// This spin shows bonus symbols on reels 1, 3 and 5: the pick'em starts.
			UnityEngine.Random.seed = 20;
			Spin(game, symbols.ToArray());

			Assert.Equal(1, m_Bonuses.FindAll(id => id == ClueSlotEnums.BONUS_PICK_EM).Count);
			AssertFreeSpinsRanAndPaid(game, before, ClueSlotEnums.REEL_SET_MAIN, ClueSlotEnums.REEL_SET_FREE_PEOPLE, 1);
		}
	}
}
