using System;
using System.Collections.Generic;
using RENNOTIA.Foundation;
using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.LockItLink;
using RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD;
using UnityEngine;
using Xunit;
using SYMBOL = RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD.LoteriaElDiablitoHDMathModel.SYMBOL_LED;
using REELSET = RENNOTIA.Foundation.Slot.Hydra.LockItLink.LoteriaElDiablitoHD.LoteriaElDiablitoHDMathModel.REELSET_LED;

namespace Game.Tests.Games
{
	/// <summary>
	/// Loteria El Diablito HD, the LockItLink game, loaded from its prefab description and the
	/// data under src/Resources/LoteriaElDiablitoHD and played through the slot interface.
	/// </summary>
	public class LockItLinkTests : IDisposable
	{
		const long Bankroll = 1000000;
		const long TotalBet = 50 * LockItLinkVelranexHost.BetPerLine;

		readonly LockItLinkVelranexHost m_Host = new LockItLinkVelranexHost();

		public void Dispose()
		{
			m_Host.Dispose();
		}

		static bool IsCrown(int id)
		{
			return id >= (int)SYMBOL.CROWN_REGULAR_MYSTERY && id <= (int)SYMBOL.CROWN_MINI_JACKPOT;
		}

		/// <summary>
		/// The lock-it grid as the game builds it (five reels of three rows, clumping towards the
		/// largest group, else towards reel 2): the first cells are moved into one clump, later
		/// ones stay where they land and merge with the clumps they touch.
		/// </summary>
		[Fact]
		public void LockitGridClumpsTheFirstCellsAndMergesLaterOnes()
		{
			ICellAdjacencyTest adjacency = new ManhattanCellAdjacencyTest();
			CellContainer column2 = new CellContainer(null);
			for (int row = 1; row <= 3; row++)
				column2.AddCell(new Cell(2, row));
			ClumpingBehaviorWithFallbacks clumping = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());
			clumping.AddFallbackMethod(new ClumpTowardsCellContainerBehavior(column2));
			LockitGrid grid = new LockitGrid(adjacency, clumping);
			List<Cell> positions = new List<Cell>();
			for (int reel = 0; reel < 5; reel++)
				for (int row = 1; row <= 3; row++)
					positions.Add(new Cell(reel, row));

			// Three lone cells: no largest group, so the clump grows from the one on reel 2.
			grid.AddCells(CellContainer.GroupIntoContainers(new[] { new Cell(0, 1), new Cell(2, 3), new Cell(4, 1) }, adjacency), positions);
			Assert.NotNull(grid.InitialClumpReport);
			Assert.Equal(new[] { new Cell(2, 3), new Cell(0, 1), new Cell(4, 1) }, grid.InitialClumpReport.OldPositions);
			Assert.Equal(new[] { new Cell(2, 3), new Cell(1, 3), new Cell(2, 2) }, grid.InitialClumpReport.NewPositions);
			Assert.Single(grid.ConsolidatedCurrentAndAddedCells);
			Assert.Equal(3, grid.MainClump.CellCount);

			// A cell next to the clump joins it; a lone one makes a clump of its own.
			grid.AddCells(CellContainer.GroupIntoContainers(new[] { new Cell(2, 3), new Cell(1, 2), new Cell(4, 1) }, adjacency), positions);
			Assert.Null(grid.InitialClumpReport);
			Assert.Equal(2, grid.AddedCells.Count);
			Assert.Equal(2, grid.ConsolidatedCurrentAndAddedCells.Count);
			Assert.Equal(4, grid.MainClump.CellCount);
			Assert.True(grid.MainClump.ContainsCell(new Cell(1, 2)));
			Assert.False(grid.MainClump.ContainsCell(new Cell(4, 1)));
		}

		[Fact]
		public void SeededSpinPaysTheLinesItsMainReelSetFinds()
		{
			LoteriaElDiablitoHDSlotGame game = m_Host.Load<LoteriaElDiablitoHDSlotGame>("LoteriaElDiablitoHD", Bankroll);
			Assert.Equal(TotalBet, m_Host.Slot.TotalBet);
			HydraReelSet main = game.GetReelSet((int)REELSET.MAIN);

			UnityEngine.Random.seed = 1;
			m_Host.SpinToEnd();

			long lines = 0;
			foreach (WinningLineInfo line in main.GetCurrentWinningLines())
				lines += line.creditsWon;
			Assert.True(lines > 0, "the seed should give a line win");
			Assert.Equal(main.GetCurrentWinningLines().Size(), m_Host.LinePays.Count);
			Assert.Equal(lines, m_Host.Submitted[0]);
			Assert.Equal(Bankroll - TotalBet + lines, m_Host.Slot.Bankroll);
		}

