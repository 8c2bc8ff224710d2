/*
 * Shows the intro panel and, after FadeOutWait seconds, fades it out, swaps to the join panel and
 * fades back in through animator triggers. The action button sets showHowItWorksOnLobbyEntered,
 * which the loyalty lobby controller reads to open the how-it-works popup after its transition.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyIntroPopupController : HSLoyaltyPopupController
    {
        [SerializeField]
        private GameObject IntroPopupPanel;

        [SerializeField]
        private GameObject JoinPopupPanel;

        [SerializeField]
        private Animator popupAnimator;

        [SerializeField]
        private float   FadeOutWait = 5f;

        protected override void Start()
        {
            base.Start();

            StartCoroutine(DoPopupTransition());
        }

        IEnumerator DoPopupTransition()
        {
            // wait a bit and then go to the join popup
            yield return new WaitForSeconds(FadeOutWait);

            popupAnimator.SetTrigger("DoFadeOut");

            // The quarter-second pause lets the fade-out play before the panels are swapped, so
            // the switch happens while the popup is faded.
            yield return new WaitForSeconds(0.25f);

            IntroPopupPanel.gameObject.SetActive(false);
            JoinPopupPanel.gameObject.SetActive(true);

            popupAnimator.SetTrigger("DoFadeIn");

            yield return new WaitForSeconds(0.25f);
        }

        public override void HandleLoyaltyActionButton()
        {
            this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.showHowItWorksOnLobbyEntered = true;
            base.HandleLoyaltyActionButton();
        }
    }
}
