namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Four corners in screen fractions, the quad a payline segment is drawn with.
	/// </summary>
	public class Quad
	{
		public PhantomPoint a;
		public PhantomPoint b;
		public PhantomPoint c;
		public PhantomPoint d;
	}
}
