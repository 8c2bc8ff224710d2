/*
 * Edits filters keyed by set id, adding or removing reel and symbol entries and adding reel stop
 * entries.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectablesFilterTableController
    {
        void ReelFilterAdd(int iSetID, int iReelID);
        void ReelFilterRemove(int iSetID, int iReelID);
        void SymbolFilterAdd(int iSetID, int iSymbolID);
        void SymbolFilterRemove(int iSetID, int iSymbolID);
        void ReelStopFilterAdd(int iSetID, int iReelID, int iStopID);
    }
}
