using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Asks the slot service to load a downloaded slot game into its slot interface.
	/// </summary>
	public class SGSlotGameLoadRequest : SGAsyncRequest, ISGSlotGameLoadRequest
	{
		[SerializeField]
		private SGSlotGameInfo m_slotInfo;

		public SGSlotGameInfo SlotInfo { get { return m_slotInfo; } }
	}
}
