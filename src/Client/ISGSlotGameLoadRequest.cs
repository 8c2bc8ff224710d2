/*
 * An async request that loads a slot game, described by its info.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameLoadRequest : ISGAsyncRequest
	{
		SGSlotGameInfo SlotInfo {get;}	
	}
}
