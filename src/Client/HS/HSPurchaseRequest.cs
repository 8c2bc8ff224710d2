/*
 * Holds a product id and store type as a ScriptableObject, so a purchase request can be set up as
 * an asset in the editor and passed around as IHSPurchaseRequest.
 */
using UnityEngine;
using RENNOTIA.Networking;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	public class HSPurchaseRequest: ScriptableObject, IHSPurchaseRequest
	{

		/// <summary>
		/// These are private serialized fields, so the values come from the asset while the public
		/// properties still allow changes at runtime.
		/// </summary>
		[SerializeField] private string m_productId;
		[SerializeField] private string m_storeType;
		
		#region IPurchaseRequest Members
		
		public string ProductId {
			get {
				return m_productId;
			}
			set {
				m_productId = value;
			}
		}
		
		public string StoreType {
			get {
				return m_storeType;
			}
			set {
				m_storeType = value;
			}
		}

		#endregion
	}
}
