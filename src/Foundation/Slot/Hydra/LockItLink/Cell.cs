namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// One position of the lock-it grid: XIndex is the reel, YIndex the visible row (from 1, as
	/// the reel sets count rows). Cells are equal when their indices are.
	/// </summary>
	public class Cell
	{
		public int XIndex { get; private set; }
		public int YIndex { get; private set; }

		public Cell(int xIndex, int yIndex)
		{
			XIndex = xIndex;
			YIndex = yIndex;
		}

		public override bool Equals(object obj)
		{
			Cell other = obj as Cell;
			return other != null && other.XIndex == XIndex && other.YIndex == YIndex;
		}

		public override int GetHashCode()
		{
			return XIndex * 31 + YIndex;
		}

		public override string ToString()
		{
			return "(" + XIndex + "," + YIndex + ")";
		}
	}

	/// <summary>
	/// When two cells touch, and how far apart they are.
	/// </summary>
	public interface ICellAdjacencyTest
	{
		bool AreAdjacent(Cell a, Cell b);

		int GetDistance(Cell a, Cell b);
	}

	/// <summary>
	/// Cells touch when they share a side: one step along a reel or a row.
	/// </summary>
	public class ManhattanCellAdjacencyTest : ICellAdjacencyTest
	{
		public bool AreAdjacent(Cell a, Cell b)
		{
			return GetDistance(a, b) == 1;
		}

		public int GetDistance(Cell a, Cell b)
		{
			return System.Math.Abs(a.XIndex - b.XIndex) + System.Math.Abs(a.YIndex - b.YIndex);
		}
	}
}
