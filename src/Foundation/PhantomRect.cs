namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A rectangle in screen fractions: x and y are the top-left corner, w and h the size.
	/// </summary>
	public class PhantomRect
	{
		public float x;
		public float y;
		public float w;
		public float h;

		public PhantomRect()
		{
		}

		public PhantomRect(float x, float y, float w, float h)
		{
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
		}

		public PhantomPoint Center()
		{
			return new PhantomPoint(x + w * 0.5f, y + h * 0.5f);
		}

		/// <summary>
		/// Places this rectangle so that its centre is (xMid, yMid) with the given size, and returns
		/// it.
		/// </summary>
		public PhantomRect CreateRectFromCenterCoord(float xMid, float yMid, float width, float height)
		{
			x = xMid - width * 0.5f;
			y = yMid - height * 0.5f;
			w = width;
			h = height;
			return this;
		}

		public PhantomRect Clone()
		{
			return new PhantomRect(x, y, w, h);
		}

		/// <summary>
		/// Edges are inclusive, so a point on the border counts as inside.
		/// </summary>
		public bool Contains(PhantomPoint p)
		{
			return p != null && p.x >= x && p.x <= x + w && p.y >= y && p.y <= y + h;
		}

		/// <summary>
		/// Rectangles that only touch along an edge do not intersect.
		/// </summary>
		public bool IntersectsWithRect(PhantomRect other)
		{
			return other != null && x < other.x + other.w && other.x < x + w && y < other.y + other.h && other.y < y + h;
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + w + ", " + h + ")";
		}
	}
}
