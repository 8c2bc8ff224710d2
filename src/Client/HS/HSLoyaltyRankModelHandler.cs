/*
 * Shows one of three rank models for the player's current, next or last status, chosen by
 * modelType. It refreshes the choice a frame after the loyalty model reports an update. It hides
 * this object when a loyalty popup closes, if disableOnPopupClose is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltyRankModelHandler : HSMonoBehaviour
	{
		public enum modelTypes { CURRENT, NEXT, LAST };
		public modelTypes modelType;
		/// <summary>
		/// Needs at least three entries: index 0 is silver, 1 is gold, and 2 is every other rank
		/// name.
		/// </summary>
		public GameObject[] rankModels;

		[SerializeField]
		private bool disableOnPopupClose = true;

		protected virtual void Start()
		{
			SetVisibleRankModel();

			this.Add<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent, uint.MaxValue);

			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.AddListener(OnLoyaltyInfoChanged);
		}

		/* Determine which rank to show based on enum type and chosen rank */
		public void SetVisibleRankModel()
		{
			for (int i = 0; i < rankModels.Length; i++)
			{
				rankModels[i].SetActive(false);
			}

			HSloyaltyStatusModel statusModel = null;

			switch (modelType)
			{
				case modelTypes.CURRENT:
					statusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel;
					break;
				case modelTypes.LAST:
					statusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastStatusModel;
					break;
				case modelTypes.NEXT:
					statusModel = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.nextStatusModel;
					break;
			}

            // A missing status, such as no next status, leaves every model hidden by the loop
            // above.
            if (statusModel == null)
            {
				return;
            }

			SetModelByRankName(statusModel.name.ToLower());
		}


		public void SetModelByRankName(string name)
		{
			for (int i = 0; i < rankModels.Length; i++)
			{
				rankModels[i].SetActive(false);
			}
			// The comparison ignores case. Any name other than silver or gold, such as a bronze
			// rank, shows index 2.
			switch (name.ToLower()) // Models need a rankID based on the rank's name.
			{
				case "silver": // The order they appear is important.
					rankModels[0].SetActive(true);
					break;
				case "gold":
					rankModels[1].SetActive(true);
					break;
				default:
					rankModels[2].SetActive(true);
					break;
			}
		}

		protected void HandleCloseLoyaltyPopupEvent(HSCloseLoyaltyPopupEvent evt)
		{
			if (disableOnPopupClose)
			{
				this.gameObject.SetActive(false);
			}
		}

		protected void OnLoyaltyInfoChanged()
		{
			StartCoroutine(HandleLoyaltyInfoChange());
		}

		protected IEnumerator HandleLoyaltyInfoChange()
		{
			// set the new status models once new loyaltyModel is available
			yield return null;
			SetVisibleRankModel();
		}

		protected void OnDestroy()
		{
			this.Remove<HSCloseLoyaltyPopupEvent>(HandleCloseLoyaltyPopupEvent);
			// Removes the model listener, which would otherwise keep calling into this destroyed
			// component.
			Client.LoyaltyPlayerInfoModel.Value.OnUpdated.RemoveListener(OnLoyaltyInfoChanged);
		}
	}
}
