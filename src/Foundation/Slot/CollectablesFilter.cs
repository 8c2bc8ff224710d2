using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Decides which symbols may carry a collectable. It holds three filter tables keyed by
	/// unsigned ids (reels, symbols, reel stops, each per reel set) and the handlers that get to
	/// filter a batch of landed symbols one by one.
	/// </summary>
	public class CollectablesFilter : ICollectablesFilterTableController, ICollectablesFilterTableChecker, ICollectablesFilterEventController, ICollectablesFilterEventDispatcher
	{
		/// <summary>
		/// Walks a batch with GetNext and may filter the current symbol or another row of its reel.
		/// </summary>
		public delegate void FilterDelegate(ICollectableFilterIterator iterator);

		private readonly HashSet<uint> m_filteredReels = new HashSet<uint>();
		private readonly HashSet<uint> m_filteredSymbols = new HashSet<uint>();
		private readonly HashSet<uint> m_filteredStops = new HashSet<uint>();
		private FilterDelegate m_handleFilterEvent;

		/// <summary>
		/// Reel id: set in the top byte, reel in the next.
		/// </summary>
		public static uint GetRSUID(int iSetID, int iReelID)
		{
			return ((uint)iSetID << 24) | (((uint)iReelID & 0xFF) << 16);
		}

		/// <summary>
		/// Symbol id: set in the top byte, symbol in the low bytes.
		/// </summary>
		public static uint GetSSUID(int iSetID, int iSymbolID)
		{
			return ((uint)iSetID << 24) | ((uint)iSymbolID & 0xFFFF);
		}

		/// <summary>
		/// Stop id: the reel id plus the strip stop in the low bytes.
		/// </summary>
		public static uint GetSUID(int iSetID, int iReelID, int iStopID)
		{
			return GetRSUID(iSetID, iReelID) | ((uint)iStopID & 0xFFFF);
		}

		public void ReelFilterAdd(int iSetID, int iReelID) { m_filteredReels.Add(GetRSUID(iSetID, iReelID)); }
		public void ReelFilterRemove(int iSetID, int iReelID) { m_filteredReels.Remove(GetRSUID(iSetID, iReelID)); }
		public void SymbolFilterAdd(int iSetID, int iSymbolID) { m_filteredSymbols.Add(GetSSUID(iSetID, iSymbolID)); }
		public void SymbolFilterRemove(int iSetID, int iSymbolID) { m_filteredSymbols.Remove(GetSSUID(iSetID, iSymbolID)); }
		public void ReelStopFilterAdd(int iSetID, int iReelID, int iStopID) { m_filteredStops.Add(GetSUID(iSetID, iReelID, iStopID)); }

		public bool ReelEnabled(uint RSUID) { return !m_filteredReels.Contains(RSUID); }
		public bool SymbolEnabled(uint SSUID) { return !m_filteredSymbols.Contains(SSUID); }
		public bool StopEnabled(uint SUID) { return !m_filteredStops.Contains(SUID); }

		/// <summary>
		/// False when the symbol was filtered by a handler or any of its reel, symbol or stop is in
		/// the tables.
		/// </summary>
		public bool SymbolInfoEnabled(SymbolInfo symbolInfo)
		{
			return !symbolInfo.bFiltered
				&& ReelEnabled(GetRSUID(symbolInfo.iSetID, symbolInfo.iReelID))
				&& SymbolEnabled(GetSSUID(symbolInfo.iSetID, symbolInfo.iSymbolID))
				&& StopEnabled(GetSUID(symbolInfo.iSetID, symbolInfo.iReelID, symbolInfo.iStopID));
		}

		public void AddHandleFilterEvent(FilterDelegate handleFilterEvent) { m_handleFilterEvent += handleFilterEvent; }
		public void RemoveHandleFilterEvent(FilterDelegate handleFilterEvent) { m_handleFilterEvent -= handleFilterEvent; }
		public void ClearHandleFilterEvents() { m_handleFilterEvent = null; }

		/// <summary>
		/// Each handler in turn gets its own pass over the whole batch.
		/// </summary>
		public void DispatchFilterEvent(SymbolInfo[] infos)
		{
			if (m_handleFilterEvent == null || infos == null) { return; }
			foreach (FilterDelegate handler in m_handleFilterEvent.GetInvocationList())
			{
				handler(new Iterator(infos));
			}
		}

		/// <summary>
		/// Starts before the first entry; GetNext moves on and returns false past the last.
		/// </summary>
		private class Iterator : ICollectableFilterIterator
		{
			private readonly SymbolInfo[] m_infos;
			private int m_iIndex = -1;

			public Iterator(SymbolInfo[] infos) { m_infos = infos; }

			private SymbolInfo Current { get { return m_infos[m_iIndex]; } }
			public int iSetID { get { return Current.iSetID; } }
			public int iReelID { get { return Current.iReelID; } }
			public int iRowID { get { return Current.iRowID; } }
			public int iSymbolID { get { return Current.iSymbolID; } }

			public bool GetNext()
			{
				if (m_iIndex < m_infos.Length) { m_iIndex++; }
				return m_iIndex < m_infos.Length;
			}

			public void FilterCurrentSymbol()
			{
				Current.bFiltered = true;
			}

			/// <summary>
			/// Filters the symbol in the given row of the current symbol's reel, if it is in the
			/// batch.
			/// </summary>
			public void FilterTargetSymbol(int iRowID)
			{
				foreach (SymbolInfo info in m_infos)
				{
					if (info.iSetID == Current.iSetID && info.iReelID == Current.iReelID && info.iRowID == iRowID)
					{
						info.bFiltered = true;
					}
				}
			}
		}
	}
}
