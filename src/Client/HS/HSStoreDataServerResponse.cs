/*
 * Store data response that exposes the base response's shop array to IHSStoreData through an
 * explicit interface property.
 */
using Newtonsoft.Json;
using RENNOTIA;
using RENNOTIA.Client.HS;
using RENNOTIA.Client.Foundation;

namespace RENNOTIA.Client.HS
{
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class HSStoreDataServerResponse : HSServerResponse, IHSStoreData
	{
		public HSStoreDataServerResponse ()
		{
		}

		HSStoreModel[] IHSStoreData.Stores {
			get { 
				return this.Stores;
			}
		}
	}
}
