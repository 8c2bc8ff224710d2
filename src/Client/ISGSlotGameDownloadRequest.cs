/*
 * An async request that downloads a slot game, described by its info.
 */
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	public interface ISGSlotGameDownloadRequest : ISGAsyncRequest
	{
		SGSlotGameInfo SlotInfo { get; }
	}
}
