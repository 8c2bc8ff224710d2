// Stand-in for the Phantom renderer's bitmap font: keeps the texture; draws nothing.
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A bitmap font: glyphs laid out on a texture, either in a fixed grid or as atlas frames named
	/// prefix + character code. Nothing is rendered, so only the texture is kept.
	/// </summary>
	public class PhantomFont
	{
		private readonly Texture2D m_Texture;

		public PhantomFont(Texture2D texture, float fTextureWidth, float fTextureHeight)
		{
			m_Texture = texture;
		}

		public PhantomFont(Texture2D texture, int iGridWidth, int iCharHeight, int iCharsPerLine, float fTextureWidth, float fTextureHeight)
		{
			m_Texture = texture;
		}

		public PhantomFont(Texture2D texture, TextAsset atlasDescription, string sFilenamePrefix, int iViewWidth, int iViewHeight)
		{
			m_Texture = texture;
		}
	}
}
