/*
 * Puts the cycle length in months in place of the "xxxx" placeholder in the FAQ text, before base
 * start-up.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyFAQPopupController : HSLoyaltyPopupController
    {
        [SerializeField]
        private Text cycleInfoText;

        protected override void Start()
        {
            int numCycleMonths = (int)this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleLengthCalendarMonths;

            // A value of 3 gives "3 months " and 1 gives "1 month "; the trailing space stays part
            // of the inserted text.
            string monthText = (numCycleMonths > 1) ? numCycleMonths.ToString() + " months " : numCycleMonths.ToString() + " month ";

            cycleInfoText.text = cycleInfoText.text.Replace("xxxx", monthText);

            base.Start();
        }
    }
}
