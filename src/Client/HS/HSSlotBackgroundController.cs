/*
 * Removes the slot background object as soon as any of four events arrives: a slot game load, a
 * lobby reload, a game reload or a slot game download request. Handlers are added in Start and
 * removed in OnDestroy, so both lists must change together when an event type is added.
 */
using RENNOTIA.Client;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
  class HSSlotBackgroundController : HSMonoBehaviour
  {
    // ====================================================================================================================
    #region UNITY INTERFACE METHODS

    protected void Start()
    {
      Add<HSLoadSlotGameEvent>( HandleLoadSlotGameEvent, uint.MaxValue);
      Add<HSReloadLobbyEvent>( HandleLobbyReloadEvent, uint.MaxValue);
      Add<HSReloadGameEvent>( HandleReloadGameEvent, uint.MaxValue);
      Add<SGSlotGameDownloadRequest>( HandleSlotGameDownload, uint.MaxValue);
    }



    /// <summary>
    /// Mirrors the four Add calls in Start; a handler added there but not removed here would stay
    /// registered after the object is gone.
    /// </summary>
    protected void OnDestroy()
    {
      Remove<HSLoadSlotGameEvent>( HandleLoadSlotGameEvent );
      Remove<HSReloadLobbyEvent>( HandleLobbyReloadEvent );
      Remove<HSReloadGameEvent>( HandleReloadGameEvent );
      Remove<SGSlotGameDownloadRequest>( HandleSlotGameDownload );
    }


    #endregion
    // ====================================================================================================================
    #region EVENT HANDLING

    protected void HandleLoadSlotGameEvent( HSLoadSlotGameEvent evt )
    {
      Destroy( gameObject );
    }

    protected void HandleLobbyReloadEvent( HSReloadLobbyEvent evt )
    {
      Destroy( gameObject );
    }

    protected void HandleReloadGameEvent( HSReloadGameEvent evt )
    {
      Destroy( gameObject );
    }

    protected void HandleSlotGameDownload( SGSlotGameDownloadRequest evt)
    {
      Destroy( gameObject );
    }

    #endregion EVENT HANDLING
  }
}
