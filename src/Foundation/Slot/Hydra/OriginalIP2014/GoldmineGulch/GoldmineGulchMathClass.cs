/*
 * Shared Goldmine Gulch math: two reel-probability sets, a whiskey wild weight table a subclass
 * must build, and the fixed pay table. InitSymbolPays copies that table into the game's
 * per-symbol, per-reel array.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
public abstract class GoldmineGulchMathClass : PhantomMathModel	
{
	protected const int NUM_REELS = 5;

	protected PhantomWeightTable	pwtWhiskeyWildConfigurations;
	
	protected GoldmineGulchMathClass()
	{
	}

	public override void InitMathVars()
	{
		// Two sets, 0 and 1, which the subclass fills and GetReelProbsForSet reads. The array is
		// allocated before base.InitMathVars runs.
		iReelProbs = new int[2][][];
		base.InitMathVars();		
	}

	public int GetWhiskeyWildConfiguration()
	{
		// The table is assigned only by a subclass's InitWeightTables, so calling this earlier
		// dereferences null.
		return pwtWhiskeyWildConfigurations.GetRandomID();
	}

	public int[][] GetReelProbsForSet(int iReelSetID)
	{
		// Any ID other than 0 or 1 is out of range for this two-slot array.
		return iReelProbs[iReelSetID];
	}
	
	public override void InitSymbolPays(int[][] slotGameSymbolPays)
	{
		AddSymbolPay((int)SYMBOL.STEER	,			new int[] { 0, 0, 100, 300, 1000 });
		AddSymbolPay((int)SYMBOL.HORSE	,			new int[] { 0, 0, 100, 300, 1000 });
		AddSymbolPay((int)SYMBOL.DOG	,			new int[] { 0, 0, 100, 300, 1000 });
		AddSymbolPay((int)SYMBOL.DUDE	,			new int[] { 0, 0, 100, 300, 1000 });
		AddSymbolPay((int)SYMBOL.LADY	,			new int[] { 0, 0, 100, 300, 1000 });
		AddSymbolPay((int)SYMBOL.STAR	,			new int[] { 0, 0, 50, 100, 300 });
		AddSymbolPay((int)SYMBOL.WAGON	,			new int[] { 0, 0, 30, 80, 250 });	
		AddSymbolPay((int)SYMBOL.HORSESHOE	,		new int[] { 0, 0, 20, 75, 200 });
		AddSymbolPay((int)SYMBOL.RATTLER	,		new int[] { 0, 0, 20, 60, 150 });	
		AddSymbolPay((int)SYMBOL.LIZARD	,			new int[] { 0, 0, 10, 50, 150});	
		AddSymbolPay((int)SYMBOL.JACKPOT	,		new int[] { 0, 0, 10, 40, 100 });	
		AddSymbolPay((int)SYMBOL.CACTUS	,			new int[] { 0, 0, 5, 30, 100 });	
		AddSymbolPay((int)SYMBOL.DYNAMITE	,		new int[] { 0, 0, 5, 30, 100 });		
		AddSymbolPay((int)SYMBOL.WHISKEY	,		new int[] { 0, 0, 0, 0, 0 });
		AddSymbolPay((int)SYMBOL.BULLET	,			new int[] { 0, 0, 0, 0, 0 });	
		AddSymbolPay((int)SYMBOL.BONUS	,			new int[] { 0, 0, 0, 0, 0 });
		AddSymbolPay((int)SYMBOL.WILD	,			new int[] { 0, 0, 100, 300, 1000 });
		
		// Every symbol index below MAX_SYMBOL_COUNT is copied for each reel index, so
		// slotGameSymbolPays must be at least that large in both dimensions.
		for (int nSym = 0; nSym < MAX_SYMBOL_COUNT; nSym++) 
		{            
			for (int nNumSymbol = 0; nNumSymbol < m_iNumberOfReels; nNumSymbol++) 
			{
				slotGameSymbolPays[nSym][nNumSymbol] = GetSymbolPay(nSym, nNumSymbol);
			}
		}
	}
}
}
