/*
 * Shows the hot offer popup once: only while a store of the configured type exists and the player
 * has not seen the offer.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSHotOfferPopupRequestManager : HSPopupRequestManager {
		/// <summary>
		/// This is serialized, so the default store key can be overridden per instance in the
		/// inspector.
		/// </summary>
		[SerializeField] private string hotOfferStoreType = "hot_offer";
		protected override bool ShowPopup () {
			if(Client.Purchasing.GetStore(hotOfferStoreType) != null && !Client.HSPlayer.hasSeenHotOffer) 
			{
				return true;
			}
			return false;
		}
		
		protected override void PopupClosed () {
			// This marks the offer as seen, which keeps ShowPopup false on every later lobby
			// entry.
			Client.HSPlayer.hasSeenHotOffer = true;
			
			base.PopupClosed ();
		}
	}
}
