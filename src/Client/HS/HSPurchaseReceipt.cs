/*
 * Carries a purchase receipt for JSON serialization. With opt-in serialization, only the
 * attributed properties are written, under snake_case keys. The constructor sets the shared
 * product, token and loyalty data, and each store's fields are optional; a caller fills only the
 * pair for its platform and leaves the rest null. The platform fields have private setters, so
 * only the constructor sets them.
 */
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization.OptIn)]
	public class HSPurchaseReceipt
    {
        public HSPurchaseReceipt(string productId, string token, HSLoyaltyStatusData loyaltyStatus, string androidReceipt = null, string androidSignature = null, string amazonUserId = null, string amazonPurchaseToken = null, string iosReceipt = null, string iosTransactionId = null)
		{
			ProductId = productId;
			Token = token;
            LoyaltyStatus = loyaltyStatus;

            //android
            AndroidReceipt = androidReceipt;
            AndroidSignature = androidSignature;

            //amazon
            AmazonUserId = amazonUserId;
            AmazonPurchaseToken = amazonPurchaseToken;

            //ios
            IOSReceipt = iosReceipt;
            IOSTransactionId = iosTransactionId;
        }

        [JsonProperty("product_id")]
        public string ProductId { get; set; }

		[JsonProperty("token")]
		public string Token { get; set; }

        [JsonProperty("loyalty_status")]
        public HSLoyaltyStatusData LoyaltyStatus { get; set; }

        #region android
        /// <summary>
        /// The Android pair goes out under the keys "data" and "signature", not under
        /// platform-specific names.
        /// </summary>
        [JsonProperty("data")]
        public string AndroidReceipt { get; private set; }

        [JsonProperty("signature")]
        public string AndroidSignature { get; private set; }
        #endregion android

        #region amazon
        [JsonProperty("user_id")]
        public string AmazonUserId { get; private set; }

        [JsonProperty("purchase_token")]
        public string AmazonPurchaseToken { get; private set; }
        #endregion amazon

        #region ios
        [JsonProperty("receipt")]
        public string IOSReceipt { get; private set; }

        [JsonProperty("transaction_id")]
        public string IOSTransactionId { get; private set; }
        #endregion ios

		public override string ToString ()
		{
			// Token is argument {7} but is printed second, as PurchaseToken. For example,
			// ProductId "p1" with Token "t" gives "ProductId:p1, PurchaseToken:t" on the second
			// line.
			return string.Format("HSPurchaseReceipt----------\nProductId:{0}, PurchaseToken:{7}\nAndroidReceipt:{1},\nAndroidSignature:{2},\nAmazonUserId:{3},\nAmazonPurhaseToken:{4},\nIOSReceipt:{5},\nIOSTransactionId:{6}", 
                ProductId,
			    AndroidReceipt,
			    AndroidSignature,
			    AmazonUserId,
			    AmazonPurchaseToken,
			    IOSReceipt,
			    IOSTransactionId,Token);
		}
	}
}
