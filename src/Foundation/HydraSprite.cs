// Stand-in for the Hydra asset sprite: starts, stops and places its asset; draws nothing.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A sprite over any IAsset (texture, composition, particles, sound), used where a layer of an
	/// AE composition is replaced by an asset from a pool.
	/// </summary>
	public class HydraSprite
	{
		private readonly IAsset m_Asset;
		private PhantomPoint m_MidPosition;
		private float m_fFadeLevel;

		/// <summary>
		/// A null point means the screen centre.
		/// </summary>
		public HydraSprite(IAsset asset, PhantomPoint midPosition, float fFadeLevel)
		{
			m_Asset = asset;
			m_MidPosition = midPosition != null ? midPosition.Clone() : new PhantomPoint(0.5f, 0.5f);
			m_fFadeLevel = fFadeLevel;
		}

		public void Start()
		{
			if (m_Asset != null)
				m_Asset.StartAnimating();
		}

		public void Stop()
		{
			if (m_Asset != null)
				m_Asset.StopAnimating();
		}

		/// <summary>
		/// Advances and draws the asset at (x, y), where the layer it replaces is.
		/// </summary>
		internal void UpdateAndDraw(float x, float y, RenderTransform transform)
		{
			m_MidPosition.x = x;
			m_MidPosition.y = y;
			if (m_Asset == null)
				return;
			m_Asset.UpdateAsset(x, y);
			if (m_fFadeLevel > 0f)
				m_Asset.DrawAsset(x, y, transform);
		}
	}
}
