/*
 * Looks up store models by type, items within a store, and store asset names.
 */
namespace RENNOTIA.Client.HS
{
	public interface IHSUnibillPurchaseService
	{
		HSStoreModel GetStore (string type);
		HSStoreItemModel GetItem (string itemId, HSStoreModel storeModel);
		string GetStoreAssetName (string type);
	}
}
