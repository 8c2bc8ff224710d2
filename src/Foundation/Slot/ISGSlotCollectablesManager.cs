/*
 * Adds to the force-spawning flag an enabled flag, accessors for the four filter components, and
 * the same lifecycle callbacks that ISGCollectablesManager declares. SetClientCollectablesManager
 * takes an ISGCollectablesManager instance, so an implementation can hold one of those as well.
 */
namespace RENNOTIA.Foundation.Slot {
	public interface ISGSlotCollectablesManager :ICollectablesCanForceSpawning
	{
        bool bEnabled { get; set; }

        ICollectablesFilterTableController filterTableController { get; }
        ICollectablesFilterTableChecker filterTableChecker { get; }
        ICollectablesFilterEventController filterEventController { get; }
        ICollectablesFilterEventDispatcher filterEventDispatcher { get; }

        void Init();
        void OnSymbolSpawn(SymbolInfo info);
        void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
        void OnSymbolDeSpawn(SymbolInfo info);
        void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);
        void SetClientCollectablesManager(ISGCollectablesManager clientManager);
        void OnSlotDestroy();
    }
}
