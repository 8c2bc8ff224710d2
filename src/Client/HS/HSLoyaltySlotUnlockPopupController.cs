/*
 * Shows the popup for the first slot unlocked at the player's current loyalty status. It sets the
 * slot description, gets the slot's icon and logo from loaded assets or through an async request,
 * parents them into the popup and fades it in. Pressing play closes the popup and, once it has
 * closed, broadcasts a load-game event for that slot.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Slot unlock popup.
	/// </summary>
	public class HSLoyaltySlotUnlockPopupController : HSLoyaltyPopupController
	{
		[SerializeField]
		private Animator slotUnlockPopupAnimator;

		[SerializeField]
		private SGAsyncRequestItem IconLogoLoadRequest;

		[SerializeField]
		private GameObject SlotIconImage;

		[SerializeField]
		private GameObject SlotLogo;

		[SerializeField]
		private Text SlotGameText;

		[SerializeField]
		protected HSLoadSlotGameEvent loadSlotGameEvent;

		[SerializeField]
		protected HSAsyncRequestController assetRequestController;

		protected HSSlotIconController iconController;

		protected GameObject iconObject, logoObject;

		/// <summary>
		/// Grab all the data and build the async icon controller.
		/// </summary>
		protected override void Start()
		{
			// Runs for the icon instance. It hides the icon's sticker child and moves its gem
			// container to a fixed position, keeping the current z, before parenting the icon
			// under SlotIconImage.
			UnityAction<GameObject, int> iconInstantiated = delegate (GameObject iconInstance, int index) {
				HSStickerableController stickerController = iconInstance.GetComponentInChildren<HSStickerableController>();
				HSLoyaltySlotIconController iconController = iconInstance.GetComponentInChildren<HSLoyaltySlotIconController>();
				if(stickerController != null)
					stickerController.gameObject.SetActive(false);
				if(iconController != null)
					iconController.GemContainer.transform.position = new Vector3(6f, 189f, iconController.GemContainer.transform.position.z);

				iconInstance.transform.SetParent(SlotIconImage.transform, false);
				this.iconObject = iconInstance;
			};

			// The logo callback is what fires the fade-in trigger and the popup-started event. On
			// the async path, the popup therefore appears only once the logo has been
			// instantiated.
			UnityAction<GameObject, int> logoInstantiated = delegate (GameObject logoInstance, int index) {
				logoInstance.transform.SetParent(SlotLogo.transform, false);
				slotUnlockPopupAnimator.SetTrigger("DoFadeIn");
				Broadcast(new HSLoyaltyPopupStartedEvent());
				this.logoObject = logoInstance;
			};
				
			// The configured request is cloned and filled in here. The clone then replaces the
			// item's Request below.
			SGAssetServiceLoadRequest requestToLoad = Instantiate(IconLogoLoadRequest.Request) as SGAssetServiceLoadRequest;

			HSSlotData slotData;
			if(Client.gameListClient.TryGetValue(Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel.slotsUnlocked[0], out slotData))
			{
				SlotGameText.text = slotData.PreviewDescription;

				// Players at or above the last status index get the 4ct icon variant. With 5
				// statuses, statusId 4 uses _4ctLoyalty1x2, while statusId 0 to 3 use _Loyalty1x2.
				string postFix = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId >= Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel.loyaltyStatusesModel.Count - 1 ? "_4ctLoyalty1x2" : "_Loyalty1x2";

				// If either the icon or the logo asset is not loaded, both are queued with
				// listeners that finish setup on instantiation. Otherwise both are created
				// immediately and passed to the same callbacks.
				if (!Client.Assets.IsLoaded (slotData.ShortName + postFix) || !Client.Assets.IsLoaded (slotData.ShortName + "_Logo"))
				{
					SGAssetServiceLoadRequest.Item itemToLoad = new SGAssetServiceLoadRequest.Item(slotData.ShortName + postFix, true, 1, true, null);
					SGAssetServiceLoadRequest.Item logoItemToLoad = new SGAssetServiceLoadRequest.Item(slotData.ShortName + "_Logo", true, 1, true, null);
					
					itemToLoad.OnInstantiated.AddListener(iconInstantiated);
					logoItemToLoad.OnInstantiated.AddListener(logoInstantiated);
					
					requestToLoad.Add(itemToLoad);
					requestToLoad.Add(logoItemToLoad);
				}
				else
				{
                    GameObject iconInstance = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + postFix);
					GameObject logoInstance = Client.Assets.CreateInstance<GameObject>(slotData.ShortName + "_Logo");
					iconInstantiated(iconInstance, 0);
					logoInstantiated(logoInstance, 0);

					requestToLoad.Add (new SGAssetServiceLoadRequest.Item (slotData.ShortName + postFix, false, 0, true, null));
					requestToLoad.Add (new SGAssetServiceLoadRequest.Item (slotData.ShortName + "_Logo", false, 0, true, null));
					
					slotUnlockPopupAnimator.SetTrigger ("DoFadeIn");
					Broadcast (new HSLoyaltyPopupStartedEvent ());
				}

				IconLogoLoadRequest.Request = requestToLoad;
                
                // Earlier requests are cleared so that only this icon and logo request is
                // triggered.
                assetRequestController.ClearAllRequests();
				assetRequestController.AddRequest(IconLogoLoadRequest);
				assetRequestController.Trigger();
			}
		}

		/// <summary>
		/// Close Popup
		/// </summary>
		public void HandlePlayButtonClicked()
		{
			// The listener is attached before closing so the slot loads only after the close
			// completes. HandleSlotUnlockClose removes the listener again, so it runs once.
			popupController.OnCloseEvent.AddListener(HandleSlotUnlockClose);
			ClosePopup();
		}

		public void HandleSlotUnlockClose(GameObject obj)
		{
			popupController.OnCloseEvent.RemoveListener(HandleSlotUnlockClose);
			loadSlotGameEvent.slotId = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.currentStatusModel.slotsUnlocked[0];
			
			Broadcast(loadSlotGameEvent);
		}

		public override void HandleCloseLoyaltyPopupEvent(HSCloseLoyaltyPopupEvent evt)
		{
			iconObject.gameObject.SetActive(false);
			logoObject.gameObject.SetActive(false);

			base.HandleCloseLoyaltyPopupEvent(evt);
		}

		public override void ClosePopup()
		{
			iconObject.gameObject.SetActive(false);
			logoObject.gameObject.SetActive(false);

			base.ClosePopup();
		}
	}
}
