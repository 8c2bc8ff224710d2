/*
 * Shows the pick-a-prize payout: on Start it fills the multiplier and base bet from the
 * controller's manager spin result and rolls the total up from zero, then broadcasts a
 * PickAPrizeCollect analytics event. Amounts are credit values divided by 100 with integer
 * division and grouped by thousands.
 */
using RENNOTIA.Client;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

namespace RENNOTIA.Client.HS
{
    internal class HSPickAPrizePayoutController : HSMonoBehaviour
    {
        [SerializeField]
        protected Text Multiplier;

        [SerializeField]
        protected Text BaseValue;

        [SerializeField]
        protected Text TotalAmount;

        [SerializeField]
        protected HSPickAPrizeController controller;

        [SerializeField]
        protected float SecondsToRollUpTotal = 1.5f;

        protected void Start()
        {
            Multiplier.text = "x" + controller.mgr.spinResult.PrizeMultipliers[controller.mgr.spinResult.PrizeIndex].ToString();
            BaseValue.text = string.Format("{0:#,###0}", (controller.mgr.spinResult.CreditsBet / 100));
            TotalAmount.text = "0";

            StartCoroutine(ShowWinnings());
        }

        /// <summary>
        /// The same count-up the pick controller sends, without re-showing the bankroll.
        /// </summary>
        public void StartBankrollCountUp()
        {
            // Pick-A-Prize bankroll has been updated at server time and we should be able to surface new value
			HSSlotBankrollCountUpEvent countupEvent = new HSSlotBankrollCountUpEvent();
			countupEvent.startBankroll = Client.HSPlayer.Credits - controller.mgr.spinResult.CreditsGained;
			countupEvent.finalBankroll = Client.HSPlayer.Credits;
			Broadcast(countupEvent);
        }

        /// <summary>
        /// Each frame adds the per-second rate times the frame time, at least 1, so small wins
        /// still finish. A win of 300 over 1.5 seconds gives 200 per second, about 3 per frame at
        /// 60 fps. The last step can overshoot, so the exact win is written after the loop. The
        /// analytics event is sent even when TotalAmount is unset.
        /// </summary>
        protected IEnumerator ShowWinnings()
        {
            if (TotalAmount != null)
            {
                long currValue = 0;
                long winAmount = controller.mgr.spinResult.CreditsGained / 100;
                float bankrollIncrement = (winAmount - currValue) / SecondsToRollUpTotal;

                while (currValue < winAmount)
                {
                    currValue += Math.Max(1L, (long)Math.Round(bankrollIncrement * Time.deltaTime));
                    TotalAmount.text = string.Format("{0:#,###0}", currValue);
                    yield return null;
                }

                TotalAmount.text = string.Format("{0:#,###0}", winAmount);

            }
			HSAnalyticsEvent ae = new HSAnalyticsEvent("PickAPrizeCollect");
			ae.SetProperty("multiplier", controller.mgr.spinResult.PrizeMultipliers[controller.mgr.spinResult.PrizeIndex]);
			ae.SetProperty("value", controller.mgr.spinResult.CreditsGained / 100);
			Broadcast(ae);
        }
    }

	/// <summary>
	/// Event to raise the pick-a-prize logo.
	/// </summary>
	public class HSPickAPrizeRaiseLogoEvent
	{
	}
}
