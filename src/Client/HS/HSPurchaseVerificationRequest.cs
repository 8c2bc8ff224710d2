/*
 * Builds the server request that verifies a purchase. The receipt is the post data, and the player
 * id, token, device type, sid and a hash key travel alongside it as opt-in JSON properties.
 */
using System;
using RENNOTIA.Networking;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization.OptIn)]
	public class HSPurchaseVerificationRequest : HSServerRequest<HSServerResponse>
	{
		#region IPostRequest<PurchaseReceipt> Members

		public HSPurchaseReceipt Receipt {
			get {
				// The as cast makes this return null whenever PostData holds something other than
				// a receipt.
				return PostData as HSPurchaseReceipt;
			}
			set {
				PostData = value;
			}
		}

		#endregion

		[JsonProperty("player_id")]
		public string PlayerId {
			get {
				// The id is read from the client singleton on every call, so it always reflects
				// the current player.
				return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID.ToString();
			}
		}

		[JsonProperty("key", Order = 0)]
		public string Key {
			get {
				// Key is the MD5 of a fixed prefix followed by the player id and token. Because
				// Token falls back to an empty string, the hash is still built when no token was
				// set.
				return String.Concat("PURCHASE_VERIFICATION_SECRET_PLACEHOLDER", PlayerId, Token).Md5Sum();
			}
		}

		private string m_token;

		[JsonProperty("token")]
		public string Token {
			get {
				return m_token !=null?m_token:String.Empty;
			}
			set {
				m_token = value;
			}
		}

		private string m_deviceType;

		[JsonProperty("device_type")]
		public string DeviceType {
			get {


				// The device type is fetched and logged only on the first read, then cached; a
				// value assigned through the setter skips the lookup.
				if (m_deviceType == null) {
					m_deviceType = Upsight.getDeviceType();
					Log("--- UPSIGHT --- DeviceType: platform = " + this.Client.Device.LegacyPlatform.ToString() + ", device_type = " + m_deviceType);
				}
				return m_deviceType;
			}
			set{
				m_deviceType = value;
			}
		}

		private string m_userId;
		[JsonProperty("sid")]
		public string UserId{
			get{
				if(m_userId == null)
				{
					// When unset, sid is sent as the four-letter text "null" rather than as a JSON
					// null, and that text is stored for later reads.
					m_userId = "null";

				}
				return m_userId;
			}
			set{
				m_userId = value;
			}
		}
	}
}
