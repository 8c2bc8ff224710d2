/*
 * Lists the assets the loyalty lobby needs, produced lazily by an iterator. For each slot-track
 * page whose layout has postfixes, it yields the page asset and then one asset per icon.
 * Loyalty-game icons use the game's short name plus the postfix for their slot key, and ad icons
 * use their attribute asset plus that postfix. It then yields the three base lobby assets and
 * finally the base class's items.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    using Item = SGAssetServiceLoadRequest.Item;

    public class HSLoyaltyLobbyAssetServiceLoadRequest : HSLobbyAssetServiceLoadRequest
    {
        private const int SLOTTRACK_PAGE_PRELOAD_COUNT = 1;

        [SerializeField]
        private string loyaltyLobbyAssetName;

        [SerializeField]
        private string loyaltyLobbyBGAssetName;

        [SerializeField]
        private string loyaltyLobbyNavBarAssetName;

        [SerializeField]
        private AssetLoadingTemplate baseAssetLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate slotTrackAssetLoadingTemplate;

        [SerializeField]
        private HSLoyaltySlotTrackPageLayoutData LoyaltyPageLayoutData;

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                // An ignored template turns into null here, which skips its whole group of items
                // below instead of failing.
                Item baseLoadingTemplate = baseAssetLoadingTemplate.ignore ? null : baseAssetLoadingTemplate.template;
                Item slotTrackLoadingTemplate = slotTrackAssetLoadingTemplate.ignore ? null : slotTrackAssetLoadingTemplate.template;
            

                var pages = 0;

                if (slotTrackLoadingTemplate != null)
                {
                    foreach (KeyValuePair<string, HSSlotTrackPageModel> loyaltyPage in Client.LobbyContainers.LoyaltySlotTrack)
                    {

                        // A page whose layout gives no postfix list is skipped entirely, including
                        // its own page asset.
                        string[] iconPostFixList = LoyaltyPageLayoutData.GetPostFixesForLayout(loyaltyPage.Value.AssetName);

                        if(iconPostFixList == null)
                        {
                            continue;
                        }

                        yield return new Item(loyaltyPage.Value.AssetName, slotTrackLoadingTemplate.Load, slotTrackLoadingTemplate.InstantiateCount, slotTrackLoadingTemplate.Unload);

                        foreach (KeyValuePair<string, HSSlotIconModel> loyaltyIcon in loyaltyPage.Value.SlotIcons)
                        {
                            // The icon key is its slot index. With key "2", postfixes { "_a",
                            // "_b", "_c" } and short name "foo", this yields "foo_c".
                            if(loyaltyIcon.Value.Type == "loyalty_game")
                            {
                                HSSlotData loyaltySlotData = null;

                                // A loyalty-game icon whose id is not in the game list yields no
                                // asset.
                                if(Client.gameListClient.TryGetValue(loyaltyIcon.Value.Id, out loyaltySlotData))
                                {
                                    // Slot keys at or past the postfix count yield nothing, the
                                    // same bound that ad icons use.
                                    if(int.Parse(loyaltyIcon.Key) < iconPostFixList.Length)
                                    {
                                        yield return new Item(loyaltySlotData.ShortName + iconPostFixList[int.Parse(loyaltyIcon.Key)], slotTrackLoadingTemplate.Load, slotTrackLoadingTemplate.InstantiateCount, slotTrackLoadingTemplate.Unload);
                                    }
                                    
                                }
                            }

                            if (loyaltyIcon.Value.Type == "ad")
                            {
                                // Ad icons skip slots beyond the postfix list, and int.Parse throws on a key that
                                // is not numeric.
                                if(int.Parse(loyaltyIcon.Key) < iconPostFixList.Length)
                                {
                                    // Here the base name comes from the icon's own attribute
                                    // asset, not from the game list, so no lookup is needed.
                                    yield return new Item(loyaltyIcon.Value.Attributes.Asset + iconPostFixList[int.Parse(loyaltyIcon.Key)], slotTrackLoadingTemplate.Load, slotTrackLoadingTemplate.InstantiateCount, slotTrackLoadingTemplate.Unload);
                                }
                            }
                        }

                        pages++;
                    }
                }

                // The lobby, background and nav-bar assets come after every slot-track item in the
                // sequence and share the base template.
                if (baseLoadingTemplate != null)
                {
                    yield return new Item(loyaltyLobbyAssetName, baseLoadingTemplate.Load, baseLoadingTemplate.InstantiateCount, baseLoadingTemplate.Unload);
                    yield return new Item(loyaltyLobbyBGAssetName, baseLoadingTemplate.Load, baseLoadingTemplate.InstantiateCount, baseLoadingTemplate.Unload);
                    yield return new Item(loyaltyLobbyNavBarAssetName, baseLoadingTemplate.Load, baseLoadingTemplate.InstantiateCount, baseLoadingTemplate.Unload);
                }


                // Inherited lobby items are appended last, so this list extends the base request
                // rather than replacing it.
                foreach (ISGAssetServiceLoadRequestItem item in base.Items)
                {
                    yield return item;
                }
            }
        }
    }
}
