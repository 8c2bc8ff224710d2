/*
 * Drives one store item tile. The store popup calls SetData with the model item at this tile's
 * PurchaseIndex, which records the store type, model and product ID and fills the cost, credits,
 * loyalty points, strike-through and bonus texts. A credits panel later calls StartLoyaltyCountup
 * to animate credits and points from base to total values, which needs SetData to have run first.
 * OnSelection sends the product and store type out as a purchase request.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	[System.Serializable]
    public class HSStoreItemController : SGClientMonoBehaviour<IHSClient>, IHSStoreItemController
    {
        /// <summary>
        /// Seconds between countup steps; the step count is countupTime / countupRate truncated,
        /// 0.25 / 0.01 = 25. countupTime is private and not serialized, so it stays 0.25.
        /// </summary>
        [SerializeField]
        private float countupRate = 0.01f;
        private float countupTime = 0.25f;

        [SerializeField]
        private int m_purchaseIndex;
        public int PurchaseIndex { get { return m_purchaseIndex; } }

		[SerializeField]
        private HSPurchaseRequest m_purchaseRequest;
        public HSPurchaseRequest PurchaseRequest { get { return m_purchaseRequest; } }

		[SerializeField]
        private Text m_costText;
        public Text CostText { get { return m_costText; } }

        [SerializeField]
        private Text m_creditsText;
        public Text CreditsText { get { return m_creditsText; } }

		[SerializeField]
        private Text m_baseRewardsPointsText;
        public Text BaseRewardsPointsText { get { return m_baseRewardsPointsText; } }

        [SerializeField]
        private Text m_baseCreditsText;
        public Text BaseCreditsText { get { return m_baseCreditsText; } }

        [SerializeField]
        private Text m_struckCreditsText;
        public Text StruckCreditsText { get { return m_struckCreditsText; } }

        [SerializeField]
        private Text m_struckCostText;
        public Text StruckCostText { get { return m_struckCostText; } }

        [SerializeField]
        private Text m_percentBonusText;
        public Text PercentBonusText { get { return m_percentBonusText; } }

        [SerializeField]
        private Image m_bestValueImage;
        public Image BestValueImage { get { return m_bestValueImage; } }

        [SerializeField]
        private Image m_multiplierImage;
        public Image MultiplierImage { get { return m_multiplierImage; } }

        [SerializeField]
        private Image m_neonOutlineImage;
        public Image NeonOutlineImage { get { return m_neonOutlineImage; } }

		[SerializeField]
		private Animator rewardTextAnimator;
        
        protected HSStoreItemModel ItemModel { get; set; }

        protected string StoreType { get; set; }

		protected string ProductId { get; set; }

        public void SetData(string storeType, HSStoreItemModel item)
        {

            StoreType = storeType;
            ItemModel = item;
            ProductId = item.ProductId;

            if (CostText != null)
            {
                // The "C" format uses the current culture's currency symbol and decimal places.
                CostText.text = string.Format("{0:C}", item.Cost);
            }

			// The loyalty block reads the actual status without checking loyaltyPlayerStatusModel
			// itself. If there is no actual status or no benefit "0", the credits text shows the
			// credits and the points text is left as it was.
			if (Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null)
			{
				string benefitValue;
				if(Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel != null && 
					Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.benefitsDisplay.TryGetValue("0" , out benefitValue))
				{
					//cannot use XX for %
					if(Int32.Parse(benefitValue.Replace("%", string.Empty)) <= 0)
					{
						// Fills the "XXX" placeholder in the inspector-set points text.
						BaseRewardsPointsText.text = "+ " + BaseRewardsPointsText.text.Replace("XXX", item.LoyaltyTotalRewardPoints.ToString());
						// Credits are held in hundredths and shown whole with grouping and at
						// least two digits: 150000 shows "1,500", 500 shows "05".
						CreditsText.text = string.Format("{0:0,0}", item.TotalCredits / 100);
					}else
					{
						BaseRewardsPointsText.text = "+ " + BaseRewardsPointsText.text.Replace("XXX", item.LoyaltyBaseRewardPoints.ToString());
						CreditsText.text = string.Format("{0:0,0}", item.BaseCredits / 100);
						rewardTextAnimator.SetTrigger("DoRewardsBurst");
					}
				}
				else
				{
					CreditsText.text = string.Format("{0:0,0}", item.Credits / 100);
				}
            }else
			{
				// Without a loyalty config the points text is cleared and its parent panel hidden.
				CreditsText.text = string.Format("{0:0,0}", item.Credits / 100);
				BaseRewardsPointsText.text = string.Empty;
				BaseRewardsPointsText.transform.parent.gameObject.SetActive(false);
			}
            
            if (BaseCreditsText != null)
            {
                // Base credits show only when they differ from the final credits; otherwise the
                // parent panel is hidden. The struck text below follows the same rule.
                if (item.BaseCredits != item.Credits)
                {
                    BaseCreditsText.text = string.Format("{0:0,0}", item.BaseCredits / 100);
                }
                else
                {
                    BaseCreditsText.text = string.Empty;
                    BaseCreditsText.transform.parent.gameObject.SetActive(false);
                }
            }
            
            if (StruckCreditsText != null)
            {
                if (item.BaseCredits != item.Credits)
                {
                    StruckCreditsText.text = string.Format("{0:0,0}", item.BaseCredits / 100);
                }
                else
                {
                    StruckCreditsText.text = string.Empty;
                    StruckCreditsText.transform.parent.gameObject.SetActive(false);
                }
            }

            if (PercentBonusText != null)
            {
                if (item.PercentBonus > 0)
                {
                    PercentBonusText.text = item.PercentBonus.ToString() + "%";
                }
                else
                {
                    PercentBonusText.text = string.Empty;
                    PercentBonusText.transform.parent.gameObject.SetActive(false);
                }
            }

            // Both images are hidden for every item.
            if (BestValueImage != null)
            {
                BestValueImage.gameObject.SetActive(false);
            }

            if (MultiplierImage != null)
            {
                MultiplierImage.gameObject.SetActive(false);
            }
        }

        public void StartLoyaltyCountup()
        {
            this.StartCoroutine(DoLoyaltyCountup());
        }

        public IEnumerator DoLoyaltyCountup()
        {
            int startRewardsPoints = ItemModel.LoyaltyBaseRewardPoints;
            long startCredits = ItemModel.BaseCredits;
            // Per-step increment is the gap divided by the step count: base 100000 to total 150000
            // over 25 steps adds 2000 per step. countupRate must not exceed countupTime, or the
            // step count truncates to 0 and the integer division throws.
            long creditsCountupAmt = (ItemModel.TotalCredits - startCredits) / ((long)(countupTime / countupRate));
            int rewardCountupAmt = (ItemModel.LoyaltyTotalRewardPoints - startRewardsPoints) / ((int)(countupTime / countupRate));
            // A gap smaller than the step count divides to 0; forcing 1 keeps the loop moving, so
            // points from 10 to 20 rise by 1 over ten steps.
            if (creditsCountupAmt < 1)
            {
                creditsCountupAmt = 1;
            }
            if (rewardCountupAmt < 1)
            {
                rewardCountupAmt = 1;
            }

            // Runs until both values reach their totals; a value whose total is not above its base
            // is never touched, and if neither is, the loop does not run.
            while(startCredits < ItemModel.TotalCredits || startRewardsPoints < ItemModel.LoyaltyTotalRewardPoints) {

                // Each step waits at least countupRate seconds and resumes on a frame, so at slow
                // frame rates the countup lasts longer than countupTime.
                yield return new WaitForSeconds(countupRate);

                if (startCredits < ItemModel.TotalCredits) {
                    startCredits += creditsCountupAmt;
                    // Clamped so the last step lands exactly on the total.
                    if (startCredits > ItemModel.TotalCredits)
                    {
                        startCredits = ItemModel.TotalCredits;
                    }
                    CreditsText.text = string.Format("{0:0,0}", startCredits / 100);
                }
                if(startRewardsPoints < ItemModel.LoyaltyTotalRewardPoints) {
                    startRewardsPoints += rewardCountupAmt;
                    if (startRewardsPoints > ItemModel.LoyaltyTotalRewardPoints)
                    {
                        startRewardsPoints = ItemModel.LoyaltyTotalRewardPoints;
                    }
                    BaseRewardsPointsText.text = "+ " + startRewardsPoints.ToString();
                }
            }
        }
        public void OnSelection()
        {
            // The serialized request object is reused; its fields are overwritten on every
            // selection before it is broadcast.
            PurchaseRequest.ProductId = ProductId;
            PurchaseRequest.StoreType = StoreType;
            Client.Broadcast(PurchaseRequest);
        }
    }
}