		/// <summary>
		/// Stops that put a crown on row 1 of reels 0 to 2 and no other crown or bonus symbol in
		/// view, read off the live main strips.
		/// </summary>
		static int[][] LockItTriggerStops(LoteriaElDiablitoHDSlotGame game)
		{
			int[][] strips = game.mathModel.GetReelProbsForSet((int)REELSET.MAIN);
			int[][] stops = new int[5][];
			for (int r = 0; r < 5; r++)
			{
				int[] s = strips[r];
				for (int p = 0; p < s.Length && stops[r] == null; p++)
				{
					int a = s[p], b = s[(p + 1) % s.Length], c = s[(p + 2) % s.Length];
					bool bCrownFirst = r < 3 ? IsCrown(a) : !IsCrown(a);
					if (bCrownFirst && !IsCrown(b) && !IsCrown(c) && a < 10 + (r < 3 ? 8 : 0) && b < 10 && c < 10)
						stops[r] = new int[] { p };
				}
			}
			return stops;
		}

		int FindCheat(LoteriaElDiablitoHDSlotGame game, string text)
		{
			for (int i = 0; i <= game.pCheatWindow.GetLastCustomButtonIndex(); i++)
				if (game.pCheatWindow.GetCustomCheat(i).sText == text)
					return i;
			throw new InvalidOperationException("no cheat " + text);
		}

