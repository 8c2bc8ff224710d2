using System.Globalization;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Money formatting and small helpers for the Hydra games. Amounts are in pennies.
	/// </summary>
	public static class HydraUtil
	{
		public const int CENTS_IN_A_DOLLAR = 100;

		/// <summary>
		/// Formats cents as dollars: (123456, true, true, true) gives "$1,234.56", (123456, true,
		/// true, false) gives "$1,234" (the cents are cut, not rounded) and (250, true, false, true)
		/// gives "2.50".
		/// </summary>
		public static string GetFormattedFromCents(long cents, bool bUseCommas, bool bDollarSign, bool bShowCents)
		{
			bool bNegative = cents < 0;
			long abs = bNegative ? -cents : cents;
			string dollars = (abs / CENTS_IN_A_DOLLAR).ToString(bUseCommas ? "#,0" : "0", CultureInfo.InvariantCulture);
			string text = bShowCents ? dollars + "." + (abs % CENTS_IN_A_DOLLAR).ToString("00", CultureInfo.InvariantCulture) : dollars;
			return (bNegative ? "-" : string.Empty) + (bDollarSign ? "$" : string.Empty) + text;
		}

		/// <summary>
		/// With bAbbreviate, amounts from $10,000 show as "k" and from $1,000,000 as "M", with at
		/// most iSignificantDigits decimals ($12,500 with 1 gives "$12.5k"); trailing zeros are kept
		/// only with bShowDecimal. Smaller amounts show in full, with cents unless bMoney (the bet
		/// is a dollar or more).
		/// </summary>
		public static string GetMoneyStringFromPennies(long pennies, bool bAbbreviate, bool bMoney, bool bShowDecimal, int iSignificantDigits)
		{
			long dollars = pennies / CENTS_IN_A_DOLLAR;
			if (bAbbreviate && dollars >= 1000000)
				return "$" + Abbreviate(dollars / 1000000.0, bShowDecimal, iSignificantDigits) + "M";
			if (bAbbreviate && dollars >= 10000)
				return "$" + Abbreviate(dollars / 1000.0, bShowDecimal, iSignificantDigits) + "k";
			return GetFormattedFromCents(pennies, true, true, !bMoney);
		}

		private static string Abbreviate(double value, bool bShowDecimal, int iSignificantDigits)
		{
			if (iSignificantDigits < 0)
				iSignificantDigits = 0;
			double scale = System.Math.Pow(10, iSignificantDigits);
			double truncated = System.Math.Floor(value * scale) / scale;
			string format = iSignificantDigits == 0 ? "0" : "0." + new string(bShowDecimal ? '0' : '#', iSignificantDigits);
			return truncated.ToString(format, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Cheat stops: [set][reel] with one stop each, all 0 until the caller fills them.
		/// </summary>
		public static int[][][] CreateActiveReelStops(int iNumSets, int iNumReels)
		{
			int[][][] stops = new int[iNumSets][][];
			for (int i = 0; i < iNumSets; ++i)
			{
				stops[i] = new int[iNumReels][];
				for (int j = 0; j < iNumReels; ++j)
					stops[i][j] = new int[1];
			}
			return stops;
		}

		/// <summary>
		/// t = 0 gives start and t = 1 gives end, each edge moving linearly.
		/// </summary>
		public static PhantomRect GetInterpolatedRectangle(PhantomRect start, PhantomRect end, float t)
		{
			return new PhantomRect(start.x + (end.x - start.x) * t, start.y + (end.y - start.y) * t,
				start.w + (end.w - start.w) * t, start.h + (end.h - start.h) * t);
		}
	}
}
