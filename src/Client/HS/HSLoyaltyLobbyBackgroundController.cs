/*
 * Plays the loyalty lobby background's zoom-in when a loyalty transition completes or the player
 * enters the lobby. It resets the background to idle on disable. Both handlers are registered in
 * Start with uint.MaxValue as the second argument and removed in OnDestroy before base cleanup.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSLoyaltyLobbyBackgroundController : LobbyBackgroundController
    {
        [SerializeField]
        private Animator loyaltyLobbyBGAnimator;

        protected override void Start()
        {
            this.Add<HSLoyaltyTransitionCompletedEvent>(HandleLoyaltyTransitionCompletedEvent, uint.MaxValue);
            this.Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby, uint.MaxValue);

            base.Start();
        }

        protected void OnDisable()
        {
            // Setting the idle trigger on disable returns the background to its resting state, so
            // a later zoom-in trigger starts from there.
            loyaltyLobbyBGAnimator.SetTrigger("setIdle");
        }

        protected override void OnDestroy()
        {
            this.Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
            this.Remove<HSLoyaltyTransitionCompletedEvent>(HandleLoyaltyTransitionCompletedEvent);
            base.OnDestroy();
        }

        protected void HandleLoyaltyTransitionCompletedEvent(HSLoyaltyTransitionCompletedEvent evnt)
        {
            loyaltyLobbyBGAnimator.SetTrigger("doZoomIn");
        }

        protected void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt) 
        {
            loyaltyLobbyBGAnimator.SetTrigger("doZoomIn");
        }
    }
}
