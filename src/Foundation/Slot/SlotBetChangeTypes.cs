namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Which part of the bet a requested change touches; games warn before some of them.
	/// </summary>
	public enum SlotBetChangeTypes
	{
		NONE,
		PAYBACK_ODDS,
		PAYLINE_BET_COUNT,
		BET_PER_LINE,
		DENOM,
		MAX_BET,
	}
}
