/*
 * Builds the list of lobby assets requested after the common lobby load, with each item gated by
 * game state. It holds loyalty items on a first lobby load, feature popups when their data exists,
 * a loyalty badge sized to the screen shape, an input blocker, and Facebook popups, followed by
 * the inherited items. Every item is rebuilt from its template with a null download callback. A
 * template flagged ignore becomes null and removes its item, but the LoyaltyItems and
 * FacebookPopupItems arrays have no ignore switch. Because the getter is an iterator, client state
 * is read when enumeration runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSLobbyCommonPostAssetServiceLoadRequest : SGAssetServiceLoadRequest
    {
        const int SLOTTRACK_PAGE_PRELOAD_COUNT = 1;

        [SerializeField]
        private AssetLoadingTemplate JackpotLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate CashWheelLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate PickAPrizeLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate BonusWheelLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate LoyaltyTestBarLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate loyatlyBadgeAssetLoadingTemplate;

        [SerializeField]
        private AssetLoadingTemplate LoyaltyInputBlockerLoadingTemplate;

        [SerializeField]
        private SGAssetServiceLoadRequest.Item[] FacebookPopupItems;

        [SerializeField]
        private SGAssetServiceLoadRequest.Item[] LoyaltyItems;

        [SerializeField]
        private HSStickerTypeData StickerTypeData;



        public HSLobbyCommonPostAssetServiceLoadRequest() : base()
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
                // Optional loading
                SGAssetServiceLoadRequest.Item JackpotTemplate = JackpotLoadingTemplate.ignore ? null : JackpotLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item CashWheelTemplate = CashWheelLoadingTemplate.ignore ? null : CashWheelLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item PickAPrizeTemplate = PickAPrizeLoadingTemplate.ignore ? null : PickAPrizeLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item BonusWheelTemplate = BonusWheelLoadingTemplate.ignore ? null : BonusWheelLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item LoyaltyTestBarTemplate = LoyaltyTestBarLoadingTemplate.ignore ? null : LoyaltyTestBarLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item loyatlyBadgeAssetTemplate = loyatlyBadgeAssetLoadingTemplate.ignore ? null : loyatlyBadgeAssetLoadingTemplate.template;
                SGAssetServiceLoadRequest.Item LoyaltyInputBlockerTemplate = LoyaltyInputBlockerLoadingTemplate.ignore ? null : LoyaltyInputBlockerLoadingTemplate.template;

                // Load loyalty related stuff
                if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null &&
                    !Client.HSPlayer.PlayerLoadedLobbyBefore )
                {
                    // Loyalty assets load only on the player's first lobby load, and only while
                    // loyalty is configured.
                    for(int i = 0; i < LoyaltyItems.Length; ++i)
                    {
                        yield return new SGAssetServiceLoadRequest.Item(
                            LoyaltyItems[i].AssetName,
                            LoyaltyItems[i].Load,
                            LoyaltyItems[i].InstantiateCount,
                            LoyaltyItems[i].Unload,
                            null);
                    }

                    // The test bar also needs the visible config to allow cheats.
                    if (LoyaltyTestBarTemplate != null && Client.VisibleConfigModel.canCheat)
                    {
                        yield return new SGAssetServiceLoadRequest.Item(
                            LoyaltyTestBarTemplate.AssetName,
                            LoyaltyTestBarTemplate.Load,
                            LoyaltyTestBarTemplate.InstantiateCount,
                            LoyaltyTestBarTemplate.Unload,
                            null);
                    }

                }

                // Each feature item below loads only when its client data is present: jackpots
                // set, cash wheel and pick a prize instances set, and a bonus wheel streak of at
                // least one day.
                if (JackpotTemplate != null && Client.Jackpots != null)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                         JackpotTemplate.AssetName,
                         JackpotTemplate.Load,
                         JackpotTemplate.InstantiateCount,
                         JackpotTemplate.Unload,
                         null);
                }

                if (CashWheelTemplate != null && Client.CashWheel.Instances != null)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                         CashWheelTemplate.AssetName,
                         CashWheelTemplate.Load,
                         CashWheelTemplate.InstantiateCount,
                         CashWheelTemplate.Unload,
                         null);
                }

                if (PickAPrizeTemplate != null && Client.PickAPrize.Instances != null)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                         PickAPrizeTemplate.AssetName,
                         PickAPrizeTemplate.Load,
                         PickAPrizeTemplate.InstantiateCount,
                         PickAPrizeTemplate.Unload,
                         null);
                }

                if (BonusWheelTemplate != null && Client.BonusWheel.CurrentConsecutiveDays > 0)
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                         BonusWheelTemplate.AssetName,
                         BonusWheelTemplate.Load,
                         BonusWheelTemplate.InstantiateCount,
                         BonusWheelTemplate.Unload,
                         null);
                }

                if ( loyatlyBadgeAssetTemplate != null
                && Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
                {

                    // The badge loads only when the player is not logged in, is in or has just
                    // left a slot game, or is reloading the lobby.
                    if ( ! Client.HSPlayer.PlayerIsLoggedIn ||
                        Client.HSPlayer.PlayerIsInSlotGame ||
                        Client.HSPlayer.PlayerRecentlyCanceledSlotGame ||
                        Client.HSPlayer.PlayerReloadingLobby
                        )
                    {
                        const float epsilon = 0.0001f;
                        // The difference is not made absolute, so every screen no wider than 4:3
                        // takes the 4x3 branch. Example: 1024x768 gives 1.3333 and 768x1024 gives
                        // 0.75, so both take 4x3; 1920x1080 gives 1.7778, so it takes 16x9.
                        float  currentRatio =((float) Screen.width/(float)Screen.height);
                        float  aspectRatio = 4f/3f;
                        string postFix = string.Empty;
                        if (currentRatio - aspectRatio < epsilon)
                        {
                            // A lobby page above zero appends 4ct_4x3, with no underscore, right
                            // after the template's asset name; otherwise _4x3 is appended.
                            postFix = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0 ? "4ct_4x3" : "_4x3";
                            yield return new SGAssetServiceLoadRequest.Item(
                             loyatlyBadgeAssetTemplate.AssetName + postFix,
                             loyatlyBadgeAssetTemplate.Load,
                             loyatlyBadgeAssetTemplate.InstantiateCount,
                             loyatlyBadgeAssetTemplate.Unload,
                             null);
                        }
                        else
                        {
                            // Wide screens follow the same rule with 4ct_16x9 or _16x9.
                            postFix = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.lobbyPage > 0 ? "4ct_16x9" : "_16x9";
                            yield return new SGAssetServiceLoadRequest.Item(
                             loyatlyBadgeAssetTemplate.AssetName + postFix,
                             loyatlyBadgeAssetTemplate.Load,
                             loyatlyBadgeAssetTemplate.InstantiateCount,
                             loyatlyBadgeAssetTemplate.Unload,
                             null);
                        }
                            
                       
                    }

                }

                // The input blocker loads for a logged-out player on a first lobby load while
                // loyalty is configured.
                if (LoyaltyInputBlockerTemplate != null
                    && Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null
                    && !Client.HSPlayer.PlayerIsLoggedIn
                    && !Client.HSPlayer.PlayerLoadedLobbyBefore    )
                {
                    yield return new SGAssetServiceLoadRequest.Item(
                        LoyaltyInputBlockerTemplate.AssetName,
                        LoyaltyInputBlockerTemplate.Load,
                        LoyaltyInputBlockerTemplate.InstantiateCount,
                        LoyaltyInputBlockerTemplate.Unload,
                        null);
                }



                if (Client.FacebookService.IsLoggedIn)
                {
                    // Each configured Facebook popup is rebuilt from its fields with a null
                    // download callback.
                    for(int i = 0; i < FacebookPopupItems.Length; ++i)
                    {
                        yield return new SGAssetServiceLoadRequest.Item(
                            FacebookPopupItems[i].AssetName,
                            FacebookPopupItems[i].Load,
                            FacebookPopupItems[i].InstantiateCount,
                            FacebookPopupItems[i].Unload,
                            null);
                    }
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
