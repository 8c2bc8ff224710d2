/*
 * Builds an asset request list, despite its name, as an SGAssetServiceLoadRequest. The list holds
 * one item per sticker type, a loyalty transition item when loyalty is configured, and the two
 * Facebook popups when the player is logged in to Facebook. The inherited items follow.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
    public class HSLobbyCommonAssetServiceUnloadRequest : SGAssetServiceLoadRequest
    {
        [UnityEngine.SerializeField]
        private SGAssetServiceLoadRequest.Item FacebookGiftingPopupItem;

        [UnityEngine.SerializeField]
        private SGAssetServiceLoadRequest.Item FacebookInvitingPopupItem;

        [UnityEngine.SerializeField]
        private SGAssetServiceLoadRequest.Item StickerTemplate;

        [UnityEngine.SerializeField]
        private SGAssetServiceLoadRequest.Item LoyaltyTransTemplate;

        [UnityEngine.SerializeField]
        private HSStickerTypeData StickerTypeData;


        public HSLobbyCommonAssetServiceUnloadRequest() : base()
        {

        }

        protected IHSClient Client
        {
            get
            {
                return base.Client as IHSClient;
            }
        }

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                

                // Each sticker type's prefab name is combined with the load flags and count from
                // StickerTemplate; the template's own asset name is not used.
                for (int i = 0; i < StickerTypeData.StickerTypeInfos.Length; ++i)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                        StickerTypeData.StickerTypeInfos[i].PrefabName,
                       StickerTemplate.Load,
                       StickerTemplate.InstantiateCount,
                       StickerTemplate.Unload,
                       null);
                }

                if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null )
                {
                    // Rebuilt from the template with a null download callback.
                    yield return new SGAssetServiceLoadRequest.Item(
                        LoyaltyTransTemplate.AssetName,
                        LoyaltyTransTemplate.Load,
                        LoyaltyTransTemplate.InstantiateCount,
                        LoyaltyTransTemplate.Unload,
                        null);
                }

                if (Client.FacebookService.IsLoggedIn)
                {
                    // These serialized items are yielded as they are, not rebuilt like the items
                    // above.
                    yield return FacebookGiftingPopupItem;
                    yield return FacebookInvitingPopupItem;
                }

                // Inherited items come last.
                foreach (var item in base.Items)
                {
                    yield return item;
                }
            }
        }
    }
}
