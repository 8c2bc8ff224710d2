/*
 * Broadcasts the configured loyalty popup event when its button is clicked, and does nothing if no
 * event is set.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyPopupRequestHandler : HSMonoBehaviour
	{
		[SerializeField]
		protected HSDisplayLoyaltyPopupEvent loyaltyPopupEvent = null;

		public virtual void HandleButtonClicked()
		{
			if (loyaltyPopupEvent != null)
			{
				Broadcast(loyaltyPopupEvent);
			}
		}
	}
}
