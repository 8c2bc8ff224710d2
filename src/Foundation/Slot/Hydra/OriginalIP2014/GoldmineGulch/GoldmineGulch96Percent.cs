/*
 * Sets up the 96 percent Goldmine Gulch math. It loads reel set 0 from "Main" and set 1 from
 * "Free". It builds the whiskey wild configuration table and maps bonus symbol counts to free
 * spins.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
public class GoldmineGulch96Percent : GoldmineGulchMathClass	
{
	public GoldmineGulch96Percent()
	{	
	}

	protected override void CreateReelProbs()
	{
		iReelProbs[0] = mathLoader.GetReelProbs("Main");
	}

	protected override void CreateFreeSpinReelProbs()
	{
		iReelProbs[1] = mathLoader.GetReelProbs("Free");
	}

	public override void InitWeightTables()
	{
		base.InitWeightTables();		
		pwtWhiskeyWildConfigurations = new PhantomWeightTable();
		// These entries are the pool that GetWhiskeyWildConfiguration draws from through
		// GetRandomID.
		pwtWhiskeyWildConfigurations.Add(0,10);
		pwtWhiskeyWildConfigurations.Add(3,30);
		pwtWhiskeyWildConfigurations.Add(1,30);
		pwtWhiskeyWildConfigurations.Add(2,50);
	}

	public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
	{
		// 3, 4 and 5 bonus symbols give 10, 25 and 100 spins; any other count, such as 2 or 6,
		// gives none.
		switch( nBonusSymbols )
		{
			case 3:
				return 10;
			case 4:
				return 25;
			case 5:
				return 100;
			default:
				return 0;
		}
	}

	public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
	{
		switch( nBonusSymbols )
		{
			case 3:
				return 10;
			case 4:
				return 25;
			case 5:
				return 100;
			default:
				return 0;
		}
	}
}
}
