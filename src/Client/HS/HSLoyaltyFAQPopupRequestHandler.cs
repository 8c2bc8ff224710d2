/*
 * On click, sets the stored popup event's dialog type to the player's last closed dialogue type
 * and broadcasts it; nothing happens if no event is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyFAQPopupRequestHandler : HSLoyaltyPopupRequestHandler
    {
        public override void HandleButtonClicked() 
        {
            if(loyaltyPopupEvent != null)
            {
                loyaltyPopupEvent.dialogType = this.Client.HSPlayer.lastDialogueTypeClosed;
                Broadcast(loyaltyPopupEvent);
            }
        }
    }
}
