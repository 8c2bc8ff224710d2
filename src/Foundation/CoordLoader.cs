using System.Collections.Generic;
using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A game's screen layout: rectangles by coordinate ID, read from a text asset. The text is a
	/// JSON array whose item n is the rectangle of ID n as [x, y, w, h] in screen fractions (x, y
	/// the top-left corner); null stands for an unused ID. For example
	/// <code>[[0, 0, 1, 1], null, [0.1, 0.2, 0.3, 0.4]]</code>
	/// </summary>
	public class CoordLoader
	{
		private readonly List<PhantomRect> m_Rects = new List<PhantomRect>();

		public CoordLoader()
		{
		}

		/// <summary>
		/// Replaces the layout with the one in text, moving every rectangle by (fOffsetX, fOffsetY);
		/// zero offsets keep the positions as written.
		/// </summary>
		public void Load(string text, float fOffsetX, float fOffsetY)
		{
			m_Rects.Clear();
			foreach (JToken item in JArray.Parse(text))
			{
				JArray values = item as JArray;
				if (values == null)
				{
					m_Rects.Add(null);
					continue;
				}
				m_Rects.Add(new PhantomRect((float)values[0] + fOffsetX, (float)values[1] + fOffsetY, (float)values[2], (float)values[3]));
			}
		}

		/// <summary>
		/// A copy of the rectangle, so callers may change it (some games shrink what they get)
		/// without changing the layout.
		/// </summary>
		public PhantomRect GetRect(int iCoordID)
		{
			return m_Rects[iCoordID].Clone();
		}

		/// <summary>
		/// Also a copy, as GetRect.
		/// </summary>
		public PhantomRect GetNewRect(int iCoordID)
		{
			return m_Rects[iCoordID].Clone();
		}

		public PhantomPoint GetMidPoint(int iCoordID)
		{
			return m_Rects[iCoordID].Center();
		}
	}
}
