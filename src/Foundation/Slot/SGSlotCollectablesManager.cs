namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The slot side of collectables, one per SlotGame. While enabled it passes symbol and reel
	/// callbacks on to the client manager, keeping back symbols the filter rules out (unless
	/// spawning is forced). When reels stop, the filter handlers first get to filter the visible
	/// symbols.
	/// </summary>
	public class SGSlotCollectablesManager : ISGSlotCollectablesManager
	{
		private readonly CollectablesFilter m_filter = new CollectablesFilter();
		private ISGCollectablesManager m_clientManager;
		private ICollectablesSlotInfo m_slotInfo;

		public bool bEnabled { get; set; }
		public bool forceCollectableSpawning { get; set; }

		public ICollectablesFilterTableController filterTableController { get { return m_filter; } }
		public ICollectablesFilterTableChecker filterTableChecker { get { return m_filter; } }
		public ICollectablesFilterEventController filterEventController { get { return m_filter; } }
		public ICollectablesFilterEventDispatcher filterEventDispatcher { get { return m_filter; } }

		public void Init()
		{
			if (m_clientManager != null)
			{
				m_clientManager.Init();
			}
		}

		public void SetClientCollectablesManager(ISGCollectablesManager clientManager)
		{
			m_clientManager = clientManager;
			if (m_clientManager != null && m_slotInfo != null)
			{
				m_clientManager.SetCollectablesSlotInfoObject(m_slotInfo);
			}
		}

		public void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo)
		{
			m_slotInfo = slotInfo;
			if (m_clientManager != null)
			{
				m_clientManager.SetCollectablesSlotInfoObject(slotInfo);
			}
		}

		public void OnSymbolSpawn(SymbolInfo info)
		{
			if (IsActive() && (forceCollectableSpawning || m_filter.SymbolInfoEnabled(info)))
			{
				m_clientManager.OnSymbolSpawn(info);
			}
		}

		public void OnSymbolDeSpawn(SymbolInfo info)
		{
			if (IsActive())
			{
				m_clientManager.OnSymbolDeSpawn(info);
			}
		}

		public void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols)
		{
			if (!IsActive())
			{
				return;
			}
			if (iReelState == ReelStates.STOPPED && !forceCollectableSpawning)
			{
				m_filter.DispatchFilterEvent(visableSymbols);
			}
			m_clientManager.OnReelStateChanged(iReelState, visableSymbols);
		}

		/// <summary>
		/// Drops the filter handlers and the client manager after telling it the slot is gone.
		/// </summary>
		public void OnSlotDestroy()
		{
			m_filter.ClearHandleFilterEvents();
			if (m_clientManager != null)
			{
				m_clientManager.OnSlotDestroy();
			}
			m_clientManager = null;
			m_slotInfo = null;
		}

		private bool IsActive()
		{
			return bEnabled && m_clientManager != null;
		}
	}
}