		[Fact]
		public void ThreeCrownsOnARowStartALockItRoundWhoseGrowingClumpTalliesItsCrowns()
		{
			LoteriaElDiablitoHDSlotGame game = m_Host.Load<LoteriaElDiablitoHDSlotGame>("LoteriaElDiablitoHD", Bankroll);
			HydraReelSet main = game.GetReelSet((int)REELSET.MAIN);
			HydraReelSet lockit = game.GetReelSet((int)REELSET.LOCKIT);
			LoteriaElDiablitoHDMathModel math = (LoteriaElDiablitoHDMathModel)game.mathModel;
			// The game's own cheat: a second press forces reel 2's crowns to the grand jackpot.
			int force = FindCheat(game, "Force Crown");
			game.pCheatWindow.Press(force);
			game.pCheatWindow.Press(force);
			main.CheatAllReels(LockItTriggerStops(game));
			main.SetReelsToCheat();
			UnityEngine.Random.seed = 5;

			int[] ids = null;
			long[] values = new long[3];
			int lockItSpins = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_ENDED, e =>
			{
				if (ids != null)
					return;
				ids = new int[3];
				for (int r = 0; r < 3; r++)
				{
					ids[r] = main.GetSymbolImageIndex(r, 1);
					values[r] = ((LockItLinkDecoratedSymbol)main.GetHydraSymbolImage(r, 1)).BaseCreditValue;
				}
			});
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => lockItSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);

			m_Host.SpinToEnd(30000);

			Assert.Equal((int)SYMBOL.CROWN_GRAND_JACKPOT, ids[2]);
			// The data lands a crown on reel 3, row 1 on the first lock-it spin: it joins the
			// clump, every crown of the clump gains a total bet and the three spins start over.
			Assert.Equal(1 + 3, lockItSpins);
			long crowns = 1;
			long jackpots = 0;
			for (int r = 0; r < 3; r++)
			{
				bool bJackpot = ids[r] != (int)SYMBOL.CROWN_REGULAR_MYSTERY;
				Assert.True(IsCrown(ids[r]));
				crowns += (bJackpot ? 1 : values[r]) + 1;
				if (bJackpot)
					jackpots += math.GetValueForGoldLockItSymbol(ids[r]);
			}
			long tally = (crowns + jackpots) * TotalBet;
			Assert.Equal(tally, m_Host.Payouts[0]);
			long paid = 0;
			m_Host.Payouts.ForEach(p => paid += p);
			Assert.Equal(paid, m_Host.Submitted[0]);
			Assert.Equal(Bankroll - TotalBet + paid, m_Host.Slot.Bankroll);
			// The round is over: the lock-it cells are free again and the main reels are back.
			Assert.False(game.m_bDoingFreeSpins);
			Assert.True(main.GetIsActive() && !lockit.GetIsActive());
			for (int r = 0; r < 5; r++)
				for (int row = 0; row < 3; row++)
					Assert.False(((HydraStackedSlotReel)lockit.GetReel(r)).GetSubReel(row).GetIsReelLocked());
		}

		/// <summary>
		/// The game's free-spin cheat lands the three bonus symbols (and, on the first free spin,
		/// three more): the choose bonus asks for a pick, made by a tap on the pick's button. Free
		/// games play six spins (six more on the retrigger) and pay their win; lock-it runs a
		/// guarantee spin whose three crowns start a lock-it round that tallies them.
		/// </summary>
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void ThreeBonusSymbolsLetThePlayerPickFreeGamesOrLockIt(bool bPickLockIt)
		{
			LoteriaElDiablitoHDSlotGame game = m_Host.Load<LoteriaElDiablitoHDSlotGame>("LoteriaElDiablitoHD", Bankroll);
			SlotGameTestBase.PressFreeSpinCheat(game.pCheatWindow);
			UnityEngine.Random.seed = 9;

			int freeSpins = 0;
			int chooses = 0;
			long freeWins = 0;
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, e => freeSpins += ((SlotEventSpinStarted)e).bFreeSpin ? 1 : 0);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.BONUS_STARTED, e => chooses += ((SlotEventBonusStarted)e).bonusID == (int)LoteriaElDiablitoHDConstants.BonusIDs.CHOOSE_BONUS ? 1 : 0);
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.PAYOUT, e =>
			{
				SlotEventPayout payout = (SlotEventPayout)e;
				if (payout.bDoingFreeSpins && game.m_bDoingFreeSpins)
					freeWins += payout.creditsPaid;
			});
			// The pick buttons are the coordinate file's rectangles 30 (lock-it) and 31 (free games).
			PhantomRect button = new PhantomRect[] { new PhantomRect(0.55f, 0.3f, 0.35f, 0.4f), new PhantomRect(0.1f, 0.3f, 0.35f, 0.4f) }[bPickLockIt ? 1 : 0];
			float width = Screen.width > 0 ? Screen.width : 1, height = Screen.height > 0 ? Screen.height : 1;
			m_Host.SpinToEnd(30000, () =>
			{
				bool bChoosing = game.m_CurrentBonusStack.Size() > 0 && game.GetCurrentBonusID() == (int)LoteriaElDiablitoHDConstants.BonusIDs.CHOOSE_BONUS;
				Input.ResetInputState();
				if (bChoosing)
				{
					Input.mousePosition = new Vector3(button.Center().x * width, (1f - button.Center().y) * height, 0f);
					Input.SetMouseButton(0, false, false, true);
				}
			});
			Input.ResetInputState();

			Assert.Equal(1, chooses);
			long round;
			if (bPickLockIt)
			{
				// The guarantee reels show three crowns on reel 2; no crown joins them, so the
				// round is its three spins.
				HydraReelSet guarantee = game.GetReelSet((int)REELSET.LOCKIT_GUARANTEE);
				long crowns = 0;
				for (int row = 1; row <= 3; row++)
					crowns += ((LockItLinkDecoratedSymbol)guarantee.GetHydraSymbolImage(2, row)).BaseCreditValue;
				Assert.True(crowns >= 3);
				Assert.Equal(3, freeSpins);
				round = crowns * TotalBet;
			}
			else
			{
				Assert.Equal(6 + 6, freeSpins);
				round = freeWins;
			}
			Assert.Equal(round, m_Host.Payouts[0]);
			long paid = 0;
			m_Host.Payouts.ForEach(p => paid += p);
			Assert.Equal(paid, m_Host.Submitted[0]);
			Assert.Equal(Bankroll - TotalBet + paid, m_Host.Slot.Bankroll);
			Assert.True(game.GetReelSet((int)REELSET.MAIN).GetIsActive());
		}
	}
}
