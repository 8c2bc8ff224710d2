namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Per-draw settings handed down to whatever is drawn: tint and alpha, scales and flips. The
	/// defaults draw unchanged.
	/// </summary>
	public class RenderTransform
	{
		public PhantomColor color = new PhantomColor(1f, 1f, 1f, 1f);
		public float globalScale = 1f;
		public float xScale = 1f;
		public float yScale = 1f;
		public bool horizFlip;
		public bool vertFlip;

		public RenderTransform()
		{
		}
	}
}
