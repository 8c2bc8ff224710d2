/*
 * Pushes the player's actual, next and last loyalty statuses into UnityEvents bound in the
 * Inspector. These give the theme colors, names, point totals, points still needed, percentages
 * and days left in the cycle. Subclasses override Start or SetupLoyaltyPopupProperties to add
 * their own fields.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System;
using System.Linq;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// UnityEvent&lt;Color&gt; is generic, so this serializable subclass is what lets the Inspector
	/// show and wire it.
	/// </summary>
	[System.Serializable]
	public class ColorEvent : UnityEvent<Color>
	{
	}

	public class HSLoyaltyPopupPropertyController : HSMonoBehaviour
	{
		[SerializeField]
		public ColorEvent ActualStatusColor = null;
		[SerializeField]
		public ColorEvent ActualStatusItemColor = null;
		[SerializeField]
		public StringEvent ActualStatusText = null;
		[SerializeField]
		public ColorEvent NextStatusColor = null;
		[SerializeField]
		public ColorEvent NextStatusItemColor = null;
		[SerializeField]
		public StringEvent NextStatusText = null;
		[SerializeField]
		public ColorEvent LastStatusColor = null;
		[SerializeField]
		public ColorEvent LastStatusItemColor = null;
		[SerializeField]
		public StringEvent LastStatusText = null;


		[SerializeField]
		public StringEvent CurrentPoints = null;
		[SerializeField]
		public StringEvent NextStatusTotalPoints = null;
		[SerializeField]
		public StringEvent LastStatusTotalPoints = null;
		[SerializeField]
		public StringEvent PointsToNextStatus = null;
		[SerializeField]
		public StringEvent PointsToRegainStatus = null;
		[SerializeField]
		public StringEvent PercentToNextStatus = null;
		[SerializeField]
		public StringEvent PercentToRegainStatus = null;
		[SerializeField]
		public StringEvent DaysLeftCount = null;

		/// <summary>
		/// Alpha passed to ConvertColor for text colors; 255 is fully opaque.
		/// </summary>
		protected int textAlphaValue = 255;

		public virtual void Start()
		{
			SetupLoyaltyPopupProperties();
		}

		public virtual void SetupLoyaltyPopupProperties()
		{
			// With no config loaded, no events fire and the bound widgets keep their current
			// values.
			if (this.Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel == null)
			{
				return;
			}

			HSloyaltyStatusModel actualStatusModel = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel;
			HSloyaltyStatusModel nextStatusModel = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel;
			HSloyaltyStatusModel lastStatusModel = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastStatusModel;
			int currentRewardPoints = this.Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints;

			ActualStatusColor.Invoke(this.Client.ConvertColor(actualStatusModel.theme.textColor, textAlphaValue));
			LastStatusColor.Invoke(this.Client.ConvertColor(lastStatusModel.theme.textColor, textAlphaValue));

			ActualStatusItemColor.Invoke(this.Client.ConvertColor(actualStatusModel.theme.itemColor));
			LastStatusItemColor.Invoke(this.Client.ConvertColor(lastStatusModel.theme.itemColor));

			ActualStatusText.Invoke(actualStatusModel.name);
			LastStatusText.Invoke(lastStatusModel.name);

			CurrentPoints.Invoke(this.Client.FormatNumberString(currentRewardPoints));
			// Last-status points minus current points, so it goes negative once the player has
			// passed that target.
			PointsToRegainStatus.Invoke(this.Client.FormatNumberString((lastStatusModel.rewardPoints - currentRewardPoints)));

			LastStatusTotalPoints.Invoke(this.Client.FormatNumberString(lastStatusModel.rewardPoints));

			// Truncates toward zero, so 250 of 1000 points gives "25%", and 999 of 1000 gives
			// "99%". A zero target shows "100%", as no points are needed to regain it.
			PercentToRegainStatus.Invoke((lastStatusModel.rewardPoints == 0 ? 100 : (int)(((float)currentRewardPoints / (float)lastStatusModel.rewardPoints) * 100f)).ToString() + '%');
			// Seconds left in the cycle, minus whole seconds since the last update, divided down
			// to whole days with a minimum of 1. For example, 200000 remaining and 20000 elapsed
			// give 180000 / 86400 = 2. Anything under one day, including negative values, shows 1.
			DaysLeftCount.Invoke(Math.Max(((Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.cycleSecondsRemaining - ((int)Time.time - (int)(Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyCycleModel.timeOfLastLastUpdate))) / 86400), 1).ToString());

			// Without a next status, all next-status events are skipped.
			if (nextStatusModel != null)
			{
				NextStatusColor.Invoke(this.Client.ConvertColor(nextStatusModel.theme.textColor, textAlphaValue));
				NextStatusItemColor.Invoke(this.Client.ConvertColor(nextStatusModel.theme.itemColor));
				NextStatusText.Invoke(nextStatusModel.name);

				PointsToNextStatus.Invoke(this.Client.FormatNumberString((nextStatusModel.rewardPoints - currentRewardPoints)));
				NextStatusTotalPoints.Invoke(this.Client.FormatNumberString(nextStatusModel.rewardPoints));
				// Truncated like the regain percentage, so 500 of 2000 points gives "25%".
				PercentToNextStatus.Invoke(((int)(((float)currentRewardPoints / (float)nextStatusModel.rewardPoints) * 100f)).ToString() + '%');
			}
		}
	}
}
