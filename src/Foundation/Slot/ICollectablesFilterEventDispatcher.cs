/*
 * Dispatches a filter event carrying an array of symbol infos.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectablesFilterEventDispatcher {
        void DispatchFilterEvent (SymbolInfo[] infos);
    }
}
