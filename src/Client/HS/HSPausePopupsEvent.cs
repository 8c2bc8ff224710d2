/*
 * Empty event that HSSlotLoadController broadcasts in Start to pause popups.
 */
namespace RENNOTIA.Client.HS
{
	public class HSPausePopupsEvent
	{
	}
}
