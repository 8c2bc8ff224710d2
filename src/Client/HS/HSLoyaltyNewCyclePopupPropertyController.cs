/*
 * Fills the new-cycle popup's labels from the current loyalty cycle. It shows the end date as the
 * reset date, and the upper-case month name of the start date followed by " CYCLE".
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;


namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyNewCyclePopupPropertyController : HSLoyaltyPopupPropertyController
	{
		[SerializeField]
		public StringEvent CycleResetDate = null;
		[SerializeField]
		public StringEvent CycleName = null;
		
		[SerializeField]
		public HSStoreDataServerRequest storeDataServerRequest = null;

		public override void Start()
		{
			// Sent before base.Start fills the shared status labels.
			Broadcast(storeDataServerRequest);
			
			base.Start();

			// ParseExact throws a FormatException if the stored string does not match this exact
			// pattern.
			DateTime endDate = DateTime.ParseExact(
				Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.currentCycleEndDate,
				"yyyy-MM-dd HH:mm:ss",
				System.Globalization.CultureInfo.InvariantCulture);

			DateTime startDate = DateTime.ParseExact(
				Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.currentCycleStartDate,
				"yyyy-MM-dd HH:mm:ss",
				System.Globalization.CultureInfo.InvariantCulture);

			CycleResetDate.Invoke(endDate.ToString("MMMM dd, yyyy"));
			// Uses the current culture's month name, so the cycle name follows the device
			// language.
			CycleName.Invoke(CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(startDate.Month).ToUpper() + " CYCLE");
		}
	}
}
