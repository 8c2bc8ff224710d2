/*
 * Turns an amount in pennies into display money text. When bAbbreviate is set, the rounded
 * whole-dollar digit count chooses the form: 7 or more digits give an M string, and 5 or 6 give a
 * k string. Any other case goes to HydraUtil.GetFormattedFromCents, whose last flag is set only
 * when the bet per line is under one dollar.
 */
using UnityEngine;
using RENNOTIA.Foundation.Hydra.MathPhantom;


namespace RENNOTIA.Foundation.Slot.Hydra.Yahtzee
{
    public static class YahtzeeUtil
    {
        public static string GetMoneyStringFromPennies(long number, bool bAbbreviate, bool showDecimal, int significantDigitsAfterDecimal, long m_iBetPerLine)
        {
            float money = (float)number;
            string stringMoney = string.Empty;
            int dotIndex;
            int sigDigit;
            float fMoneyAsDollars = money / 100.0f;

            stringMoney = fMoneyAsDollars.ToString("#");

            if ((stringMoney.Length >= 7) && (bAbbreviate))
            {
                long longMoneyMilions = number / 1000000;
                stringMoney = HydraUtil.GetFormattedFromCents(longMoneyMilions, true, false, true);
                dotIndex = stringMoney.IndexOf(".");
                sigDigit = stringMoney.IndexOf(".") + 1;
                for (; sigDigit < stringMoney.IndexOf(".") + significantDigitsAfterDecimal + 1; sigDigit++)
                {
                    if ((stringMoney[sigDigit] != '0') || showDecimal)
                    {
                        dotIndex = sigDigit + 1;
                    }
                }
                stringMoney = "$" + stringMoney.Substring(0, dotIndex) + "M";
            }
            else if ((stringMoney.Length >= 5) && (bAbbreviate))
            {
                // Inserts a dot before the last three digits and keeps at most
                // significantDigitsAfterDecimal of them, cutting without rounding. A zero is kept
                // only when a later kept digit is nonzero or showDecimal is set. Example: 1234500
                // pennies becomes "12345", then "12.345"; with one digit this gives "$12.3k",
                // while "12.045" gives "$12k".
                stringMoney = stringMoney.Substring(0, stringMoney.Length - 3) + "." + stringMoney.Substring(stringMoney.Length - 3);
                dotIndex = stringMoney.IndexOf(".");
                sigDigit = stringMoney.IndexOf(".") + 1;
                for (; sigDigit < stringMoney.IndexOf(".") + significantDigitsAfterDecimal + 1; sigDigit++)
                {
                    if ((stringMoney[sigDigit] != '0') || showDecimal)
                    {
                        dotIndex = sigDigit + 1;
                    }
                }
                stringMoney = "$" + stringMoney.Substring(0, dotIndex) + "k";
            }
            else
            {
                if (m_iBetPerLine < HydraUtil.CENTS_IN_A_DOLLAR)
                {
                    return HydraUtil.GetFormattedFromCents(number, true, true, true);
                }

                return HydraUtil.GetFormattedFromCents(number, true, true, false);
            }

            return stringMoney;
        }
    }
}
