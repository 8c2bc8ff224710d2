/*
 * Drives one notification row in the gifting center: a gift to collect, a help request or an
 * invite. InitGift writes the message and button label for Type. AcceptButtonClicked either
 * collects the gift through a server request or raises SendRequestEvent for a parent to handle,
 * and Decline sends a decline request for gifts and requested help. Each response handler is
 * subscribed just before its request and unsubscribed when the response arrives, after which the
 * matching event tells listeners the row is done. DoDestroy drops both subscriptions in case the
 * row goes away mid-request.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{   
    public class HSGiftController : HSAsyncRequestController
    {
        #region Inspector Variables
        
        [SerializeField] private Text m_message;

        [SerializeField] private Text m_buttonText;
        
        [SerializeField] private RawImage m_profilePictureRaw;
        
        [SerializeField] private Image m_fbProfilePicture;
        
        [SerializeField] private Button m_acceptButton;

        [HideInInspector] private string m_pictureURl;
        
        [HideInInspector] private HSGiftModel m_giftModel;

        [HideInInspector] private string m_friendID;

        #endregion
        
        #region Unity Events

        [HideInInspector] public NotificationType Type;	
        
        public GiftEvent GiftCollectedEvent;
        public RequestEvent SendRequestEvent;
		public DeclineEvent DeclineRequestEvent;

        #endregion
        
        #region Public Variables
        
        public Text Message
        {
            get { return m_message; }
        }
        
        public Text ButtonText
        {
            get { return m_buttonText; }
        }
        
        public RawImage ProfilePictureRaw
        {
            get
            {
                return m_profilePictureRaw;
            }
            
            // Assigning a raw image hides whatever Facebook picture object is current, so only one
            // picture shows.
            set
            {
                if (FbProfilePicture != null)
                {
                    FbProfilePicture.gameObject.SetActive(false);
                }
                
                m_profilePictureRaw = value;
            }
        }
        
        public Image FbProfilePicture
        {
            get
            {
                return m_fbProfilePicture;
            }
            
            // The mirror of ProfilePictureRaw: assigning an image hides the current raw image.
            set
            {
                if (ProfilePictureRaw != null)
                {
                    ProfilePictureRaw.gameObject.SetActive(false);
                }
                
                m_fbProfilePicture = value;
            }
        }

        public Button AcceptButton
        {
            get { return m_acceptButton; }
        }
        
        public string PictureURL
        {
            get
            {
                return m_pictureURl;
            }
            
            // Setting a URL hides the Facebook picture, since URL pictures load into the raw
            // image; FbProfilePicture must already be assigned.
            set
            {
                FbProfilePicture.gameObject.SetActive(false);
                m_pictureURl = value;
            }
        }
        
        public HSGiftModel GiftModel
        {
            get { return m_giftModel; }
            set { m_giftModel = value; }
        }

        public string FriendID {
            get { return m_friendID; } 
            set { m_friendID = value; }
        }
        
        public SGAsyncRequestItem AcceptGiftRequestItem;
		
		public SGAsyncRequestItem DeclineGiftRequestItem;
        /// <summary>
        /// Set by DoDestroy so other code can tell the row is going away.
        /// </summary>
        public bool BeingDestroyed;
        public string friendName;
        
        #endregion
        
        #region Override Methods
        
        protected override void Awake()
        {
            base.Awake();

            // The events are created here, so listeners must be added after Awake has run.
            GiftCollectedEvent = new GiftEvent();
            SendRequestEvent = new RequestEvent();
			DeclineRequestEvent = new DeclineEvent();
        }
        #endregion
        
        #region Public Methods
        
        public void InitGift()
        {
            // friendName must be set before this call; a Type not listed here leaves the prefab
            // text unchanged.
            switch (Type)
            {
                case NotificationType.GiftToCollect:
                    Message.text = friendName + " sent you some coins!";
                    ButtonText.text = "Collect";
                    break;

                case NotificationType.Help:
                    Message.text = friendName + " could use some coins!";
                    ButtonText.text = "Help";
                    break;

                case NotificationType.RequestedHelp:
                    Message.text = friendName + " requested your help!";
                    ButtonText.text = "Help";
                    break;

                case NotificationType.Invite:
                    Message.text = "Invite " + friendName + " to get more gifts!";
                    ButtonText.text = "Invite";
                    break;
            }
        }
        
        public void AcceptButtonClicked()
        {
            switch (Type)
            {
                case NotificationType.GiftToCollect:
                    CollectGift();
                    break;
                    
				// Help, requested help and invite all defer to whoever listens on
				// SendRequestEvent, and are ignored while a request is Processing.
				case NotificationType.RequestedHelp:
                case NotificationType.Help:
                    if (SendRequestEvent != null && !Processing)
                    {
                        SendRequestEvent.Invoke(this);
                    }
                    break;
                    
                case NotificationType.Invite:
                    if (SendRequestEvent != null && !Processing)
                    {
                        SendRequestEvent.Invoke(this);
                    }

                    break;
            }
        }
		
		public void Decline() {
			if (Processing)
                return;
			
			// Only gifts and requested help are declined on the server; other types go straight to
			// DeclineRequestEvent.
			if(Type == NotificationType.GiftToCollect || Type == NotificationType.RequestedHelp)
			{
				Add<HSDeclineRequestResponse>(HandleDeclineGiftResponse);
				
				// The request asset is copied with Instantiate and the copy is stored back in the
				// item.
				HSDeclineRequestRequest request = Instantiate(DeclineGiftRequestItem.Request) as HSDeclineRequestRequest;

				if (Type == NotificationType.GiftToCollect)
				{
					// A gift is named by its index as a string, and it is also marked collected
					// locally at once, before any response arrives.
					request.GiftIDList = new string[] { GiftModel.GiftIndex.ToString() };
					Client.FacebookService.MarkGiftCollected(GiftModel.GiftIndex);
				}
				else
				{
					// Requested help is named by the asking friend's ID.
					request.AskIDList = new string[] { FriendID };
				}

				DeclineGiftRequestItem.Request = request;
				
				ClearAllRequests();
				AddRequest(DeclineGiftRequestItem);
				Trigger ();
				
				return;
			}
			
			DeclineRequestEvent.Invoke(this);
		}
        
        #endregion
        
        #region Protected Methods
        
        protected void CollectGift()
        {
            if (Processing)
                return;
            
            // The handler is added per request and removed in HandleAcceptGiftResponse, so each
            // collect fires GiftCollectedEvent once.
            Add<HSAcceptGiftResponse>(HandleAcceptGiftResponse);
            
            HSAcceptGiftRequest request = Instantiate(AcceptGiftRequestItem.Request) as HSAcceptGiftRequest;
            request.GiftIndex = GiftModel.GiftIndex;
            AcceptGiftRequestItem.Request = request;
            
            // The gift is marked collected locally before the server replies.
            Client.FacebookService.MarkGiftCollected(GiftModel.GiftIndex);

            ClearAllRequests();
            AddRequest(AcceptGiftRequestItem);
            Trigger();
        }

		protected void HandleDeclineGiftResponse(HSDeclineRequestResponse response)
        {
            // Unsubscribing first keeps a later decline from being answered twice.
            Remove<HSDeclineRequestResponse>(HandleDeclineGiftResponse);
            
            if (DeclineRequestEvent != null)
            {
                DeclineRequestEvent.Invoke(this);
            }
        }
		
        protected void HandleAcceptGiftResponse(HSAcceptGiftResponse response)
        {
            Remove<HSAcceptGiftResponse>(HandleAcceptGiftResponse);
            
            if (GiftCollectedEvent != null)
            {
                GiftCollectedEvent.Invoke(this);
            }
        }

        public override void DoDestroy()
        {
            // Both handlers are removed because a row may be destroyed while either request is
            // pending.
            Remove<HSAcceptGiftResponse>(HandleAcceptGiftResponse);
			Remove<HSDeclineRequestResponse>(HandleDeclineGiftResponse);
            BeingDestroyed = true;
			
            base.DoDestroy ();
        }
        #endregion
        
        #region Nested Classes
        
        public class GiftEvent : UnityEvent<HSGiftController>
        {
            
        }
        
        public class RequestEvent : UnityEvent<HSGiftController>
        {
            
        }
		
		public class DeclineEvent : UnityEvent<HSGiftController>
        {
            
        }
        
        #endregion
    }
}
