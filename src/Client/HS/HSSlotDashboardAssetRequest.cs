/*
 * Builds the slot dashboard's asset list by filtering the inherited items and then appending extra
 * ones taken from client state. Tournament assets are dropped unless tournaments are enabled and a
 * valid tournament exists. Next come the 1x2 and logo art of the next slot to unlock, then a
 * loyalty badge whose name suffix depends on screen shape and lobby page. Because Items is an
 * iterator, every one of these checks runs again each time it is enumerated.
 */
using System.Collections.Generic;
using RENNOTIA.Client;
using UnityEngine;
using System;

namespace RENNOTIA.Client.HS
{
    public class HSSlotDashboardAssetRequest : SGAssetServiceLoadRequest
    {
        // ====================================================================================================================
        #region PROPERTIES

        [SerializeField]
        private SGAssetServiceLoadRequest.Item loyatlyBadgeAssetLoadingTemplate;

        protected new IHSClient Client
        {
            // Null when the base client is not an IHSClient; enumeration would then throw at its
            // first use of Client.
            get { return base.Client as IHSClient; }
        }

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                foreach (var item in base.Items)
                {
                    // Ordinal match, so only names starting with exactly this casing count as
                    // tournament assets.
                    var isTournament = item.AssetName.StartsWith("HSTournament", StringComparison.Ordinal);
                    if (isTournament && ( !Client.VisibleConfigModel.TournamentsEnabled || Client.Tournament == null || !Client.Tournament.IsValid))
                    {
                        Client.Logger.LogWarning(string.Format("KOBA :: HSTournamentsLoadRequest :: skip Tournament loading={0}", Client.Tournament == null?"null":Client.Tournament.ToString()));                    
                        continue;
                    }
                    yield return item;
                }
                HSSlotData comingSoonSlotData;
                Client.GetNextSlotToUnlockData(out comingSoonSlotData);
                if (comingSoonSlotData != null)
                {
                   // Both names come from the slot's ShortName, so a ShortName of X yields X_1x2
                   // and X_Logo.
                   yield return new SGAssetServiceLoadRequest.Item(comingSoonSlotData.ShortName + "_1x2", true);
                   yield return new SGAssetServiceLoadRequest.Item(comingSoonSlotData.ShortName + "_Logo", true);
                }

                if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
                {
                    const float epsilon = 1.0e-4f;
                    var currentRatio = (float)Screen.width/(float) Screen.height;
                    const float aspectRatio = 4.0f/3.0f;
                    string postFix = string.Empty;
                    // The test is one-sided: 1024x768 gives 1.3333, within epsilon, and any
                    // narrower ratio such as a portrait 0.5625 is also below, so both take the 4x3
                    // branch; 1920x1080 gives 1.778 and takes 16x9.
                    if (currentRatio - aspectRatio < epsilon)
                    {
                        postFix = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0 ? "4ct_4x3" : "_4x3";
                        yield return new SGAssetServiceLoadRequest.Item(loyatlyBadgeAssetLoadingTemplate.AssetName + postFix,
                                                                        loyatlyBadgeAssetLoadingTemplate.Load,
                                                                        loyatlyBadgeAssetLoadingTemplate.InstantiateCount,
                                                                        loyatlyBadgeAssetLoadingTemplate.Unload);
                    }
                    else
                    {
                        postFix = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0 ? "4ct_16x9" : "_16x9";
                        yield return new SGAssetServiceLoadRequest.Item(loyatlyBadgeAssetLoadingTemplate.AssetName + postFix,
                                                                        loyatlyBadgeAssetLoadingTemplate.Load,
                                                                        loyatlyBadgeAssetLoadingTemplate.InstantiateCount,
                                                                        loyatlyBadgeAssetLoadingTemplate.Unload);
                    }
                }
            }
        }

        #endregion // PROPERTIES
    }
}
