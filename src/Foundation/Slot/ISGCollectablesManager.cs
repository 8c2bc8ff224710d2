/*
 * Receives slot lifecycle callbacks for collectables (init, symbol spawn and despawn, reel state
 * changes, slot destruction) and takes the slot info object it should use.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ISGCollectablesManager
    {
        ICollectablesSlotInfo collectableSlotInfo { get; }

        void Init();
        void OnSymbolSpawn(SymbolInfo info);
        void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
        void OnSymbolDeSpawn(SymbolInfo info);
        void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);
        void OnSlotDestroy();
    }
}
