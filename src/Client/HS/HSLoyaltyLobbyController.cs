/*
 * Drives the loyalty lobby's zoom-in animation and, when requested, the how-it-works popup.
 * Zoom-in runs after the base lobby-entered handling and when a loyalty transition completes. On a
 * completed transition with showHowItWorksOnLobbyEntered set (the intro popup's action button sets
 * it), the flag is cleared and the how-it-works handler is clicked 1.5 seconds later.
 * DestoryGameObject stops that pending coroutine and removes the transition handler before base
 * teardown.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyLobbyController : HSLobbyController
    {
        [SerializeField]
        private Animator loyaltyLobbyAnimator;

        [SerializeField]
        private HSLoyaltyPopupRequestHandler howItWorksController;

        protected override void Start()
        {
            this.Add<HSLoyaltyTransitionCompletedEvent>(HandleLoyaltyTransitionCompletedEvent, uint.MaxValue);

            base.Start();
        }

        protected void OnDisable()
        {
            loyaltyLobbyAnimator.SetTrigger("setIdle");
        }

        protected override void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt) 
        {
            base.HandlePlayerEnteredLobby(evnt);
            loyaltyLobbyAnimator.SetTrigger("doZoomIn");
        }


        protected void HandleLoyaltyTransitionCompletedEvent(HSLoyaltyTransitionCompletedEvent evnt)
        {

            loyaltyLobbyAnimator.SetTrigger("doZoomIn");

            if(this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.showHowItWorksOnLobbyEntered)
            {
                // Clearing the flag before starting the coroutine means a second transition event
                // will not queue the popup again.
                this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.showHowItWorksOnLobbyEntered = false;
                StartCoroutine(waitToShowHowItWorks());
                
            }
        }

        IEnumerator waitToShowHowItWorks()
        {
            yield return new WaitForSeconds(1.5f);
            howItWorksController.HandleButtonClicked();
		}

        public override void DestoryGameObject()
        {
            // Coroutines are stopped first, so a pending how-it-works click cannot fire after
            // teardown begins.
            base.StopAllCoroutines();
            this.Remove<HSLoyaltyTransitionCompletedEvent>(HandleLoyaltyTransitionCompletedEvent);
            base.DestoryGameObject();
        }
    }
}
