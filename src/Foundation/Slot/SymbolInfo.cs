namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A symbol as the collectables code sees it: where it sits (reel set, reel, visible row, strip
	/// stop) and which symbol it is. bFiltered marks it as ruled out of spawning a collectable.
	/// </summary>
	public class SymbolInfo
	{
		public int iSetID;
		public int iReelID;
		public int iRowID;
		public int iStopID;
		public int iSymbolID;
		public bool bFiltered;
	}
}
