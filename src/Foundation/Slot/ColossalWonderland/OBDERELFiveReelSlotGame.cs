using RENNOTIA.Foundation.Slot;
using RENNOTIA.Foundation.Slot.Hydra;

namespace FiveReelsNamedSpace
{
	/// <summary>
	/// Base of the five-reel games, as the Colossal Wonderland controller configures it: a Hydra
	/// reel game with the family's static settings and the paychart moves its controllers call on
	/// the dashboard's payglass requests. The settings are static, so they apply to every game of
	/// the family in the process.
	/// </summary>
	public abstract class OBDERELFiveReelSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// The reels are drawn under the open paycharts.
		/// </summary>
		public static bool drawSlotInPaycharts = true;
		/// <summary>
		/// The help screen is drawn in the game's subregion instead of the whole view.
		/// </summary>
		public static bool useHelpScreenSubRegion = false;
		public static bool CONFIG_ShowRetailDashboardButtons = true;

		/// <summary>
		/// A next-page request shows the paycharts: the request opens them when they are closed
		/// (the base pages them when they are open).
		/// </summary>
		public virtual void DoShowNextPaychart()
		{
			OpenPaycharts();
		}

		public virtual void DoShowPreviousPaychart()
		{
			OpenPaycharts();
		}

		/// <summary>
		/// Back to the game: the paycharts close if they are still open.
		/// </summary>
		public virtual void DoClosePaycharts()
		{
			if (m_pPaychartObject != null && m_pPaychartObject.IsOpen())
			{
				m_pPaychartObject.Close();
				SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.CLOSE_PAYCHARTS));
			}
		}

		private void OpenPaycharts()
		{
			if (m_pPaychartObject != null && !m_pPaychartObject.IsOpen() && OkToShowOrChangePaychart())
			{
				m_pPaychartObject.Open();
				HandleOpenPaycharts();
				SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.SHOW_PAYCHARTS));
			}
		}
	}
}
