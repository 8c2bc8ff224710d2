namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One win of a spin: what kind it is, which payline or symbols made it, how many symbols
	/// count, the credits it pays and the text and colour shown for it. symbolsOfInterest holds the
	/// winning positions (reel, row; visible rows from 1), GetSymbolsInPayline the symbols at them
	/// in the same order.
	/// </summary>
	public class WinningLineInfo
	{
		/// <summary>
		/// The type of a win along a payline shape.
		/// </summary>
		public const WinningLineTypes PAYLINE = WinningLineTypes.NORMAL_PAYLINE;

		public WinningLineTypes winningLineType = WinningLineTypes.NORMAL_PAYLINE;
		public int paylineIndex = -1;
		public int winningSymbolCount;
		public long creditsWon;
		public string text = "";
		public PhantomColor payboxColor = new PhantomColor(1f, 1f, 1f, 1f);
		public int iPaylineMultiplier = 1;
		public int iReelSet;
		public PhantomArrayList<SlotSymbolPosition> symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();

		private PhantomArrayList<HydraSymbol> pList_SymbolsInPayline = new PhantomArrayList<HydraSymbol>();
		private HydraSymbol pWinningHydraSymbol;
		private PhantomArrayList<int> pList_WinningSymbolIDs = new PhantomArrayList<int>();

		public WinningLineInfo()
		{
		}

		public void AddSymbolOfInterest(int reel, int row)
		{
			symbolsOfInterest.Add(new SlotSymbolPosition(reel, row));
		}

		/// <summary>
		/// The list is kept, not copied.
		/// </summary>
		public void SetSymbolsInPayline(PhantomArrayList<HydraSymbol> symbols)
		{
			pList_SymbolsInPayline = symbols;
		}

		/// <summary>
		/// Empty until SetSymbolsInPayline (a bonus's line may have none).
		/// </summary>
		public PhantomArrayList<HydraSymbol> GetSymbolsInPayline()
		{
			return pList_SymbolsInPayline;
		}

		public void SetWinningHydraSymbol(HydraSymbol symbol)
		{
			pWinningHydraSymbol = symbol;
		}

		public HydraSymbol GetWinningHydraSymbol()
		{
			return pWinningHydraSymbol;
		}

		/// <summary>
		/// Records a symbol ID that this win pays for.
		/// </summary>
		public void AddWinningSymbol(int iSymbolID)
		{
			if (!pList_WinningSymbolIDs.Contains(iSymbolID))
			{
				pList_WinningSymbolIDs.Add(iSymbolID);
			}
		}

		public bool IsWinningSymbolType(int iSymbolID)
		{
			return pList_WinningSymbolIDs.Contains(iSymbolID);
		}

		/// <summary>
		/// True if one of the first winningSymbolCount symbols of the line is wild.
		/// </summary>
		public bool ContainsAPayingWildSymbol()
		{
			if (pList_SymbolsInPayline == null)
			{
				return false;
			}
			for (int i = 0; i < pList_SymbolsInPayline.Size() && i < winningSymbolCount; i++)
			{
				if (pList_SymbolsInPayline[i] != null && pList_SymbolsInPayline[i].SymbolIsWild())
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Starts the win animation of the first winningSymbolCount symbols of the line.
		/// </summary>
		public void SetAllWinningSymbolsToAnimate()
		{
			if (pList_SymbolsInPayline == null)
			{
				return;
			}
			for (int i = 0; i < pList_SymbolsInPayline.Size() && i < winningSymbolCount; i++)
			{
				if (pList_SymbolsInPayline[i] != null)
				{
					pList_SymbolsInPayline[i].StartAnimation(winningLineType);
				}
			}
		}

		/// <summary>
		/// A copy with its own lists; the symbols themselves are shared.
		/// </summary>
		public WinningLineInfo Clone()
		{
			WinningLineInfo copy = (WinningLineInfo)MemberwiseClone();
			copy.payboxColor = payboxColor != null ? payboxColor.Clone() : null;
			copy.symbolsOfInterest = new PhantomArrayList<SlotSymbolPosition>();
			foreach (SlotSymbolPosition pos in symbolsOfInterest)
			{
				copy.symbolsOfInterest.Add(new SlotSymbolPosition(pos.reel, pos.row));
			}
			copy.pList_SymbolsInPayline = pList_SymbolsInPayline != null ? new PhantomArrayList<HydraSymbol>(pList_SymbolsInPayline) : null;
			copy.pList_WinningSymbolIDs = new PhantomArrayList<int>(pList_WinningSymbolIDs);
			return copy;
		}
	}
}
