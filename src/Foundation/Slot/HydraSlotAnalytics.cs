namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Per-game analytics recorder. A game creates it in its InitSlotAnalytics override and
	/// SlotGame ends it from OnDestroy. Nothing in this code records into it, so it keeps no data
	/// and ending it has nothing to release.
	/// </summary>
	public class HydraSlotAnalytics
	{
		public void OnDestroy()
		{
		}
	}
}
