namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// What a WinningLineInfo stands for. NORMAL_LINE is another name for NORMAL_PAYLINE: a win
	/// along one of the reel set's payline shapes, with paylineIndex naming the shape.
	/// SPECIFIC_SYMBOLS is a win made of the symbols listed in symbolsOfInterest (ways, scatters,
	/// bonus triggers); BONUS marks the line of a triggered bonus.
	/// </summary>
	public enum WinningLineTypes
	{
		NORMAL_PAYLINE = 0,
		NORMAL_LINE = NORMAL_PAYLINE,
		SPECIFIC_SYMBOLS,
		BONUS,
	}
}
