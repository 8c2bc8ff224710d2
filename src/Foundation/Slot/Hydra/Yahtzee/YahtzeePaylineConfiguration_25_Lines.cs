namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
	/// <summary>
	/// The game's 25 paylines over 5 reels of 3 rows (rows counted from 1 at the top): the three
	/// straight rows first. The source gives no shapes; these are the usual 25-line set.
	/// </summary>
	public class YahtzeePaylineConfiguration_25_Lines : PaylineConfiguration
	{
		protected override void SetPaylineShapes()
		{
			paylines = new int[][] {
				new int[] { 2, 2, 2, 2, 2 }, new int[] { 1, 1, 1, 1, 1 }, new int[] { 3, 3, 3, 3, 3 }, new int[] { 1, 2, 3, 2, 1 }, new int[] { 3, 2, 1, 2, 3 },
				new int[] { 1, 1, 2, 3, 3 }, new int[] { 3, 3, 2, 1, 1 }, new int[] { 2, 1, 1, 1, 2 }, new int[] { 2, 3, 3, 3, 2 }, new int[] { 1, 2, 2, 2, 1 },
				new int[] { 3, 2, 2, 2, 3 }, new int[] { 2, 1, 2, 3, 2 }, new int[] { 2, 3, 2, 1, 2 }, new int[] { 1, 2, 1, 2, 1 }, new int[] { 3, 2, 3, 2, 3 },
				new int[] { 2, 2, 1, 2, 2 }, new int[] { 2, 2, 3, 2, 2 }, new int[] { 1, 1, 2, 1, 1 }, new int[] { 3, 3, 2, 3, 3 }, new int[] { 1, 3, 1, 3, 1 },
				new int[] { 3, 1, 3, 1, 3 }, new int[] { 2, 1, 3, 1, 2 }, new int[] { 2, 3, 1, 3, 2 }, new int[] { 1, 3, 3, 3, 1 }, new int[] { 3, 1, 1, 1, 3 },
			};
		}
	}
}
