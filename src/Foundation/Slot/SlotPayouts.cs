namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A payout as the slot interface hands it to the client (ISGSlotGameInterface.OnPayout).
	/// </summary>
	public class SlotPayout
	{
		/// <summary>
		/// The credits paid.
		/// </summary>
		public long Credits { get; private set; }

		public SlotPayout(SlotEventPayout payout)
		{
			Credits = payout.creditsPaid;
		}
	}

	/// <summary>
	/// A line pay as the slot interface hands it to the client (ISGSlotGameInterface.OnLinePayout).
	/// </summary>
	public class SlotLinePay
	{
		public int SymbolRank { get; private set; }
		public int NumberOfSymbols { get; private set; }

		public SlotLinePay(SlotEventLinePay linePay)
		{
			SymbolRank = linePay.symbolRank;
			NumberOfSymbols = linePay.numberOfSymbols;
		}
	}

	/// <summary>
	/// A scatter pay as the slot interface hands it to the client
	/// (ISGSlotGameInterface.OnScatterPayout).
	/// </summary>
	public class SlotScatterPay
	{
		public int SymbolRank { get; private set; }
		public int NumberOfSymbols { get; private set; }

		public SlotScatterPay(SlotEventScatterPay scatterPay)
		{
			SymbolRank = scatterPay.symbolRank;
			NumberOfSymbols = scatterPay.numberOfSymbols;
		}
	}
}
