/*
 * Acts as the base for one-shot popup managers that decide on lobby entry whether to show their
 * popup. Subclasses override ShowPopup to decide, and PopupClosed to record that the popup was
 * seen. Each path ends with the manager destroying its own game object: after the popup closes,
 * when nothing is shown, or when the game reloads.
 */
using UnityEngine.Events;
using UnityEngine;
namespace RENNOTIA.Client.HS
{
	public class HSPopupRequestManager : HSMonoBehaviour {
		[SerializeField]
		protected HSPopupRequestController popupRequest;
		
		
		protected virtual void Start () {
			// OnDestroy removes both handlers again, so the bus keeps no callbacks to a destroyed
			// object.
			Add<HSPlayerEnteredLobbyEvent>(HandlePlayerenteredLobby, uint.MaxValue);
			Add<HSReloadGameEvent>(HandleGameReloaded, uint.MaxValue);
		}
		
		protected virtual void OnDestroy()
		{
			Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerenteredLobby);
			Remove<HSReloadGameEvent>(HandleGameReloaded);
		}
		
		//kill this when the game restarts if the popup didn't close / show yet
		protected virtual void HandleGameReloaded(HSReloadGameEvent evnt) {
			DestoryGameObject();
		}
		
		protected virtual void HandlePlayerenteredLobby(HSPlayerEnteredLobbyEvent evnt) {

			// ShowPopup runs before the first-time check, so any side effects of an override, such
			// as clearing a flag, still happen for first-time users. Those users get neither
			// branch, so the manager stays alive.
			if(ShowPopup() && !Client.HSPlayer.firstTimeUser) {
				UnityAction<HSPopupRequestController> call = delegate(HSPopupRequestController controller) {
					PopupClosed();
				};
				// The listener is attached before HandleOnClick so that a close raised during that
				// call still reaches PopupClosed.
				popupRequest.OnPopupClosedEvent.AddListener(call);
				popupRequest.HandleOnClick();
				
			}else if(!Client.HSPlayer.firstTimeUser) {
				PopupNotShown();
			}
		}
		
		
		/// <summary>
		/// With the default false, a plain manager simply destroys itself when a returning player
		/// enters the lobby.
		/// </summary>
		protected virtual bool ShowPopup () {
			return false;
		}
		
		protected virtual void PopupClosed () {

			DestoryGameObject ();
		}
		
		protected virtual void PopupNotShown () {

			DestoryGameObject ();
		}
	}
}
