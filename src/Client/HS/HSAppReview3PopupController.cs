/*
 * Fills a feedback popup's option labels with the reasons from Client.AppRate and enables its
 * submit button once an option changes. The labels are found by tag when Start runs, not assigned
 * in the inspector.
 */
using UnityEngine.UI;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public sealed class HSAppReview3PopupController : HSAsyncRequestController
	{
		private const string OPTION_TEXT_TAG = "AppReviewOptionText";
	
		[SerializeField]
		private Button submitButton;
	
		private GameObject[] optTexts;
	
		protected override void Start ()
		{
			base.Start();
			// FindGameObjectsWithTag returns every active object with the tag in the loaded
			// scenes, so tagged objects outside this popup also count as label slots.
			optTexts = GameObject.FindGameObjectsWithTag(OPTION_TEXT_TAG);
			if (Client.AppRate != null && Client.AppRate.FeedbackChoices != null)
			{
				int index = 0;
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
				// Slots left after the reasons run out have their parent row hidden.
				if (index < optTexts.Length)
				{
					for(; index < optTexts.Length; index++)
					{
						optTexts[index].gameObject.transform.parent.gameObject.SetActive(false); 
					}
				}
			}
			else
			{
				LogError("NO FLIPPIN' DATA!");
			}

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
			Toggle[] optionToggles = gameObject.transform.GetComponentsInChildren<Toggle>();
			for (int i = 0; i < optionToggles.Length; i++)
			{
				if (optionToggles[i].isOn)
				{
					break;
				}
			}
		}
	}
}
