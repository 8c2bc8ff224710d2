/*
 * Builds and drives the panel for sending gifts to Facebook friends who play the game. Start fills
 * m_friends with one row per playing friend not yet gifted, then hides the panel. Rows report
 * selection changes through FriendToggled, which keeps FriendsSelected and the send button label
 * in step. SendGifts collects friend IDs and hands them to FacebookService.GiftFriends, whose
 * callback queues an HSSendRequestRequest through the base request pipeline.
 * HandleSendRequestResponse then removes rows whose IDs the service now lists as gifted, while
 * OnEnable and UpdateNotificationText refresh the collect-count badge each time the panel shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{   
    public class HSFacebookSendController : HSAsyncRequestController
    {
        #region Inspector Variables
        [SerializeField] private GameObject m_friendPrefab;
        
        [SerializeField] private GameObject m_friends;
        
        [SerializeField] private GameObject m_notifications;
        
        [SerializeField] private Text m_searchText;
        
        [SerializeField] private Scrollbar m_scrollBar;
        
        [SerializeField] private Text m_emptyText;
        
        [SerializeField] private Text m_sendButtonText;
		
		[SerializeField] private Button SendButton;
		
		/// <summary>
		/// Cap on how many rows a send-all click adds; selected rows are added regardless of it, as
		/// SendGifts shows.
		/// </summary>
		[SerializeField] private int giftSendCountMax = 50;

		/// <summary>
		/// IDs the service reported as already gifted, read once in Start and reused by OnEnable to
		/// prune rows.
		/// </summary>
		private List<string> alreadyGiftedFriends;
        #endregion

        #region Public Variables

        public GameObject FriendPrefab
        {
            get { return m_friendPrefab; }
        }

        public GameObject Friends
        {
            get { return m_friends; }
        }

        public GameObject Notifications
        {
            get { return m_notifications; }
        }

        public Text SearchText
        {
            get { return m_searchText; }
        }

        public Scrollbar ScrollBar
        {
            get { return m_scrollBar; }
        }

        public Text EmptyText { get { return m_emptyText; } }
        
        public Text SendButtonText
        {
            get { return m_sendButtonText; }
        }

        public SGAsyncRequestItem SendRequestRequestItem;

        public HSGiftingCenterController parentController;

		
		#endregion

        #region Private Variables

        private List<string> sendRequestFriendIds = new List<string>();

		/// <summary>
		/// Running count of selected rows, raised and lowered by FriendToggled and rebuilt after
		/// each send response; any value above zero makes a click send only the selection.
		/// </summary>
		private int FriendsSelected;

		/// <summary>
		/// Local position and rotation of the friends container, copied into every new row so rows
		/// start aligned with the container.
		/// </summary>
		private Vector3 parentPosition;
		private Quaternion parentRotation;
        #endregion

        #region Unity Methods
        
        protected override void Start()
        {
            base.Start();
			
            // Subscribes to send responses; OnDestroy removes the same handler.
            Add<HSSendRequestResponse>(HandleSendRequestResponse);
			
			parentPosition = m_friends.transform.localPosition;
			parentRotation = m_friends.transform.localRotation;

			List<FacebookFriendData> playingFriends = Client.FacebookService.playingFriendsModel.friendData;


			alreadyGiftedFriends = Client.FacebookService.GetAlreadyGiftedIds();
			
			// Fill my Facebook friend list
			int count = 0;
			foreach (FacebookFriendData friend in playingFriends)
			{
				// Friends already gifted get no row.
				if(!alreadyGiftedFriends.Contains(friend.id)){
			    	var newFriend = Instantiate(m_friendPrefab) as GameObject;
                    
					// The prefab's scale is saved and restored around SetParent so reparenting
					// does not change the row's size.
					Vector3 currentScale = newFriend.transform.localScale;
			        newFriend.transform.SetParent(m_friends.transform);
					newFriend.transform.localScale = currentScale;
					newFriend.transform.localPosition = parentPosition;
					newFriend.transform.localRotation = parentRotation;

			        var friendScript = newFriend.GetComponent<HSGiftFriendController>();
					
			        if(friendScript == null)
			        {
			            Log("Friend Prefab does not contain HSGiftFriendController");
			            return;
		            }
                    
					try {
						// Shows the first word plus the first letter of the second, e.g. "Jane
						// Doe" gives "Jane D" and "Cher" gives "Cher"; a leading space makes the
						// first part empty, so the prefab's default text stays.
						string[] nameSplit = friend.name.Split(' ');
						
                        if (nameSplit.Length > 0 && nameSplit[0] != null && nameSplit[0].Length > 0) {
                            friendScript.Name.text = nameSplit[0];
                            
                            if (nameSplit.Length > 1 && nameSplit[1] != null && nameSplit[1].Length > 0) {
                                friendScript.Name.text += " " + nameSplit[1][0];
                            }	
                        }
					} 
					catch (Exception e) {
						// A parsing error is recorded as a breadcrumb and a handled exception, and
						// the row is still kept with its ID and listener.
						Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + friend.name + " Exception: " + e.ToString());
						Client.CrittercismService.LogHandledException(e);
					}
					
			        friendScript.FriendID = friend.id;
			        // Every row reports its toggles to FriendToggled, which maintains
			        // FriendsSelected.
			        friendScript.FriendSelectedEvent.AddListener(FriendToggled);
					count++;
		        }
			}
                
            // With no rows created, the empty message is shown and sending is disabled.
            if(count <= 0)
	        {
				EmptyText.gameObject.SetActive(true);
				SendButton.interactable = false;
	        }
			
			// Pictures are loaded through parentController, which must be assigned before Start
			// runs.
			LoadFriendProfilePictures();
			
			m_scrollBar.value = 0.0f;
			if (Client.FacebookService.GetGiftsToCollectCount() > 0)
			{
				Notifications.GetComponentInChildren<Text>().text = Client.FacebookService.GetGiftsToCollectCount().ToString();
			}
			else
			{
				Notifications.SetActive(false);
			}

            // The panel is built while active and then hidden until something enables it.
            gameObject.SetActive(false);
        }

        protected override void OnDestroy()
        {
            Remove<HSSendRequestResponse>(HandleSendRequestResponse);
            
            base.OnDestroy();
        }
        
		/// <summary>
		/// Rows whose IDs are in alreadyGiftedFriends are destroyed on every activation; that list
		/// is the one read in Start and is not re-read here.
		/// </summary>
		protected void OnEnable()
		{
			// Update gifts each time the panel is activated to show the number of gifts you have ready to collect
			UpdateNotificationText();

			// Remove all friends in the friend list who are already helped
			HSGiftFriendController[] friendControllers = m_friends.GetComponentsInChildren<HSGiftFriendController>();

			foreach(HSGiftFriendController friendController in friendControllers)
			{
				if(alreadyGiftedFriends.Contains(friendController.FriendID))
					Destroy(friendController.gameObject);
			}
		}
        #endregion
        
        #region Public Methods

        /// <summary>
        /// With no selection the click becomes send-all; otherwise only the selected rows are sent.
        /// </summary>
        public void SendButtonClicked()
        {
            if(FriendsSelected > 0)
            {
                SendGifts(false);
            }
            else
            {
                SendGifts(true);
            }
        }

		/// <summary>
		/// Unlike the matching branch in Start, this also re-activates the badge, so it reappears
		/// when the count rises above zero.
		/// </summary>
		public void UpdateNotificationText()
		{
			if (Client.FacebookService.GetGiftsToCollectCount() > 0)
			{
				Notifications.SetActive(true);
				Notifications.GetComponentInChildren<Text>().text = Client.FacebookService.GetGiftsToCollectCount().ToString();
			}
			else
			{
				Notifications.SetActive(false);
			}
		}

        #endregion

        #region Protected Methods

        /// <summary>
        /// Returns without effect while the base controller is Processing a request.
        /// </summary>
        protected void SendGifts(bool sendAll)
        {
            if (Processing)
                return;

            // Callback handed to GiftFriends: it copies the request asset with Instantiate, sets
            // the gift type and the returned request IDs, and stores the copy back in the item. It
            // then replaces any queued requests with this one and triggers it.
            UnityAction<List<string>, string> SendRequestWithIDs = (requestIDs, trackingTag) =>
            {
    			HSSendRequestRequest request = Instantiate(SendRequestRequestItem.Request) as HSSendRequestRequest;
    			request.RequestType = HSSendRequestRequest.SendRequestType.gift;
    			request.RequestIDList = requestIDs;
    			SendRequestRequestItem.Request = request;
    			
    			ClearAllRequests();
    			AddRequest(SendRequestRequestItem);
    			Trigger();
            };

			if (sendAll) {
				this.Client.CrittercismService.LeaveBreadcrumb("Player clicked send all gifts");
			}
			else {
				this.Client.CrittercismService.LeaveBreadcrumb("Player clicked send gift");
			}

			// Send a request to each friend in the Friends object
			HSGiftFriendController[] friendControllers = m_friends.GetComponentsInChildren<HSGiftFriendController>(true);
            
            sendRequestFriendIds = new List<string>();

			int giftCount = 0;
			for(int i = 0; i < friendControllers.Length; i++)
			{
                HSGiftFriendController friendController = friendControllers[i];
                
                // Selected rows always count. For send-all, only visible rows are added, up to
                // giftSendCountMax: with 60 visible rows and none selected, the first 50 in
                // hierarchy order are added. giftCount also counts selected rows, so they use up
                // part of the cap.
                if (friendController.IsSelected || (sendAll && friendController.gameObject.activeSelf && giftCount < giftSendCountMax)) {
                    sendRequestFriendIds.Add(friendController.FriendID);
					giftCount++;
				}
			}
			
			// The ID list is passed as an array copy, while the field keeps the list for this
			// send.
			Client.FacebookService.GiftFriends(sendRequestFriendIds.ToArray(), null, "social_center", false, SendRequestWithIDs);
		}
        
		// Find friends whose name starts with the given start letters
		public void FindFriend(string searchText)
		{
			// If there is no text, reactive all friends
			
			List<HSGiftFriendController> friendControllers = new List<HSGiftFriendController>();
			
			if(Friends != null)
			{
				Friends.GetComponentsInChildren<HSGiftFriendController>(true, friendControllers);
			}
			
			// Matches when the name contains the search text anywhere, ignoring case; an empty
			// search matches every row, so all become active.
			List<HSGiftFriendController> searchResult = friendControllers.FindAll(delegate(HSGiftFriendController friend) {
				return friend.Name.text.ToLower().Contains(searchText.ToLower());
			});
			
			// If were found
			if(searchResult.Count > 0)
			{	
				// Disable the current friends
				foreach(HSGiftFriendController friendController in friendControllers)
				{
					friendController.gameObject.SetActive(false);
				}
				
				// Activate the search result
				foreach(HSGiftFriendController friendController in searchResult)
				{
					friendController.gameObject.SetActive(true);
				}
			}
			// If none found, reactivate everything
			else
			{
				// With no match, every row is shown again rather than an empty list.
				foreach(HSGiftFriendController friendController in friendControllers)
				{
					friendController.gameObject.SetActive(true);
				}
			}
		}

        /// <summary>
        /// Same filter as the overload above, but it reads SearchText and compares
        /// case-sensitively, e.g. "jan" does not match "Jane D".
        /// </summary>
        public void FindFriend()
        {
            // If there is no text, reactive all friends
            List<HSGiftFriendController> friendControllers = new List<HSGiftFriendController>();

            if (Friends != null)
            {
                Friends.GetComponentsInChildren<HSGiftFriendController>(true, friendControllers);
            }

            List<HSGiftFriendController> searchResult = friendControllers.FindAll(delegate(HSGiftFriendController friend)
            {
                return friend.Name.text.Contains(SearchText.text);
            });

            // If were found
            if (searchResult.Count > 0)
            {
                // Disable the current friends
                foreach (HSGiftFriendController friendController in friendControllers)
                {
                    friendController.gameObject.SetActive(false);
                }

                // Activate the search result
                foreach (HSGiftFriendController friendController in searchResult)
                {
                    friendController.gameObject.SetActive(true);
                }
            }
                // If none found, reactivate everything
            else
            {
                foreach (HSGiftFriendController friendController in friendControllers)
                {
                    friendController.gameObject.SetActive(true);
                }
            }
        }
        
        protected void HandleSendRequestResponse(HSSendRequestResponse request)
        {
            List<HSGiftFriendController> friendControllers = new List<HSGiftFriendController>();
            
            if (Friends != null)
            {
                Friends.GetComponentsInChildren<HSGiftFriendController>(true, friendControllers);       
            }
            
            // if our panel is not active then the HandleSendRequestResponse came from a different controller so don't handle it here
            if (!gameObject.activeSelf)
                return;
                
            // count starts as all rows, including inactive ones, and drops by each destroyed row;
            // e.g. 5 rows with 3 now gifted leaves 2, so the panel is not treated as empty.
            int count = friendControllers.Count;

            // Destory friends we have already helped.
			List<string> giftedFriends = Client.FacebookService.GetAlreadyGiftedIds();
			
			int numSent = 0;
			int remainingSelected = 0;
            for(int i = 0; i < friendControllers.Count; i++)
            {
                HSGiftFriendController friendController = friendControllers[i];
                
                if(giftedFriends.Contains(friendController.FriendID))
                {
                    // The listener is removed before destroying the row, so the row no longer
                    // feeds FriendToggled.
                    friendController.FriendSelectedEvent.RemoveListener(FriendToggled);
                    friendController.DestoryGameObject();
                    numSent++;
                }
                else if(friendController.IsSelected)
                {
                    remainingSelected++;
                }
            }

			// The gifted rows are gone, so the count is rebuilt from the rows that remain selected.
			FriendsSelected = remainingSelected;
			CheckFriendsSelected();
			
            count -= numSent;
            
            // The empty message is shown and sending disabled only when every row is gone; the
            // null checks let either reference be unassigned.
            if (count <= 0)
            {
                if(EmptyText != null)
                    EmptyText.gameObject.SetActive(true);
            
                if(SendButton != null)
                    SendButton.interactable = false;
            }
        }

        protected void LoadFriendProfilePictures()
        {
            List<HSGiftFriendController> friendControllers = new List<HSGiftFriendController>();
            
            if (Friends != null)
            {
                // Without the includeInactive argument only active rows are collected, so rows
                // hidden at that moment get no picture.
                Friends.GetComponentsInChildren<HSGiftFriendController>(friendControllers);       
            }
            
            parentController.LoadFriendProfilePictures(friendControllers);
        }
		
		/// <summary>
		/// Called by each row's FriendSelectedEvent with the row's new state.
		/// </summary>
		public void FriendToggled(bool Selected) {
			if(Selected)
				FriendsSelected++;
			else
				FriendsSelected--;
			
			CheckFriendsSelected();
		}
		
		/// <summary>
		/// The label tracks whether any row is selected, matching the branch SendButtonClicked
		/// takes.
		/// </summary>
		private void CheckFriendsSelected() {
			if(FriendsSelected > 0)
				m_sendButtonText.text = "Send Help";
			else
				m_sendButtonText.text = "Select & Send All";
		}
        #endregion
    }
}
