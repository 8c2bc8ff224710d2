/*
 * Shows the exclusive-first-look popup for the slot whose ID the HSClient holds. It loads the
 * slot's icon and logo through the same loaded-or-queue path as the coming-soon popup, and counts
 * down the remaining preview time every frame. The continue button broadcasts a load-slot event
 * with the slot's ID before it closes the popup.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using System;
using System.ComponentModel;

namespace RENNOTIA.Client.HS
{
	public class HSExclusiveFirstLookPopupController: HSAsyncRequestController
	{
		[SerializeField]
		private SGAsyncRequestItem IconLogoLoadRequest;
		[SerializeField]
		private GameObject SlotIconImage;
		[SerializeField]
		private GameObject SlotLogo;
		[SerializeField]
		private Text DescriptionText;
		[HideInInspector]
		public HSSlotData slotData;
		[SerializeField]
		private Text TimerText;
		[SerializeField]
		private HSLoadSlotGameEvent loadSlotGameEvent;

		protected HSSlotIconController iconController;

		[SerializeField]
		private HSPopup popupController;

		protected override void Start()
		{
			HSSlotData exclusiveFirstLookSlotData;
			var eflClient = Client as HSClient;

			// A successful lookup replaces any slotData set from outside. If the lookup fails, an
			// assigned slotData is kept but no impression event is sent.
			if(eflClient != null && Client.gameListClient.TryGetValue(eflClient.ExlusiveFirstLookGameID, out exclusiveFirstLookSlotData))
			{
				slotData = exclusiveFirstLookSlotData;
				var impressionEvent = new HSAnalyticsEvent("GameImpression");
				impressionEvent.SetProperty("location", "exclusive_first_look_" + slotData.ShortName);
				this.Broadcast(impressionEvent);
			}

			// The icon callback hides any sticker, parents the icon without keeping its world
			// position and resets its scale.
			UnityAction<GameObject, int> OnIconAssetLoadedDelegate = (iconInstance, index) => {
				HSStickerableController stickerScript = iconInstance.GetComponentInChildren<HSStickerableController>();
				if(stickerScript != null)
				{
					stickerScript.gameObject.SetActive(false);
				}
				iconInstance.transform.SetParent(SlotIconImage.transform, false);
				iconInstance.transform.localScale = Vector3.one;
			};

			UnityAction<GameObject, int> OnLogoAssetLoadedDelegate =  (logoInstance, index) => {
				logoInstance.transform.SetParent(SlotLogo.transform, false);				
			};

			
			if ( slotData != null) 
			{
				DescriptionText.text = slotData.Description;

				SGAssetServiceLoadRequest currentRequest = Instantiate(IconLogoLoadRequest.Request) as SGAssetServiceLoadRequest;

				// Both assets are requested unless both are already loaded.
				if (!Client.Assets.IsLoaded(slotData.ShortName + "_1x2") || !Client.Assets.IsLoaded(slotData.ShortName + "_Logo") )
				{
					SGAssetServiceLoadRequest.Item Asset1x2 = new SGAssetServiceLoadRequest.Item(slotData.ShortName + "_1x2", true, 1, true);
					SGAssetServiceLoadRequest.Item AssetLogo = new SGAssetServiceLoadRequest.Item(slotData.ShortName + "_Logo", true, 1, true);
					Asset1x2.OnInstantiated.AddListener(OnIconAssetLoadedDelegate);
					AssetLogo.OnInstantiated.AddListener(OnLogoAssetLoadedDelegate);
					currentRequest.Add(Asset1x2);
					currentRequest.Add(AssetLogo);
					IconLogoLoadRequest.Request = currentRequest;
					ClearAllRequests();
					AddRequest(IconLogoLoadRequest);
					Trigger();
				}
				else
				{
					var Asset1x2 = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + "_1x2");
					var AssetLogo = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + "_Logo");
					OnIconAssetLoadedDelegate(Asset1x2, 0);
					OnLogoAssetLoadedDelegate(AssetLogo, 0);
				}
			}
		}

		public void HandleContinueClick()
		{
			if (slotData != null)
			{
				// The serialized event is reused, and only its slotId is changed before each
				// broadcast.
				loadSlotGameEvent.slotId = slotData.Id;
				this.Broadcast(loadSlotGameEvent);
			}

			popupController.OnClose();
		}

		public void Update()
		{
			if (slotData != null)
			{
				// Expects a preview entry keyed by the slot's ID as a string whenever slotData is
				// set.
				var previewInstance = Client.GamePreview.PreviewInstances[slotData.Id.ToString()];
				var secondsPast = (DateTime.Now - previewInstance.TimeStamp).TotalSeconds;
				// Remaining time is Preview_Seconds minus the local-clock seconds since TimeStamp,
				// e.g. a 3600-second preview stamped 600 seconds ago leaves 3000.
				var countdownTimeInSeconds = previewInstance.Preview_Seconds - (float)secondsPast;
				var timeSpan = TimeSpan.FromSeconds(countdownTimeInSeconds);

				// Once the time reaches zero or less, the timer text is hidden rather than showing
				// a negative time.
				if (countdownTimeInSeconds <= 0)
				{
					TimerText.gameObject.SetActive(false);
				}
				else 
				{
					// Hours use TotalHours, so spans longer than a day keep counting, e.g. 90000
					// seconds shows 25:00:00.
					TimerText.text = string.Format("{0:D2}:{1:D2}:{2:D2}", (int)timeSpan.TotalHours, (int)timeSpan.Minutes, (int)timeSpan.Seconds);
				}
			}
		}
	}
}
