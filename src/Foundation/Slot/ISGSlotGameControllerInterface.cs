/*
 * Exposes enabled, visible and dashboard-visible flags plus an input-handling check.
 */
namespace RENNOTIA.Foundation.Slot {
	public interface ISGSlotGameControllerInterface {
		bool Enabled { get; set; }
		bool Visible { get; set; }
		bool IsDashboardVisible { get; set; }

		bool ShouldSlotHandleInput();
	}
}
