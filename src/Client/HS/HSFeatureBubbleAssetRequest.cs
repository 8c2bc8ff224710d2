/*
 * Builds the asset list for feature bubbles by appending, to the base request's items, prefabs for
 * whichever features are currently active. Items is a lazy iterator, so every model check runs
 * again each time it is enumerated and reflects the model state at that moment. Heat meter prefabs
 * are added by name alone. Track and challenge prefab names are format strings filled with a model
 * key, and they are added only when the resulting name exists in the client asset manifest.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
    public class HSFeatureBubbleAssetRequest : SGAssetServiceLoadRequest
    {
        /// <summary>
        /// Narrows the base client to IHSClient so the feature models below can be read; the "as"
        /// cast yields null if the base client is some other type.
        /// </summary>
        protected IHSClient Client
        {
            get { return base.Client as IHSClient; }
        }

        [SerializeField] private HSFeatureBubbleTypeData heatMeterTypeData;
        [SerializeField] private HSFeatureBubbleTypeData trackMinigameTypeData;
        [SerializeField] private HSFeatureBubbleTypeData challengesMinigameTypeData;

        public override IEnumerable<ISGAssetServiceLoadRequestItem> Items
        {
            get
            {
                // Base items come first, so the feature bubbles always follow whatever the base
                // request already loads.
                foreach (ISGAssetServiceLoadRequestItem item in base.Items)
                {
                    yield return item;
                }

                // Heat meter bubbles are requested only while its timer still has seconds left.
                // Each type info is yielded with the fixed arguments true, 1, true rather than the
                // values stored on the info.
                if (Client.HeatMeterModel.SecondsRemaining > 0 && heatMeterTypeData != null)
                {
                    for (int i = 0; i < heatMeterTypeData.FeatureBubbleTypeInfos.Length; i++)
                    {
                        yield return new Item(heatMeterTypeData.FeatureBubbleTypeInfos[i].PrefabName,
                            true, 1, true);
                    }
                }

                if (Client.TrackMinigamesModel.Minigames != null && trackMinigameTypeData != null)
                {
                    foreach (KeyValuePair<string, HSTrackMinigameInstanceModel> minigame in Client.TrackMinigamesModel.Minigames)
                    {
                        for (int i = 0; i < trackMinigameTypeData.FeatureBubbleTypeInfos.Length; i++)
                        {
                            SGAssetManifest asset = null;
                            // There is one name per minigame per type info. For example, with
                            // PrefabName "Bubble_{0}" and minigame key "race", both the lookup and
                            // the item use "Bubble_race". Names with no manifest entry are
                            // skipped.
                            if (Client.Assets.Manifest.ClientAssets.TryGetValue((string.Format(trackMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, minigame.Key)), out asset))
                            {
                                yield return new Item(string.Format(trackMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, minigame.Key),
                                true, 1, true);
                            }
                            
                        }
                    }
                }

                if (Client.ChallengesMinigameModel != null && challengesMinigameTypeData != null)
                {
                    for (int i = 0; i < challengesMinigameTypeData.FeatureBubbleTypeInfos.Length; i++)
                    {
                        SGAssetManifest asset = null;
                        // Unlike the heat meter and track entries, challenge items take load,
                        // instantiateCount and unload from each type info.
                        if (Client.Assets.Manifest.ClientAssets.TryGetValue(string.Format(challengesMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, Client.ChallengesMinigameModel.Name), out asset))
                        {
                            yield return new Item(string.Format(challengesMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, Client.ChallengesMinigameModel.Name),
                            challengesMinigameTypeData.FeatureBubbleTypeInfos[i].load, challengesMinigameTypeData.FeatureBubbleTypeInfos[i].instantiateCount, challengesMinigameTypeData.FeatureBubbleTypeInfos[i].unload);
                        }
                    }
                }

                // Date challenges reuse the challenge type data and differ only in the Name
                // substituted into each prefab name.
                if (Client.DateChallengesMinigameModel != null && challengesMinigameTypeData != null)
                {
                    for (int i = 0; i < challengesMinigameTypeData.FeatureBubbleTypeInfos.Length; i++)
                    {
                        SGAssetManifest asset = null;
                        if (Client.Assets.Manifest.ClientAssets.TryGetValue(string.Format(challengesMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, Client.DateChallengesMinigameModel.Name), out asset))
                        {
                            yield return new Item(string.Format(challengesMinigameTypeData.FeatureBubbleTypeInfos[i].PrefabName, Client.DateChallengesMinigameModel.Name),
                            challengesMinigameTypeData.FeatureBubbleTypeInfos[i].load, challengesMinigameTypeData.FeatureBubbleTypeInfos[i].instantiateCount, challengesMinigameTypeData.FeatureBubbleTypeInfos[i].unload);
                        }
                    }
                }
            }
        }
    }
}
