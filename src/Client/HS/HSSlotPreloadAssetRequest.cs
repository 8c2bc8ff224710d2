/*
 * Preloads a slot game. The inherited items come first, then that game's loading screen, which is
 * instantiated once and marked for unload. Client.HSPlayer.slotToLoadData supplies the name and
 * must be set before the items are enumerated.
 */
namespace RENNOTIA.Client.HS
{
    public class HSSlotPreloadAssetRequest : SGAssetServiceLoadRequest
    {
        public HSSlotPreloadAssetRequest()
            : base()
        {

        }

        protected IHSClient Client
        {
            get
            {
                return base.Client as IHSClient;
            }
        }

        public override System.Collections.Generic.IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                foreach (var item in base.Items)
                {
                    yield return item;
                }

                // Example: short name X requests X_LoadingScreen.
                yield return new SGAssetServiceLoadRequest.Item(
                    Client.HSPlayer.slotToLoadData.ShortName + "_LoadingScreen", 
                    instantiate:true, 
                    count:1, 
                    unload:true,
                    onDownloaded:null);
            }
        }
    }
}
