using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A slot game's math: the reel strips of each reel set, the symbol pays and the random stops.
	/// The game gives it a MathLoader (SetMathLoader) and calls InitMathVars once; after that the
	/// strips are ready and are rebuilt at every SPIN_STARTED (SetReelProbs) so that clump markers
	/// get this spin's symbols.
	///
	/// Strips: iReelProbs[set][reel][position] = symbol ID, the live arrays the reels read (they
	/// keep references, so rebuilds write in place). iReelProbsCopy holds the strips as loaded; a
	/// negative entry there is a clump marker, replaced on each rebuild by GetClumpSymbol.
	/// Pays: GetSymbolPay(symbol, n) is the pay for n + 1 of a kind, as in the loader's pay tables.
	/// </summary>
	public class PhantomMathModel
	{
		public const int MAX_SYMBOL_COUNT = 64;

		protected MathLoader mathLoader;
		protected int m_iNumberOfReels = 5;
		protected int[][][] iReelProbs;
		protected int[][][] iReelProbsCopy;

		private readonly int[][] m_iSymbolPays = new int[MAX_SYMBOL_COUNT][];
		private readonly Dictionary<long, int> m_pClumpSymbolsThisSpin = new Dictionary<long, int>();
		private bool m_bListening = false;

		public virtual void SetMathLoader(MathLoader loader)
		{
			mathLoader = loader;
		}

		/// <summary>
		/// Loads everything in this order: weight tables, main strips, free-spin strips; keeps a
		/// pristine copy of every strip, builds the first strips (SetReelProbs(false)) and starts
		/// listening for spins. Subclasses that size iReelProbs do it before calling this.
		/// </summary>
		public virtual void InitMathVars()
		{
			InitWeightTables();
			CreateReelProbs();
			CreateFreeSpinReelProbs();

			if (iReelProbs != null)
			{
				if (iReelProbsCopy == null || iReelProbsCopy.Length < iReelProbs.Length)
				{
					int[][][] copies = new int[iReelProbs.Length][][];
					if (iReelProbsCopy != null)
					{
						System.Array.Copy(iReelProbsCopy, copies, iReelProbsCopy.Length);
					}
					iReelProbsCopy = copies;
				}
				for (int iSet = 0; iSet < iReelProbs.Length; iSet++)
				{
					if (iReelProbsCopy[iSet] == null && iReelProbs[iSet] != null)
					{
						iReelProbsCopy[iSet] = CopyStrips(iReelProbs[iSet]);
					}
				}
				if (iReelProbs.Length > 0 && iReelProbs[0] != null)
				{
					m_iNumberOfReels = iReelProbs[0].Length;
				}
			}

			ResetReelProbs(false);

			if (!m_bListening)
			{
				AddSlotEventListeners();
				m_bListening = true;
			}
		}

		public virtual void InitWeightTables()
		{
		}

		protected virtual void CreateReelProbs()
		{
		}

		protected virtual void CreateFreeSpinReelProbs()
		{
		}

		/// <summary>
		/// Rebuilds the live strips for a base-game or free spin, drawing new clump symbols.
		/// </summary>
		public void ResetReelProbs(bool bDoingFreeSpins)
		{
			m_pClumpSymbolsThisSpin.Clear();
			SetReelProbs(bDoingFreeSpins);
		}

		/// <summary>
		/// Copies every pristine strip into the live one, putting GetClumpSymbol's symbol where the
		/// copy has a clump marker.
		/// </summary>
		protected virtual void SetReelProbs(bool bDoingFreeSpins)
		{
			if (iReelProbs == null || iReelProbsCopy == null)
			{
				return;
			}
			for (int iSet = 0; iSet < iReelProbs.Length && iSet < iReelProbsCopy.Length; iSet++)
			{
				if (iReelProbs[iSet] == null || iReelProbsCopy[iSet] == null)
				{
					continue;
				}
				for (int iReel = 0; iReel < iReelProbs[iSet].Length; iReel++)
				{
					int[] pLive = iReelProbs[iSet][iReel];
					int[] pCopy = iReelProbsCopy[iSet][iReel];
					for (int i = 0; i < pLive.Length && i < pCopy.Length; i++)
					{
						pLive[i] = pCopy[i] < 0 ? GetClumpSymbol(iSet, pCopy[i]) : pCopy[i];
					}
				}
			}
		}

		/// <summary>
		/// The symbol shown at every position of set iReelSetId marked iClumpIndex on this spin:
		/// drawn once per spin, uniformly from the symbols on that set's pristine strips.
		/// </summary>
		protected virtual int GetClumpSymbol(int iReelSetId, int iClumpIndex)
		{
			long lKey = ((long)iReelSetId << 32) | (uint)iClumpIndex;
			int iSymbol;
			if (!m_pClumpSymbolsThisSpin.TryGetValue(lKey, out iSymbol))
			{
				List<int> pSymbols = new List<int>();
				int[][] pStrips = (iReelProbsCopy != null && iReelSetId < iReelProbsCopy.Length) ? iReelProbsCopy[iReelSetId] : null;
				if (pStrips != null)
				{
					foreach (int[] pStrip in pStrips)
					{
						foreach (int iStripSymbol in pStrip)
						{
							if (iStripSymbol >= 0)
							{
								pSymbols.Add(iStripSymbol);
							}
						}
					}
				}
				iSymbol = pSymbols.Count > 0 ? pSymbols[UnityEngine.Random.Range(0, pSymbols.Count)] : 0;
				m_pClumpSymbolsThisSpin[lKey] = iSymbol;
			}
			return iSymbol;
		}

		/// <summary>
		/// The stop the reel lands on: a uniform random position of its live strip.
		/// </summary>
		public virtual int GetNextReelStop(int iReelSetId, int iReel)
		{
			return UnityEngine.Random.Range(0, iReelProbs[iReelSetId][iReel].Length);
		}

		/// <summary>
		/// Pay for the symbol at the first reel's stop, by how many reels in a row from the first
		/// show it at their stops.
		/// </summary>
		public virtual int GetPayForReelStops(int iSetID, int[] reelStops)
		{
			int iSymbol = iReelProbs[iSetID][0][reelStops[0]];
			int nInARow = 1;
			while (nInARow < reelStops.Length && iReelProbs[iSetID][nInARow][reelStops[nInARow]] == iSymbol)
			{
				nInARow++;
			}
			return GetSymbolPay(iSymbol, nInARow - 1);
		}

		public virtual int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return 0;
		}

		public virtual int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return 0;
		}

		/// <summary>
		/// Fills the game's [symbol][n] table, MAX_SYMBOL_COUNT by m_iNumberOfReels, from the pays
		/// added so far.
		/// </summary>
		public virtual void InitSymbolPays(int[][] slotGameSymbolPays)
		{
			for (int iSymbol = 0; iSymbol < MAX_SYMBOL_COUNT && iSymbol < slotGameSymbolPays.Length; iSymbol++)
			{
				for (int n = 0; n < m_iNumberOfReels && n < slotGameSymbolPays[iSymbol].Length; n++)
				{
					slotGameSymbolPays[iSymbol][n] = GetSymbolPay(iSymbol, n);
				}
			}
		}

		/// <summary>
		/// Sets a symbol's pays: pays[n] for n + 1 of a kind. The array is copied.
		/// </summary>
		public void AddSymbolPay(int iSymbol, int[] pays)
		{
			m_iSymbolPays[iSymbol] = (int[])pays.Clone();
		}

		/// <summary>
		/// 0 for a symbol or count with no pay.
		/// </summary>
		public int GetSymbolPay(int iSymbol, int n)
		{
			if (iSymbol < 0 || iSymbol >= MAX_SYMBOL_COUNT)
			{
				return 0;
			}
			int[] pays = m_iSymbolPays[iSymbol];
			return (pays != null && n >= 0 && n < pays.Length) ? pays[n] : 0;
		}

		/// <summary>
		/// The pays added for a symbol, or null.
		/// </summary>
		protected int[] GetSymbolPays(int iSymbol)
		{
			return (iSymbol >= 0 && iSymbol < MAX_SYMBOL_COUNT) ? m_iSymbolPays[iSymbol] : null;
		}

		/// <summary>
		/// Whether cheat overrides are honoured, as the game configuration says.
		/// </summary>
		protected bool bIsCheatingEnabled
		{
			get { return PhantomGame.CONFIG_IsCheatingEnabled; }
		}

		/// <summary>
		/// Registered once by InitMathVars: rebuild the strips when a spin starts.
		/// </summary>
		protected virtual void AddSlotEventListeners()
		{
			SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
		}

		/// <summary>
		/// The game calls this when it is done with the model.
		/// </summary>
		public virtual void RemoveSlotEventListeners()
		{
			SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.SPIN_STARTED, HandleSpinStarted);
			m_bListening = false;
		}

		private void HandleSpinStarted(SlotEvent e)
		{
			SlotEventSpinStarted spinStarted = e as SlotEventSpinStarted;
			ResetReelProbs(spinStarted != null && spinStarted.bFreeSpin);
		}

		protected static int[][] CopyStrips(int[][] strips)
		{
			int[][] copy = new int[strips.Length][];
			for (int i = 0; i < strips.Length; i++)
			{
				copy[i] = strips[i] == null ? null : (int[])strips[i].Clone();
			}
			return copy;
		}
	}
}
