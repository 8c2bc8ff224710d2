namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// A reel that gives each normal lock-it symbol coming onto it a credit value: the value
	/// delegate is asked with the reel set's ID and the reel's ID.
	/// </summary>
	public class LockItLinkReel : HydraSlotReel
	{
		public delegate long DelegateGetValueForLockItSymbol(int iReelSetID, int iSlotReelID);

		private readonly int iNormalLockItSymbolID;
		private readonly DelegateGetValueForLockItSymbol getValue;

		public LockItLinkReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn, int iNormalLockItSymbolID, DelegateGetValueForLockItSymbol getValue)
			: base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn)
		{
			this.iNormalLockItSymbolID = iNormalLockItSymbolID;
			this.getValue = getValue;
		}

		public override void CloneSymbolAtPoint(int row, int stripIndex)
		{
			base.CloneSymbolAtPoint(row, stripIndex);
			GiveValue(row);
		}

		public override void SetSymbolType(int row, int iSymbolID)
		{
			base.SetSymbolType(row, iSymbolID);
			GiveValue(row);
		}

		private void GiveValue(int row)
		{
			LockItLinkDecoratedSymbol symbol = slotSymbols[row] as LockItLinkDecoratedSymbol;
			if (symbol != null && getValue != null && slotSymbolTypes[row] == iNormalLockItSymbolID)
			{
				symbol.BaseCreditValue = getValue(GetReelSetID(), iSlotReelID);
			}
		}

		/// <summary>
		/// The reel set the reel belongs to: the set takes the reel's landed calls (see
		/// HydraReelSet.Add); 0 while the reel is in none.
		/// </summary>
		private int GetReelSetID()
		{
			HydraReelSet set = handleReelLandedEvent != null ? handleReelLandedEvent.Target as HydraReelSet : null;
			return set != null ? set.GetReelSetID() : 0;
		}
	}
}
