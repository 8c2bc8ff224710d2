/*
 * Describes one store item's UI: its purchase index and request, plus text and image fields for
 * cost, credits, struck prices, bonus percent and badges.
 */
namespace RENNOTIA.Client.HS
{
	public interface IHSStoreItemController
	{
		int PurchaseIndex { get; }
		HSPurchaseRequest PurchaseRequest { get; }
		UnityEngine.UI.Text CostText { get; }
		UnityEngine.UI.Text CreditsText { get; }
		UnityEngine.UI.Text BaseRewardsPointsText { get; }
		UnityEngine.UI.Text BaseCreditsText { get; }
		UnityEngine.UI.Text StruckCreditsText { get; }
		UnityEngine.UI.Text StruckCostText { get; }
		UnityEngine.UI.Text PercentBonusText { get; }
		UnityEngine.UI.Image BestValueImage { get; }
		UnityEngine.UI.Image MultiplierImage { get; }
		UnityEngine.UI.Image NeonOutlineImage { get; }

		void StartLoyaltyCountup ();

		/// <summary>
		/// Takes the store type string along with the item model.
		/// </summary>
		void SetData (string storeType, HSStoreItemModel item);
	}
}
