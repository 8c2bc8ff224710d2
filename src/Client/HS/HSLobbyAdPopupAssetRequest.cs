/*
 * Builds the popup asset item for a lobby ad from the header element in InfoModel, which must be
 * set before popupItem is read. Each read creates a fresh item for the element's prefab. It also
 * attaches a callback that, on instantiation, gives the slot data for the element's game ID to
 * whichever coming-soon or exclusive-first-look controller the prefab carries.
 */
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public class HSLobbyAdPopupAssetRequest : HSPopupAssetRequest
	{
		public HSHeaderElementModel InfoModel;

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

				slotId =	InfoModel.Attributes.Parameters.GameId;
				prefab =	InfoModel.Attributes.Parameters.Prefab;

				// A new item is built on each read, so listeners from earlier reads are not
				// carried over.
				m_popupItem = new SGAssetServiceLoadRequest.Item(prefab, true, 1, true);

				UnityAction<UnityEngine.GameObject, int> instantiateDelegate = (popupInstance, index) =>
				{
					HSComingSoonPopupController comingSoonController;
					HSExclusiveFirstLookPopupController exclusiveFirstLookController;
					
					// The coming-soon controller is checked first, so a prefab that carries both
					// controllers only has it filled.
					if( (comingSoonController = popupInstance.GetComponent<HSComingSoonPopupController>()) != null )
					{
						HSSlotData slotData = null;
						// If the game ID has no entry, slotData is left unset, and the popup falls
						// back to its own lookup.
						if(Client.gameListClient.TryGetValue(slotId, out slotData))
						{
							comingSoonController.slotData = slotData;
						}
					}
					else if( (exclusiveFirstLookController = popupInstance.GetComponent<HSExclusiveFirstLookPopupController>()) != null )
					{
						HSSlotData slotData = null;
						if(Client.gameListClient.TryGetValue(slotId, out slotData))
						{
							exclusiveFirstLookController.slotData = slotData;
						}
					}
				};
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
