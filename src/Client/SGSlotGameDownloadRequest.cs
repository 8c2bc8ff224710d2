using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Asks the slot service to download a slot game's asset bundles; broadcast by the slot load
	/// screen, heard by the lobby and crash-report controllers too.
	/// </summary>
	public class SGSlotGameDownloadRequest : SGAsyncRequest, ISGSlotGameDownloadRequest
	{
		[SerializeField]
		private SGSlotGameInfo m_slotInfo;

		public SGSlotGameInfo SlotInfo { get { return m_slotInfo; } }

		public int ID { get { return m_slotInfo.ID; } }

		/// <summary>
		/// Cancels the slot's bundle downloads as well, so their results are dropped.
		/// </summary>
		public override void Cancel()
		{
			if (m_slotInfo != null)
			{
				m_slotInfo.Cancel();
			}
			base.Cancel();
		}
	}
}
