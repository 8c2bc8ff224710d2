/*
 * Queues the slot track's icon assets that are not yet loaded, one per icon position on each page,
 * and broadcasts an icon-loaded event for each asset that finishes. Each asset name joins a slot's
 * short name, or an ad's asset attribute, with a size suffix. The suffix is looked up by the
 * icon's numeric key in the page layout. Items does not append the base class's items.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    public class HSPostLobbyLoadIconAssetRequest : SGAssetServiceLoadRequest
    {
        [SerializeField]
        private HSSlotTrackPageLayoutData PageLayoutData;
        [SerializeField]
        private Item slotTrackLoadingTemplate;

        protected IHSClient Client
        {
            get { return base.Client as IHSClient; }
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            OnAssetLoaded.AddListener(HandleOnAssetLoaded);
        }

        public void HandleOnAssetLoaded(string assetName)
        {
            // The event carries the name up to the first underscore: "abc_large" becomes "abc",
            // and a name with no underscore is passed whole.
            var IconAssetSplit = assetName.Split('_');

            string ConvertedAssetName = IconAssetSplit[0];

            Broadcast(new HSSlotIconLoadedEvent(ConvertedAssetName));
        }

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                if (slotTrackLoadingTemplate != null)
                {
                    foreach (var page in Client.LobbyContainers.SlotTrack)
                    {
                        // Pages whose layout asset has no size list are skipped entirely.
                        var iconTypeList = PageLayoutData.GetSizesForLayout(page.Value.AssetName);
                        if (iconTypeList == null)
                        {
                            continue;
                        }

                        foreach (var icon in page.Value.SlotIcons)
                        {
                            // A key past iconTypeList loads no icon.
                            if (int.Parse(icon.Key) >= iconTypeList.Length)
                            {
                                continue;
                            }
                            if (icon.Value.Type == "game")
                            {
                                HSSlotData slotData = null;
                                // Game icons need an entry in gameListClient for their id and a
                                // manifest entry for the composed name; if either lookup fails,
                                // the icon is skipped without error.
                                if (Client.gameListClient.TryGetValue(icon.Value.Id, out slotData))
                                {
                                    SGAssetManifest manifestAsset = null;
                                    // int.Parse throws on a non-numeric icon key.
                                    if (((ISGClient)Client).Assets.Manifest.ClientAssets.TryGetValue(slotData.ShortName + iconTypeList[int.Parse(icon.Key)], out manifestAsset))
                                    {
                                        if (!((ISGClient)Client).Assets.IsLoaded(slotData.ShortName + iconTypeList[int.Parse(icon.Key)]))
                                        {
                                            // Example: short name "xyz" at key "1" with sizes
                                            // {"_s", "_l"} loads "xyz_l", which
                                            // HandleOnAssetLoaded later reports as "xyz".
                                            yield return new Item(slotData.ShortName + iconTypeList[int.Parse(icon.Key)],
                                                                  slotTrackLoadingTemplate.Load, slotTrackLoadingTemplate.InstantiateCount, slotTrackLoadingTemplate.Unload);
                                        }
                                    }
                                }
                            }
                            else if (icon.Value.Type == "ad")
                            {
                                // Ad icons skip the manifest check and are queued whenever the
                                // composed name is not loaded.
                                if (!((ISGClient)Client).Assets.IsLoaded(icon.Value.Attributes.Asset + iconTypeList[int.Parse(icon.Key)]))
                                {
                                    yield return new Item(icon.Value.Attributes.Asset + iconTypeList[int.Parse(icon.Key)],
                                                          slotTrackLoadingTemplate.Load, slotTrackLoadingTemplate.InstantiateCount, slotTrackLoadingTemplate.Unload);
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
