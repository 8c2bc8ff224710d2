/*
 * Registers main and free reel tables plus the jackpot weight and value tables. On each spin
 * outside free spins it adds a weighted-random jackpot value to a running prize before the usual
 * symbol selection, and the prize keeps growing until ResetJackpotVariables clears it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	public class WealthOfTheDragonMathModel : HydraPhantomMathModel
	{
		private const string REEL_SET_MAIN = "Main";
		private const string REEL_SET_FREE = "Free";
		
		private const string STR_CONST_JACKPOT_WEIGHTS = "JackpotWeights";
		private const string STR_CONST_JACKPOT_VALUES = "JackpotValues";
		
		private long lJackpotPrize;

		public WealthOfTheDragonMathModel()
		{
			this.sReelProbKeys.Add(REEL_SET_MAIN);
			this.sReelProbKeys.Add(REEL_SET_FREE);
			
			this.sWeightKeys.Add(STR_CONST_JACKPOT_WEIGHTS);
			this.sValueKeys.Add(STR_CONST_JACKPOT_VALUES);
		}
		
		protected override int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			if(bDoingFreeSpins == false)
			{
				// The weight table picks an index, and the value list entry at that index is
				// added.
				lJackpotPrize += this.GetArrayListValueAt(STR_CONST_JACKPOT_VALUES, this.GetWeightTable(STR_CONST_JACKPOT_WEIGHTS).GetRandomID());
			}
			
			return base.SetHydraClumpSymbols(bDoingFreeSpins);
		}
		
		public void ResetJackpotVariables()
		{
			lJackpotPrize = 0;
		}

		public long GetJackpotValue()
		{
			return lJackpotPrize;
		}
	}
}
