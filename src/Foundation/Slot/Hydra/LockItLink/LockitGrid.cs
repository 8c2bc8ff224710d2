using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// The cells locked so far in a lock-it round, kept as clumps of touching cells. The first
	/// addition to an empty grid is clumped (its cells moved together by the clumping behaviour,
	/// InitialClumpReport says how); later additions stay where they landed and merge with the
	/// clumps they touch.
	/// </summary>
	public class LockitGrid
	{
		private readonly ICellAdjacencyTest adjacencyTest;
		private readonly ClumpingBehavior clumpingBehavior;
		private List<CellContainer> clumps = new List<CellContainer>();

		/// <summary>
		/// The cells the last addition brought, as containers of touching cells.
		/// </summary>
		public List<CellContainer> AddedCells { get; private set; }

		/// <summary>
		/// Every clump after the last addition; null until the grid holds a cell.
		/// </summary>
		public List<CellContainer> ConsolidatedCurrentAndAddedCells { get; private set; }

		/// <summary>
		/// How the last addition was clumped, when it started the grid; else null.
		/// </summary>
		public ClumpingReport InitialClumpReport { get; private set; }

		/// <summary>
		/// The largest clump (the first of equal ones); null while the grid is empty.
		/// </summary>
		public CellContainer MainClump { get; private set; }

		public LockitGrid(ICellAdjacencyTest adjacencyTest, ClumpingBehavior clumpingBehavior)
		{
			this.adjacencyTest = adjacencyTest;
			this.clumpingBehavior = clumpingBehavior;
			Reset();
		}

		public void Reset()
		{
			clumps = new List<CellContainer>();
			AddedCells = new List<CellContainer>();
			ConsolidatedCurrentAndAddedCells = null;
			InitialClumpReport = null;
			MainClump = null;
		}

		private bool ContainsCell(Cell cell)
		{
			foreach (CellContainer clump in clumps)
			{
				if (clump.ContainsCell(cell))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Adds the cells of the containers that the grid does not hold yet; gridPositions are the
		/// positions an initial clumping may move cells to.
		/// </summary>
		public void AddCells(List<CellContainer> found, List<Cell> gridPositions)
		{
			InitialClumpReport = null;
			List<Cell> newCells = new List<Cell>();
			foreach (CellContainer container in found)
			{
				foreach (Cell cell in container.Cells)
				{
					if (!ContainsCell(cell) && !newCells.Contains(cell))
					{
						newCells.Add(cell);
					}
				}
			}
			if (clumps.Count == 0 && newCells.Count > 0)
			{
				ClumpingReport report = clumpingBehavior != null ? clumpingBehavior.Clump(newCells, gridPositions, adjacencyTest) : null;
				if (report != null)
				{
					newCells = new List<Cell>(report.NewPositions);
					InitialClumpReport = report;
				}
			}
			AddedCells = CellContainer.GroupIntoContainers(newCells, adjacencyTest);
			if (newCells.Count == 0 && clumps.Count == 0)
			{
				return;
			}

			List<Cell> all = new List<Cell>();
			foreach (CellContainer clump in clumps)
			{
				all.AddRange(clump.Cells);
			}
			all.AddRange(newCells);
			clumps = CellContainer.GroupIntoContainers(all, adjacencyTest);
			ConsolidatedCurrentAndAddedCells = new List<CellContainer>(clumps);
			MainClump = null;
			foreach (CellContainer clump in clumps)
			{
				if (MainClump == null || clump.CellCount > MainClump.CellCount)
				{
					MainClump = clump;
				}
			}
		}
	}
}
