// Stand-in for the Hydra HD payline renderer: as HydraPaylineRenderer, with the HD art; draws nothing.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The HD games' payline renderer: the same lines and payboxes on the HD payline and paybox art.
	/// </summary>
	public class HydraPaylineRendererHD : HydraPaylineRenderer
	{
		public HydraPaylineRendererHD(PhantomTexture paylineDrawable, PhantomTexture payboxDrawable)
			: base(paylineDrawable, payboxDrawable)
		{
		}
	}
}
