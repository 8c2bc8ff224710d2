/*
 * Fills a dialog's bet labels from the cash wheel instance for the slot being loaded, and applies
 * the bet the player picks. Start sends an impression event, then writes a total-bet amount for
 * each denomination entry. The leading entries go to the non-qualifying labels and the remaining
 * entries go to the qualifying labels. OnBetClick maps the clicked position through the same index
 * list, sets that bet as the active line bet, and reports whether the position falls in the
 * qualifying range.
 */
namespace RENNOTIA.Client.HS
{
    using System;
    using System.Collections.Generic;
    using UnityEngine.UI;
    

    public class HSCashWheelBetController : HSMonoBehaviour
    {
        public List<Text> QualifyingBetText;

        public List<Text> NonQualifyingBet;

        public Action<long> OnCloseCallback;
        
        private long m_Bet;

        public List<int> DialogDenominationIndices { get; set; }

        protected void Start()
        {
            // The instance is looked up by the loading slot's id as a string, so a cash wheel
            // instance must exist for that slot.
            HSCashWheelInstanceModel wheelInstance = this.Client.CashWheel.Instances[this.Client.HSPlayer.slotToLoadData.Id.ToString()];


            // Broadcast analytics info
            HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("FeatureImpression");
            analyticsEvent.SetProperty("name", "CashWheelQualifyingBetDialog");
            Broadcast(analyticsEvent);
            
            int qualifyingBetSize = QualifyingBetText.Count;
            int nonQualifyingSize = wheelInstance.DialogDenominationIndices.Count;
            
            int nonQualifyingBetTextSize = 0;

            // With fewer than two entries, the offset stays 0 and qualifying labels read from
            // entry 0.
            if (NonQualifyingBet != null && nonQualifyingSize > 1)
            {
                nonQualifyingBetTextSize = NonQualifyingBet.Count;

                for (int i = 0; i < nonQualifyingBetTextSize; i++)
                {
                    NonQualifyingBet[i].text = String.Format("{0:#,###0}", (this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(this.Client.Slots.Interface.BetAmounts[wheelInstance.DialogDenominationIndices[i]]) / 100));
                }
            }

            for (int i = 0; i < qualifyingBetSize; i++)
            {
                // Qualifying label i reads entry i plus the non-qualifying label count, and the
                // bound test includes that offset.
                if (QualifyingBetText[i] != null && (i + 1) < nonQualifyingSize && (i + nonQualifyingBetTextSize) < nonQualifyingSize)
                {
                    // With 2 non-qualifying labels and 5 entries, qualifying labels 0 to 2 read
                    // entries 2 to 4, and a fourth label is skipped because 3 + 2 is not below 5.
                    QualifyingBetText[i].text = String.Format("{0:#,###0}", (this.Client.Slots.Interface.Slot.GetTotalBetAmountGivenLineBet(this.Client.Slots.Interface.BetAmounts[wheelInstance.DialogDenominationIndices[i + nonQualifyingBetTextSize]]) / 100));
                }
            }
        }

        public void OnBetClick(int BetIndex)
        {
            HSCashWheelInstanceModel wheelInstance = this.Client.CashWheel.Instances[this.Client.HSPlayer.slotToLoadData.Id.ToString()];

            // Set the active game bet
            long bet = this.Client.Slots.Interface.BetAmounts[wheelInstance.DialogDenominationIndices[BetIndex]];
            // BetIndex uses the label positions from Start, so with 2 non-qualifying labels,
            // positions 0 and 1 report not qualifying and 2 onward report qualifying.
            this.Client.Slots.Interface.SetBetPerLineAmounts(this.Client.Slots.Interface.BetAmounts, bet);

            // Analytics info
            if (BetIndex > (NonQualifyingBet.Count - 1))
            {
                Broadcast(new HSAnalyticsEvent("CashWheelQualifying"));
            }
            else
            {
                Broadcast(new HSAnalyticsEvent("CashWheelNotQualifying"));
            }
        }
    }
}
