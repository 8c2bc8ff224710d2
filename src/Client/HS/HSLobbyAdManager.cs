/*
 * Routes clicked lobby ads to their actions, listening for HSLobbyAdClicked from Start until
 * OnDestroy. ShowPopup hands the element to the popup request controller and triggers it.
 * LaunchSlot writes the ad's GameId into the shared serialized load event and broadcasts it. Other
 * actions, and clicks with no element, do nothing.
 */
namespace RENNOTIA.Client.HS
{
    public class HSLobbyAdManager : HSMonoBehaviour
    {
        [UnityEngine.SerializeField]
        private HSLobbyAdPopupRequestController RequestController;
        [UnityEngine.SerializeField]
        protected HSLoadSlotGameEvent loadSlotGameEvent;

        protected void Start()
        {
            this.Add<HSLobbyAdClicked>(this.HandleLobbyAdClicked, uint.MaxValue);
        }

        protected void OnDestroy()
        {
            this.Remove<HSLobbyAdClicked>(this.HandleLobbyAdClicked);
        }

        protected void HandleLobbyAdClicked(HSLobbyAdClicked lobbyAd)
        {
            if (lobbyAd.Element == null)
            {
                return;
            }
            switch (lobbyAd.Element.Attributes.ActionName)
            {
                case "ShowPopup":
                    RequestController.InfoModel = lobbyAd.Element;
                    RequestController.HandleOnClick();
                    break;
                case "LaunchSlot":
                    this.loadSlotGameEvent.slotId = lobbyAd.Element.Attributes.Parameters.GameId;
                    Broadcast(this.loadSlotGameEvent);
                    break;
                default:
                    break;
            }
        }
    }
}
