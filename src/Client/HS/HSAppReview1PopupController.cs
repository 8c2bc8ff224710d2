/*
 * Drives an app-rating popup that offers coins either for rating the app or for choosing a
 * feedback reason. Start fills the reason labels and reward texts from Client.AppRate, registers
 * the collect-response and error handlers that OnDestroy later removes, and broadcasts an
 * impression event. Both button paths clone the collect request, set UserDidRate, replace any
 * queued requests with it and trigger it. A response or an error closes the popup, and only a
 * response that follows the rate path also opens the store link.
 */
using System;
using UnityEngine.UI;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public sealed class HSAppReview1PopupController: HSAsyncRequestController
	{
		private const string RATING_ANALYTICS_KEY = "AppReview";
		/// <summary>
		/// Set only by the rate button, so CollectResponse opens the store link after a rate but
		/// not after a feedback submit.
		/// </summary>
		private bool RateButtonClicked;
	
		[SerializeField]
		private GameObject[] optTexts;
		[SerializeField]
		private Text winAmountText;
		[SerializeField]
		private Text feedbackText;
		[SerializeField]
		private Button submitButton;
		[SerializeField]
		private Button rateButton;
		[SerializeField]
		private SGAsyncRequestItem CollectRequestItem;
	
		protected override void Start ()
		{
			base.Start();
			Client.HSPlayer.alreadyShownRateMe = true;
			this.OnError.AddListener(CollectError);
			Add<HSAppReviewCollectSeverResponse>(CollectResponse, uint.MaxValue);
	
			
			var AppRate = Client.AppRate;
			if (AppRate != null)
			{
				if (Client.AppRate.FeedbackChoices != null)
				{
					int index = 0;
					// Reasons go into the labels in the dictionary's key order. The loop stops
					// early if there are more reasons than label slots.
					foreach(var reason in Client.AppRate.FeedbackChoices.Keys)
					{
						
						if (index < optTexts.Length && optTexts[index] != null)
						{
							optTexts[index].GetComponent<Text>().text = Client.AppRate.FeedbackChoices[reason];
						}
						else
						{
							break;
						}
						index++;
					}
					// Label slots left unused have their parent row hidden, e.g. 3 reasons and 5
					// slots hide the rows of slots 3 and 4.
					if (index < optTexts.Length)
					{
						for(; index < optTexts.Length; index++)
						{
							optTexts[index].gameObject.transform.parent.gameObject.SetActive(false); 
						}
					}
				}
				if (winAmountText != null)
				{
					// The reward is divided by 100 before display, e.g. 250000 shows as 2,500.
					winAmountText.text = string.Format("{0:#,###0}", Client.AppRate.RewardYes / 100);
				}
				if (feedbackText != null)
				{
					feedbackText.text =  "Leave your feedback and receive " + string.Format("{0:#,###0}", Client.AppRate.RewardNo / 100) + " FREE COINS!";
				}
			}
			else
			{
				for(int index = 0; index < optTexts.Length; index++)
				{
					optTexts[index].gameObject.transform.parent.gameObject.SetActive(false); 
				}
			}

			var impressionEvent = new HSAnalyticsEvent("GameImpression");
			impressionEvent.SetProperty("location", "rate_app");
			Client.Broadcast(impressionEvent);
		}
	
		protected override void OnDestroy()
		{
			OnError.RemoveListener(CollectError);
			Remove<HSAppReviewCollectSeverResponse>(CollectResponse);
			base.OnDestroy();
		}
	
		public void CollectResponse(HSAppReviewCollectSeverResponse response)
		{
			if (RateButtonClicked)
			{
				string url = Client.GetAppStoreLink();
				
				if (!string.IsNullOrEmpty(url))
				{
					Application.OpenURL(url);
				}
			}
			
			var popup = this.GetComponent<HSPopup>();
			if (popup)
			{
				popup.OnClose();
			}
		}
	
		public void CollectError(Exception e)
		{
			var popup = this.GetComponent<HSPopup>();
			if (popup)
			{
				popup.OnClose();
			}
		}
	
		public void HandleRateOnClick()
		{
			var analyticEventRatingAccept = new HSAnalyticsEvent("RatingAccept");
			analyticEventRatingAccept.SetProperty("coins_awarded", Client.AppRate.RewardYes);
			Client.Broadcast(analyticEventRatingAccept);
			
			RateButtonClicked = true;
			// The request is cloned, so UserDidRate is set on a copy, and that copy then becomes
			// the item's request.
			HSAppReviewCollectServerRequest request = Instantiate(CollectRequestItem.Request) as HSAppReviewCollectServerRequest;
			request.UserDidRate = true;
			CollectRequestItem.Request = request;
			// Clearing first means the triggered batch holds only this collect request.
			ClearAllRequests();
			AddRequest(CollectRequestItem);
			Trigger();
			// Turned off so the rate button can't send a second collect while the first is
			// pending.
			rateButton.interactable = false;
		}
	
		public void HandleOptionOnValueChanged()
		{
			if (submitButton != null)
			{
				submitButton.interactable = true;
			}
		}
	
		public void HandleSubmitOnClick()
		{
			// The first toggle that is on is used, and its index picks the reason text from
			// optTexts, so toggles and labels are matched by their order.
			Toggle[] optionToggles = gameObject.transform.GetComponentsInChildren<Toggle>();
			for (int index = 0; index < optionToggles.Length; index++)
			{
				if (optionToggles[index].isOn)
				{
					var analyticEventRatingDecline = new HSAnalyticsEvent("RatingDecline");
					analyticEventRatingDecline.SetProperty("reason", optTexts[index].GetComponent<Text>().text);
					analyticEventRatingDecline.SetProperty("coins_awarded", Client.AppRate.RewardNo);
					Client.Broadcast(analyticEventRatingDecline);
					
					HSAppReviewCollectServerRequest request = Instantiate(CollectRequestItem.Request) as HSAppReviewCollectServerRequest;
					request.UserDidRate = false;
					CollectRequestItem.Request = request;
					ClearAllRequests();
					AddRequest(CollectRequestItem);
					Trigger();
					submitButton.interactable = false;
					break;
				}
			}
		}
	}
}
