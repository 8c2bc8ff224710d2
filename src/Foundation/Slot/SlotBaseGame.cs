namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Settings shared by the slot games that predate the Hydra reel games. E_GRAPHICS_MODE names
	/// the art a game draws with; HydraReelSlotGame.CONFIG_GraphicsMode takes its values as ints.
	/// </summary>
	public static class SlotBaseGame
	{
		public enum E_GRAPHICS_MODE
		{
			STATIC = 0,
			ANIMATING = 1,
			HD = 2,
		}
	}
}
