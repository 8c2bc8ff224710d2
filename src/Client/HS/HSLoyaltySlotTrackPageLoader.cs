/*
 * Loads a single loyalty track page rather than several. It takes key "1" of the loyalty slot
 * track model for a 4ct lobby, or "0" otherwise. It instantiates that page's asset under this
 * object, tells the page its number, and starts loading its icons.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSLoyaltySlotTrackPageLoader : SlotTrackPageLoader
	{
		[SerializeField]
		private bool is4ctLobby;

		protected override void Start()
		{
			int index = (is4ctLobby == true) ? 1 : 0;

			Dictionary<string, HSSlotTrackPageModel> slotTrackModel = GetSlotTrackModel();
			HSSlotTrackPageModel pageModel = null;

			// When the key is missing, no page is created and nothing is logged.
			if (slotTrackModel.TryGetValue(index.ToString(), out pageModel))
			{
				if (Client.Assets.IsLoaded(pageModel.AssetName))
				{
					GameObject slotTrackPage = Client.Assets.CreateInstance<GameObject>(pageModel.AssetName);
					slotTrackPage.transform.SetParent(transform, false);
					HSLoyaltySlotTrackPageController pageController = slotTrackPage.GetComponent<HSLoyaltySlotTrackPageController>();
					pageController.PageNumber = index;
					StartCoroutine(pageController.LoadPageIcons());
				}
				else
				{
					// An asset that is not loaded yet is reported as a handled exception instead
					// of being instantiated.
					Client.CrittercismService.LogHandledException(new SGAssetNotLoadedException(pageModel.AssetName));
				}
			}
		}

		/// <summary>
		/// Gets the slot track model.
		/// </summary>
		/// <returns>The slot track model.</returns>
		protected override Dictionary<string, HSSlotTrackPageModel> GetSlotTrackModel()
		{
			return Client.LobbyContainers.LoyaltySlotTrack;
		}
	}
}
