/*
 * Json.NET fills this receipt from JSON keys. The Android fields come from "json" and "signature",
 * and the Amazon fields come from "isSandBox", "userId" and "receiptId".
 */
using System;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS {
    public class HSUnibillPurchaseReceipt {

        public HSUnibillPurchaseReceipt() {
        }

        /// <summary>
        /// Write-only hook for the "json" key: it URL-unescapes the text and stores its UTF-8 bytes
        /// as Base64, so "%7B%7D" becomes "{}" and then "e30=".
        /// </summary>
        [JsonProperty("json")]
        string AndroidReceiptJson {
            set {
                value = Uri.UnescapeDataString(value);
                AndroidReceipt = Convert.ToBase64String (System.Text.Encoding.UTF8.GetBytes (value));
            }
        }

        /// <summary>
        /// Set only through AndroidReceiptJson, so it stays null when the JSON has no "json" key.
        /// </summary>
        public String AndroidReceipt {
            get;
            private set;
        }

        [JsonProperty("signature")]
        public String AndroidSignature {
            get;
            private set;
        }

        [JsonProperty("isSandBox")]
        public bool AmazonSandBox {
            get;
            private set;
        }

        [JsonProperty("userId")]
        public String AmazonUserId {
            get;
            private set;
        }

        [JsonProperty("receiptId")]
        public String AmazonPurchaseToken {
            get;
            private set;
        }

        /// <summary>
        /// A false AmazonSandBox prints as "null", just like a missing string.
        /// </summary>
        public override string ToString()
        {
            return string.Format("JPUnibillerReceiptData - Android-Receipt:{0}, Android-Signature:{1}, Amazon-isSandBox:{2}, Amazon-UserId:{3}, Amazon-ReceiptId:{4}",
                                 (AndroidReceipt!=null)?AndroidReceipt:"null",
                                 (AndroidSignature!=null)?AndroidSignature:"null",
                                 (AmazonSandBox)?AmazonSandBox.ToString():"null",
                                 (AmazonUserId!=null)?AmazonUserId:"null",
                                 (AmazonPurchaseToken!=null)?AmazonPurchaseToken.ToString():"null");
        }
    }
}
