namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Shows one of the spin's winning lines: winningLines[currentShowingIndex], or none when the
	/// index is -1. bCycling is set when the line comes from the repeating payline cycle rather than
	/// the first pass.
	/// </summary>
	public class SlotEventShowWinningLine : SlotEvent
	{
		public PhantomArrayList<WinningLineInfo> winningLines;
		public int currentShowingIndex;
		public bool bCycling;

		public SlotEventShowWinningLine(PhantomArrayList<WinningLineInfo> winningLines, int currentShowingIndex, bool bCycling)
			: base(SlotEventTypes.SHOW_WINNING_LINE)
		{
			this.winningLines = winningLines;
			this.currentShowingIndex = currentShowingIndex;
			this.bCycling = bCycling;
		}
	}
}
