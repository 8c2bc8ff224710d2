/*
 * Builds a scrollable set of social tiles under the Gifts container and reacts to what the player
 * does with them. Start makes one tile per uncollected gift, one per friend's help ask, up to two
 * random playing friends not yet gifted and up to three random invitable friends not yet invited.
 * Tile events and the Collect All, Help All and Invite All buttons either mark gifts collected or
 * go through FacebookService, then queue one async request item and call Trigger. The response
 * handlers registered in Start destroy finished tiles, refresh the badge and text, and recompute
 * which buttons are enabled. Most methods re-read the tiles from the container's children instead
 * of keeping their own list.
 */
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	public class HSFacebookCollectController : HSAsyncRequestController
	{
		[SerializeField]
		private GameObject m_giftPrefab;
		public GameObject GiftPrefab { get { return m_giftPrefab; } }

		[SerializeField]
		private GameObject m_gifts;
		public GameObject Gifts { get { return m_gifts; } }

		[SerializeField]
		private GameObject m_notifications;
		public GameObject Notifications { get { return m_notifications; } }

		[SerializeField]
		private UnityEngine.UI.Text m_recieveText;
		public UnityEngine.UI.Text ReceiveText { get { return m_recieveText; } }

		[SerializeField]
		private UnityEngine.UI.Text m_emptyText;
		public UnityEngine.UI.Text EmptyText { get { return m_emptyText; } }

		/// <summary>
		/// CollectAllGifts queues AcceptAllGiftsRequestItem as it is. SendRequests replaces the
		/// Request on SendRequestRequestItem with a fresh instantiated copy on every send.
		/// </summary>
		public SGAsyncRequestItem AcceptAllGiftsRequestItem = null;
		public SGAsyncRequestItem SendRequestRequestItem = null;
		
		/// <summary>
		/// Rebuilt as a new list on each SendRequests call; it holds the friend ids handed to
		/// GiftFriends or InviteFriends.
		/// </summary>
		protected System.Collections.Generic.List<string> SendRequestIdList = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Collects the giver id of each collected gift whose GiftBack flag is false, from both
		/// single and bulk collection. Nothing here clears it, so a giver collected twice appears
		/// twice. Callers read it through GetGiftBackIdList.
		/// </summary>
		protected System.Collections.Generic.List<string> GiftbackIdList = new System.Collections.Generic.List<string>();
		
		[SerializeField]
		UnityEngine.UI.Button HelpAllButton;
		
		[SerializeField]
		UnityEngine.UI.Button CollectAllButton;
		
		[SerializeField]
		UnityEngine.UI.Button InviteAllButton;

		public HSGiftingCenterController parentController;

		/// <summary>
		/// While true, HandleSendRequestResponse returns at once and leaves every tile in place.
		/// Nothing in this class sets it.
		/// </summary>
		public bool doingGiftback = false;
		
		private const int HELP_TILE_COUNT = 2;
		private const int INVITE_TILE_COUNT = 3;

		/// <summary>
		/// Copied from the Gifts container in Start and given to every new tile, so each tile
		/// starts at the container's own local pose.
		/// </summary>
		private Vector3 parentPosition;
		private Quaternion parentRotation;
		
		// Use this for initialization
		protected override void Start ()
		{
			base.Start();
			
			// Registered before any tile exists, and removed again in OnDestroy with the same
			// handler references.
			Add<HSSendRequestResponse>(HandleSendRequestResponse);
			Add<HSAcceptAllGiftsResponse>(HandleAcceptAllGiftsResponse);

			// This must come before the first BuildTile call. Otherwise tiles would get the
			// default Vector3 and Quaternion values.
			parentPosition = Gifts.transform.localPosition;
			parentRotation = Gifts.transform.localRotation;

			System.Collections.Generic.List<HSGiftModel> giftsToCollect = Client.FacebookService.GetGifts(false);
			string[] giftIdsToSend = GetRandomGiftIds();
			System.Collections.Generic.List<FacebookInvitableFriendData> giftIdsToInvite = GetRandomInviteData();

			foreach(HSGiftModel gift in giftsToCollect)
			{
				if(gift == null)
				{
					continue;
				}
				HSGiftController tile = BuildTile();
				if(tile != null)
				{
					tile.Type = NotificationType.GiftToCollect;
					tile.GiftModel = gift;
					tile.FriendID = gift.GiverFacebookId;

					// Shortens the name to a first name plus last initial, so "Jane Doe" becomes
					// "Jane D". Only this loop checks for empty parts: with a double space,
					// names[1] is "" and the name stays "Jane". A null name throws inside the try
					// and leaves friendName untouched.
					string playerName = Client.FacebookService.GetPlayingFriendName(tile.FriendID);
					try
					{
						string[] names = playerName.Split(' ');
						if(names.Length > 0)
						{
							if(names[0] != null && names[0].Length > 0)
							{
								tile.friendName = names[0];
								if(names.Length > 1 && names[1] != null && names[1].Length > 0)
								{
									tile.friendName = tile.friendName + " " + names[1][0];
								}
							}
						}
					}
					catch(System.Exception ex)
					{
						// Unlike the other three loops, this one also logs the exception as
						// handled, not only as a breadcrumb.
						Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + playerName + " Exception: " + ex.ToString());
						Client.CrittercismService.LogHandledException(ex);
					}

					tile.GiftCollectedEvent.AddListener(HandleSingleGiftCollected);
					tile.DeclineRequestEvent.AddListener(HandleGiftDeclined);
					tile.InitGift();
				}
			}
			
			// Keyed by the asking friend's id. Each entry becomes a RequestedHelp tile that the
			// Help All button also sends to.
			System.Collections.Generic.Dictionary<string, HSAskModel> asksList = Client.FriendsDataModel.Asks;
			
			foreach(System.Collections.Generic.KeyValuePair<string, HSAskModel> ask in asksList)
			{
				HSGiftController tile = BuildTile();
				if(tile != null)
				{
					tile.Type = NotificationType.RequestedHelp;
					tile.FriendID = ask.Key;

					string playerName = Client.FacebookService.GetPlayingFriendName(ask.Key);
					try
					{
						string[] names = playerName.Split(' ');
						if(names.Length > 0)
						{
							tile.friendName = names[0];
							if(names.Length > 1)
							{
								// Nothing checks for empty parts here. With a double space,
								// names[1][0] throws, and the catch keeps the first name already
								// assigned above.
								tile.friendName = tile.friendName + " " + names[1][0];
							}
						}
					}
					catch(System.Exception ex)
					{
						Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + playerName + " Exception: " + ex.ToString());
					}
					
					tile.SendRequestEvent.AddListener(HandleSingleRequestToSend);
					tile.DeclineRequestEvent.AddListener(HandleRequestDeclined);
					tile.InitGift();
				}
			}
			
			// Holds zero, one or two ids from GetRandomGiftIds. Each becomes a Help tile.
			foreach(string giftId in giftIdsToSend)
			{
				HSGiftController tile = BuildTile();
				if(tile != null)
				{
					tile.Type = NotificationType.Help;
					tile.FriendID = giftId;

					string playerName = Client.FacebookService.GetPlayingFriendName(giftId);
					try
					{
						string[] names = playerName.Split(' ');
						if(names.Length > 0)
						{
							tile.friendName = names[0];
							if(names.Length > 1)
							{
								tile.friendName = tile.friendName + " " + names[1][0];
							}
						}
					}
					catch(System.Exception ex)
					{
						Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + playerName + " Exception: " + ex.ToString());
					}
					
					tile.SendRequestEvent.AddListener(HandleSingleRequestToSend);
					tile.DeclineRequestEvent.AddListener(HandleRequestDeclined);
					tile.InitGift();
				}
			}
			
			foreach(FacebookInvitableFriendData friendData in giftIdsToInvite)
			{
				if(friendData == null)
				{
					continue;
				}

				HSGiftController tile = BuildTile();
				if(tile != null)
				{
					tile.Type = NotificationType.Invite;
					tile.FriendID = friendData.id;

					// Invitable friends are not playing, so their names come from a separate
					// lookup.
					string playerName = Client.FacebookService.GetInvitableFriendName(friendData.id);
					try
					{
						string[] names = playerName.Split(' ');
						if(names.Length > 0)
						{
							tile.friendName = names[0];
							if(names.Length > 1)
							{
								tile.friendName = tile.friendName + " " + names[1][0];
							}
						}
					}
					catch(System.Exception ex)
					{
						Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + playerName + " Exception: " + ex.ToString());
					}
					// Only invite tiles get a picture URL here. The others are filled in by the
					// parent through LoadFriendProfilePictures.
					tile.PictureURL = friendData.friendPicture.friendPictureData.pictureUrl;

					tile.SendRequestEvent.AddListener(HandleSingleRequestToSend);
					tile.DeclineRequestEvent.AddListener(HandleRequestDeclined);
					tile.InitGift();
				}
			}

			// Runs after every tile is built, because it hands over whatever children the
			// container holds at this point.
			LoadFriendProfilePictures();
			
			if(Client.FacebookService.GetGiftsToCollectCount() > 0)
			{
				Notifications.GetComponentInChildren<UnityEngine.UI.Text>().text = 
					Client.FacebookService.GetGiftsToCollectCount().ToString();
			}
			else
			{
				Notifications.SetActive(false);
				// The empty message checks only the help and invite candidates. Pending asks do
				// not count.
				if(giftIdsToSend.Length <= 0 && giftIdsToInvite.Count <= 0)
				{
					EmptyText.text = "Send Gifts to your friends and get more in return!";
					EmptyText.gameObject.SetActive(true);
				}
			}
			
			m_recieveText.text = "You can receive " + Client.FacebookService.GetGiftCollectLimit().ToString() + " more gifts today!";
			
			SetButtonsInteractable();
		}
		
		protected override void OnDestroy()
		{
			Remove<HSSendRequestResponse>(HandleSendRequestResponse);
			Remove<HSAcceptAllGiftsResponse>(HandleAcceptAllGiftsResponse);

			base.OnDestroy();
		}

		/// <summary>
		/// Unity calls OnEnable before Start on first activation, so at that point the loop finds
		/// no tiles. On later re-enables it removes Help tiles for friends who were gifted while
		/// the panel was hidden. RequestedHelp tiles are left alone.
		/// </summary>
		protected void OnEnable()
		{
			// Fade out the gifts that were already sent
			HSGiftController[] gifts = Gifts.GetComponentsInChildren<HSGiftController>();
			System.Collections.Generic.List<string> givenIds = Client.FacebookService.GetAlreadyGiftedIds();
			foreach(HSGiftController hsgController in gifts)
			{
				if(givenIds.Contains(hsgController.FriendID) && hsgController.Type == NotificationType.Help)
				{
					hsgController.DoDestroy();
				}
			}
			
			SetButtonsInteractable();
		}
		
		/// <summary>
		/// Picks up to two distinct playing friends not in the already-gifted list.
		/// Random.Range(int, int) excludes its max, so with 3 candidates index1 is 0..2, and index2
		/// is redrawn until it differs. With no candidates it returns an empty array, never null.
		/// </summary>
		protected string[] GetRandomGiftIds()
		{
			System.Collections.Generic.List<FacebookFriendData> playingFriends = Client.FacebookService.playingFriendsModel.friendData;
			System.Collections.Generic.List<string> alreadyGifted = Client.FacebookService.GetAlreadyGiftedIds();
			
			System.Collections.Generic.List<string> potentialFriendsToGift = new System.Collections.Generic.List<string>();
			
			for(int i=0; i<playingFriends.Count; i++)
			{
				if(!alreadyGifted.Contains(playingFriends[i].id))
				{
					potentialFriendsToGift.Add(playingFriends[i].id);
				}
			}
			if(potentialFriendsToGift.Count > 0)
			{
				int index1 = UnityEngine.Random.Range(0, potentialFriendsToGift.Count);
				if(potentialFriendsToGift.Count == 1)
				{
					return new string[1] {potentialFriendsToGift[index1]};
				}
				
				int index2 = UnityEngine.Random.Range(0, potentialFriendsToGift.Count);
				while(index1 == index2)
				{
					index2 = UnityEngine.Random.Range(0, potentialFriendsToGift.Count);
				}
				return new string[2] { potentialFriendsToGift[index1], potentialFriendsToGift[index2] };
			}
			else
			{
				return new string[0];
			}
		}
		
		/// <summary>
		/// Picks min(3, candidates) distinct invitable friends not already invited, by redrawing
		/// while the pick is already in the result. With 5 candidates it returns 3. With 2 it
		/// returns both in random order. With 0 the loop does not run and the list is empty.
		/// </summary>
		protected System.Collections.Generic.List<FacebookInvitableFriendData> GetRandomInviteData()
		{
			System.Collections.Generic.List<FacebookInvitableFriendData> invitableFriends = Client.FacebookService.invitableFriendsModel.friendData;
			System.Collections.Generic.List<string> alreadyInvited = Client.FacebookService.GetAlreadyInvitedIds();
			
			System.Collections.Generic.List<FacebookInvitableFriendData> potentialFriendsToInvite = new System.Collections.Generic.List<FacebookInvitableFriendData>();
			for(int i=0; i<invitableFriends.Count; i++)
			{
				if(!alreadyInvited.Contains(invitableFriends[i].id))
				{
					potentialFriendsToInvite.Add(invitableFriends[i]);
				}
			}
			
			int friendsToGetInvites = 3;
			if(potentialFriendsToInvite.Count <= 0)
			{
				friendsToGetInvites = 0;
			}
			else if(potentialFriendsToInvite.Count <= 1)
			{
				friendsToGetInvites = 1;
			}
			else if(potentialFriendsToInvite.Count <= 2)
			{
				friendsToGetInvites = 2;
			}
			
			System.Collections.Generic.List<FacebookInvitableFriendData> inviteIds = new System.Collections.Generic.List<FacebookInvitableFriendData>();
			for(int i=0; i<friendsToGetInvites; i++)
			{
				int randomIndex = UnityEngine.Random.Range(0, potentialFriendsToInvite.Count);
				// Contains compares entries of the candidate list itself, so a redraw happens only
				// when the same candidate is drawn again.
				while(inviteIds.Contains(potentialFriendsToInvite[randomIndex]))
				{
					randomIndex = UnityEngine.Random.Range(0, potentialFriendsToInvite.Count);
				}
				inviteIds.Add(potentialFriendsToInvite[randomIndex]);
			}
			return inviteIds;
		}
		
		/// <summary>
		/// Clones the tile prefab into the Gifts container. It returns null, after logging, when
		/// the clone has no HSGiftController, and every caller skips such tiles.
		/// </summary>
		protected HSGiftController BuildTile()
		{
			GameObject go = (GameObject)Instantiate(m_giftPrefab);
			// Setting transform.parent keeps the world transform, so scale, position and rotation
			// are reset afterwards to local values under the container.
			go.transform.parent = m_gifts.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = parentPosition;
			go.transform.localRotation = parentRotation;

			HSGiftController controller = go.GetComponent<HSGiftController>();
			if (controller == null)
			{
				Log("Gift Prefab does not contain HSGiftController");
				return null;
			}
			return controller;
		}

		public void CollectAllGifts()
		{
			// Ignored while an async request is in flight, so a second tap cannot queue another
			// request.
			if (this.Processing)
			{
				return;
			}

			Client.CrittercismService.LeaveBreadcrumb("Player selected collect all gifts");

			// The limit is read once. With a limit of 2 and 5 uncollected tiles, only the first
			// two in hierarchy order are marked collected before the loop breaks.
			int giftsToCollect = Client.FacebookService.GetGiftCollectLimit();
			int giftsCollected = 0;
			
			System.Collections.Generic.List<HSGiftController> giftsInList = new System.Collections.Generic.List<HSGiftController>();
            if(m_gifts != null)
            {
                m_gifts.GetComponentsInChildren<HSGiftController>(giftsInList);
            }
			
			foreach(HSGiftController gift in giftsInList)
			{
				if(giftsCollected >= giftsToCollect)
				{
					break;
				}
				if(gift.Type == NotificationType.GiftToCollect && !gift.GiftModel.Collected)
				{
					Client.FacebookService.MarkGiftCollected(gift.GiftModel.GiftIndex);
					if(!gift.GiftModel.GiftBack) {
						GiftbackIdList.Add(gift.GiftModel.GiverFacebookId);
					}
					giftsCollected++;
				}
			}
			
			// Clearing first makes Trigger send only the accept-all request.
			ClearAllRequests();
			AddRequest(AcceptAllGiftsRequestItem);
			Trigger();
		}
		
		/// <summary>
		/// Destroys each collect tile whose model appears in the service's collected list. It then
		/// reports that whole list to analytics and refreshes the text and buttons.
		/// </summary>
		protected void HandleAcceptAllGiftsResponse(HSAcceptAllGiftsResponse response)
		{
			System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
            if(m_gifts != null)
            {
                m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
            }

			System.Collections.Generic.List<HSGiftModel> collectedList = Client.FacebookService.GetCollectedGifts();
			foreach(HSGiftController gift in requestsInList)
			{
				if(gift.Type == NotificationType.GiftToCollect && collectedList.Contains(gift.GiftModel))
				{
					gift.DoDestroy();
				}
			}

			Client.CrittercismService.LeaveBreadcrumb("Player collected all gifts");
			ReportGiftsCollected(collectedList);
			UpdateCollectText(requestsInList);
			SetButtonsInteractable();
		}

		/// <summary>
		/// Raised by a single tile. Listeners are removed before DoDestroy so this tile raises no
		/// further events to this controller.
		/// </summary>
		protected void HandleSingleGiftCollected(HSGiftController giftController)
		{
			System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
			if(m_gifts != null)
			{
				m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
			}
			
			if(!giftController.GiftModel.GiftBack) {
				GiftbackIdList.Add(giftController.GiftModel.GiverFacebookId);
			}
			Client.CrittercismService.LeaveBreadcrumb("Player collected a gift");
			System.Collections.Generic.List<HSGiftModel> giftList = new System.Collections.Generic.List<HSGiftModel>();
			giftList.Add(giftController.GiftModel);
			ReportGiftsCollected(giftList);
			
			giftController.GiftCollectedEvent.RemoveListener(HandleSingleGiftCollected);
			giftController.DeclineRequestEvent.RemoveListener(HandleGiftDeclined);
			giftController.DoDestroy();
			
			UpdateCollectText(requestsInList);
			SetButtonsInteractable();
		}
		
		/// <summary>
		/// Sends one analytics event covering every gift in the list. int.Parse throws on a
		/// non-numeric Amount. The sum is divided by 100 with integer division, so amounts "150"
		/// and "250" give 400, reported as 4.
		/// </summary>
		protected void ReportGiftsCollected(System.Collections.Generic.List<HSGiftModel> gifts)
		{
			System.Collections.Generic.List<string> givers = new System.Collections.Generic.List<string>();
			System.Collections.Generic.List<string> tags = new System.Collections.Generic.List<string>();
			int coins = 0;
			foreach(HSGiftModel gift in gifts)
			{
				givers.Add(gift.GiverFacebookId);
				tags.Add(gift.TrackingTag);
				coins += int.Parse(gift.Amount);
			}
			
			HSAnalyticsEvent ev = new HSAnalyticsEvent("CoinSourceGiftsCollected");
			ev.SetProperty("received_from", string.Join(",", givers.ToArray()));
			ev.SetProperty("unique_tag", string.Join(",", tags.ToArray()));
			ev.SetProperty("gift_coins", coins / 100);
			Broadcast(ev);
		}
		
		/// <summary>
		/// Declining a gift only removes its tile. No request is queued.
		/// </summary>
		protected void HandleGiftDeclined(HSGiftController giftController)
		{
			System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
			if(m_gifts != null)
			{
				m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
			}
			
			Client.CrittercismService.LeaveBreadcrumb("Player declined a gift");
			giftController.GiftCollectedEvent.RemoveListener(HandleSingleGiftCollected);
			giftController.DeclineRequestEvent.RemoveListener(HandleGiftDeclined);
			giftController.DoDestroy();
			
			UpdateCollectText(requestsInList);
			SetButtonsInteractable();
		}
		
		/// <summary>
		/// Removes a help or invite tile locally. FacebookService is not called.
		/// </summary>
		protected void HandleRequestDeclined(HSGiftController giftController)
		{
			giftController.SendRequestEvent.RemoveListener(HandleSingleRequestToSend);
			giftController.DeclineRequestEvent.RemoveListener(HandleRequestDeclined);
			
			Client.CrittercismService.LeaveBreadcrumb("Player declined a help request");
			giftController.DoDestroy();
			
			SetButtonsInteractable();
		}
		
		/// <summary>
		/// While the collect limit is above zero, shows the remaining count. At zero, the come-back
		/// message appears only if the list passed in is empty. The badge is hidden when nothing is
		/// left to collect, otherwise shown with the count.
		/// </summary>
		protected void UpdateCollectText(System.Collections.Generic.List<HSGiftController> requestsInList)
		{
			if(Client.FacebookService.GetGiftCollectLimit() > 0)
			{
				m_recieveText.text = "You can receive " + Client.FacebookService.GetGiftCollectLimit().ToString() + " more gifts today!";
			}
			else
			{
				if(requestsInList.Count <= 0)
				{
					EmptyText.text = "Come Back Tomorrow and Collect More Gifts!";
					EmptyText.gameObject.SetActive(true);
				}
			}
			
			if(Client.FacebookService.GetGiftsToCollectCount() <= 0)
			{
				Notifications.SetActive(false);
			}
			else
			{
				Notifications.SetActive(true);
				Notifications.GetComponentInChildren<UnityEngine.UI.Text>().text = Client.FacebookService.GetGiftsToCollectCount().ToString();
			}
		}

		/// <summary>
		/// RequestedHelp tiles leave no breadcrumb but still send through the same path as Help.
		/// </summary>
		protected void HandleSingleRequestToSend(HSGiftController giftController)
		{
			switch(giftController.Type)
			{
			case NotificationType.Help:
				Client.CrittercismService.LeaveBreadcrumb("Player selected send gift from collect screen");
				break;
			case NotificationType.Invite:
				Client.CrittercismService.LeaveBreadcrumb("Player selected send invite from collect screen");
				break;
			}

			SendRequests(giftController.Type, true, giftController.FriendID);
		}
		
		public void HelpAll()
		{
			Client.CrittercismService.LeaveBreadcrumb("Player selected help all from collect screen");
			SendRequests(NotificationType.Help);
		}
		
		public void InviteAll()
		{
			Client.CrittercismService.LeaveBreadcrumb("Player selected invite all from collect screen");
			SendRequests(NotificationType.Invite);
		}
		
		/// <summary>
		/// Gathers friend ids and calls GiftFriends or InviteFriends. successAction runs only when
		/// FacebookService invokes it, and then queues the server request. Calls made while
		/// Processing is true do nothing.
		/// </summary>
		public void SendRequests(NotificationType requestType, bool singleRequest = false, string singleRequestId = "")
		{
			if (this.Processing)
			{
				return;
			}
			UnityEngine.Events.UnityAction<System.Collections.Generic.List<string>, string> successAction = (requestIDs, trackingTag) =>
			{ // RequestIDs, TrackingTag
				// Clones the current template request, so the next call clones this clone. Help
				// and RequestedHelp map to gift, and every other type maps to invite.
				HSSendRequestRequest request = Instantiate(SendRequestRequestItem.Request) as HSSendRequestRequest;
				request.RequestType = (requestType == NotificationType.Help || requestType == NotificationType.RequestedHelp ?
					HSSendRequestRequest.SendRequestType.gift : HSSendRequestRequest.SendRequestType.invite);
				request.RequestIDList = requestIDs;

				SendRequestRequestItem.Request = request;
				ClearAllRequests();
				AddRequest(SendRequestRequestItem);
				Trigger();
			};
			
			SendRequestIdList = new System.Collections.Generic.List<string>();
			// A single send uses only the tile's own FriendID, even if other tiles share the type.
			if(singleRequest)
			{
				SendRequestIdList.Add(singleRequestId);
			}
			else
			{
				System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
                if(m_gifts != null)
                {
                    m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
                }
				foreach(HSGiftController gift in requestsInList)
				{
					// Help All also sends to RequestedHelp tiles. Tiles already being destroyed
					// are skipped so they are not sent to twice.
					if(!gift.BeingDestroyed && (gift.Type == requestType || (requestType == NotificationType.Help && gift.Type == NotificationType.RequestedHelp)))
					{
						SendRequestIdList.Add(gift.FriendID);
					}
				}
			}
			
			if(requestType == NotificationType.Help || requestType == NotificationType.RequestedHelp)
			{
				Client.FacebookService.GiftFriends(SendRequestIdList.ToArray(), null, "social_center", false, successAction);
			}
			else
			{
				Client.FacebookService.InviteFriends(SendRequestIdList.ToArray(), null, successAction);
			}
		}
		
		/// <summary>
		/// Destroys any tile, of any type, whose FriendID now appears in the already-gifted or
		/// already-invited list. Only the send and decline listeners are removed first.
		/// </summary>
		protected void HandleSendRequestResponse(HSSendRequestResponse response)
		{
			if(doingGiftback) return;

			System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
            if(m_gifts != null)
            {
                m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
            }
			foreach(HSGiftController gift in requestsInList)
			{
				if(Client.FacebookService.GetAlreadyGiftedIds().Contains(gift.FriendID) || Client.FacebookService.GetAlreadyInvitedIds().Contains(gift.FriendID))
				{
					gift.SendRequestEvent.RemoveListener(HandleSingleRequestToSend);
					gift.DeclineRequestEvent.RemoveListener(HandleRequestDeclined);
					gift.DoDestroy();
				}
			}
			
			SetButtonsInteractable();
		}
		
		/// <summary>
		/// Disables all three bulk buttons, then re-enables a button when at least one tile
		/// qualifies. For example, one live Invite tile is enough to enable Invite All.
		/// </summary>
		protected void SetButtonsInteractable()
		{
			System.Collections.Generic.List<HSGiftController> GiftIdsInList = new System.Collections.Generic.List<HSGiftController>();
            if(m_gifts != null)
            {
                m_gifts.GetComponentsInChildren<HSGiftController>(GiftIdsInList);
            }
			
			CollectAllButton.interactable = false;
			InviteAllButton.interactable = false;
			HelpAllButton.interactable = false;

			foreach(HSGiftController gift in GiftIdsInList)
			{
				if(gift.Type == NotificationType.GiftToCollect && !gift.GiftModel.Collected)
				{
					// With no collect allowance left, each uncollected gift's own accept button is
					// disabled as well.
					if(Client.FacebookService.GetGiftCollectLimit() <= 0)
					{
                        gift.AcceptButton.interactable = false;
						CollectAllButton.interactable = false;
						continue;
					}
					else
					{
                        gift.AcceptButton.interactable = true;
						CollectAllButton.interactable = true;
						continue;
					}
				}
				else if(gift.Type == NotificationType.Invite && !gift.BeingDestroyed)
				{
					InviteAllButton.interactable = true;
					continue;
				}
				else if(gift.Type == NotificationType.Help || gift.Type == NotificationType.RequestedHelp)
				{
					if(!gift.BeingDestroyed)
					{
						HelpAllButton.interactable = true;
						continue;
					}
				}
			}
		}

		/// <summary>
		/// parentController must be assigned before Start, since this dereferences it without a
		/// check.
		/// </summary>
		protected void LoadFriendProfilePictures()
		{
			System.Collections.Generic.List<HSGiftController> requestsInList = new System.Collections.Generic.List<HSGiftController>();
			if(m_gifts != null)
			{
				m_gifts.GetComponentsInChildren<HSGiftController>(requestsInList);
			}

			parentController.LoadCollectFriendProfilePictures(requestsInList);
		}

		/// <summary>
		/// Returns the live list, so callers see later additions and any change they make affects
		/// this controller.
		/// </summary>
		public System.Collections.Generic.List<string> GetGiftBackIdList() {
			return GiftbackIdList;
		}
	}
}
