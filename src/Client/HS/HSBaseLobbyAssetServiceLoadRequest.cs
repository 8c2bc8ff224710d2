/*
 * Builds the list of assets the base lobby loads, in this order: slot track pages and their icons,
 * then the inherited items, then header ads with their action prefabs and slot art, then default
 * banners up to a minimum count. Each template flagged ignore becomes null, which turns off its
 * whole group of items. The getter is an iterator, so nothing runs until the caller starts
 * enumerating. Enumerating has side effects: it resets and may clear
 * Client.HSPlayer.allIconsPreloaded, which HSBaseLobbyController reads after the lobby is entered
 * to start a later icon load. It also records the exclusive first look game on HSClient.
 */
using RENNOTIA.Support.Logger;
using System.Collections.Generic;
using UnityEngine;
using System;

namespace RENNOTIA.Client.HS
{
    public class HSBaseLobbyAssetServiceLoadRequest : HSLobbyAssetServiceLoadRequest
    {
        /// <summary>
        /// Gives each slot track page's asset name the icon size suffixes for its icon slots. A
        /// page with no entry here is skipped entirely.
        /// </summary>
        [SerializeField]
        private HSSlotTrackPageLayoutData PageLayoutData;

        [SerializeField]
        private AssetLoadingTemplate slotTrackAssetLoadingTemplate;

        /// <summary>
        /// Number of slot track pages whose icons are loaded up front. Pages after that load only
        /// the page asset.
        /// </summary>
        [SerializeField]
        private int SlotTrackPagePreloadCount = 100;

        [SerializeField]
        private AssetLoadingTemplate AdsTemplate;

        [SerializeField]
        private AssetLoadingTemplate AdActionsTemplate;

        [SerializeField]
        private AssetLoadingTemplate AdSlotIconsTemplate;

        [Tooltip("Be sure to update this value in HSLobbyUnloadAssetRequest as well. This number represents the minimum number of ads to show in Lobby Top bar. If server sendsdata down for a number of ads fewer than this, a \"default\" ad will appear.")]
        [SerializeField]
        private int MinimumNumberOfAds;

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                // A template flagged ignore is replaced by null here. Each null template below
                // suppresses every item it would have produced.
                SGAssetServiceLoadRequest.Item slotTrackLoadingTemplate = slotTrackAssetLoadingTemplate.ignore ? null : slotTrackAssetLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item adLoadingTemplate = AdsTemplate.ignore ? null : AdsTemplate.template;
                SGAssetServiceLoadRequest.Item adActionLoadingTemplate = AdActionsTemplate.ignore ? null : AdActionsTemplate.template;
                SGAssetServiceLoadRequest.Item AdSlotIconsLoadingTemplate = AdSlotIconsTemplate.ignore ? null : AdSlotIconsTemplate.template;
                int pages = 0;
                // Set to true at the start of every enumeration. It is cleared only when a page
                // goes past the preload count, so if the slot track template is ignored it stays
                // true.
                Client.HSPlayer.allIconsPreloaded = true;

                if (slotTrackLoadingTemplate != null)
                {
                    foreach (var page in Client.LobbyContainers.SlotTrack)
                    {
                        // Early out on this page if the layout doesn't have information about this size
                        IconSizes[] iconTypeList = PageLayoutData.GetSizesForLayout(page.Value.AssetName);
                        if (iconTypeList == null)
                        {
                            continue;
                        }

                        // The page asset itself is requested for every page that has a layout,
                        // even past the preload limit.
                        yield return new SGAssetServiceLoadRequest.Item(
                            page.Value.AssetName,
                            slotTrackLoadingTemplate.Load,
                            slotTrackLoadingTemplate.InstantiateCount,
                            slotTrackLoadingTemplate.Unload,
                            null);

                        // pages counts only the pages whose icons were queued. Example: with
                        // SlotTrackPagePreloadCount 100, layout pages 0 to 99 get icons. The next
                        // page finds pages at 100, so it and every later page skip their icons,
                        // and pages stays at 100.
                        if (pages >= SlotTrackPagePreloadCount)
                        {
                            Client.HSPlayer.allIconsPreloaded = false;
                            continue;
                        }
                        // icon.Key is parsed as an integer and used to index the layout's size
                        // list. A key that is not a number throws while enumerating; a key past
                        // the list loads no icon.
                        foreach (var icon in page.Value.SlotIcons)
                        {
                            if (Int32.Parse(icon.Key) >= iconTypeList.Length)
                            {
                                continue;
                            }
                            // A game icon is named with the slot short name followed by the
                            // IconSizes value for that slot index. It is queued only when the game
                            // is in the game list and the manifest holds that asset; otherwise the
                            // icon is dropped silently.
                            if (icon.Value.Type == "game")
                            {
                                HSSlotData slotData = null;
                                if (Client.gameListClient.TryGetValue(icon.Value.Id, out slotData))
                                {
                                    SGAssetManifest asset = null;
                                    if (Client.Assets.Manifest.ClientAssets.TryGetValue(slotData.ShortName + iconTypeList[Int32.Parse(icon.Key)], out asset))
                                    {
                                        yield return new SGAssetServiceLoadRequest.Item(
                                            slotData.ShortName + iconTypeList[Int32.Parse(icon.Key)],
                                            slotTrackLoadingTemplate.Load,
                                            slotTrackLoadingTemplate.InstantiateCount,
                                            slotTrackLoadingTemplate.Unload,
                                            null);
                                    }
                                }
                            }
                            else if (icon.Value.Type == "ad")
                            {
                                yield return new SGAssetServiceLoadRequest.Item(
                                                icon.Value.Attributes.Asset + iconTypeList[Int32.Parse(icon.Key)],
                                                slotTrackLoadingTemplate.Load,
                                                slotTrackLoadingTemplate.InstantiateCount,
                                                slotTrackLoadingTemplate.Unload,
                                                null);
                            }
                        }
                        pages++;
                    }
                }


