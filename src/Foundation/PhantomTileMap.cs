// Stand-in for the Phantom renderer's tile map: keeps the frames; draws nothing.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The frames of an animation: either named frames of the loaded texture atlases, or the cells
	/// of a grid texture.
	/// </summary>
	public class PhantomTileMap
	{
		private readonly PhantomTexture[] m_Frames;
		private readonly int m_iNumFrames;

		/// <summary>
		/// One frame per name, each drawn at its pixel size against the view, times the scales.
		/// Throws when a name is in no atlas.
		/// </summary>
		public PhantomTileMap(PhantomJSONData jsonData, string[] frameNames, int iViewWidth, int iViewHeight, float fXScale, float fYScale)
		{
			m_Frames = new PhantomTexture[frameNames.Length];
			for (int i = 0; i < frameNames.Length; ++i)
				m_Frames[i] = new PhantomTexture(jsonData, frameNames[i], iViewWidth, iViewHeight);
			m_iNumFrames = frameNames.Length;
		}

		/// <summary>
		/// iImageCount cells of a grid texture.
		/// </summary>
		public PhantomTileMap(Texture2D texture, int iImageCount)
		{
			m_Frames = null;
			m_iNumFrames = iImageCount;
		}

		public int GetNumFrames()
		{
			return m_iNumFrames;
		}
	}
}
