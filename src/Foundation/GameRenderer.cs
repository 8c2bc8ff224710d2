// Stand-in for the Phantom game renderer: keeps registered fonts; renders nothing.
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The renderer the Phantom drawing goes through. Nothing is rendered: it keeps the fonts
	/// registered with it, and makes no materials.
	/// </summary>
	public class GameRenderer
	{
		/// <summary>
		/// Screen layout settings of renderables.
		/// </summary>
		public class ScreenSettings
		{
			/// <summary>
			/// The part of the screen a renderable is confined to.
			/// </summary>
			public class SubRegion
			{
			}
		}

		private readonly List<PhantomFontAsset> m_Fonts = new List<PhantomFontAsset>();

		/// <summary>
		/// Registers a font once; adding it again does nothing.
		/// </summary>
		public void AddFont(PhantomFontAsset font)
		{
			if (font != null && !m_Fonts.Contains(font))
				m_Fonts.Add(font);
		}

		/// <summary>
		/// Frees the material made for a texture. The stand-in makes none, so there is nothing to
		/// free.
		/// </summary>
		public void RemoveSharedMaterial(Texture2D texture)
		{
		}
	}
}
