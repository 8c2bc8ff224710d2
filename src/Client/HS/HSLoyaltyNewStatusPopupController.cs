/*
 * Shows the new-status popup and then hands off to a follow-up benefits popup. The choice depends
 * on whether the player's current status unlocked any slots. That choice also sets which of the
 * two text groups is visible.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyNewStatusPopupController : HSLoyaltyTransitionalPopupController
	{
		[SerializeField]
		private HSLoyaltyPopupRequestHandler normalBenefitsRequestController = null;
		[SerializeField]
		private HSLoyaltyPopupRequestHandler slotUnlockBenefitsRequestController = null;

		/// <summary> Container objects for the UI text when new benefit is unlocked or locked respectively. </summary>
		[SerializeField]
		private Text[] slotUnlockedText = null, noSlotUnlockedText = null;

		private bool slotUnlocked;

		protected override void Start()
		{
			// Set before base.Start runs.
			needToRefreshLoyaltyInfo = true;
			// A null slotsUnlocked array makes the lifted comparison false, so it counts as
			// nothing unlocked.
			slotUnlocked = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel.slotsUnlocked?.Length > 0;

			for (int i = 0; i < slotUnlockedText.Length; ++i)
			{
				slotUnlockedText[i].gameObject.SetActive(slotUnlocked);
			}
			for (int i = 0; i < noSlotUnlockedText.Length; ++i)
			{
				noSlotUnlockedText[i].gameObject.SetActive(!slotUnlocked);
			}

			base.Start();
		}

		/// <summary>
		/// After waitToShowTime, requests the slot-unlock or normal benefits popup, then closes
		/// this one.
		/// </summary>
		protected override IEnumerator WaitToShowNextPopup()
		{
			yield return new WaitForSeconds(waitToShowTime);

			if (slotUnlocked)
			{
				slotUnlockBenefitsRequestController.HandleButtonClicked();
			}
			else
			{
				normalBenefitsRequestController.HandleButtonClicked();
			}

			ClosePopup();
		}
	}
}
