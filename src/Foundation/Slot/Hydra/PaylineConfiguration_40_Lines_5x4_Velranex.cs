namespace RENNOTIA.Foundation.Slot.Hydra.Velranex
{
	/// <summary>
	/// The 40 paylines of the Velranex five-reel, four-row games, rows counted from 1 (top).
	/// The source gives no shapes for this configuration; these are placeholders: 40 distinct
	/// lines, the four straight rows first.
	/// </summary>
	public class PaylineConfiguration_40_Lines_5x4_Velranex : PaylineConfiguration
	{
		public PaylineConfiguration_40_Lines_5x4_Velranex()
		{
		}

		protected override void SetPaylineShapes()
		{
			paylines = new int[][] {
				new int[] { 1, 1, 1, 1, 1 }, new int[] { 2, 2, 2, 2, 2 }, new int[] { 3, 3, 3, 3, 3 }, new int[] { 4, 4, 4, 4, 4 },
				new int[] { 1, 2, 3, 2, 1 }, new int[] { 2, 3, 4, 3, 2 }, new int[] { 4, 3, 2, 3, 4 }, new int[] { 3, 2, 1, 2, 3 },
				new int[] { 1, 2, 1, 2, 1 }, new int[] { 2, 1, 2, 1, 2 }, new int[] { 3, 4, 3, 4, 3 }, new int[] { 4, 3, 4, 3, 4 },
				new int[] { 2, 3, 2, 3, 2 }, new int[] { 3, 2, 3, 2, 3 }, new int[] { 1, 1, 2, 1, 1 }, new int[] { 2, 2, 1, 2, 2 },
				new int[] { 3, 3, 4, 3, 3 }, new int[] { 4, 4, 3, 4, 4 }, new int[] { 2, 2, 3, 2, 2 }, new int[] { 3, 3, 2, 3, 3 },
				new int[] { 1, 2, 2, 2, 1 }, new int[] { 2, 1, 1, 1, 2 }, new int[] { 3, 4, 4, 4, 3 }, new int[] { 4, 3, 3, 3, 4 },
				new int[] { 2, 3, 3, 3, 2 }, new int[] { 3, 2, 2, 2, 3 }, new int[] { 1, 3, 1, 3, 1 }, new int[] { 2, 4, 2, 4, 2 },
				new int[] { 3, 1, 3, 1, 3 }, new int[] { 4, 2, 4, 2, 4 }, new int[] { 1, 1, 2, 3, 4 }, new int[] { 4, 4, 3, 2, 1 },
				new int[] { 1, 2, 3, 4, 4 }, new int[] { 4, 3, 2, 1, 1 }, new int[] { 2, 2, 2, 1, 1 }, new int[] { 3, 3, 3, 4, 4 },
				new int[] { 1, 1, 1, 2, 3 }, new int[] { 4, 4, 4, 3, 2 }, new int[] { 2, 1, 2, 3, 4 }, new int[] { 3, 4, 3, 2, 1 },
			};
		}
	}
}
