// Stand-in for the Hydra text asset: keeps font and width; draws nothing.
namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A line of text in a PhantomFont as an IAsset, drawn no wider than its draw-within width (a
	/// screen fraction). Nothing is rendered.
	/// </summary>
	public class HydraText : IAsset
	{
		private readonly PhantomFont m_Font;
		private readonly float m_fDrawWithinWidth;

		public HydraText(PhantomFont font, float fDrawWithinWidth)
		{
			m_Font = font;
			m_fDrawWithinWidth = fDrawWithinWidth;
		}

		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			return new HydraText(m_Font, m_fDrawWithinWidth);
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			HydraText other = asset_Other as HydraText;
			return other != null && other.m_Font == m_Font && other.m_fDrawWithinWidth == m_fDrawWithinWidth;
		}

		public void ReleaseAsset()
		{
		}

		public void StartAnimating()
		{
		}

		public void StopAnimating()
		{
		}

		public float GetAssetDuration()
		{
			return 0f;
		}

		public void SetLoops(bool bLoops)
		{
		}

		public void UpdateAsset(float x, float y)
		{
		}

		public void DrawAsset(float x, float y, RenderTransform renderTransform_Transform = null)
		{
		}
	}
}
