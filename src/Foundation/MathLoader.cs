using Newtonsoft.Json.Linq;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A game's math data, read from a text asset: reel strips, weight tables, named value lists
	/// and pay tables. The text is a JSON object:
	/// <code>
	/// {
	///   "reels":   { "Main": [[0, 3, 5, 1], [2, 4, 0], ...], "Free": [...] },
	///   "weights": { "CrownValues": [[100, 50], [200, 25], [-1, 5]] },
	///   "values":  { "FSCount": [0, 0, 0, 8, 10, 15] },
	///   "pays":    [ [[0, 0, 5, 20, 100], [0, 0, 2, 10, 50], ...] ]
	/// }
	/// </code>
	/// "reels" maps a set name to its strips, one array of symbol IDs per reel. "weights" maps a
	/// table name to [id, weight] pairs. "values" maps a name to a list of numbers. "pays" is a
	/// list of pay tables, each one row per symbol with the pay for 1, 2, 3... of a kind. Every
	/// getter returns a fresh copy, so callers may change what they get.
	/// </summary>
	public class MathLoader
	{
		private readonly JObject m_Root;

		/// <summary>
		/// The two flags chose between the original's parsers and checked one against the other;
		/// this loader has a single parser, so they change nothing.
		/// </summary>
		public MathLoader(string text, bool bUseOptimizedLoader, bool bCompareResults)
		{
			m_Root = JObject.Parse(text);
		}

		/// <summary>
		/// The strips of a reel set: [reel][position] = symbol ID.
		/// </summary>
		public int[][] GetReelProbs(string sSetName)
		{
			return ToJagged(m_Root["reels"][sSetName]);
		}

		/// <summary>
		/// Pay table iIndex: [symbol][count - 1] = pay.
		/// </summary>
		public int[][] GetSymbolPayArray(int iIndex)
		{
			return ToJagged(m_Root["pays"][iIndex]);
		}

		/// <summary>
		/// The named list of numbers.
		/// </summary>
		public int[] GetValueList(string sListName)
		{
			return m_Root["values"][sListName].ToObject<int[]>();
		}

		/// <summary>
		/// A new weight table holding the named [id, weight] pairs.
		/// </summary>
		public PhantomWeightTable GetWeightTable(string sTableName)
		{
			PhantomWeightTable table = new PhantomWeightTable();
			foreach (int[] pair in ToJagged(m_Root["weights"][sTableName]))
				table.Add(pair[0], pair[1]);
			return table;
		}

		private static int[][] ToJagged(JToken token)
		{
			JArray rows = (JArray)token;
			int[][] result = new int[rows.Count][];
			for (int i = 0; i < rows.Count; ++i)
				result[i] = rows[i].ToObject<int[]>();
			return result;
		}
	}
}
