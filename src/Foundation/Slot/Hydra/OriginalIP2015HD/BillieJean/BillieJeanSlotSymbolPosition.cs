namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
	/// <summary>
	/// The copies of a SlotSymbolPosition the math model shuffles and hands out as wild places, so
	/// that moving one never moves another.
	/// </summary>
	public static class BillieJeanSlotSymbolPosition
	{
		public static SlotSymbolPosition Clone(this SlotSymbolPosition position)
		{
			return new SlotSymbolPosition(position.reel, position.row);
		}
	}
}
