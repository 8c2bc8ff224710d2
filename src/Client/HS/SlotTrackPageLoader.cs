/*
 * Instantiates each slot track page whose asset is already loaded, parents it under this object
 * and starts its icon loading, then destroys this component. Pages with a missing asset are
 * skipped and reported as a handled SGAssetNotLoadedException.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
  public class SlotTrackPageLoader: HSAsyncRequestController
  {
    // ====================================================================================================================
    #region PROPERTIES

    [SerializeField]
      private SGAsyncRequestItem PageAssetRequestItem;
     #endregion PROPERTIES

    #region HSAssetRequestController IMPLEMENTATION
    protected override void Start()
    {  
      int loadCounter = 0;
      var pagesModel     = GetSlotTrackModel();
      foreach(var slotTrackPageModelPair in pagesModel)
      {
        if(Client.Assets.IsLoaded(slotTrackPageModelPair.Value.AssetName))
        {
          UnityEngine.GameObject pageGo = Client.Assets.CreateInstance<UnityEngine.GameObject>(slotTrackPageModelPair.Value.AssetName);
          pageGo.transform.SetParent(transform, false);

          SlotTrackPageController pageCont = pageGo.GetComponent<SlotTrackPageController>();
          // The counter advances only for loaded pages, so with three entries where the second is
          // missing, the pages get numbers 0 and 1.
          pageCont.PageNumber = loadCounter++;
          // LoadPageIcons creates all icons before its first yield, so that work finishes inside
          // this call, before Destroy(this) below.
          StartCoroutine(pageCont.LoadPageIcons());
        }
        else
        {
          Client.CrittercismService.LogHandledException(new SGAssetNotLoadedException(slotTrackPageModelPair.Value.AssetName));  
        }
      }
      
      Destroy(this); // Wrap up by destroying the request controller as it isn't needed after assets are loaded
    }
    protected virtual System.Collections.Generic.Dictionary<string, HSSlotTrackPageModel> GetSlotTrackModel()
    {
      return Client.LobbyContainers.SlotTrack;      
    }
    #endregion HSAssetRequestController IMPLEMENTATION
  }
}
