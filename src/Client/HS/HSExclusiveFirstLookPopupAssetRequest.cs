/*
 * Supplies the popup asset item for the exclusive-first-look popup and chooses its prefab and slot
 * from the lobby header data each time popupItem is read. It looks for the first header element
 * whose Id contains exclusive_first_look and configures the stored item with that element's
 * prefab. It then attaches a callback that gives the matching slot data to the popup's controller
 * when the popup is instantiated.
 */
using UnityEngine.Events;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	public class HSExclusiveFirstLookPopupAssetRequest : HSPopupAssetRequest
	{
		protected IHSClient Client
		{
			get{return base.Client; }
		}

		public override SGAssetServiceLoadRequest.Item popupItem
		{
			get
			{
				int slotId = -1;
				string prefab = string.Empty;
						
				foreach( KeyValuePair<string, HSHeaderModel> headerContainer in Client.LobbyContainers.Header )
				{
					foreach( KeyValuePair<string, HSHeaderElementModel> headerElement in headerContainer.Value.Elements )
					{
						if( headerElement.Value.Id.Contains( "exclusive_first_look" ) )
						{
							slotId = headerElement.Value.Attributes.Parameters.GameId;
							prefab = headerElement.Value.Attributes.Parameters.Prefab;
							break;
						}
					}
					
					// The inner break only leaves the element loop, so this check ends the outer
					// loop once a match sets slotId.
					if( slotId != -1 )
					{
						break;
					}
				}
				
				// With no match the prefab stays empty and slotId stays -1.
				m_popupItem.AssetName = prefab;
				m_popupItem.Load = true;
				m_popupItem.InstantiateCount = 1;
				m_popupItem.Unload = true;
				UnityAction<UnityEngine.GameObject, int> instantiateDelegate = (popupInstance, index) =>
				{
					var comingSoonController = popupInstance.GetComponent<HSExclusiveFirstLookPopupController>();
					if(comingSoonController != null)
					{
						HSSlotData slotData = null;
						if(Client.gameListClient.TryGetValue(slotId, out slotData))
						{
							comingSoonController.slotData = slotData;
						}
					}
				};
				// The listener is added to the same stored item on every read.
				m_popupItem.OnInstantiated.AddListener(instantiateDelegate);
						
				return m_popupItem;
			}
			set
			{
				m_popupItem = value;
			}
		}
	}
}
