/*
 * Shows the slot-unlocked popup. Start loads or instantiates the unlocked slot's icon and logo,
 * parents them under their holders and triggers the load request. The continue handler may post a
 * share, then broadcasts a load-slot event for that slot and closes the popup. Everything depends
 * on Client.HSPlayer.lastUnlockedSlotData: the request is built only when it is set, while the
 * continue and share handlers read it without checking.
 */
using RENNOTIA;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using RENNOTIA.Client.HS;


namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Empty subclass that gives this popup its own request type.
	/// </summary>
	public class HSSlotUnlockedAssetRequest : HSPopupAssetRequest
	{
	}
}


namespace RENNOTIA.Client.HS
{
	public class HSSlotUnlockedPopupController : HSAsyncRequestController
	{
		[SerializeField]
		private SGAsyncRequestItem IconLogoLoadRequest;

		[SerializeField]
		private GameObject SlotIconImage;

		[SerializeField]
		private GameObject SlotLogo;

		[SerializeField]
		private Text playButtonText;

		[SerializeField]
		protected HSLoadSlotGameEvent loadSlotGameEvent;

		[SerializeField]
		private HSPopup popupController;

		protected HSSlotIconController iconController;

		protected override void Start()
		{
			// The button text is replaced only when there is no Facebook session or no friends
			// permission; otherwise the prefab text stays. This matches the condition under which
			// HandleContinueClick shares.
			if (!Client.FacebookService.IsLoggedIn || !Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				playButtonText.text = "Play Slot!";
			}

			// Hides any stickerable child, parents the icon under SlotIconImage keeping its local
			// values, then resets the scale to one.
			UnityAction<GameObject,int> icon = delegate(GameObject iconInstance, int index) {
				HSStickerableController sticker = iconInstance.GetComponentInChildren<HSStickerableController>();
				if(sticker != null) {
					sticker.gameObject.SetActive(false);
				}
				iconInstance.transform.SetParent(SlotIconImage.transform,false);

				iconInstance.transform.localScale = Vector3.one;

			};
			UnityAction<GameObject,int> logo = delegate(GameObject logoInstance, int index) {
				logoInstance.transform.SetParent(SlotLogo.transform,false);
			};

			if (Client.HSPlayer.lastUnlockedSlotData != null)
			{
				// Works on a clone made by Instantiate, so the serialized request asset itself is
				// not modified; the clone later replaces IconLogoLoadRequest.Request.
				SGAssetServiceLoadRequest iconLogoRequest = (Instantiate(IconLogoLoadRequest.Request) as SGAssetServiceLoadRequest);
				// If either asset is missing, both go through the loader with the listeners
				// attached. Only when both are already loaded are they instantiated here, with the
				// listeners called directly using index 0.
				if (!Client.Assets.IsLoaded(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_1x2") || !Client.Assets.IsLoaded(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_Logo")) {
					SGAssetServiceLoadRequest.Item iconRequestItem = new SGAssetServiceLoadRequest.Item(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_1x2", true, 1, true, null);
					SGAssetServiceLoadRequest.Item logoRequestItem = new SGAssetServiceLoadRequest.Item(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_Logo", true, 1, true, null);

					iconRequestItem.OnInstantiated.AddListener(icon);
					logoRequestItem.OnInstantiated.AddListener(logo);

					iconLogoRequest.Add(iconRequestItem);
					iconLogoRequest.Add(logoRequestItem);
				} else {
					GameObject iconAsset = Client.Assets.CreateInstance<GameObject>(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_1x2");
					GameObject logoAsset = Client.Assets.CreateInstance<GameObject>(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_Logo");

					icon(iconAsset,0);
					logo(logoAsset,0);

					iconLogoRequest.Add(new SGAssetServiceLoadRequest.Item(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_1x2", false, 0, true, null));
					iconLogoRequest.Add(new SGAssetServiceLoadRequest.Item(Client.HSPlayer.lastUnlockedSlotData.ShortName + "_Logo", false, 0, true, null));
				}

				HSSlotData nextSlot;
				// Items for the next slot to unlock are added when one exists, with no listeners
				// attached.
				Client.GetNextSlotToUnlockData(out nextSlot);
				if (nextSlot != null)
				{
					iconLogoRequest.Add(new SGAssetServiceLoadRequest.Item(nextSlot.ShortName + "_1x2", true, 0, false, null));
					iconLogoRequest.Add(new SGAssetServiceLoadRequest.Item(nextSlot.ShortName + "_Logo", true, 0, false, null));
				}

				IconLogoLoadRequest.Request = iconLogoRequest;
				// Clears any earlier requests, so the single item holding the built request is the
				// only one triggered.
				ClearAllRequests();
				AddRequest(IconLogoLoadRequest);
				Trigger();
			}
		}

		public void HandleContinueClick(){
			if (Client.FacebookService.IsLoggedIn && Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName))
			{
				ShareSlotUnlock();
			}
			// Broadcasts the load event before closing the popup.
			loadSlotGameEvent.slotId = Client.HSPlayer.lastUnlockedSlotData.Id;
			Broadcast(loadSlotGameEvent);
			popupController.OnClose();
		}

		public void ShareSlotUnlock(){
			HSPlayerModel player = Client.Player as HSPlayerModel;
			if (player != null)
			{
				List<HSFacebookShareData> shareData = new List<HSFacebookShareData>();
				
				shareData.Add(new HSFacebookShareData("~GAME_NAME~", Client.HSPlayer.lastUnlockedSlotData.Name));
				shareData.Add(new HSFacebookShareData("~SHORT_NAME~", Client.HSPlayer.lastUnlockedSlotData.ShortName));
				Client.FacebookService.PostFeed(shareData, Client.ShareData.Unlock.Caption, Client.ShareData.Unlock.Description, Client.ShareData.Unlock.PictureURL, "unlocked_" + Client.HSPlayer.lastUnlockedSlotData.Name, "timeline_post");
			}
		}

	}
}
