/*
 * Resolves the store popup prefab from the purchasing theme for storeType, and caches the
 * configured item after the first resolution.
 */
using RENNOTIA.Client.HS;

namespace RENNOTIA.Client.HS
{
	public class HSStorePopupAssetRequest : HSPopupAssetRequest
	{
		[UnityEngine.SerializeField]
		private string storeType = "buy_coins";

		private SGAssetServiceLoadRequest.Item _popupItem;

		protected new IHSClient Client
		{
			get
			{
				return base.Client as IHSClient;
			}
		}

		public override SGAssetServiceLoadRequest.Item popupItem
		{
			get
			{
				// Resolves again while the cache is null or its asset name is empty.
				if(_popupItem == null|| _popupItem.AssetName == "") {
					// Keeps the theme text before the first dot; for example, a theme "Gold.v2"
					// gives the asset name "Gold".
					string store = Client.Purchasing.GetStore(storeType).Theme.Split('.')[0];
					if(store != null) {
						this.m_popupItem.AssetName = store;
						this.m_popupItem.Load = true;
						this.m_popupItem.InstantiateCount = 1;
						this.m_popupItem.Unload = true;
						_popupItem = this.m_popupItem;
					} else 
						return _popupItem;
				}
				return _popupItem;
			}
			set
			{
				this.m_popupItem = value;
			}
		}
	}
}
