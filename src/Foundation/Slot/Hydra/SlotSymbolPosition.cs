namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A symbol's place on a reel set: the reel and the row, where visible rows count from 1 (row 0
	/// is the hidden row above the window).
	/// </summary>
	public class SlotSymbolPosition
	{
		public int reel;
		public int row;

		public SlotSymbolPosition(int reel, int row)
		{
			this.reel = reel;
			this.row = row;
		}
	}
}
