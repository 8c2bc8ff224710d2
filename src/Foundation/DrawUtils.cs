// Stand-in for the Phantom drawing utilities: keeps clip and draw-region state; draws nothing.
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Drawing state shared by everything drawn: the clip rectangle, a stack of added clip
	/// rectangles and the draw region, all in screen fractions.
	/// </summary>
	public static class DrawUtils
	{
		private static readonly GameRenderer s_Renderer = new GameRenderer();
		private static readonly List<PhantomRect> s_AddedClipRects = new List<PhantomRect>();
		private static PhantomRect s_ClipRect;
		private static PhantomRect s_DrawRegion;

		public static GameRenderer GetGameRenderer()
		{
			return s_Renderer;
		}

		public static void SetClipRect(PhantomRect rect)
		{
			s_ClipRect = rect;
		}

		public static void UnSetClipRect()
		{
			s_ClipRect = null;
		}

		/// <summary>
		/// Pushes a clip rectangle; pair each call with RemoveLastClipRectAdded.
		/// </summary>
		public static void AddClipRect(PhantomRect rect)
		{
			s_AddedClipRects.Add(rect);
		}

		public static void RemoveLastClipRectAdded()
		{
			if (s_AddedClipRects.Count > 0)
				s_AddedClipRects.RemoveAt(s_AddedClipRects.Count - 1);
		}

		public static void SetDrawRegion(PhantomRect rect)
		{
			s_DrawRegion = rect;
		}

		public static void UnSetDrawRegion()
		{
			s_DrawRegion = null;
		}

		/// <summary>
		/// The draw region, or the whole screen when none is set.
		/// </summary>
		public static PhantomRect GetDrawRegionRect()
		{
			return s_DrawRegion != null ? s_DrawRegion : new PhantomRect(0f, 0f, 1f, 1f);
		}
	}
}
