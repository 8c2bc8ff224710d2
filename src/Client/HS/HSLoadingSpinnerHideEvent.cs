/*
 * Empty event type whose broadcast tells HSEventLoadingSpinnerController to hide its spinner.
 */
namespace RENNOTIA.Client.HS
{
	public class HSLoadingSpinnerHideEvent
	{
	}
}