                // Inherited items come after the slot track items and before the header items.
                foreach (var item in base.Items)
                {
                    yield return item;
                }
                // Counts only the banner ads queued from the header. Action prefabs and slot icons
                // are not counted.
                int adCount = 0;
                if (Client.LobbyContainers.Header != null)
                {
                    foreach (var element in Client.LobbyContainers.Header)
                    {
                        foreach (var info in element.Value.Elements)
                        {
                            // Elements with an empty Id are skipped entirely.
                            if (info.Value.Id != string.Empty)
                            {
                                // Any element whose action parameters name a prefab queues that
                                // prefab, whatever kind of ad it is.
                                if (adActionLoadingTemplate != null && info.Value.Attributes.Parameters.Prefab != null)
                                {
                                    yield return new SGAssetServiceLoadRequest.Item(
                                        info.Value.Attributes.Parameters.Prefab,
                                        adActionLoadingTemplate.Load,
                                        adActionLoadingTemplate.InstantiateCount,
                                        adActionLoadingTemplate.Unload,
                                        null);
                                }

                                //! Hack for Coming Soon First Look
                                if (info.Value.Id.Contains("coming_soon"))
                                {
                                    // The banner counts toward the minimum only when the ad
                                    // template is active.
                                    if (adLoadingTemplate != null)
                                    {
                                        yield return new SGAssetServiceLoadRequest.Item(
                                            info.Value.Attributes.Asset,
                                            adLoadingTemplate.Load,
                                            adLoadingTemplate.InstantiateCount,
                                            adLoadingTemplate.Unload,
                                            null);

                                        ++adCount;
                                    }
                                    // The advertised game's 1x2 icon and logo load under the slot
                                    // icon template, named from its short name. An unknown GameId
                                    // adds nothing.
                                    if (AdSlotIconsLoadingTemplate != null)
                                    {
                                        HSSlotData data = this.Client.GetSlotDataFromID(info.Value.Attributes.Parameters.GameId);
                                        if (data != null)
                                        {
                                            yield return new SGAssetServiceLoadRequest.Item(
                                                data.ShortName + "_1x2",
                                                AdSlotIconsLoadingTemplate.Load,
                                                AdSlotIconsLoadingTemplate.InstantiateCount,
                                                AdSlotIconsLoadingTemplate.Unload,
                                                null);
                                            yield return new SGAssetServiceLoadRequest.Item(
                                                data.ShortName + "_Logo",
                                                AdSlotIconsLoadingTemplate.Load,
                                                AdSlotIconsLoadingTemplate.InstantiateCount,
                                                AdSlotIconsLoadingTemplate.Unload,
                                                null);
                                        }
                                    }
                                }

                                //! Hack for Exclusive First Look Ad
                                else if (info.Value.Id.Contains("exclusive_first_look"))
                                {
                                    if (adLoadingTemplate != null)
                                    {
                                        yield return new SGAssetServiceLoadRequest.Item(
                                            info.Value.Attributes.Asset,
                                            adLoadingTemplate.Load,
                                            adLoadingTemplate.InstantiateCount,
                                            adLoadingTemplate.Unload,
                                            null);

                                        ++adCount;
                                    }
                                    if (AdSlotIconsLoadingTemplate != null)
                                    {
                                        HSSlotData data = Client.GetSlotDataFromID(info.Value.Attributes.Parameters.GameId);
                                        if (data != null)
                                        {
                                            yield return new SGAssetServiceLoadRequest.Item(
                                                data.ShortName + "_1x2",
                                                AdSlotIconsLoadingTemplate.Load,
                                                AdSlotIconsLoadingTemplate.InstantiateCount,
                                                AdSlotIconsLoadingTemplate.Unload,
                                                null);
                                            yield return new SGAssetServiceLoadRequest.Item(
                                                data.ShortName + "_Logo",
                                                AdSlotIconsLoadingTemplate.Load,
                                                AdSlotIconsLoadingTemplate.InstantiateCount,
                                                AdSlotIconsLoadingTemplate.Unload,
                                                null);
                                        }
                                    }

                                    // Stores the advertised game id on the client as a side effect
                                    // of enumeration. Client types other than HSClient are left
                                    // untouched.
                                    var client = Client as HSClient;
                                    if (client != null)
                                    {
                                        client.ExlusiveFirstLookGameID = info.Value.Attributes.Parameters.GameId;
                                    }
                                }
                                else if (adLoadingTemplate != null)
                                {
                                    yield return new SGAssetServiceLoadRequest.Item(
                                        info.Value.Attributes.Asset,
                                        adLoadingTemplate.Load,
                                        adLoadingTemplate.InstantiateCount,
                                        adLoadingTemplate.Unload,
                                        null);

                                    ++adCount;
                                }
                            }
                        }
                    }
                }

                // Pads the list with repeated BannerAd_Default items. Example: with a minimum of 3
                // and one banner queued, two defaults are added; with no header at all, three are
                // added. When the ad template is ignored, no padding is added.
                while (adLoadingTemplate != null && adCount < MinimumNumberOfAds)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                                    "BannerAd_Default",
                                    adLoadingTemplate.Load,
                                    adLoadingTemplate.InstantiateCount,
                                    adLoadingTemplate.Unload,
                                    null);

                    ++adCount;
                }
            }
        }
    }
}
