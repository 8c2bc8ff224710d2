namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst.DeanMartinsWildPartyHydra
{
	/// <summary>
	/// One of the eleven items of the Dean Martin pick screen: a Hydra pick'em item whose prize ID
	/// is its place on the screen (the transition looks the prize up by it).
	/// </summary>
	public class DeanMartinsWildPartyHydraPickemObject : HydraPickemObject
	{
		public DeanMartinsWildPartyHydraPickemObject(PhantomRect rect, TransferPrizeInfo fnTransfer, int iPrizeValue, int iPrizeID)
			: base(rect, fnTransfer, iPrizeValue, iPrizeID)
		{
		}
	}
}
