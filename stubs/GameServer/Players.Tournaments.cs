// Stands in for the tournament operator of the game's server: the tournaments themselves run in
// Players.cs from the spins the clients report; here the operator can close the running one early.
using System.Collections.Generic;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>
		/// Ends the running tournament now, as if its time were up: it moves back to the nearest free
		/// earlier id, so its players find it completed at their next poll and can collect their place.
		/// </summary>
		public void EndTournament()
		{
			lock (m_lock)
			{
				long current = CurrentTournament(), id = current - 1;
				Dictionary<int, Entry> entries;
				if (!m_tournaments.TryGetValue(current, out entries)) return;
				while (m_tournaments.ContainsKey(id)) id--;
				m_tournaments.Remove(current);
				m_tournaments[id] = entries;
			}
		}
	}
}
