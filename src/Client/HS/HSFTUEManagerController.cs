/*
 * Clears first-time-user flags as the player reaches set milestones: entering the lobby clears
 * "welcome_lobby", starting a slot game clears "first_spin", and completing a spin clears
 * "home_button". The handlers are registered only when the model's flag collection exists.
 * Otherwise the object calls DestoryGameObject, so none of the handlers ever reads a null
 * collection.
 */
using System.Collections.Generic;


namespace RENNOTIA.Client.HS
{
    public class HSFTUEManagerController : HSMonoBehaviour 
    {
        #region Unity Functions

        void Start()
        {
            if(Client.FirstTimeUserModel.Flags != null)
            {
                // All three subscriptions pass uint.MaxValue to Add, and the same handler
                // delegates are passed to Remove below.
                Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby, uint.MaxValue);
                Add<HSSlotGameStartedEvent>(HandledPlayerEnteredSlot, uint.MaxValue);
                Add<HSSpinSubmitComplete>(HandleSpinComplete, uint.MaxValue);
            }
            else
            {
                DestoryGameObject();
            }
        }

        void OnDestroyed()
        {
            Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobby);
            Remove<HSSlotGameStartedEvent>(HandledPlayerEnteredSlot);
            Remove<HSSpinSubmitComplete>(HandleSpinComplete);
        }

        #endregion

        #region Event Handlers

        void HandlePlayerEnteredLobby(HSPlayerEnteredLobbyEvent evnt)
        {
            // Each flag is removed at most once; later events find it absent and leave the
            // collection unchanged.
            if (Client.FirstTimeUserModel.Flags.Contains("welcome_lobby"))
            {
                Client.FirstTimeUserModel.Flags.Remove("welcome_lobby");
            }
        }

        void HandledPlayerEnteredSlot(HSSlotGameStartedEvent evnt)
        {
            if (Client.FirstTimeUserModel.Flags.Contains("first_spin"))
            {
                Client.FirstTimeUserModel.Flags.Remove("first_spin");
            }
        }

        void HandleSpinComplete(HSSpinSubmitComplete evnt)
        {
            if (Client.FirstTimeUserModel.Flags.Contains("home_button"))
            {
                Client.FirstTimeUserModel.Flags.Remove("home_button");
            }
        }

        #endregion
    }
}
