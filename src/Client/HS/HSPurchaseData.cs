/*
 * HSPurchaseData pairs a store with one of its items. HSLoyaltyStatusData takes a serializable
 * snapshot of an item's loyalty reward figures.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client.HS {
    public class HSPurchaseData {
        /// <summary>
        /// Neither argument is checked, so Store or Item may end up null.
        /// </summary>
        public HSPurchaseData(HSStoreModel store, HSStoreItemModel item) {
            Store = store;
            Item = item;
        }

        public HSStoreModel Store { get; set; }
        public HSStoreItemModel Item { get; set; }
    }

    [Serializable]
    public class HSLoyaltyStatusData {
        #region Constructors
        /// <summary>
        /// Leaves every multiplier, point count and credit value at zero.
        /// </summary>
        public HSLoyaltyStatusData() {

        }

        /// <summary>
        /// Copies the seven loyalty values by value, so later changes to the item do not show here.
        /// A null item throws.
        /// </summary>
        public HSLoyaltyStatusData(HSStoreItemModel item) {
            LoyaltyRewardPointMultiplier = item.LoyaltyRewardPointMultiplier;
            LoyaltyBaseRewardPoints = item.LoyaltyBaseRewardPoints;
            LoyaltyCreditsMultiplier = item.LoyaltyCreditsMultiplier;
            LoyaltyShopRewardPoints = item.LoyaltyShopRewardPoints;
            LoyaltyStatusCredits = item.LoyaltyStatusCredits;
            LoyaltyStatusRewardPoints = item.LoyaltyStatusRewardPoints;
            LoyaltyTotalRewardPoints = item.LoyaltyTotalRewardPoints;
        }
        #endregion

        #region Properties
        [SerializeField]
        public float LoyaltyRewardPointMultiplier { get; set; }

        [SerializeField]
        public float LoyaltyCreditsMultiplier { get; set; }

        [SerializeField]
        public int LoyaltyBaseRewardPoints { get; set; }

        [SerializeField]
        public int LoyaltyShopRewardPoints { get; set; }

        [SerializeField]
        public int LoyaltyStatusRewardPoints { get; set; }

        [SerializeField]
        public int LoyaltyTotalRewardPoints { get; set; }

        /// <summary>
        /// Credits are held as a long, while every point count is an int.
        /// </summary>
        [SerializeField]
        public long LoyaltyStatusCredits { get; set; }
        #endregion
    }
}
