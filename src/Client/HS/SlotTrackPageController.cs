/*
 * Controls one page of the slot track: it asks each icon loader beneath it to create its icon and
 * shows or hides the page's buttons. The state set through SetPageState only reaches buttons
 * cached by HandlePlayerEnteredLobbyEvent, so calls made before the first lobby-entered event just
 * store the flag until then.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
  public class SlotTrackPageController : HSAsyncRequestController
  {
    // ====================================================================================================================
    #region PROPERTIES

    [HideInInspector]
    public int PageNumber = -1;
    [SerializeField]
    private SGAsyncRequestItem IconAssetRequestItem;

    protected Animator    AnimController = null;
    protected int         animStateHash = Animator.StringToHash("State");
    
    protected Button[] slotIconsInPage = null;
    protected bool pageState           = false;

    #endregion // PROPERTIES

    // ====================================================================================================================
    #region HSAssetRequestController IMPLEMENTATION

    protected override void Start()
    {
      base.Start();
      Add<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent, uint.MaxValue);

      AnimController = GetComponent<Animator>();
    }


    public virtual void SetPageState( bool enabled )
    {
      pageState = enabled;
      SetChildrenEnabled();
    }



    public IEnumerator LoadPageIcons()
    {
      HSSlotTrackIconLoader[] slotIconLoaders = GetComponentsInChildren<HSSlotTrackIconLoader>();

      foreach(HSSlotTrackIconLoader loader in slotIconLoaders)
      {
        // Each loader gets this controller as its argument, and all icons are requested in one
        // pass before the single frame yield.
        loader.CreateIcon(this);
      }

      yield return null;
    }


    public void HandlePlayerEnteredLobbyEvent(HSPlayerEnteredLobbyEvent evt)
    {
      // The cache is replaced on every lobby-entered event, so buttons added after the last one
      // are not covered by SetChildrenEnabled.
      slotIconsInPage = gameObject.GetComponentsInChildren<Button>();

      SetChildrenEnabled();
    }


    public virtual void SetChildrenEnabled()
    {
      if (slotIconsInPage == null)
        return;
      for(int i = 0; i < slotIconsInPage.Length; ++i)
      {
        slotIconsInPage[i].gameObject.SetActive(pageState);
      }
    }




    protected override void OnDestroy()
    {
        Remove<HSPlayerEnteredLobbyEvent>(HandlePlayerEnteredLobbyEvent);
        base.OnDestroy();
    }
    #endregion // HSAssetRequestController IMPLEMENTATION
  }
}
