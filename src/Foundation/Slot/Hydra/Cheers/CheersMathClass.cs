namespace RENNOTIA.Foundation.Slot.Hydra.Cheers
{
	/// <summary>
	/// Fills reels from probability tables, replacing each clump marker with one randomly weighted
	/// symbol per spin, and holds the two bonus wheel value tables.
	/// </summary>
	public class CheersMathClass : PhantomMathModel
	{
		// -----
		// CONSTANTS
		private const int iNumReels		= 5;		// number of reels in the game
		/// <summary>
		/// Marker value in the reel tables for positions that take the spin's clump symbol. Table
		/// entries must use this value and no other for those positions.
		/// </summary>
		private const int iClumpIndex		= -1;		// for reel clumps

		// -----
		// RESULT GENERATION VARIABLES
		protected PhantomWeightTable pwtClumpSymbolWeights;
		protected PhantomWeightTable pwtWheelStops;
		// base wheel setup
		protected int[] iWheelValues = {50,			2,		25,		7,		-1,		3,		10,		15,		50,		7,			25,	2,		-1,		3,		15,		7,	50,		2,	25,			3,	-1,		5,		10,		15	};
		protected int[] i2xWheelValues = {100,		5,		50,		14,		-1,		6,		20,		30,		100,	14,			50,	5,		100,	6,		30,		14,	100,		5,	50,			6,	-1,		10,		20,		30	};

		// -----
		// METHODS

		public CheersMathClass() : base()
		{
			// Two reel sets: index 0 is main and index 1 is free spins, matching REELSET_MAIN and
			// REELSET_FREE.
			iReelProbs = new int[2][][];	// see parent class for instructions on setting up reel arrays
		}

		protected override void CreateReelProbs()
		{
			// create array for normal reels
			iReelProbs[0] = mathLoader.GetReelProbs("Main");
		}

		protected override void CreateFreeSpinReelProbs()
		{
			// create array for free-spin reels
			iReelProbs[1] = mathLoader.GetReelProbs("Free");
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			// Rows are overwritten in place, so iReelProbs[1] must already exist with the same
			// shape as the loaded table. CreateFreeSpinReelProbs provides it.
			if (bDoingFreeSpins)
			{
				// One symbol is drawn per spin and used for every clump position on every reel, so
				// all clumps show the same symbol.
				int iClumpSymbol = GetClumpSymbol(1, iClumpIndex);
				// free-spin reels: fill probs
				int[][] thisReelProbs = mathLoader.GetReelProbs("Free");
				for (int int_Reel = 0; int_Reel < thisReelProbs.Length; int_Reel++)
				{
					for (int int_Position = 0; int_Position < thisReelProbs[int_Reel].Length; int_Position++)
					{
						// NOTE: symbol -1 signifies a random clump symbol position
						iReelProbs[1][int_Reel][int_Position] = (thisReelProbs[int_Reel][int_Position] == iClumpIndex) ? iClumpSymbol : thisReelProbs[int_Reel][int_Position];
					}
				}
			}
			else
			{
				// main reels: fill probs
				int iClumpSymbol = GetClumpSymbol(0, iClumpIndex);
				// Reloaded on each call, so the -1 markers are still present to be replaced even
				// though the previous spin's array was overwritten.
				int[][] thisReelProbs = mathLoader.GetReelProbs("Main");
				for (int int_Reel = 0; int_Reel < thisReelProbs.Length; int_Reel++)
				{
					for (int int_Position = 0; int_Position < thisReelProbs[int_Reel].Length; int_Position++)
					{
						// NOTE: symbol -1 signifies a random clump symbol position
						iReelProbs[0][int_Reel][int_Position] = (thisReelProbs[int_Reel][int_Position] == iClumpIndex) ? iClumpSymbol : thisReelProbs[int_Reel][int_Position];
					}
				}
			}
		}

		// sets all the possible symbol pays, by reel
		public override void InitSymbolPays(int[][] slotGameSymbolPays)
		{
			int[][] symbolPayTable = mathLoader.GetSymbolPayArray(0);

			// add pays for each symbol
			for (int int_Symbol=0; int_Symbol<13; int_Symbol++)
			{
				AddSymbolPay(int_Symbol, symbolPayTable[int_Symbol]);
			}

			// convert to int array for backwards compatibility
			for (int int_Symbol=0; int_Symbol<MAX_SYMBOL_COUNT; int_Symbol++)
			{
				// slotGameSymbolPays must be sized at least MAX_SYMBOL_COUNT by m_iNumberOfReels.
				for(int int_Reel=0; int_Reel<m_iNumberOfReels; int_Reel++)
				{
					slotGameSymbolPays[int_Symbol][int_Reel]=GetSymbolPay(int_Symbol, int_Reel);
				}
			}
		}

		// get the array of reel tables for the requested set
		public virtual int[][] GetReelProbsForSet(int iSet)
		{
			return iReelProbs[iSet];
		}


		// get a random symbol from the symbol pool, for filling the dynamic positions
		protected override int GetClumpSymbol(int iReelSetId, int iClumpIndex)
		{
			// Both arguments are ignored, so main and free-spin reels draw from the same weight
			// table.
			return pwtClumpSymbolWeights.GetRandomID();
		}

		// get a random wheel stop
		public int GetWheelStop()
		{
			return pwtWheelStops.GetRandomID();
		}

		// get one of our wheel tables
		public int[] GetWheelValues(bool bIs2X)
		{
			return (bIs2X) ? i2xWheelValues : iWheelValues;
		}
	}
}
