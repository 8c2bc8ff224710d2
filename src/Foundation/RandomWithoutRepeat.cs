using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Hands out the integers from iMin up to but not including iMax in a random order, each once,
	/// then starts a new random round. A new round never begins with the value that ended the
	/// last one, so no value comes twice in a row.
	/// </summary>
	public class RandomWithoutRepeat
	{
		private readonly int m_iMin;
		private readonly int m_iMax;
		private readonly List<int> m_remaining = new List<int>();
		private int m_iLast;

		public RandomWithoutRepeat(int iMin, int iMax)
		{
			m_iMin = iMin;
			m_iMax = iMax;
			m_iLast = iMin - 1;
		}

		/// <summary>
		/// With an empty range (iMax not above iMin) this returns iMin.
		/// </summary>
		public int GetNextIndex()
		{
			if (m_iMax <= m_iMin)
			{
				return m_iMin;
			}

			if (m_remaining.Count == 0)
			{
				for (int i = m_iMin; i < m_iMax; i++)
				{
					m_remaining.Add(i);
				}
			}

			int iPick = UnityEngine.Random.Range(0, m_remaining.Count);
			if (m_remaining[iPick] == m_iLast && m_remaining.Count > 1)
			{
				// Only possible on the first draw of a round: take any other value.
				iPick = (iPick + UnityEngine.Random.Range(1, m_remaining.Count)) % m_remaining.Count;
			}

			m_iLast = m_remaining[iPick];
			m_remaining.RemoveAt(iPick);
			return m_iLast;
		}
	}
}
