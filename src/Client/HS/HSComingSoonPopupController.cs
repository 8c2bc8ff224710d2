/*
 * Shows a coming-soon popup for a slot game. It uses the slotData set by whoever created the
 * popup, or else the next slot to unlock. It writes the title and description, then places the
 * slot's 1x2 icon and logo under their holders. If both assets are already loaded they are
 * instantiated directly; otherwise an asynchronous load is queued, and its instantiation callbacks
 * do the same placement.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.Events;
using System.ComponentModel;

namespace RENNOTIA.Client.HS
{
	public class HSComingSoonPopupController: HSAsyncRequestController
	{
		[SerializeField]
		private SGAsyncRequestItem IconLogoLoadRequest;
		[SerializeField]
		private GameObject SlotIconImage;
		[SerializeField]
		private GameObject SlotLogo;
		[SerializeField]
		private Text ComingSoonText;
		[SerializeField]
		private Text DescriptionText;
		[HideInInspector]
		public HSSlotData slotData;

		protected override void Start()
		{
			// Only a slotData passed in from outside sends an impression event. If the looked-up
			// slot comes back null, the popup shows nothing.
			if (slotData == null)
			{
				Client.GetNextSlotToUnlockData(out slotData);
			}
			else
			{
				var impressionEvent = new HSAnalyticsEvent("GameImpression");
				impressionEvent.SetProperty("location", "coming_soon_" + slotData.ShortName);
				this.Broadcast(impressionEvent);
			}
			// The icon callback hides any sticker and parents the icon without keeping its world
			// position. It also resets the scale to one.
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
				// The title is the slot name in upper case, e.g. a slot named Gold Rush gives
				// "GOLD RUSH COMING SOON!".
				ComingSoonText.text = slotData.Name.ToUpper() + " COMING SOON!";
				DescriptionText.text = slotData.Description;
				
				// The serialized request is cloned, so the items are added to a copy rather than
				// to the template.
				SGAssetServiceLoadRequest currentRequest = Instantiate(IconLogoLoadRequest.Request) as SGAssetServiceLoadRequest;
				
				// If either asset is missing, both are requested, e.g. a loaded logo with a
				// missing icon still loads both.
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
					// Both assets are already loaded, so the instances are created here and passed
					// straight to the same callbacks with index 0.
					var Asset1x2 = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + "_1x2");
					var AssetLogo = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + "_Logo");
					OnIconAssetLoadedDelegate(Asset1x2, 0);
					OnLogoAssetLoadedDelegate(AssetLogo, 0);
				}
			}
		}
	}	
}
