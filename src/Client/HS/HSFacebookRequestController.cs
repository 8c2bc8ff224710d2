using System;
using System.Collections.Generic;
using GameTypeData;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Request controller.  Displays request choices and handles invites sent to friends.
    /// </summary>
    public class HSFacebookRequestController : HSAsyncRequestController
    {
        /// <summary>
        ///  The gift prefab
        ///  An accessor for the m_friendPrefab.
        /// </summary>
        /// <value> The friend prefab. </value>
        public GameObject FriendPrefab
        {
            get
            {
                return m_friendPrefab;
            }
        }

        /// <summary>
        ///  The friends
        ///  An accessor for the m_friends.
        /// </summary>
        /// <value> The friends. </value>
        public GameObject Friends
        {
            get
            {
                return m_friends;
            }
        }

        /// <summary>
        ///  The Notifications
        ///  An accessor for the m_notifications.
        /// </summary>
        /// <value> The notifications. </value>
        public GameObject Notifications
        {
            get
            {
                return m_notifications;
            }
        }

        /// <summary>
        ///  The search text
        ///  An accessor for the m_searchText.
        /// </summary>
        /// <value> The search text. </value>
        public Text SearchText
        {
            get
            {
                return m_searchText;
            }
        }

        /// <summary>
        ///  The ScrollBar
        ///  An accessor for the m_scrollBar.
        /// </summary>
        /// <value> The ScrollBar. </value>
        public Scrollbar ScrollBar
        {
            get
            {
                return m_scrollBar;
            }
        }

        /// <summary>
        ///  The EmptyText
        ///  An accessor for the m_emptyText.
        ///  This accessor is a text component displaying the generic text when no facebook friends are active on SGS. An accessor for the m_emptyText.
        /// </summary>
        /// <value> The empty text. </value>
        public Text EmptyText
        {
            get
            {
                return m_emptyText;
            }
        }

        /// <summary>
        ///  The RequestButtonText
        ///  An accessor for the m_requestButtonText.
        ///  This accessor is a text component displaying the request help text. An accessor for the m_requestButtonText.
        /// </summary>
        /// <value> The request button text. </value>
        public Text RequestButtonText
        {
            get
            {
                return m_requestButtonText;
            }
        }

        /// <summary>
        ///  Start is called when the script is enabled, just before any of the Update methods are called the first time.
        ///  set parent reference.
        /// </summary>
        protected override void Start()
        {
            // The base class starts first, then the handler is registered. Unlike the invite
            // screen, it stays registered until OnDestroy, so every response is handled.
            base.Start();

            Add<HSSendRequestResponse>(HandleSendRequestResponse);

            parentPosition = m_friends.transform.localPosition;
            parentRotation = m_friends.transform.localRotation;

            //Add all friends into a display list
            List<FacebookFriendData> listOfFriendsPlaying = Client.FacebookService.playingFriendsModel.friendData;
            // Requested friends are read once here. Later filtering comes from
            // HandleSendRequestResponse reading storage again.
            alreadyAskedFriends = Client.FacebookService.GetAlreadyRequestedIds();

            int friendCount = 0;

            foreach (FacebookFriendData friendData in listOfFriendsPlaying)
            {
                // Skip any already requested so we don't display buttons that may be spammy
                if (!alreadyAskedFriends.Contains(friendData.id))
                {
                    GameObject go = Instantiate(m_friendPrefab) as GameObject;
                    Vector3 scale = go.transform.localScale;
                    go.transform.SetParent(m_friends.transform);

                    go.transform.localScale = scale;
                    go.transform.localPosition = parentPosition;
                    go.transform.localRotation = parentRotation;

                    HSGiftFriendController controller = go.GetComponent<HSGiftFriendController>();
                    if (controller == null)
                    {
                        Log("Friend Prefab does not contain HSGiftFriendController");
                        // Returns from Start entirely. The empty state, picture loading,
                        // notifications and deactivation below are all skipped, and the screen
                        // stays active.
                        return;
                    }

                    try
                    {
                        String[] names = friendData.name.Split(' ');
                        if (names.Length > 0
                            && (names[0] != null)
                            && names[0].Length > 0)
                        {
                            controller.Name.text = names[0];
                            if (names.Length > 1
                                && (names[1] != null)
                                && names[1].Length > 0)
                            {
                                controller.Name.text += " " + names[1][0];
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        this.Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + friendData.name + " Exception: " + e.ToString());
                        this.Client.CrittercismService.LogHandledException(e);
                    }

                    controller.FriendID = friendData.id;
                    // The tile's selection event drives FriendsSelected. The listener is removed
                    // before a tile is destroyed in HandleSendRequestResponse.
                    controller.FriendSelectedEvent.AddListener(FriendToggled);

                    friendCount++;
                }
            }

            // No friends left to ask, so the empty message is shown and the button stays disabled
            // instead of "request all" being offered with nothing to send.
            if (friendCount <= 0)
            {
                EmptyText.gameObject.SetActive(true);
                RequestButton.interactable = false;
            }

            // Begin loading profile pics in parent, only needed once
            LoadFriendProfilePictures();

            //Start at top of list
            m_scrollBar.value = 0;
            // Zero gifts hides the badge, and later gifts show it again here or in
            // UpdateNotificationText.
            if (Client.FacebookService.GetGiftsToCollectCount() > 0)
            {
                Notifications.SetActive(true);
                Notifications.GetComponentInChildren<Text>().text = Client.FacebookService.GetGiftsToCollectCount().ToString();
            }
            else
            {
                Notifications.SetActive(false);
            }

            //Disable now that we're done with it
            gameObject.SetActive(false);
        }

        /// <summary>
        ///  OnDestroy is called when the MonoBehaviour will be destroyed.
        /// </summary>
        protected override void OnDestroy()
        {
            Remove<HSSendRequestResponse>(HandleSendRequestResponse);
            base.OnDestroy();
        }

        protected void OnEnable()
        {
            // Refreshes the gift badge every time the screen is shown, because gifts may have been
            // collected in the meantime.
            UpdateNotificationText();
        }

        /// <summary>
        /// Called when button is clicked
        /// </summary>
        public void RequestButtonClicked()
        {
            // Nothing selected means send to everyone, and any selection means only the selected
            // friends.
            if (FriendsSelected > 0)
            {
                // True will do all
                SendRequests(false);
            }
            else
            {
                // Send to all
                SendRequests(true);
            }
        }

        /// <summary>
        /// Sends a request for friends to send cards to you.
        /// </summary>
        /// <param name="sendAll">If set to <c>true</c> send all.</param>
        public void SendRequests(bool sendAll)
        {
            if (Processing)
            {
                return;
            }

            if (sendAll)
            {
                Client.CrittercismService.LeaveBreadcrumb("Player clicked send all help requests");
            }
            else
            {
                Client.CrittercismService.LeaveBreadcrumb("Player clicked send help request");
            }

            UnityEngine.Events.UnityAction<List<string>, string> onSuccess = delegate(List<string> requestIDs, string trackingTag)
            {
                // Like the invite screen, this copies the template and replaces it with the copy.
                // No analytics event is sent for requests.
                HSSendRequestRequest request = Instantiate(SendRequestRequestItem.Request) as HSSendRequestRequest;
                request.RequestType = HSSendRequestRequest.SendRequestType.askfor;
                request.RequestIDList = requestIDs;

                SendRequestRequestItem.Request = request;

                ClearAllRequests();
                AddRequest(SendRequestRequestItem);
                Trigger();                

            };

            HSGiftFriendController[] friendControllers = m_friends.GetComponentsInChildren<HSGiftFriendController>(true);
            sendRequestFriendIds = new List<string>();
            int requestCount = 0;

            // cap # of send requests
            for (int i = 0; i < friendControllers.Length; ++i)
            {
                // Selected tiles are always added. Only unselected ones under send-all count
                // against requestSendCountMax. For example, with 80 friends and a cap of 50, only
                // the first 50 tiles are sent.
                if(friendControllers[i].IsSelected || (sendAll && friendControllers[i].gameObject.activeSelf && requestCount < requestSendCountMax))
                {
                    sendRequestFriendIds.Add(friendControllers[i].FriendID);
                    requestCount++;
                }
            }
            // The "social_center" tag marks where the request came from.
            Client.FacebookService.RequestFriends(sendRequestFriendIds.ToArray(), null, "social_center", onSuccess, null);
        }

        /// <summary>
        ///  Update the Notifications component when gifting has ended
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

        /// <summary>
        /// Finds all occurances of HSGiftFirendController.Name.text containing searchText, disabling all others.
        /// If no results, reenables all
        /// </summary>
        /// <param name="searchText">String to search for.</param>
        public void FindFriend(string searchText)
        {
            List<HSGiftFriendController> gfclist = new List<HSGiftFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSGiftFriendController>(true, gfclist);
            }
            List<HSGiftFriendController> results = gfclist.FindAll(delegate(HSGiftFriendController friend) {
                    // This is a case-insensitive substring match on the shown name, which is only
                    // the first name and the initial, so a full surname won't match.
                    return friend.Name.text.ToLower().Contains(searchText.ToLower());
                });
            // When nothing matches, every tile is shown, so the list never shows up blank.
            if (results.Count > 0)
            {
                foreach (HSGiftFriendController controller in gfclist)
                {
                    // Everything is hidden first and then the matches are shown. This order leaves
                    // exactly the results visible.
                    controller.gameObject.SetActive(false);
                }
                foreach (HSGiftFriendController controller in results)
                {
                    controller.gameObject.SetActive(true);
                }
            }
            else
            {
                foreach (HSGiftFriendController controller in gfclist)
                {
                    controller.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Same as FindFriend(searchText) but using SearchText.text instead
        /// </summary>
        public void FindFriend()
        {
            List<HSGiftFriendController> gfclist = new List<HSGiftFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSGiftFriendController>(true, gfclist);
            }
            List<HSGiftFriendController> results = gfclist.FindAll(delegate(HSGiftFriendController friend) {
                return friend.Name.text.ToLower().Contains(SearchText.text.ToLower());
            });
            if (results.Count > 0)
            {
                foreach (HSGiftFriendController controller in gfclist)
                {
                    controller.gameObject.SetActive(false);
                }
                foreach (HSGiftFriendController controller in results)
                {
                    controller.gameObject.SetActive(true);
                }
            }
            else
            {
                foreach (HSGiftFriendController controller in gfclist)
                {
                    controller.gameObject.SetActive(true);
                }
            }
        }

        /// <summary>
        /// Callback for getting the list of friends that already have requests sent
        /// </summary>
        /// <param name="request">Response.</param>
        protected void HandleSendRequestResponse(HSSendRequestResponse request)
        {
            // Get existing prefabs.. may be a list of all friends, some removed due to invites, so keep a quick count going
            List<HSGiftFriendController> gfclist = new List<HSGiftFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSGiftFriendController>(true, gfclist);
            }


            // This can sometimes come in and throw an error, but we can just wait for a different SendRequest as they shouldn't be out
            // Helps with unit tests
            if(!this.gameObject.activeSelf)
            {
                return;
            }

            // Keep track of starting count
            int startingCount = gfclist.Count;

            // Remove anyone that is already in the local storage list
            // We could check entire request, but enough gifts have likely been sent out
            // that we should just check our saved version
            // 
            // we may want to do that, if a sent gift does not show for someone we sent too.
            List<string> friendIDs = Client.FacebookService.GetAlreadyRequestedIds();
            int removedCount = 0;
            int remainingSelected = 0;
            for (int x = 0; x < gfclist.Count; x++)
            {
                HSGiftFriendController controller = gfclist[x];

                if (friendIDs.Contains(controller.FriendID))
                {
                    // Remove the friend choice from the listener
                    controller.FriendSelectedEvent.RemoveListener(FriendToggled);

                    controller.DestoryGameObject();
                    removedCount++;
                }
                else if(controller.IsSelected)
                {
                    remainingSelected++;
                }
            }
            // The count is rebuilt from the tiles that remain selected, and the button label
            // follows it.
            FriendsSelected = remainingSelected;
            CheckFriendsSelected();

            // Tiles left is starting minus removed. For example, 5 tiles with 5 removed gives 0,
            // which shows the empty text and disables the button.
            startingCount -= removedCount;
            // If all objects have been destroyed, ensure that we don't keep the request button alive and misleading
            if (startingCount <= 0)
            {
                if (EmptyText != null)
                {
                    EmptyText.gameObject.SetActive(true);
                }
                if (RequestButton != null)
                {
                    RequestButton.interactable = false;
                }
            }
        }

        /// <summary>
        /// Populates a list of objects that can load textures
        /// The Texture for these friends will be filled in with FB data if the data exists
        /// </summary>
        protected void LoadFriendProfilePictures()
        {
            List<HSGiftFriendController> friendsInList = new List<HSGiftFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSGiftFriendController>(friendsInList);
            }

            // The picture loading is handed to the parent controller.
            parentController.LoadFriendProfilePictures(friendsInList);
        }

        /// <summary>
        /// Latch booleans for friends selected, to determine button text
        /// </summary>
        public void FriendToggled(bool Selected)
        {
            if (Selected)
            {
                FriendsSelected++;
            }
            else
            {
                FriendsSelected--;
            }
            CheckFriendsSelected();
        }

        /// <summary>
        /// Check friends selection
        /// Request to x friends or select all
        /// </summary>
        private void CheckFriendsSelected()
        {
            if (FriendsSelected > 0)
            {
                m_requestButtonText.text = "Request Help";
            }
            else
            {
                m_requestButtonText.text = "Select & Request All";
            }
        }

        [SerializeField]
        private GameObject m_friendPrefab;
        [SerializeField]
        private GameObject m_friends;
        [SerializeField]
        private GameObject m_notifications;
        [SerializeField]
        private Text m_searchText;
        [SerializeField]
        private Scrollbar m_scrollBar;
        [SerializeField]
        private Text m_emptyText;
        [SerializeField]
        private Text m_requestButtonText;
        [SerializeField]
        private Button RequestButton;
        [SerializeField]
        private int requestSendCountMax = 50;

        public SGAsyncRequestItem SendRequestRequestItem;

        public HSGiftingCenterController parentController;

        private UnityEngine.Vector3 parentPosition;
        private UnityEngine.Quaternion parentRotation;
        private List<String> sendRequestFriendIds = new List<String>();
        private List<string> alreadyAskedFriends; // list of all people that have been requested already
        private int FriendsSelected;
    }
}
