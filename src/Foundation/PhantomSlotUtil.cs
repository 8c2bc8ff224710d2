using System.Globalization;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Meter text for the slot dashboard.
	/// </summary>
	public static class PhantomSlotUtil
	{
		/// <summary>
		/// In cash mode the amount (pennies) shows as money, with cents while the bet per line is
		/// under a dollar; otherwise it shows as a plain count with separators. The denomination and
		/// the half-dollar flag do not change the text.
		/// </summary>
		public static string GetCreditsString(long amount, SlotMachineDenominations denom, bool bUsingCash, bool bUseHalfDollarAbbreviation, bool bShowCurrency, long betPerLine)
		{
			if (bUsingCash)
				return HydraUtil.GetFormattedFromCents(amount, true, bShowCurrency, betPerLine < HydraUtil.CENTS_IN_A_DOLLAR);
			return amount.ToString("#,0", CultureInfo.InvariantCulture);
		}
	}
}
