using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A weighted table of integer IDs. GetRandomID draws an integer r uniformly from
	/// [0, total weight) and returns the first entry, in insertion order, whose running weight sum
	/// exceeds r; so an entry is drawn with probability weight / total weight. Entries with weight
	/// 0 or less are never drawn. An ID added twice has two entries.
	/// </summary>
	public class PhantomWeightTable
	{
		private readonly List<int> m_ids = new List<int>();
		private readonly List<int> m_weights = new List<int>();
		private int m_iTotalWeight = 0;

		public PhantomWeightTable()
		{
		}

		public void Add(int iID, int iWeight)
		{
			m_ids.Add(iID);
			m_weights.Add(iWeight);
			if (iWeight > 0)
			{
				m_iTotalWeight += iWeight;
			}
		}

		/// <summary>
		/// Removes every entry with this ID; an ID not in the table is ignored.
		/// </summary>
		public void Remove(int iID)
		{
			for (int i = m_ids.Count - 1; i >= 0; i--)
			{
				if (m_ids[i] == iID)
				{
					if (m_weights[i] > 0)
					{
						m_iTotalWeight -= m_weights[i];
					}
					m_ids.RemoveAt(i);
					m_weights.RemoveAt(i);
				}
			}
		}

		/// <summary>
		/// Uses UnityEngine.Random, so a seeded Random repeats the draws. Returns -1 when nothing
		/// can be drawn (empty table or no positive weight).
		/// </summary>
		public int GetRandomID()
		{
			if (m_iTotalWeight <= 0)
			{
				return -1;
			}

			int iRoll = UnityEngine.Random.Range(0, m_iTotalWeight);
			for (int i = 0; i < m_ids.Count; i++)
			{
				if (m_weights[i] <= 0)
				{
					continue;
				}
				iRoll -= m_weights[i];
				if (iRoll < 0)
				{
					return m_ids[i];
				}
			}
			return -1;
		}

		public int GetNumberOfItems()
		{
			return m_ids.Count;
		}

		public int GetTotalWeight()
		{
			return m_iTotalWeight;
		}
	}
}
