/*
 * Shows a loyalty popup for a fixed four seconds after its base start. It then asks the configured
 * handler for the next popup before closing itself.
 */
using System.Collections;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Wait X seconds then popup next.
	/// </summary>
	public class HSLoyaltyTransitionalPopupController : HSLoyaltyPopupController
	{
		[SerializeField]
		private HSLoyaltyPopupRequestHandler popupRequestController;

		protected float waitToShowTime = 4f;

		protected override void Start()
		{
			base.Start();

			StartCoroutine (WaitToShowNextPopup ());
		}

		protected virtual IEnumerator WaitToShowNextPopup()
		{
			yield return new WaitForSeconds(waitToShowTime);
			popupRequestController.HandleButtonClicked();
			ClosePopup();
		}
	}
}
