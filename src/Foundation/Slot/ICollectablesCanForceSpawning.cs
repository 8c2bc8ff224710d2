/*
 * Exposes a settable force-spawning flag, which ISGSlotCollectablesManager inherits.
 */
namespace RENNOTIA.Foundation.Slot
{
    public interface ICollectablesCanForceSpawning
    {
        bool forceCollectableSpawning { get;  set; }
    }
}
