using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// A set of cells, in the order they were added: a clump of the lock-it grid, or any group
	/// of cells. The adjacency test (may be null) says which cells touch it.
	/// </summary>
	public class CellContainer
	{
		private readonly ICellAdjacencyTest adjacencyTest;
		private readonly List<Cell> cells = new List<Cell>();

		public CellContainer(ICellAdjacencyTest adjacencyTest)
		{
			this.adjacencyTest = adjacencyTest;
		}

		public List<Cell> Cells
		{
			get { return cells; }
		}

		public int CellCount
		{
			get { return cells.Count; }
		}

		/// <summary>
		/// A cell already held is not added twice.
		/// </summary>
		public void AddCell(Cell cell)
		{
			if (!ContainsCell(cell))
			{
				cells.Add(cell);
			}
		}

		public bool ContainsCell(Cell cell)
		{
			return cells.Contains(cell);
		}

		/// <summary>
		/// Whether the cell touches one of the container's cells.
		/// </summary>
		public bool IsAdjacentTo(Cell cell)
		{
			foreach (Cell own in cells)
			{
				if (adjacencyTest.AreAdjacent(own, cell))
				{
					return true;
				}
			}
			return false;
		}

		public CellContainer Clone()
		{
			CellContainer copy = new CellContainer(adjacencyTest);
			foreach (Cell cell in cells)
			{
				copy.AddCell(new Cell(cell.XIndex, cell.YIndex));
			}
			return copy;
		}

		/// <summary>
		/// The cells grouped into containers of touching cells, each in the order of the cells
		/// given; the containers come in the order of their first cell.
		/// </summary>
		public static List<CellContainer> GroupIntoContainers(IEnumerable<Cell> cellsToGroup, ICellAdjacencyTest adjacencyTest)
		{
			List<CellContainer> groups = new List<CellContainer>();
			foreach (Cell cell in cellsToGroup)
			{
				CellContainer joined = null;
				for (int i = 0; i < groups.Count; )
				{
					if (groups[i].ContainsCell(cell) || !groups[i].IsAdjacentTo(cell))
					{
						i++;
						continue;
					}
					if (joined == null)
					{
						joined = groups[i];
						joined.AddCell(cell);
						i++;
					}
					else
					{
						// The cell links two groups: the later one merges into the first.
						foreach (Cell other in groups[i].Cells)
						{
							joined.AddCell(other);
						}
						groups.RemoveAt(i);
					}
				}
				if (joined == null && !IsHeld(groups, cell))
				{
					CellContainer group = new CellContainer(adjacencyTest);
					group.AddCell(cell);
					groups.Add(group);
				}
			}
			return groups;
		}

		private static bool IsHeld(List<CellContainer> groups, Cell cell)
		{
			foreach (CellContainer group in groups)
			{
				if (group.ContainsCell(cell))
				{
					return true;
				}
			}
			return false;
		}
	}
}
