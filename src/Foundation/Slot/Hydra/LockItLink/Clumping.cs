using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Where each cell of an initial clumping was (OldPositions) and where it went
	/// (NewPositions, same index); cells that stayed appear with the same position in both.
	/// </summary>
	public class ClumpingReport
	{
		public List<Cell> OldPositions { get; private set; }
		public List<Cell> NewPositions { get; private set; }

		public ClumpingReport()
		{
			OldPositions = new List<Cell>();
			NewPositions = new List<Cell>();
		}

		public void AddMove(Cell oldPosition, Cell newPosition)
		{
			OldPositions.Add(oldPosition);
			NewPositions.Add(newPosition);
		}
	}

	/// <summary>
	/// Moves a set of cells together into one clump of touching cells. A behaviour picks the
	/// cells the clump starts from (GetSeed); the rest then join one at a time, nearest first: a
	/// cell touching the clump stays, any other moves to the free grid position touching the
	/// clump that is nearest to it.
	/// </summary>
	public abstract class ClumpingBehavior
	{
		/// <summary>
		/// The report of the clumping of cells within the grid's positions, or null when this
		/// behaviour cannot clump them.
		/// </summary>
		public virtual ClumpingReport Clump(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest)
		{
			ClumpingReport report = new ClumpingReport();
			if (cells.Count == 0 || !GetSeed(cells, gridPositions, adjacencyTest, report))
			{
				return null;
			}
			CellContainer clump = new CellContainer(adjacencyTest);
			List<Cell> remaining = new List<Cell>(cells);
			for (int i = 0; i < report.OldPositions.Count; i++)
			{
				clump.AddCell(report.NewPositions[i]);
				remaining.Remove(report.OldPositions[i]);
			}
			while (remaining.Count > 0)
			{
				Cell next = Nearest(remaining, clump.Cells, adjacencyTest);
				remaining.Remove(next);
				Cell target = next;
				if (!clump.IsAdjacentTo(next) || clump.ContainsCell(next))
				{
					target = null;
					foreach (Cell position in gridPositions)
					{
						if (clump.ContainsCell(position) || remaining.Contains(position) || !clump.IsAdjacentTo(position))
						{
							continue;
						}
						if (target == null || adjacencyTest.GetDistance(position, next) < adjacencyTest.GetDistance(target, next))
						{
							target = position;
						}
					}
					if (target == null)
					{
						return null;
					}
				}
				report.AddMove(next, target);
				clump.AddCell(target);
			}
			return report;
		}

		/// <summary>
		/// Puts the moves of the cells the clump starts from into the report; false when there is
		/// no such start.
		/// </summary>
		protected abstract bool GetSeed(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest, ClumpingReport report);

		/// <summary>
		/// The first of the cells nearest to any of the targets.
		/// </summary>
		protected static Cell Nearest(List<Cell> cells, List<Cell> targets, ICellAdjacencyTest adjacencyTest)
		{
			Cell best = null;
			int iBest = int.MaxValue;
			foreach (Cell cell in cells)
			{
				foreach (Cell target in targets)
				{
					int d = adjacencyTest.GetDistance(cell, target);
					if (d < iBest)
					{
						iBest = d;
						best = cell;
					}
				}
			}
			return best;
		}
	}

	/// <summary>
	/// The largest group of touching cells stays where it is and the others join it; with no
	/// single largest group (two or more of the same size) it cannot clump.
	/// </summary>
	public class ClumpTowardsLargestContainerBehavior : ClumpingBehavior
	{
		protected override bool GetSeed(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest, ClumpingReport report)
		{
			CellContainer largest = null;
			bool bTied = false;
			foreach (CellContainer group in CellContainer.GroupIntoContainers(cells, adjacencyTest))
			{
				if (largest == null || group.CellCount > largest.CellCount)
				{
					largest = group;
					bTied = false;
				}
				else if (group.CellCount == largest.CellCount)
				{
					bTied = true;
				}
			}
			if (largest == null || bTied)
			{
				return false;
			}
			foreach (Cell cell in largest.Cells)
			{
				report.AddMove(cell, cell);
			}
			return true;
		}
	}

	/// <summary>
	/// The clump starts in a given container of positions: the cell nearest to it moves to the
	/// free position of the container nearest to that cell (or stays, when it is inside).
	/// </summary>
	public class ClumpTowardsCellContainerBehavior : ClumpingBehavior
	{
		private readonly CellContainer targetContainer;

		public ClumpTowardsCellContainerBehavior(CellContainer targetContainer)
		{
			this.targetContainer = targetContainer;
		}

		protected override bool GetSeed(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest, ClumpingReport report)
		{
			List<Cell> targets = new List<Cell>();
			foreach (Cell position in targetContainer.Cells)
			{
				if (gridPositions.Contains(position))
				{
					targets.Add(position);
				}
			}
			if (targets.Count == 0)
			{
				return false;
			}
			Cell first = Nearest(cells, targets, adjacencyTest);
			Cell destination = first;
			if (!targets.Contains(first))
			{
				destination = null;
				foreach (Cell target in targets)
				{
					if (cells.Contains(target))
					{
						continue;
					}
					if (destination == null || adjacencyTest.GetDistance(target, first) < adjacencyTest.GetDistance(destination, first))
					{
						destination = target;
					}
				}
				if (destination == null)
				{
					return false;
				}
			}
			report.AddMove(first, destination);
			return true;
		}
	}

	/// <summary>
	/// Tries its behaviour, then each fallback in the order added, until one can clump.
	/// </summary>
	public class ClumpingBehaviorWithFallbacks : ClumpingBehavior
	{
		private readonly List<ClumpingBehavior> behaviors = new List<ClumpingBehavior>();

		public ClumpingBehaviorWithFallbacks(ClumpingBehavior primary)
		{
			behaviors.Add(primary);
		}

		public void AddFallbackMethod(ClumpingBehavior fallback)
		{
			behaviors.Add(fallback);
		}

		public override ClumpingReport Clump(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest)
		{
			foreach (ClumpingBehavior behavior in behaviors)
			{
				ClumpingReport report = behavior.Clump(cells, gridPositions, adjacencyTest);
				if (report != null)
				{
					return report;
				}
			}
			return null;
		}

		protected override bool GetSeed(List<Cell> cells, List<Cell> gridPositions, ICellAdjacencyTest adjacencyTest, ClumpingReport report)
		{
			return false;
		}
	}
}
