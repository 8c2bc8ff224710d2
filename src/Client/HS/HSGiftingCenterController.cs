/*
 * Popup hosting the gifting panels, owning the coroutines that fill in friend pictures and the
 * close sequence. Pictures load one row at a time: ordinary rows through
 * FacebookService.AssignFacebookIcon, invite rows from their PictureURL through the server's image
 * request. OnClose first asks the collect controller for friends to gift back and, if there are
 * any, runs the giftback before closing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{   
    public class HSGiftingCenterController : HSPopup
    {
        [SerializeField]
		private HSFacebookCollectController facebookCollectController;
		
		[SerializeField]
		private FacebookGiftbackController giftbackController;

        public void LoadFriendProfilePictures(List<HSGiftFriendController> friendList)
        {
            StartCoroutine(HandleLoadFriendProfilePictures(friendList));
        }

        public void LoadCollectFriendProfilePictures(List<HSGiftController> friendList)
        {
            StartCoroutine(HandleLoadCollectFriendProfilePictures(friendList));
        }
        
        /// <summary>
        /// Each icon load is awaited before the next one begins.
        /// </summary>
        protected IEnumerator HandleLoadFriendProfilePictures(List<HSGiftFriendController> friendList)
        {
            for(int i = 0; i < friendList.Count; i++)
            {
                yield return StartCoroutine(Client.FacebookService.AssignFacebookIcon(friendList[i].ProfilePicture, friendList[i].FriendID));
            }
        }
		
        protected IEnumerator HandleLoadCollectFriendProfilePictures(List<HSGiftController> friendList)
        {
			for(int i = 0; i < friendList.Count; i++)
			{
				// Invite rows show a URL picture in the raw image; all other rows get a Facebook
				// icon.
				if(friendList[i].Type != NotificationType.Invite)
					yield return StartCoroutine(Client.FacebookService.AssignFacebookIcon(friendList[i].FbProfilePicture, friendList[i].FriendID));
				else
				{
					bool finishedLoading = false;
					// The callbacks read i; this holds because the loop waits on finishedLoading
					// before advancing, so i still names this row.
					UnityAction<Texture2D> complete = (Texture2D texture) =>
					{
						try {
							// Skips the assignment when the popup is being destroyed or no texture
							// came back.
							if(!beingDestroyed && texture != null) {
								friendList[i].ProfilePictureRaw.texture = texture;
							}
						} catch (Exception e) {
							// Added a breadcrumb and a lot of logging to see if i can find the failed to load picture exception
							Client.CrittercismService.LeaveBreadcrumb("Error: Failed loading image - HandleLoadCollectFriendProfilePictures");
							Client.CrittercismService.LogHandledException(e);
						}

						finishedLoading = true;
					};

					UnityAction<Exception> error = (Exception e) =>
					{
                        Log("Facebook Picture not found");
						
						Client.CrittercismService.LeaveBreadcrumb(friendList[i].friendName + " facebook picture failed to load");
						Client.CrittercismService.LogHandledException(e);
						
						finishedLoading = true;
					};

					yield return StartCoroutine((Client.Server as HSServerService).LoadURLImageRequest(friendList[i].PictureURL, complete, error));
					// Waits until either callback sets finishedLoading, since the request
					// coroutine may finish before they run.
					while(!finishedLoading)
						yield return null;
				}	
            }
        }

        protected virtual void OnDestroy()
        {
            // The flag is set before coroutines stop, so any callback still delivered skips the
            // texture.
            beingDestroyed = true;
            StopAllCoroutines();
        }
        
        public Dictionary<string, Image> facebookFriendIcons = new Dictionary<string, Image>();
		
		#region Private Members
		
		private bool beingDestroyed;
		
		#endregion

		public override void OnClose()
		{
			List<string> FriendIds = facebookCollectController.GetGiftBackIdList();
			
			// Passed to the giftback so the popup closes only after the giftback finishes.
			UnityAction then = () =>
			{
				base.OnClose ();				
			};
			
			if(FriendIds.Count > 0)
			{
				Client.CrittercismService.LeaveBreadcrumb("Player being prompted for giftback");
				// Tells the collect controller that a giftback is under way.
				facebookCollectController.doingGiftback = true;
				
				giftbackController.SendRequests(FriendIds, then);
			}
			else
			{
				base.OnClose();
			}
		}
    }
}
