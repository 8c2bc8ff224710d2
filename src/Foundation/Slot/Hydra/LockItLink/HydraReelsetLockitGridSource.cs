using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Reads the lock-it cells off a reel set: the visible positions showing one of the value
	/// generator symbols. The game points LockitReelset at the set the round plays on.
	/// </summary>
	public class HydraReelsetLockitGridSource
	{
		private readonly int[] valueGenerators;
		private readonly ICellAdjacencyTest adjacencyTest;

		public HydraReelSet LockitReelset { get; set; }

		public HydraReelsetLockitGridSource(HydraReelSet reelset, int[] valueGenerators, ICellAdjacencyTest adjacencyTest)
		{
			LockitReelset = reelset;
			this.valueGenerators = valueGenerators;
			this.adjacencyTest = adjacencyTest;
		}

		/// <summary>
		/// Every visible position of the set, reel by reel.
		/// </summary>
		public List<Cell> GetGridPositions()
		{
			List<Cell> positions = new List<Cell>();
			for (int x = 0; x < LockitReelset.GetNumberOfReels(); x++)
			{
				for (int y = 1; y <= LockitReelset.GetNumberOfVisibleRowsForReel(x); y++)
				{
					positions.Add(new Cell(x, y));
				}
			}
			return positions;
		}

		/// <summary>
		/// The positions showing a value generator, grouped into containers of touching cells.
		/// </summary>
		public List<CellContainer> GetLockitCellContainers()
		{
			List<Cell> cells = new List<Cell>();
			foreach (Cell position in GetGridPositions())
			{
				if (System.Array.IndexOf(valueGenerators, LockitReelset.GetSymbolImageIndex(position.XIndex, position.YIndex)) >= 0)
				{
					cells.Add(position);
				}
			}
			return CellContainer.GroupIntoContainers(cells, adjacencyTest);
		}
	}
}
