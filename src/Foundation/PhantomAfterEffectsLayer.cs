// Stand-in for the Phantom renderer's After Effects layer: keeps frame data and content; draws nothing.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One frame of an AE layer: centre position (fractions of the composition), scales, rotation
	/// (degrees) and opacity (0 to 1).
	/// </summary>
	public class PhantomAfterEffectsFrameInfo
	{
		public readonly float xPos;
		public readonly float yPos;
		public readonly float xScale;
		public readonly float yScale;
		public readonly float rotation;
		public readonly float opacity;

		public PhantomAfterEffectsFrameInfo(float xPos, float yPos, float xScale, float yScale, float rotation, float opacity)
		{
			this.xPos = xPos;
			this.yPos = yPos;
			this.xScale = xScale;
			this.yScale = yScale;
			this.rotation = rotation;
			this.opacity = opacity;
		}

		/// <summary>
		/// False against null.
		/// </summary>
		public bool IsIdentical(PhantomAfterEffectsFrameInfo other)
		{
			return other != null && other.xPos == xPos && other.yPos == yPos && other.xScale == xScale && other.yScale == yScale
				&& other.rotation == rotation && other.opacity == opacity;
		}
	}

	/// <summary>
	/// One layer of an AE composition: a texture or a tile map animation (or a replacement sprite)
	/// moved, scaled and faded frame by frame. Nothing is rendered; Draw passes the layer's place
	/// on to a replacement sprite.
	/// </summary>
	public class PhantomAfterEffectsLayer
	{
		private PhantomAfterEffectsFrameInfo[] m_Frames = new PhantomAfterEffectsFrameInfo[0];
		private PhantomTexture m_Texture;
		private AnimatingTileMap m_TileMap;
		private float m_fDrawWidth;
		private float m_fDrawHeight;
		private int m_iBlendingMode;
		private PhantomRect m_AnchorClipRect;
		private PhantomColor m_Color;
		private bool m_bDisabled;
		private bool m_bHasAnimated;
		private int m_iCurrentFrame;
		private PhantomSprite m_ReplacementSprite;
		private HydraSprite m_ReplacementHydraSprite;

		public PhantomAfterEffectsLayer()
		{
		}

		public void CreateNewFrames(int iCount)
		{
			m_Frames = new PhantomAfterEffectsFrameInfo[iCount < 0 ? 0 : iCount];
		}

		/// <summary>
		/// Stores a frame, growing the frame list when the index is past its end.
		/// </summary>
		public void AddFrame(int iIndex, PhantomAfterEffectsFrameInfo info)
		{
			if (iIndex < 0)
				return;
			if (iIndex >= m_Frames.Length)
				System.Array.Resize(ref m_Frames, iIndex + 1);
			m_Frames[iIndex] = info;
		}

		/// <summary>
		/// Fills frames the data skipped with the frame before them (a leading gap takes the first
		/// frame there is).
		/// </summary>
		public void CleanFrameInfo()
		{
			PhantomAfterEffectsFrameInfo previous = null;
			for (int i = 0; i < m_Frames.Length && previous == null; ++i)
				previous = m_Frames[i];
			for (int i = 0; i < m_Frames.Length; ++i)
			{
				if (m_Frames[i] == null)
					m_Frames[i] = previous;
				else
					previous = m_Frames[i];
			}
		}

		public int GetFrameCount()
		{
			return m_Frames.Length;
		}

		/// <summary>
		/// A copy sharing the frame data and textures, with its own tile map playback.
		/// </summary>
		public PhantomAfterEffectsLayer Clone()
		{
			PhantomAfterEffectsLayer clone = (PhantomAfterEffectsLayer)MemberwiseClone();
			if (m_TileMap != null)
				clone.m_TileMap = m_TileMap.Clone();
			if (m_Color != null)
				clone.m_Color = m_Color.Clone();
			return clone;
		}

		#region content
		/// <summary>
		/// A texture from the loaded atlases, sized to its pixels against the screen.
		/// </summary>
		public void SetAsTexture(PhantomJSONData jsonData, string name, int iScreenWidth, int iScreenHeight)
		{
			m_Texture = new PhantomTexture(jsonData, name, iScreenWidth, iScreenHeight);
			m_TileMap = null;
		}

		/// <summary>
		/// A texture from the bundle, drawn at the given size (fractions of the composition).
		/// </summary>
		public void SetAsTexture(float fDrawWidth, float fDrawHeight, PhantomAssetBundle assetBundle, string name)
		{
			Texture2D texture = assetBundle.Load(name, typeof(Texture2D)) as Texture2D;
			m_Texture = new PhantomTexture(texture, fDrawWidth, fDrawHeight);
			m_TileMap = null;
			SetDrawWidthAndHeight(fDrawWidth, fDrawHeight);
		}

		/// <summary>
		/// A grid texture from the bundle played as frames iStartFrame..iEndFrame. A held tile map
		/// stays on its last frame, as every finished one does here.
		/// </summary>
		public void SetAsTilemap(PhantomAssetBundle assetBundle, string name, float fScreenWidth, float fScreenHeight, int iTileWidth, int iTileHeight,
			float fDrawWidth, float fDrawHeight, float fTextureWidth, float fTextureHeight, int iImageCount, int iColumns, int iRows, int iBorder,
			int iStartFrame, int iEndFrame, bool bLoops, float fFps, bool bHold)
		{
			Texture2D texture = assetBundle.Load(name, typeof(Texture2D)) as Texture2D;
			m_TileMap = new AnimatingTileMap(new PhantomTileMap(texture, iImageCount), iStartFrame, iEndFrame, fFps, bLoops);
			m_Texture = null;
			SetDrawWidthAndHeight(fDrawWidth, fDrawHeight);
		}

		/// <summary>
		/// The atlas frames named name + number, in name order, played once through (or looped).
		/// </summary>
		public void SetAsTilemap(PhantomJSONData jsonData, string name, int iScreenWidth, int iScreenHeight, float fDrawWidth, float fDrawHeight, bool bLoops, float fFps, bool bHold)
		{
			string[] frameNames = jsonData.GetFrameNames(name).ToArray();
			PhantomTileMap tileMap = new PhantomTileMap(jsonData, frameNames, iScreenWidth, iScreenHeight, 1f, 1f);
			m_TileMap = new AnimatingTileMap(tileMap, 0, frameNames.Length - 1, fFps, bLoops);
			m_Texture = null;
			SetDrawWidthAndHeight(fDrawWidth, fDrawHeight);
		}

		public void SetDrawWidthAndHeight(float fDrawWidth, float fDrawHeight)
		{
			m_fDrawWidth = fDrawWidth;
			m_fDrawHeight = fDrawHeight;
		}

		public float GetDrawWidth()
		{
			return m_fDrawWidth;
		}

		public void SetBlendingMode(int iMode)
		{
			m_iBlendingMode = iMode;
		}

		public void SetAnchorClipRect(PhantomRect rect)
		{
			m_AnchorClipRect = rect;
		}

		/// <summary>
		/// Tints the layer; null removes the tint.
		/// </summary>
		public void SetColorForLayer(PhantomColor color)
		{
			m_Color = color != null ? color.Clone() : null;
		}

		/// <summary>
		/// A disabled layer is not drawn.
		/// </summary>
		public void SetDisabled(bool bDisabled)
		{
			m_bDisabled = bDisabled;
		}

		/// <summary>
		/// Shows the sprite in place of the layer's own content (null restores it).
		/// </summary>
		public void SetReplacementSprite(PhantomSprite sprite)
		{
			m_ReplacementSprite = sprite;
		}

		public void SetReplacementHydraSprite(HydraSprite sprite)
		{
			m_ReplacementHydraSprite = sprite;
		}
		#endregion

		#region playback
		public void ResetHasAnimated()
		{
			m_bHasAnimated = false;
		}

		public void StartAnimating()
		{
			m_bHasAnimated = true;
			if (m_TileMap != null)
				m_TileMap.StartAnimating();
			if (m_ReplacementSprite != null)
				m_ReplacementSprite.StartAnimation();
		}

		public void StopAnimating()
		{
			if (m_TileMap != null)
				m_TileMap.StopAnimating();
			if (m_ReplacementSprite != null)
				m_ReplacementSprite.StopAnimation();
		}

		public void FlipPlayback()
		{
			if (m_TileMap != null)
				m_TileMap.FlipPlayback();
		}

		/// <summary>
		/// Follows the composition's frame; a tile map layer starts playing the first time its
		/// layer shows (has an opacity above 0).
		/// </summary>
		public void Update(int iFrame)
		{
			m_iCurrentFrame = iFrame;
			PhantomAfterEffectsFrameInfo info = GetFrame(iFrame);
			if (m_TileMap != null)
			{
				if (!m_bHasAnimated && info != null && info.opacity > 0f)
					StartAnimating();
				m_TileMap.Update();
			}
			if (m_ReplacementSprite != null)
				m_ReplacementSprite.Update();
		}
		#endregion

		#region placement
		private PhantomAfterEffectsFrameInfo GetFrame(int iFrame)
		{
			if (m_Frames.Length == 0)
				return null;
			if (iFrame < 0)
				iFrame = 0;
			if (iFrame >= m_Frames.Length)
				iFrame = m_Frames.Length - 1;
			return m_Frames[iFrame];
		}

		/// <summary>
		/// Where the layer's centre is at a frame: its position in the composition, scaled by the
		/// transform about the composition's centre point, offset by (xPos, yPos).
		/// </summary>
		public PhantomPoint GetCenterPointAtFrame(float xPos, float yPos, int iFrame, RenderTransform transform, PhantomPoint centerPoint)
		{
			PhantomAfterEffectsFrameInfo info = GetFrame(iFrame);
			float x = info != null ? info.xPos : 0.5f;
			float y = info != null ? info.yPos : 0.5f;
			float cx = centerPoint != null ? centerPoint.x : 0.5f;
			float cy = centerPoint != null ? centerPoint.y : 0.5f;
			float xScale = transform != null ? transform.globalScale * transform.xScale : 1f;
			float yScale = transform != null ? transform.globalScale * transform.yScale : 1f;
			if (transform != null && transform.horizFlip)
				x = 2f * cx - x;
			if (transform != null && transform.vertFlip)
				y = 2f * cy - y;
			return new PhantomPoint(xPos + cx + (x - cx) * xScale, yPos + cy + (y - cy) * yScale);
		}

		/// <summary>
		/// Draws the layer at its place for the frame; a replacement sprite is moved there and
		/// drawn instead of the layer's content.
		/// </summary>
		public void Draw(float xPos, float yPos, int iFrame, PhantomPoint centerPoint, RenderTransform transform)
		{
			PhantomAfterEffectsFrameInfo info = GetFrame(iFrame);
			if (m_bDisabled || info == null || info.opacity <= 0f)
				return;

			PhantomPoint center = GetCenterPointAtFrame(xPos, yPos, iFrame, transform, centerPoint);
			if (m_ReplacementSprite != null)
			{
				m_ReplacementSprite.SetMidPosition(center);
				m_ReplacementSprite.Draw();
			}
			else if (m_ReplacementHydraSprite != null)
				m_ReplacementHydraSprite.UpdateAndDraw(center.x, center.y, transform);
			else if (m_Texture != null)
				m_Texture.DrawMid(center, transform);
			else if (m_TileMap != null)
				m_TileMap.DrawMid(center.x, center.y, m_TileMap.GetCurrentFrame(), m_AnchorClipRect, transform);
		}
		#endregion
	}
}
