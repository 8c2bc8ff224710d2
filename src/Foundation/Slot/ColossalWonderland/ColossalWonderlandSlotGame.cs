namespace RENNOTIA.Foundation.Slot.ColossalWonderland
{
	/// <summary>
	/// Colossal Wonderland: the five-reel colossal base joined to its controller, which sets the
	/// family's settings and gives the game its 96% math model. The game's own content (art, reels
	/// and math data) is not in the source, so it loads the shared Hydra assets only and has no
	/// reel set.
	/// </summary>
	public class ColossalWonderlandSlotGame : OBDERELColossalReelsSlotGame
	{
		public override string GetSlotName()
		{
			return "Colossal Wonderland";
		}
	}
}
