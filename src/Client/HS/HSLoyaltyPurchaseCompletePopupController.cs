/*
 * Fills the purchase-complete popup with the coins bought, the bonus loyalty coins and the new
 * reward points. It also shows the name and color of the status recorded in the purchase dialog
 * model.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyPurchaseCompletePopupController : HSLoyaltyPopupController
	{
		[SerializeField]
		private Text rewardsPointsTextField;

		[SerializeField]
		private Text baseCoinsText;
		[SerializeField]
		private Text loyaltyCoinsText;
		[SerializeField]
		private HSParticleSystemController purchaseParticles;

		[SerializeField]
		public ColorEvent PurchaseStautsColorEvent = null;
		[SerializeField]
		public StringEvent PurchaseStautsTextEvent = null;

		protected override void Start()
		{
			base.Start();
			// The particles play before the null check, so they run even when there is no purchase
			// dialog data.
			purchaseParticles.Play();

			HSLoyaltyPurchaseDialogModel dialogModel = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyDialogsModel.loyaltyPurchaseDialogModel;

			if (dialogModel == null)
			{
				return;
			}

			// Base and shop coins are shown together as one total.
			baseCoinsText.text = this.Client.FormatNumberString(dialogModel.baseCoinsPurchased + dialogModel.shopCoinsPurchased, true);
			loyaltyCoinsText.text = this.Client.FormatNumberString(dialogModel.loyaltyCoinsBonus, true);
			rewardsPointsTextField.text = dialogModel.newRewardPoints.ToString();

			Dictionary<string, HSloyaltyStatusModel> statusModels = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel;

			HSloyaltyStatusModel statusModel = null;

			// Uses the status id stored with the purchase, not the player's current status.
			if (statusModels.TryGetValue(dialogModel.lastStatusId.ToString(), out statusModel))
			{
				HSloyaltyThemeModel themeModel = null;
				// The color and upper-case name are set only when both the status and its theme
				// are found.
				if (statusModel.themes.TryGetValue(statusModel.statusTheme, out themeModel))
				{
					PurchaseStautsColorEvent.Invoke(this.Client.ConvertColor(themeModel.textColor));
					PurchaseStautsTextEvent.Invoke(statusModel.name.ToUpper());
				}
			}
		}
	}
}
