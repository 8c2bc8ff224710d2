namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set that pays ways instead of paylines: DoPaylinePayouts runs the ways evaluation
	/// (HydraReelSet.DoAnywayPayPayouts) over the paying symbols (SetPayingSymbols; without them,
	/// the symbols on the first reel).
	/// </summary>
	public class HydraAnywayPayReelSet : HydraReelSet
	{
		public HydraAnywayPayReelSet()
		{
		}

		public override void DoPaylinePayouts()
		{
			DoAnywayPayPayouts();
		}
	}
}
