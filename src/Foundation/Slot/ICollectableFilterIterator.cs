/*
 * Describes an iterator exposing set, reel, row and symbol ids, a bool GetNext step, and filter
 * calls.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectableFilterIterator
    {
        int iSetID { get; }
        int iReelID { get; }
        int iRowID { get; }
        int iSymbolID { get; }
        bool GetNext();
        void FilterCurrentSymbol();
        void FilterTargetSymbol(int iRowID);
    }
}
