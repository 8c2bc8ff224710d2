namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A point in screen fractions: (0, 0) is the top-left corner of the view and (1, 1) the
	/// bottom-right, so (0.5, 0.5) is its centre.
	/// </summary>
	public class PhantomPoint
	{
		public float x;
		public float y;

		public PhantomPoint()
		{
		}

		public PhantomPoint(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public PhantomPoint Clone()
		{
			return new PhantomPoint(x, y);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}
