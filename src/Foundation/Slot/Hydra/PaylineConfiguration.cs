namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A game's paylines written in code: a subclass fills paylines (one array per line, the row
	/// on each reel, visible rows counted from 1) in SetPaylineShapes and paylineColors (one colour
	/// per line, same order) in SetPaylineColors. Both are built on first use.
	/// </summary>
	public class PaylineConfiguration
	{
		protected int[][] paylines;
		protected PhantomColor[] paylineColors;

		public PaylineConfiguration()
		{
		}

		protected virtual void SetPaylineShapes()
		{
			paylines = new int[0][];
		}

		/// <summary>
		/// The default gives every line a colour of its own, spread round the colour wheel.
		/// </summary>
		protected virtual void SetPaylineColors()
		{
			paylineColors = PaylineConfigData.GetDefaultColors(GetPaylineShapes().Length);
		}

		public int[][] GetPaylineShapes()
		{
			if (paylines == null)
			{
				SetPaylineShapes();
			}
			return paylines;
		}

		public PhantomColor[] GetPaylineColors()
		{
			if (paylineColors == null)
			{
				SetPaylineColors();
			}
			return paylineColors;
		}
	}
}
