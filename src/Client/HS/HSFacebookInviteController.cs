using System;
using System.Collections;
using System.Collections.Generic;
using GameTypeData;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
    /// <summary>
    /// Invite controller.  Displays invite choices and handles invites sent to friends.
    /// </summary>
    public class HSFacebookInviteController : HSAsyncRequestController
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
        ///  The InviteButtonText
        ///  An accessor for the m_inviteButtonText.
        ///  This accessor is a text component displaying the invite text. An accessor for the m_inviteButtonText.
        /// </summary>
        /// <value> The invite button text. </value>
        public Text InviteButtonText
        {
            get
            {
                return m_inviteButtonText;
            }
        }

        /// <summary>
        ///  Start is called when the script is enabled, just before any of the Update methods are called the first time.
        /// </summary>
        protected override void Start()
        {
            // Since we are only creating 50 friends at a time,
            // we need to generate friend tiles with completion.
            StartCoroutine(BuildTiles());
            // Resetting to zero puts the list at the top, which sets the same starting position as
            // the request screen. BuildTiles has only run up to its first yield here, so most
            // tiles do not exist yet.
            m_scrollBar.value = 0;
            base.Start();
        }

        /// <summary>
        /// Remove event handlers
        /// </summary>
        public override void DoDestroy()
        {
            Remove<HSSendRequestResponse>(HandleSendRequestResponse);
            // Stops BuildTiles and any pending image loads so they don't write into tiles after
            // this controller is gone.
            StopAllCoroutines();
            base.DoDestroy();
        }

        /// <summary>
        /// Handles any time invite button is clicked
        /// </summary>
        public void HandleInviteButtonClicked()
        {
            // When nothing is selected, the button acts as "send all", which matches the "Select &
            // Send All" label set by CheckFriendsSelected.
            SendInvites(FriendsSelected <= 0);
        }

        /// <summary>
        /// Sends a request for friends to send cards to you.
        /// </summary>
        /// <param name="sendAll">If set to <c>true</c> send all.</param>
        public void SendInvites(bool sendAll)
        {
            // Ignores clicks while an earlier request batch is still being processed, so no second
            // dialog or server request is stacked on top.
            if(Processing)
            {
                return;
            }

            if(sendAll)
            {
                Client.CrittercismService.LeaveBreadcrumb("Player clicked send all invites");
            }
            else
            {
                Client.CrittercismService.LeaveBreadcrumb("Player clicked send invite");
            }

            // This only runs after the Facebook invite dialog reports success. Until then no
            // handler is registered and nothing goes to the server.
            UnityEngine.Events.UnityAction<List<string>, string> onSuccess = delegate(List<string> requestIDs, string trackingTag)
            {
                // The handler is registered per send and removes itself on the first response, so
                // every successful send adds exactly one listener.
                Add<HSSendRequestResponse>(HandleSendRequestResponse);

                // Works on a copy of the template request so that the shared asset isn't modified.
                // The copy then replaces the template on the item, so later sends copy this one.
                HSSendRequestRequest request = Instantiate(SendRequestRequestItem.Request) as HSSendRequestRequest;
                request.RequestType = HSSendRequestRequest.SendRequestType.invite;
                request.RequestIDList = requestIDs;
                SendRequestRequestItem.Request = request;

                // Log analytics.  This does NOT track that invites were accepted, just invites were sent.
                HSAnalyticsEvent analyticsEvent = new HSAnalyticsEvent("FacebookInviteSent");
                analyticsEvent.SetProperty("invite_method", "lobby_dialog");
                analyticsEvent.SetProperty("invites_sent", request.RequestIDList.Count);
                analyticsEvent.SetProperty("sent_to", String.Join(",", request.RequestIDList.ToArray()));
                analyticsEvent.SetProperty("unique_tag", trackingTag);
                Client.Broadcast(analyticsEvent);

                // Only this one request is queued each time, so a retry never resends an older
                // batch.
                ClearAllRequests();
                AddRequest(SendRequestRequestItem);
                Trigger();
            };

            // Only active tiles are collected, and an empty list still opens the invite dialog.
            HSInviteFriendController[] friendControllers = m_friends.GetComponentsInChildren<HSInviteFriendController>();
            sendRequestFriendIds = new List<string>();

            for(int i = 0; i < friendControllers.Length; ++i)
            {
                // With sendAll, every active tile is included and there is no cap, unlike the
                // request screen, which limits send-all to requestSendCountMax.
                if(friendControllers[i].IsSelected || sendAll)
                {
                    sendRequestFriendIds.Add(friendControllers[i].FriendID);
                }
            }
            Client.FacebookService.InviteFriends(sendRequestFriendIds.ToArray(), null, onSuccess, null);
        }

        /// <summary>
        /// Resets the list of friends to send cards
        /// </summary>
        public void FindFriend()
        {
            // Stops the running BuildTiles before its tiles are destroyed, so that it doesn't keep
            // adding to a list that is being rebuilt.
            StopAllCoroutines();
            List<HSInviteFriendController> gfclist = new List<HSInviteFriendController>();
            if (m_friends != null)
            {
                // Includes inactive tiles so that every old tile is destroyed before rebuilding.
                // The search text is not used, and the rebuild shows the same first
                // inviteTileCountMax friends.
                m_friends.GetComponentsInChildren<HSInviteFriendController>(true, gfclist);
            }
            foreach (HSInviteFriendController controller in gfclist)
            {
                controller.DestoryGameObject();
            }
            FriendsSelected = 0;
            CheckFriendsSelected();
            StartCoroutine(BuildTiles());
        }


        /// <summary>
        /// Callback for getting the list of friends that already have invites sent
        /// </summary>
        /// <param name="response">Response.</param>
        protected void HandleSendRequestResponse(HSSendRequestResponse response)
        {
            // Unregisters first so that each send gets only one response handled.
            Remove<HSSendRequestResponse>(HandleSendRequestResponse);

            // Server sends us an array of people already invited, so add it to local storage
            if(response.alreadyInvitedIds != null)
            {
                // Ids reported by the server are added to local storage first, so the filter below
                // also hides friends invited from elsewhere.
                foreach(string id in response.alreadyInvitedIds)
                {
                    Client.FacebookService.AddAlreadyInvitedId(id);
                }
            }

            List<HSInviteFriendController> gfclist = new List<HSInviteFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSInviteFriendController>(gfclist);
            }


            // Remove anyone that is already in the local storage list
            // We could check entire request, but enough accounts likely have been invited
            // that we should just check our saved version
            // 
            // we may want to do that, if a sent invite does not show for someone we sent too.
            List<string> friendIDs = Client.FacebookService.GetAlreadyInvitedIds();
            // Counts the tiles destroyed. For example, 12 tiles with 12 already invited gives 12 -
            // 12 = 0, which disables the button.
            int startingCount = 0;
            int remainingSelected = 0;
            for (int x = 0; x < gfclist.Count; x++)
            {
                // Might as well grab starting count here, easier to subtract for loop
                HSInviteFriendController controller = gfclist[x];

                if(friendIDs.Contains(controller.FriendID))
                {
                    controller.DestoryGameObject();
                    startingCount++;
                }
                else if(controller.IsSelected)
                {
                    remainingSelected++;
                }
            }

            // If all objects have been destroyed, ensure that we don't keep the invite button alive and misleading
            if((gfclist.Count - startingCount) <= 0 && InviteButton != null)
            {
                InviteButton.interactable = false;
            }
            // The count is rebuilt from the tiles that remain selected, and the button label
            // follows it.
            FriendsSelected = remainingSelected;
            CheckFriendsSelected();

        }

        /// <summary>
        /// Populates a list of objects that can load textures
        /// The Texture for these friends will be filled in with FB data if the data exists
        /// </summary>
        /// <returns>The friend profile pictures.</returns>
        protected IEnumerator LoadFriendProfilePictures()
        {
            List<HSInviteFriendController> friendsInList = new List<HSInviteFriendController>();
            if (m_friends != null)
            {
                m_friends.GetComponentsInChildren<HSInviteFriendController>(friendsInList);
            }

            // Pictures load one at a time. Each load waits for the one before it to finish.
            for (int i = 0; i < friendsInList.Count; ++i)
            {
                UnityAction<Texture2D> complete
                    = (Texture2D texture) =>
                    {
                        // The lambda captures the loop variable i. By the time the callback runs,
                        // i may already point at a later tile or past the end of the list.
                        if (friendsInList[i].ProfilePicture != null)
                        {
                            friendsInList[i].ProfilePicture.texture = texture;
                        }
                    };
                UnityAction<Exception> error = (Exception e) =>
                    {
                        Log("Facebook Picture not found");
                    };

                yield return StartCoroutine(((HSServerService)this.Client.Server).LoadURLImageRequest(friendsInList[i].PictureURL, complete, error));

            }
        }


        /// <summary>
        /// Async function to independently create tiles
        /// </summary>
        /// <returns>IEnumerator</returns>
        protected IEnumerator BuildTiles()
        {
            // Only up to inviteTileCountMax friends (50 by default) are fetched, so the list never
            // holds more tiles than that.
            List<FacebookInvitableFriendData> subsetToInvite = this.Client.FacebookService.GetUsersToBeInvited(inviteTileCountMax);
            Vector3 parentPosition = m_friends.transform.localPosition;
            Quaternion parentRotation = m_friends.transform.localRotation;

            //Split a list of friends into smaller lists, to allow to delay creation of tiles/sprites
            foreach (FacebookInvitableFriendData subfriendData in subsetToInvite)
            {
                GameObject go = Instantiate(m_friendPrefab) as GameObject;
                // The prefab's scale is saved before reparenting, and the position and rotation
                // are copied from the container, so each tile keeps its prefab size and lines up
                // with the container.
                Vector3 scale = go.transform.localScale;
                go.transform.SetParent(m_friends.transform);

                go.transform.localScale = scale;
                go.transform.localPosition = parentPosition;
                go.transform.localRotation = parentRotation;

                HSInviteFriendController controller = go.GetComponent<HSInviteFriendController>();
                if (controller == null)
                {
                    Log("Friend Prefab does not contain HSInviteFriendController");
                    // Stops building on the first bad prefab. The tile that was just made stays in
                    // the hierarchy.
                    break;
                }

                try
                {
                    // Shows the first name plus the initial of the second word. For example, "Ann
                    // Marie Lee" becomes "Ann M", and a single word is shown unchanged.
                    String[] names = subfriendData.name.Split(' ');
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
                    Client.CrittercismService.LeaveBreadcrumb("Error parsing name " + subfriendData.name + " Exception: " + e.ToString());
                    Client.CrittercismService.LogHandledException(e);
                }


                // The id and url are set even if parsing the name failed, so the tile can still be
                // invited.
                controller.FriendID = subfriendData.id;
                controller.InviteController = this;
                controller.PictureURL = subfriendData.friendPicture.friendPictureData.pictureUrl;

                Client.CrittercismService.LeaveBreadcrumb("Loading image for " + subfriendData.name + " with url " + subfriendData.friendPicture.friendPictureData.pictureUrl);

                UnityAction<Texture2D> complete
                = (Texture2D texture) =>
                {
                    if (controller.ProfilePicture != null)
                    {
                        controller.ProfilePicture.texture = texture;
                    }
                };
                UnityAction<Exception> error = (Exception e) =>
                {
                    Log("Facebook Picture not found");
                    Client.CrittercismService.LeaveBreadcrumb("Couldn't load image for " + subfriendData.name + " Exception: " + e.ToString());
                };

                // Each tile waits for its own picture to load before the next tile is built, which
                // spreads the work over several frames.
                yield return StartCoroutine(((HSServerService)this.Client.Server).LoadURLImageRequest(controller.PictureURL, complete, error));
            }
        }

        /// <summary>
        /// Latch booleans for friends selected, to determine button text
        /// </summary>
        public void FriendToggled(bool Selected)
        {
            if (Selected)
            {
                // This is a counter, not a set. It stays correct only if each toggle fires exactly
                // once per change, and it can go below zero if a deselect comes without a matching
                // select.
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
        /// Invite x friends or select all
        /// </summary>
        private void CheckFriendsSelected()
        {
            // Returns when no label is assigned, so the count still changes but nothing is shown.
            if(InviteButtonText == null)
            {
                return;
            }

            if (FriendsSelected > 0)
            {
                InviteButtonText.text = "Invite";
            }
            else
            {
                InviteButtonText.text = "Select & Send All";
            }
        }

        [SerializeField]
        private GameObject m_friendPrefab;
        [SerializeField]
        private GameObject m_friends;
        [SerializeField]
        private Text m_searchText;
        [SerializeField]
        private Scrollbar m_scrollBar;
        [SerializeField]
        private int inviteTileCountMax = 50;
        [SerializeField]
        private Text m_inviteButtonText;
        [SerializeField]
        private Button InviteButton;

        public SGAsyncRequestItem SendRequestRequestItem;

        private List<string> alreadyInvitedFriends = new List<string>();
        private List<string> sendRequestFriendIds = new List<String>();

        private int FriendsSelected;
    }
}
