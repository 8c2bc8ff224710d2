namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Walks the visible symbols of a reel set, reel by reel from the left and row by row from the
	/// top: each GetNext that returns true sets pSymbol, iReelID and iRowID (visible rows from 1).
	/// With bIncludeWilds false, wild symbols are skipped. ShiftToNextReel skips the rest of the
	/// current reel.
	/// </summary>
	public class HydraReelSetIterator
	{
		public HydraSymbol pSymbol;
		public int iReelID;
		public int iRowID;

		public readonly HydraReelSet pSet;
		private readonly bool bIncludeWilds;

		public HydraReelSetIterator(HydraReelSet set, bool bIncludeWilds)
		{
			pSet = set;
			this.bIncludeWilds = bIncludeWilds;
			iReelID = 0;
			iRowID = 0;
		}

		public bool GetNext()
		{
			while (iReelID < pSet.GetNumberOfReels())
			{
				iRowID++;
				if (iRowID > pSet.GetNumberOfVisibleRowsForReel(iReelID))
				{
					iReelID++;
					iRowID = 0;
					continue;
				}
				pSymbol = pSet.GetHydraSymbolImage(iReelID, iRowID);
				if (bIncludeWilds || !pSymbol.SymbolIsWild())
				{
					return true;
				}
			}
			pSymbol = null;
			return false;
		}

		public void ShiftToNextReel()
		{
			iReelID++;
			iRowID = 0;
		}
	}
}
