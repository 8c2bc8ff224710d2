/*
 * Supplies reel strips and pays for two reel sets loaded by name: index 0 for the main game and
 * index 1 for free spins. Before a spin, SetReelProbs rebuilds the active set, filling -1
 * placeholders from a weight table. It also draws wheel stops and hands out one of two wheel value
 * tables.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015.BettyBoopOriginalIP
{
	public class BettyBoopMathClass : PhantomMathModel
	{
		public BettyBoopMathClass()
		{
			// SetReelProbs writes into these in place, so CreateReelProbs and
			// CreateFreeSpinReelProbs must fill them first.
			this.iReelProbs = new int[2][][];
		}

		protected override void CreateReelProbs()
		{
			this.iReelProbs[0] = this.mathLoader.GetReelProbs("Main");
		}

		protected override void CreateFreeSpinReelProbs()
		{
			this.iReelProbs[1] = this.mathLoader.GetReelProbs("Free");
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			if (bDoingFreeSpins)
			{
				// One draw per call, so every -1 on every reel this spin becomes the same symbol.
				int clumpSymbol = this.GetClumpSymbol(1, -1);
				int[][] reelProbs = this.mathLoader.GetReelProbs("Free");
				for (int i = 0; i < reelProbs.Length; i++)
				{
					for (int j = 0; j < reelProbs[i].Length; j++)
					{
						this.iReelProbs[1][i][j] = ((reelProbs[i][j] == -1) ? clumpSymbol : reelProbs[i][j]);
					}
				}
			}
			else
			{
				int clumpSymbol2 = this.GetClumpSymbol(0, -1);
				int[][] reelProbs2 = this.mathLoader.GetReelProbs("Main");
				for (int k = 0; k < reelProbs2.Length; k++)
				{
					for (int l = 0; l < reelProbs2[k].Length; l++)
					{
						this.iReelProbs[0][k][l] = ((reelProbs2[k][l] == -1) ? clumpSymbol2 : reelProbs2[k][l]);
					}
				}
			}
		}

		public override void InitSymbolPays(int[][] slotGameSymbolPays)
		{
			int[][] symbolPayArray = this.mathLoader.GetSymbolPayArray(0);
			// Only the first 13 symbols get pays from table 0. The loop below copies
			// MAX_SYMBOL_COUNT symbols across m_iNumberOfReels reels into the caller's array.
			for (int i = 0; i < 13; i++)
			{
				base.AddSymbolPay(i, symbolPayArray[i]);
			}
			for (int j = 0; j < MAX_SYMBOL_COUNT; j++)
			{
				for (int k = 0; k < this.m_iNumberOfReels; k++)
				{
					slotGameSymbolPays[j][k] = base.GetSymbolPay(j, k);
				}
			}
		}

		public virtual int[][] GetReelProbsForSet(int iSet)
		{
			return this.iReelProbs[iSet];
		}

		protected override int GetClumpSymbol(int iReelSetId, int iClumpIndex)
		{
			// Both arguments are ignored, and pwtClumpSymbolWeights must be set before any spin.
			return this.pwtClumpSymbolWeights.GetRandomID();
		}

		public int GetWheelStop()
		{
			return this.pwtWheelStops.GetRandomID();
		}

		public int[] GetWheelValues(bool bIs2X)
		{
			// Returns the field itself, so a caller that changes the array changes it for later
			// calls too.
			if (bIs2X)
			{
				return this.i2xWheelValues;
			}
			return this.iWheelValues;
		}

		private const int iNumReels = 5;

		private const int iClumpIndex = -1;

		protected PhantomWeightTable pwtClumpSymbolWeights;

		protected PhantomWeightTable pwtWheelStops;

		protected int[] iWheelValues = new int[]
		{
			50,
			2,
			25,
			7,
			-1,
			3,
			10,
			15,
			50,
			7,
			25,
			2,
			-1,
			3,
			15,
			7,
			50,
			2,
			25,
			3,
			-1,
			5,
			10,
			15
		};

		protected int[] i2xWheelValues = new int[]
		{
			100,
			5,
			50,
			14,
			-1,
			6,
			20,
			30,
			100,
			14,
			50,
			5,
			100,
			6,
			30,
			14,
			100,
			5,
			50,
			6,
			-1,
			10,
			20,
			30
		};
	}
}
