/*
 * Registers and unregisters filter delegates one at a time, or clears every registered delegate at
 * once.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectablesFilterEventController
    {
        void AddHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);
        void RemoveHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);
        void ClearHandleFilterEvents();
    }
}
