// Stands in for the game server's store: the shops of HSStoreDataServerRequest. Next to the "coins"
// shop (StoreData) it lists the lobby's and slots' "buy_coins" store, whose theme names the store
// popup prefab (HSStorePopupAssetRequest loads the theme up to its first '.'), with the same packages,
// and, when the operator sets HotOffer, a one-package "hot_offer" store the lobby offers once.
using Newtonsoft.Json.Linq;

namespace StandIns
{
	public partial class Players
	{
		/// <summary>The prefab the "buy_coins" store opens (src/Resources/Bundles/store/).</summary>
		public const string BuyCoinsTheme = "BuyCoinsStore";

		/// <summary>Operator setting: the hot offer, a "hot_offer" store of the coins package at this index (off when negative).</summary>
		public int HotOffer = -1;

		/// <summary>The player's credits as the server keeps them.</summary>
		public long CreditsOf(int player)
		{
			lock (m_lock) return m_players[player].Credits;
		}

		JObject StoreShops(Call call)
		{
			JObject reply = StoreData(call);
			JArray shops = (JArray)reply["shop"];
			JObject coins = (JObject)shops[0];
			AddLoyaltyOffers(Find(call, "player_id"), (JArray)coins["items"]);
			shops.Add(new JObject { ["id"] = 2, ["type"] = "buy_coins", ["theme"] = BuyCoinsTheme, ["multiplier"] = 1, ["items"] = coins["items"].DeepClone() });
			if (HotOffer >= 0) shops.Add(new JObject { ["id"] = 3, ["type"] = "hot_offer", ["theme"] = "HotOfferStore", ["multiplier"] = 1, ["items"] = new JArray(coins["items"][HotOffer].DeepClone()) });
			return reply;
		}
	}
}
