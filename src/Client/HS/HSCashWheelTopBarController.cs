/*
 * Shows whether the current total bet qualifies for the Cash Wheel on the loaded slot, and the
 * multiplier for the current bet index. Start reads the slot's wheel instance, subscribes to
 * total-bet updates and registers handlers for three reload or load events, each of which calls
 * DestoryGameObject. OnDestroy undoes those subscriptions. Every bet update re-evaluates
 * eligibility, swaps the hint animations on a change, and refreshes the multiplier.
 */
using System.Collections.Generic;
using Com.HitItRich.Mobile;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    class HSCashWheelTopBarController : HSMonoBehaviour
    {
        [SerializeField]
        private SGAnimatorParameter EligibleHintActivateAnim;
        [SerializeField]
        private SGAnimatorParameter EligibleHintDeactivateAnim;
        [SerializeField]
        private SGAnimatorParameter NonEligibleHintActivateAnim;
        [SerializeField]
        private SGAnimatorParameter NonEligibleHintDeactivateAnim;
        [SerializeField]
        private Text NonEligibleMinBetText;
        [SerializeField]
        private Text MultiplierText;
        [SerializeField]
        private Text MultiplierX;
        [SerializeField]
        private HSCheckMark Check;

        private long minimumBet;

        private List<int> denomMultipliers;

        protected void Start()
        {

            // The instance is looked up by the slot Id rendered as a string, and its minimum bet
            // and multiplier list are cached for later bet updates.
            HSCashWheelInstanceModel instance = Client.CashWheel.Instances[Client.HSPlayer.slotToLoadData.Id.ToString()];
            minimumBet = instance.MinimumBet;
            denomMultipliers = instance.DenominationMultipliers;

            Client.Slots.Interface.OnTotalBetUpdated.AddListener(HandleTotalBetUpdated);

            // Registered with priority uint.MaxValue; the matching Remove calls in OnDestroy must
            // stay in step with these Add calls.
            Add<HSReloadLobbyEvent>(HandleReloadLobby, uint.MaxValue);
            Add<HSReloadGameEvent>(HandleReloadGame, uint.MaxValue);
            Add<HSLoadSlotGameEvent>(HandleLoadSlotGame, uint.MaxValue);

            UpdateMultiplier();
        }

        protected void OnDestroy()
        {
            Client.Slots.Interface.OnTotalBetUpdated.RemoveListener(HandleTotalBetUpdated);

            Remove<HSReloadLobbyEvent>(HandleReloadLobby);
            Remove<HSReloadGameEvent>(HandleReloadGame);
            Remove<HSLoadSlotGameEvent>(HandleLoadSlotGame);
        }

        protected void HandleTotalBetUpdated(long totalBet)
        {
            // Both sides are truncated to whole units before comparing. For example, minimumBet
            // 250 gives 2, and with 50 BetLines that is 100. A totalBet of 9999 becomes 99 and is
            // not eligible, while 10000 becomes 100 and is.
            long eligibleTotalBet = minimumBet / 100 * Client.HSPlayer.slotToLoadData.BetLines;

            if (totalBet/100 >= eligibleTotalBet)
            {
                // Acts only when the check state actually changes, so the animation triggers fire
                // once per transition. If Check is unassigned, neither branch changes anything.
                if ((Check != null) && (Check.IsChecked == false))
                {
                    if (EligibleHintActivateAnim != null)
                    {
                        EligibleHintActivateAnim.Trigger = true;
                    }
                    if (EligibleHintDeactivateAnim != null)
                    {
                        EligibleHintDeactivateAnim.Trigger = false;
                    }
                    if (NonEligibleHintActivateAnim != null)
                    {
                        NonEligibleHintActivateAnim.Trigger = false;
                    }
                    if (NonEligibleHintDeactivateAnim != null)
                    {
                        NonEligibleHintDeactivateAnim.Trigger = true;
                    }
                    Check.IsChecked = true;
                }
                
            }
            else
            {
                if ((Check != null) && (Check.IsChecked == true))
                {
                    if (EligibleHintActivateAnim != null)
                    {
                        EligibleHintActivateAnim.Trigger = false;
                    }
                    if (EligibleHintDeactivateAnim != null)
                    {
                        EligibleHintDeactivateAnim.Trigger = true;
                    }
                    if (NonEligibleHintActivateAnim != null)
                    {
                        NonEligibleHintActivateAnim.Trigger = true;
                    }
                    if (NonEligibleHintDeactivateAnim != null)
                    {
                        NonEligibleHintDeactivateAnim.Trigger = false;
                    }
                    
                    Check.IsChecked = false;
                    if (NonEligibleMinBetText != null)
                    {
                        // The required bet is shown with thousands grouping, for example 12500 as
                        // "12,500". It is set only on the transition into the ineligible state.
                        NonEligibleMinBetText.text = string.Format("{0:#,###0}", eligibleTotalBet);
                    }

                }
            }

            UpdateMultiplier();

        }

        private void UpdateMultiplier()
        {
            if((MultiplierText == null) || (denomMultipliers == null))
            {
                return;
            }

            // The current bet index picks the matching entry in the multiplier list, so the list
            // must have an entry for every bet index the client can report.
            int betIndex = Client.GetCurrentBetIndex();

            long multiplierAmount = denomMultipliers[betIndex];

            // A multiplier of zero or less clears both the number and the "x" label, hiding the
            // multiplier.
            if(multiplierAmount > 0)
            {
                MultiplierText.text = multiplierAmount.ToString();
                MultiplierX.text = "x";
            }
            else
            {
                MultiplierText.text = string.Empty;
                MultiplierX.text = string.Empty;
            }

        }
        
        protected void HandleReloadLobby(HSReloadLobbyEvent evnt)
        {
            DestoryGameObject();
        }

        protected void HandleReloadGame(HSReloadGameEvent evnt)
        {
            DestoryGameObject();
        }

        protected void HandleLoadSlotGame(HSLoadSlotGameEvent evnt)
        {
            DestoryGameObject();
        }

        
    }
}
