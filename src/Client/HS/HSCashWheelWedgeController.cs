/*
 * One Cash Wheel wedge that shows its prize as single digits spread across a list of Text slots.
 * Setting PrizeAmount, through the property or SetPrizeAmount, stores the raw amount and rewrites
 * the digits.
 */
using System.Collections.Generic;
using Com.HitItRich.Mobile;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Represents a single wedge in the Cash Wheel.
    /// </summary>
    class HSCashWheelWedgeController : HSMonoBehaviour
    {
        [SerializeField]
        private List<Text> prizeText;

        public CashWheelWedgeColors WedgeColor;

        private long prizeAmount;

        public long PrizeAmount
        {
            get
            {
                return prizeAmount;
            }

            set
            {
                SetPrizeAmount(value);
            }
        }

        public void SetPrizeAmount(long amount)
        {
            prizeAmount = amount;

            // The amount is in hundredths and is truncated to whole units. For example, 250000
            // gives "2500", so four digits fill the first four slots and every remaining slot is
            // deactivated.
            string prizeString = (PrizeAmount / 100).ToString();
            int numberOfPrizeDigits = prizeString.Length;

            for(int i = 0; i < prizeText.Count; i++)
            {
                if(i < numberOfPrizeDigits)
                {
                    prizeText[i].text = prizeString[i].ToString();
                }
                else
                {
                    prizeText[i].gameObject.SetActive(false);
                }
            }
        }
    }
}
