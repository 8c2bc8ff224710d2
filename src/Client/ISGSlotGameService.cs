/*
 * Exposes the slot game interface, the slot asset version and whether a slot is playing.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameService : ISGMonoBehaviourService
	{
		ISGSlotGameInterface Interface { get; }
		string SlotAssetVersion { get; }
		bool IsPlayingSlot { get ; }
	}
}
