namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2014.GoldmineGulch
{
	/// <summary>
	/// Symbol IDs, in the order of the asset map's symbol art (pAnim_StaticSymbols): the whiskey
	/// wild, the two-high girl and guy pieces, badge, train, lizard, rattlesnake, money, cactus,
	/// horseshoe, dynamite, bonus, bullet, whiskey and the free-spin wild.
	/// </summary>
	public enum SYMBOL
	{
		STEER = 0,
		HORSE = 1,
		DOG = 2,
		DUDE = 3,
		LADY = 4,
		STAR = 5,
		WAGON = 6,
		LIZARD = 7,
		RATTLER = 8,
		JACKPOT = 9,
		CACTUS = 10,
		HORSESHOE = 11,
		DYNAMITE = 12,
		BONUS = 13,
		BULLET = 14,
		WHISKEY = 15,
		WILD = 16,
		COUNT = 17
	}
}
