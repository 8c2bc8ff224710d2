namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.ForbiddenDragonsHD
{
	/// <summary>
	/// Forbidden Dragons HD: the HD colossal-reel base joined to its controller. The game's own
	/// content (art, reels and math) is not in the source, so it loads the shared Hydra assets
	/// only and has no reel set.
	/// </summary>
	public class ForbiddenDragonsHDSlotGame : HydraColossalSlotGameHD
	{
		public override string GetSlotName()
		{
			return "Forbidden Dragons HD";
		}
	}
}
