using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A math model whose data is named by key lists that the subclass fills in its constructor:
	/// sReelProbKeys (reel sets, in set ID order), sWeightKeys (weight tables), sValueKeys (integer
	/// lists) and sFSKeys (the initial and retrigger free-spin lists, indexed by bonus symbol
	/// count). InitMathVars loads them all from the MathLoader, plus the symbol pays of pay table 0.
	/// Per spin, SetHydraClumpSymbols rebuilds every strip through GetHydraClumpSymbol; a subclass
	/// rolls its per-spin features there and then calls the base.
	/// </summary>
	public class HydraPhantomMathModel : PhantomMathModel
	{
		/// <summary>
		/// Weight tables by name, as loaded for sWeightKeys.
		/// </summary>
		protected class WeightTableMap : Dictionary<string, PhantomWeightTable>
		{
			public PhantomWeightTable Get(string sKey)
			{
				PhantomWeightTable table;
				return TryGetValue(sKey, out table) ? table : null;
			}
		}

		protected List<string> sReelProbKeys = new List<string>();
		protected List<string> sWeightKeys = new List<string>();
		protected List<string> sValueKeys = new List<string>();
		protected List<string> sFSKeys = new List<string>();

		protected WeightTableMap pwtWeightTables = new WeightTableMap();

		/// <summary>
		/// The initial free-spin list (sFSKeys[0]): nFreeSpins[n] spins for n bonus symbols.
		/// </summary>
		protected int[] nFreeSpins = new int[0];

		private readonly Dictionary<string, PhantomArrayList> m_pValueLists = new Dictionary<string, PhantomArrayList>();

		public override void InitMathVars()
		{
			int[][] pays = mathLoader.GetSymbolPayArray(0);
			for (int iSymbol = 0; iSymbol < pays.Length && iSymbol < MAX_SYMBOL_COUNT; iSymbol++)
			{
				AddSymbolPay(iSymbol, pays[iSymbol]);
			}
			base.InitMathVars();
		}

		/// <summary>
		/// Loads the weight tables, value lists and free-spin lists named by the key lists. Each
		/// call reloads them, replacing any drawn-down tables.
		/// </summary>
		public override void InitWeightTables()
		{
			base.InitWeightTables();
			pwtWeightTables.Clear();
			foreach (string sKey in sWeightKeys)
			{
				pwtWeightTables[sKey] = mathLoader.GetWeightTable(sKey);
			}
			m_pValueLists.Clear();
			foreach (string sKey in sValueKeys)
			{
				LoadValueList(sKey);
			}
			foreach (string sKey in sFSKeys)
			{
				LoadValueList(sKey);
			}
			if (sFSKeys.Count > 0)
			{
				nFreeSpins = GetArrayList(sFSKeys[0]).ToArray();
			}
		}

		private void LoadValueList(string sKey)
		{
			if (!m_pValueLists.ContainsKey(sKey))
			{
				m_pValueLists[sKey] = new PhantomArrayList(mathLoader.GetValueList(sKey));
			}
		}

		/// <summary>
		/// One reel set per sReelProbKeys entry, set ID = position in the list.
		/// </summary>
		protected override void CreateReelProbs()
		{
			iReelProbs = new int[sReelProbKeys.Count][][];
			iReelProbsCopy = new int[sReelProbKeys.Count][][];
			for (int iSet = 0; iSet < sReelProbKeys.Count; iSet++)
			{
				iReelProbs[iSet] = mathLoader.GetReelProbs(sReelProbKeys[iSet]);
				iReelProbsCopy[iSet] = CopyStrips(iReelProbs[iSet]);
			}
		}

		protected override void SetReelProbs(bool bDoingFreeSpins)
		{
			SetHydraClumpSymbols(bDoingFreeSpins);
		}

		/// <summary>
		/// Rewrites every live strip from its pristine copy, each entry through
		/// GetHydraClumpSymbol, and returns the live strips.
		/// </summary>
		protected virtual int[][][] SetHydraClumpSymbols(bool bDoingFreeSpins)
		{
			for (int iSet = 0; iSet < iReelProbs.Length; iSet++)
			{
				for (int iReel = 0; iReel < iReelProbs[iSet].Length; iReel++)
				{
					int[] pLive = iReelProbs[iSet][iReel];
					int[] pCopy = iReelProbsCopy[iSet][iReel];
					for (int i = 0; i < pLive.Length && i < pCopy.Length; i++)
					{
						pLive[i] = GetHydraClumpSymbol(pCopy[i], iSet, iReel);
					}
				}
			}
			return iReelProbs;
		}

		/// <summary>
		/// A symbol ID stays itself; a clump marker (negative) becomes this spin's clump symbol.
		/// </summary>
		protected virtual int GetHydraClumpSymbol(int iClumpIndex, int iReelSetId, int iReel)
		{
			return iClumpIndex < 0 ? GetClumpSymbol(iReelSetId, iClumpIndex) : iClumpIndex;
		}

		public override int GetNextReelStop(int iReelSetId, int iReel)
		{
			return GetRandomStopForReel(iReelSetId, iReel);
		}

		/// <summary>
		/// A uniform random position of the reel's live strip.
		/// </summary>
		public int GetRandomStopForReel(int iReelSetId, int iReel)
		{
			return UnityEngine.Random.Range(0, iReelProbs[iReelSetId][iReel].Length);
		}

		/// <summary>
		/// The live strips of a set, as the reels use them.
		/// </summary>
		public int[][] GetReelProbsForSet(int iSetID)
		{
			return iReelProbs[iSetID];
		}

		/// <summary>
		/// A symbol's loaded pays (index n = n + 1 of a kind); all zero if it has none.
		/// </summary>
		public int[] GetHydraSymbolPays(int iSymbol)
		{
			int[] pays = GetSymbolPays(iSymbol);
			return pays != null ? (int[])pays.Clone() : new int[m_iNumberOfReels];
		}

		/// <summary>
		/// A table loaded for sWeightKeys, or null if the name is not one of them.
		/// </summary>
		public PhantomWeightTable GetWeightTable(string sKey)
		{
			return pwtWeightTables.Get(sKey);
		}

		/// <summary>
		/// A list loaded for sValueKeys or sFSKeys, or null if the name is not one of them.
		/// </summary>
		public PhantomArrayList GetArrayList(string sKey)
		{
			PhantomArrayList list;
			return m_pValueLists.TryGetValue(sKey, out list) ? list : null;
		}

		public int GetArrayListValueAt(string sKey, int iIndex)
		{
			return GetArrayList(sKey)[iIndex];
		}

		/// <summary>
		/// Entry nBonusSymbols of the initial free-spin list; 0 past its end.
		/// </summary>
		public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
		{
			return GetFreeSpinsFromList(0, nBonusSymbols);
		}

		/// <summary>
		/// Entry nBonusSymbols of the retrigger list (sFSKeys[1], or the initial list if there is
		/// only one); 0 past its end.
		/// </summary>
		public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
		{
			return GetFreeSpinsFromList(sFSKeys.Count > 1 ? 1 : 0, nBonusSymbols);
		}

		private int GetFreeSpinsFromList(int iKeyIndex, int nBonusSymbols)
		{
			if (iKeyIndex >= sFSKeys.Count)
			{
				return 0;
			}
			PhantomArrayList<int> list = GetArrayList(sFSKeys[iKeyIndex]);
			return (list != null && nBonusSymbols >= 0 && nBonusSymbols < list.Count) ? list[nBonusSymbols] : 0;
		}
	}
}
