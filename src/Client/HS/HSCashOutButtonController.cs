/*
 * Listens for the slot interface's cashout response, then broadcasts the configured lobby reload
 * request and removes itself through DestoryGameObject. The listener is added in Awake and removed
 * in OnDestroy, so it lives exactly as long as this component.
 */
using RENNOTIA.Client;
using UnityEngine;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS
{
	class HSCashOutButtonController : HSMonoBehaviour
	{
    // ====================================================================================================================
    #region PROPERTIES

	  [SerializeField]
	  private HSLobbyManagerLoadRequest reloadLobbyRequest;

    #endregion
    // ====================================================================================================================
    #region UNITY INTERFACE METHODS

	  protected override void Awake()
	  {
	    base.Awake();
      Client.Slots.Interface.OnCashoutResponse.AddListener( HandleCashoutResponse );
	  }

		protected void OnDestroy()
    {
				// Without this, the handler stays registered on the interface event after this
				// component is destroyed.
				Client.Slots.Interface.OnCashoutResponse.RemoveListener ( HandleCashoutResponse );
		}
		#endregion
    // ====================================================================================================================
    #region Cashout response
    
    public void HandleCashoutResponse( ISGSlotGameInterface slotGameInterface )
    {
      Broadcast( reloadLobbyRequest );

      DestoryGameObject();
    }

    #endregion
  }
}
