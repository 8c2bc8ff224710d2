/*
 * Reports potential collectable counts per reel or per set, and the bonus id tied to a set.
 */
namespace RENNOTIA.Foundation.Slot {
    public interface ICollectablesSlotInfo
    {
        int GetPotentialCollectablesForReel(uint RSUID);
        int GetPotentialCollectablesForSet(int iSetID);

        int GetAssociatedBonusIDForSet(int iSetID);
    }
}
