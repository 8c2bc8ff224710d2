/*
 * Builds the coming-soon popup request from lobby header data. Reading popupItem finds the first
 * header element whose Id contains "ComingSoon", uses its Prefab as the asset, and uses its GameId
 * to look up slot data for the instantiated popup.
 */
using RENNOTIA.Client.HS;
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class HSSlotComingSoonPopupAssetRequest : HSPopupAssetRequest
	{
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
				int slotId = -1;
				string assetName = string.Empty;
				// The inner break only leaves the element loop; the outer loop stops once slotId
				// is no longer -1. With no match, the asset name stays empty and slotId stays -1.
				foreach(KeyValuePair<string, HSHeaderModel> header in this.Client.LobbyContainers.Header) {
					foreach(KeyValuePair<string, HSHeaderElementModel> element in header.Value.Elements) {
						if(element.Value.Id.Contains("ComingSoon")){
							slotId = element.Value.Attributes.Parameters.GameId;
							assetName = element.Value.Attributes.Parameters.Prefab;
							break;
						}
					}
					if(slotId != -1)
						break;
				}

				this.m_popupItem.AssetName = assetName;
				this.m_popupItem.Load = true;
				this.m_popupItem.InstantiateCount = 1;
				this.m_popupItem.Unload = true;
				// slotId is captured, so the listener uses the id found during this read; if that
				// id has no entry, slotData is left unset.
				UnityAction<GameObject, int> action = delegate(GameObject popupInstance, int index) {
					HSComingSoonPopupController comingsoonInstance = popupInstance.GetComponent<HSComingSoonPopupController>();
					HSSlotData slotData = null;
					if (this.Client.gameListClient.TryGetValue(slotId, out slotData))
					{
						comingsoonInstance.slotData = slotData;
					}
				};
				this.m_popupItem.OnInstantiated.AddListener(action);
				return this.m_popupItem;
			}
			set
			{
				this.m_popupItem = value;
			}
		}
	}
}
