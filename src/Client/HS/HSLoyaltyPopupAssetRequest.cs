using UnityEngine;
using RENNOTIA.Client;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyPopupAssetRequest : HSPopupAssetRequest
	{
		[SerializeField]
		private string popupAssetName;

		// This is for things that follow a pattern like:
		// HSLoyaltyBronzeRewardsPopup
		[SerializeField]
		private string basePrefixText = "HSLoyalty";

		// If we want to prevent creating a prefab name like
		// HSLoyaltyDefaultBenefitsLeavingPopup
		[SerializeField]
		private string defaultText = "default";

		public override SGAssetServiceLoadRequest.Item popupItem
		{
			get
			{
				string itemName = basePrefixText;

				// The asset name is basePrefixText, then the theme unless it equals defaultText,
				// then popupAssetName. Example: theme "Bronze" and popupAssetName "RewardsPopup"
				// give "HSLoyaltyBronzeRewardsPopup".
				if (this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.statusTheme != defaultText)
				{
					itemName += this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.statusTheme;
				}

				itemName += popupAssetName;

				// The name is rebuilt on every read, so it follows the player's current theme.
				m_popupItem.AssetName = itemName;

				return m_popupItem;
			}
			set
			{
				m_popupItem = value;
			}
		}
	}
}
