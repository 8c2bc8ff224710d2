// Stand-in for the Phantom renderer's texture: keeps the texture area and draw size; draws nothing.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// An area of a texture with the size it is drawn at (fractions of the view). Nothing is
	/// rendered: Draw and DrawMid do nothing.
	/// </summary>
	public class PhantomTexture : IAsset
	{
		private readonly Texture2D m_Texture;
		private readonly float m_fDrawWidth;
		private readonly float m_fDrawHeight;
		private readonly PhantomRect m_UVRect;

		/// <summary>
		/// The whole texture, drawn over the whole view.
		/// </summary>
		public PhantomTexture(Texture2D texture) : this(texture, 1f, 1f)
		{
		}

		public PhantomTexture(Texture2D texture, float fDrawWidth, float fDrawHeight) : this(texture, fDrawWidth, fDrawHeight, new PhantomRect(0f, 0f, 1f, 1f))
		{
		}

		public PhantomTexture(Texture2D texture, float fDrawWidth, float fDrawHeight, PhantomRect uvRect)
		{
			m_Texture = texture;
			m_fDrawWidth = fDrawWidth;
			m_fDrawHeight = fDrawHeight;
			m_UVRect = uvRect;
		}

		/// <summary>
		/// A frame of a loaded texture atlas, drawn at its pixel size against a view of
		/// iViewWidth x iViewHeight pixels (a view size of 0 counts as 1).
		/// </summary>
		public PhantomTexture(PhantomJSONData jsonData, string frameName, int iViewWidth, int iViewHeight)
		{
			PhantomJSONData.FrameData frame = jsonData.GetFrame(frameName);
			m_Texture = frame.texture;
			m_UVRect = frame.uvRect.Clone();
			m_fDrawWidth = frame.fPixelWidth / (iViewWidth > 0 ? iViewWidth : 1);
			m_fDrawHeight = frame.fPixelHeight / (iViewHeight > 0 ? iViewHeight : 1);
		}

		/// <summary>
		/// Draws the given UV area of the texture into destRect.
		/// </summary>
		public void Draw(PhantomRect destRect, PhantomRect uvRect, RenderTransform transform = null)
		{
		}

		/// <summary>
		/// Draws the texture centred on midPoint at its draw size, scaled by the transform.
		/// </summary>
		public void DrawMid(PhantomPoint midPoint, RenderTransform transform)
		{
		}

		#region IAsset
		public IAsset CloneAsset(AssetPool assetPool_OwnedPool)
		{
			return new PhantomTexture(m_Texture, m_fDrawWidth, m_fDrawHeight, m_UVRect.Clone());
		}

		public bool EqualsAsset(IAsset asset_Other)
		{
			PhantomTexture other = asset_Other as PhantomTexture;
			return other != null && other.m_Texture == m_Texture && other.m_UVRect.x == m_UVRect.x && other.m_UVRect.y == m_UVRect.y
				&& other.m_UVRect.w == m_UVRect.w && other.m_UVRect.h == m_UVRect.h;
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
			DrawMid(new PhantomPoint(x, y), renderTransform_Transform);
		}
		#endregion
	}
}
