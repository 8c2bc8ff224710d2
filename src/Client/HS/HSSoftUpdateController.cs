/*
 * Drives the update prompt popup. On Start, a forced update hides the close and decline buttons
 * and swaps the soft message for the hard one. Accepting sends an analytics event and opens the
 * client's app store URL unless it is empty. Only a soft update then closes the popup, so a forced
 * one stays up. Declining only sends an analytics event.
 */
using RENNOTIA.Support.Logger;
using UnityEngine.UI;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSSoftUpdateController : HSMonoBehaviour
    {
        [SerializeField]
        private Button closeButton;

        [SerializeField]
        private Button declineButton;

        [SerializeField]
        private GameObject softMessage;

        [SerializeField]
        private GameObject hardMessage;

        [SerializeField]
        private HSPopup popup;

        protected void Start()
        {
            if (this.Client.CurrentVersionModel.Force)
            {
                closeButton.gameObject.SetActive(false);
                declineButton.gameObject.SetActive(false);
                softMessage.SetActive(false);
                hardMessage.SetActive(true);
            }
        }

        public void OnDeclineSoftUpdateButtonClicked()
        {
            SGMonoBehaviourSingleton<HSClient>.Instance.Broadcast(new HSAnalyticsEvent("SoftUpdateDeclined"));
        }

        public void onAcceptSoftUpdateButtonClicked()
        {
            string appUrl = SGMonoBehaviourSingleton<HSClient>.Instance.AppStoreUrl;
            if (this.Client.CurrentVersionModel.Force)
            {
                Broadcast(new HSAnalyticsEvent("ForcedUpdateAccepted"));

                // An empty URL skips opening the store, but the analytics event has already been
                // sent.
                if (appUrl != string.Empty)
                {
                    Application.OpenURL(appUrl);
                }
            }
            else
            {
                SGMonoBehaviourSingleton<HSClient>.Instance.Broadcast(new HSAnalyticsEvent("SoftUpdateInitiated"));

                if (appUrl != string.Empty)
                {
                    Application.OpenURL(appUrl);
                }

                popup.OnClose();
            }
        }
    }
}
