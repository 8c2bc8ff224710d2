/*
 * Names what the slot renders: reels, which is the standard state, paycharts, or bonus.
 */
namespace RENNOTIA.Foundation.Slot {
	public enum RenderStates
	{
		SHOWING_REELS, //standard state
		SHOWING_PAYCHARTS,
		SHOWING_BONUS
	}
}
