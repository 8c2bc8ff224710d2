using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A game's paylines read from a text asset. The text is a JSON object:
	/// <code>
	/// { "paylines": [[2, 2, 2, 2, 2], [1, 1, 1, 1, 1], ...],
	///   "colors":   [[1, 0, 0, 1], [0, 1, 0, 1], ...] }
	/// </code>
	/// "paylines" lists one array per line with the row on each reel (visible rows counted from 1);
	/// "colors" is optional and gives [r, g, b, a] per line, in the same order. Without it, or for
	/// lines past its end, each line gets a colour of its own.
	/// </summary>
	public class PaylineConfigData
	{
		private readonly int[][] m_Paylines;
		private readonly PhantomColor[] m_Colors;

		public PaylineConfigData(string text)
		{
			JObject root = JObject.Parse(text);
			JArray lines = (JArray)root["paylines"];
			m_Paylines = new int[lines.Count][];
			for (int i = 0; i < lines.Count; i++)
			{
				m_Paylines[i] = lines[i].ToObject<int[]>();
			}
			m_Colors = GetDefaultColors(m_Paylines.Length);
			JArray colors = root["colors"] as JArray;
			for (int i = 0; colors != null && i < colors.Count && i < m_Colors.Length; i++)
			{
				float[] c = colors[i].ToObject<float[]>();
				m_Colors[i] = new PhantomColor(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1f);
			}
		}

		public int[][] GetPaylineShapes()
		{
			return m_Paylines;
		}

		public PhantomColor[] GetPaylineColors()
		{
			return m_Colors;
		}

		/// <summary>
		/// count opaque colours at evenly spaced hues.
		/// </summary>
		public static PhantomColor[] GetDefaultColors(int count)
		{
			PhantomColor[] colors = new PhantomColor[count];
			for (int i = 0; i < count; i++)
			{
				float h = ((i * 0.618034f) % 1f) * 6f;
				float x = 1f - System.Math.Abs(h % 2f - 1f);
				int sector = (int)h;
				float r = (sector == 0 || sector == 5) ? 1f : (sector == 1 || sector == 4) ? x : 0f;
				float g = (sector == 1 || sector == 2) ? 1f : (sector == 0 || sector == 3) ? x : 0f;
				float b = (sector == 3 || sector == 4) ? 1f : (sector == 2 || sector == 5) ? x : 0f;
				colors[i] = new PhantomColor(r, g, b, 1f);
			}
			return colors;
		}
	}
}
