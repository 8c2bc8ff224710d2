/*
 * Displays a wedge's prize one digit per Text field: the amount is divided by 100 and each
 * character goes to the field with the same index. For 123456 the string is "1234", so fields 0 to
 * 3 show 1, 2, 3 and 4 and the rest are hidden; digits beyond the field count are not shown.
 */
using RENNOTIA;
using RENNOTIA.Core;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    internal class HSPickAPrizeWedgeController : HSMonoBehaviour
    {
        [SerializeField]
        private List<Text> prizeText;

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
            string prizeStr = (PrizeAmount / 100).ToString();

            int wedgeNumberLength = prizeStr.Length;
            for (int i = 0; i < prizeText.Count; i++)
            {
                if (i < wedgeNumberLength)
                {
                    prizeText[i].text = prizeStr[i].ToString();
                    prizeText[i].gameObject.SetActive(true);
                }
                else
                {
                    // Unused fields are hidden, and a longer later amount
                    // shows them again.
                    prizeText[i].gameObject.SetActive(false);
                }
            }
        }
	}
}
