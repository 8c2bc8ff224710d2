/*
 * Fills one slot track position with either a game icon or an ad prefab, chosen by the page model
 * entry for this icon's ID. CreateIcon looks up the entry under the page controller's page number
 * and instantiates the asset only if it is already loaded. For a game whose asset is not ready, it
 * keeps the page controller and slot data so that HandleSlotIconLoadedEvent can retry once the
 * matching icon loads. Once an icon is placed, the spinner and this loader component are
 * destroyed.
 */
using System;
using RENNOTIA.Foundation.Slot;
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	//For now this is a specific Slot Track Icon including both loading PageNumber based prefabs (GAME, AD) and managing rendering within a slot track...
	public class HSSlotTrackIconLoader : HSMonoBehaviour
	{
		/// <summary>
		/// Converted to a string, IconID is the key into the page's SlotIcons dictionary.
		/// </summary>
		[SerializeField]
		private int IconID;

		[SerializeField]
		protected IconSizes IconSize;

		/// <summary>
		/// The model's type is lowercased before being compared with this key to mark a game icon.
		/// </summary>
		[SerializeField]
		private string GameTypeKey = "game";

		public GameObject Spinner;

		HSSlotData IconSlotData;
		SlotTrackPageController IconPageController;
		/// <summary>
		/// Set once an icon has been created. It stops the loaded event from triggering further
		/// attempts.
		/// </summary>
		bool IconHasBeenLoaded = false;
		
		public void Start ()
		{
			this.Add<HSSlotIconLoadedEvent> (HandleSlotIconLoadedEvent, uint.MaxValue);
		}
		
		/// <summary>
		/// Indexing by the PageNumber and IconID strings throws KeyNotFoundException if either key
		/// is missing. Asset names are the game's short name, or the ad's asset attribute, followed
		/// by the icon size string.
		/// </summary>
		public void CreateIcon(SlotTrackPageController PageController)
		{
			Dictionary<string, HSSlotTrackPageModel> slotTrackModel = GetSlotTrackModel();
			IconPageController = PageController;
			
			if (slotTrackModel [IconPageController.PageNumber.ToString ()].SlotIcons [IconID.ToString()].Type.ToLower() == GameTypeKey) {
				
				
				int gameID = slotTrackModel [IconPageController.PageNumber.ToString ()].SlotIcons [IconID.ToString ()].Attributes.GameId;
				
				HSSlotData data;
				// A game ID missing from gameListClient leaves IconSlotData null, so no retry
				// happens for this icon.
				if (Client.gameListClient.TryGetValue (gameID, out data)) {
					
					IconSlotData = data;
					
					//if not loaded, wait until game is loaded before displaying the prefab slot
					if (Client.Assets.IsLoaded (IconSlotData.ShortName + GetPostFixString ())) {
						
						//Create the prefab tied to this model manually (as opposed to a dynamic slot grid)
						GameObject instance = Client.Assets.CreateInstance <GameObject> (IconSlotData.ShortName + GetPostFixString ());
						
						var SlotController = instance.GetComponent <SlotIconController> ();			//Get the controller
						var animator = instance.GetComponent <Animator> ();							//Get the animation controller
						animator.enabled = true;													//Start the animation
						
						instance.transform.SetParent (transform, false);							//Add it to the parent game object
						SlotController.SetSlotData (IconSlotData);
						
						// The size is copied onto the created controller so it matches this track
						// position.
						SlotController.iconSize = IconSize;
						
						
						if (Spinner != null)
						{
							UnityEngine.Object.Destroy (Spinner);
						}
						
						IconHasBeenLoaded = true;
						
					} 
					
					
					
				}
				
				
			} else if (slotTrackModel [IconPageController.PageNumber.ToString ()].SlotIcons [IconID.ToString()].Type.ToLower() == "ad") {
				
				// An ad is placed only if its asset is already loaded. IconSlotData stays null for
				// ads, so the loaded event never retries them.
				string attributeAsset = slotTrackModel [IconPageController.PageNumber.ToString ()].SlotIcons [IconID.ToString ()].Attributes.Asset;
				if (Client.Assets.IsLoaded (attributeAsset + GetPostFixString ())) {
					GameObject instance = Client.Assets.CreateInstance <GameObject> (attributeAsset + GetPostFixString ());

					instance.transform.SetParent (transform, false);	
					
					if (Spinner != null)
					{
						UnityEngine.Object.Destroy (Spinner);
					}
					
					IconHasBeenLoaded = true;
					
				}
				
				
			} else {
				
				// Unknown types are only logged, and the loader stays in place.
				Client.Logger.Log ("SLOT ICON NOT FOUND!");
				
				
			}
			
			// Only this component is destroyed. The created instance stays as a child of the same
			// GameObject, and OnDestroy removes the event listener.
			if (IconHasBeenLoaded)
				UnityEngine.Object.Destroy (this);
		}



		protected void HandleSlotIconLoadedEvent (HSSlotIconLoadedEvent evt)
		{
			// Retries only for a pending game icon whose short name matches the loaded icon,
			// reusing the stored page controller.
			if (!IconHasBeenLoaded && IconSlotData != null && IconSlotData.ShortName == evt.iconShortName && IconPageController != null) {
				CreateIcon (IconPageController);
			}
		}
		
		public void OnDestroy ()
		{
			this.Remove <HSSlotIconLoadedEvent> (HandleSlotIconLoadedEvent);
		}
		
		/// <summary>
		/// These methods are virtual so subclasses can change the asset name suffix or the source
		/// of the track model.
		/// </summary>
		protected virtual string GetPostFixString ()
		{
			return IconSize.ToString();
		}
		
		protected virtual Dictionary<string, HSSlotTrackPageModel>  GetSlotTrackModel()
		{
			return Client.LobbyContainers.SlotTrack;
		}
	}
}
