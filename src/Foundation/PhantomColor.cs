namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A colour with channels from 0 to 1. It is a class, so a colour assigned to a
	/// RenderTransform is shared with the object it came from.
	/// </summary>
	public class PhantomColor
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public PhantomColor(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public PhantomColor Clone()
		{
			return new PhantomColor(r, g, b, a);
		}

		/// <summary>
		/// Channel-wise blend: t = 0 gives from, t = 1 gives to.
		/// </summary>
		public static PhantomColor Lerp(PhantomColor from, PhantomColor to, float t)
		{
			return new PhantomColor(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
	}
}
