namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.NemosVoyage
{
	/// <summary>
	/// The Nemo's Voyage reel game: the 2014 Original IP base joined to its controller, which
	/// installs the game's math model and moves the game's screen region when free spins start
	/// and end. The game's own content (symbols, reels, strips, art) is not in the source, so it
	/// loads the shared Hydra and Original IP assets only and has no reel set.
	/// </summary>
	public class NemosVoyageSlotGame : OriginalIPSlotGame2014
	{
		public NemosVoyageSlotGame() : base()
		{
		}

		public override string GetSlotName()
		{
			return "Nemos Voyage";
		}
	}
}
