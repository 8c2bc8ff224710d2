namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Three corners in screen fractions, used as a button's mouse-over region.
	/// </summary>
	public class PhantomTriangle
	{
		public PhantomPoint a;
		public PhantomPoint b;
		public PhantomPoint c;

		public PhantomTriangle(PhantomPoint a, PhantomPoint b, PhantomPoint c)
		{
			this.a = a;
			this.b = b;
			this.c = c;
		}
	}
}
