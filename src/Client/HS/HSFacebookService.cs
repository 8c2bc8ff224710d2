/*
 * Wraps the base service's Facebook SDK calls for the game client: it reads permissions, fetches
 * playing and invitable friends, opens invite, gift and ask-for request dialogs, caches profile
 * pictures, queries likes and posts feed stories. Its settings (Graph query paths, limits, dialog
 * texts, feed names) are filled from JSON through opt-in serialization. Initialize must run first,
 * because it sets Client and creates the lists that the other methods read, and CheckPermissions
 * should finish before any permission-gated call, because those calls read permissionsModel. Graph
 * reads go through DoAPICall, which waits for SDK initialization and then polls until its response
 * handler has run. Dialog results arrive through delegates that turn UI input back on, record
 * recipient ids and broadcast analytics events, while FriendsDataModel events replace the gift and
 * already-sent lists wholesale once the first HSGiftInfoServerRequest has been handled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

using Facebook.MiniJSON;

using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json;

using Newtonsoft.Json.Linq;

using RENNOTIA.Client.HS;
using Facebook;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// With MemberSerialization.OptIn, only members marked JsonProperty are read from or written to
	/// JSON. The runtime state (models, caches, Client, sendToIds) therefore never takes part in
	/// serialization.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class HSFacebookService : SGFacebookService, IDisposable, IHSFacebookService
	{
		#region Model Settings
		/// <summary>
		/// Prefix of every Graph path built here: friends, permissions and likes queries are
		/// appended to it, and picture URLs add '/' plus the user id.
		/// </summary>
		[JsonProperty("apiVersion")]
		private string m_apiVersion;
		
		/// <summary>
		/// Graph path appended to APIVersion by DoCheckPermissions; its response must deserialize
		/// into FacebookPermissionsModel.
		/// </summary>
		[JsonProperty("permissionsQuery")]
		private string m_permissionsQuery;
		
		/// <summary>
		/// Graph path that DoGetLikesApp follows with '/' and FB.AppId.
		/// </summary>
		[JsonProperty("likesQuery")]
		private string m_likesQuery;
		
		[JsonProperty("invitableFriendsQuery")]
		private string m_invitableFriendsQuery;
		
		[JsonProperty("playingFriendsQuery")]
		private string m_playingFriendsQuery;
		
		/// <summary>
		/// Holds the recipient ids of the most recent InviteFriends call, or null when that call
		/// named no recipients.
		/// </summary>
		private string[] sendToIds;
		#endregion
		
		#region Property
		/// <summary>
		/// Set only by DoCheckPermissions. Until that finishes it stays null, and HasPermission
		/// then answers false for every name.
		/// </summary>
		[JsonIgnore]
		public FacebookPermissionsModel permissionsModel { get; protected set; }
		
		/// <summary>
		/// Replaced on each successful DoGetPlayingFriends. GetPlayingFriendName reads it without a
		/// null check, so the friends must be loaded first.
		/// </summary>
		[JsonIgnore]
		public FacebookPlayingFriendsModel playingFriendsModel { get; protected set; }
		
		/// <summary>
		/// Replaced on each successful DoGetInvitableFriends and read by GetInvitableFriendName and
		/// GetUsersToBeInvited.
		/// </summary>
		[JsonIgnore]
		public FacebookGetInvitableFriendsModel invitableFriendsModel { get; protected set; }
		
		/// <summary>
		/// Cache of downloaded pictures keyed by Facebook id. Entries leave only through the Flush
		/// methods, which also destroy the textures.
		/// </summary>
		[JsonIgnore]
		protected Dictionary<string, Sprite> pictureSprites { get; set; }
		
		/// <summary>
		/// URLs of picture downloads in flight. A second request for the same URL waits on this
		/// list instead of starting another call.
		/// </summary>
		[JsonIgnore]
		protected List<string> activePictureDownloads { get; set; }
			
		/// <summary>
		/// The *PermissionName values are the keys that HasPermission looks up in
		/// permissionsModel.permissionData, so they must match the keys returned by the permissions
		/// query.
		/// </summary>
		[JsonProperty("installedPermissionName")]
		public string InstalledPermissionName { get; private set; }
		
		[JsonProperty("basicInfoPermissionName")]
		public string BasicInfoPermissionName { get; private set; }
		
		[JsonProperty("publicProfilePermissionName")]
		public string PublicProfilePermissionName { get; private set; }
		
		[JsonProperty("userFriendsPermissionName")]
		public string UserFriendsPermissionName { get; private set; }
		
		[JsonProperty("bookmarkedPermissionName")]
		public string BookmarkedPermissionName { get; private set; }
		
		[JsonProperty("publishActionsPermissionName")]
		public string PublishActionsPermissionName { get; private set; }
		
		[JsonProperty("userLikesPermissionName")]
		public string UserLikesPermissionName { get; private set; }
		
		[JsonProperty("emailPermissionName")]
		public string EmailPermissionName { get; private set; }
		
		protected string APIVersion 
		{ 
			get { return m_apiVersion; } 
			private set { m_apiVersion = value; }
		}
		
		protected string PermissionsQuery 
		{ 
			get { return m_permissionsQuery; } 
			private set { m_permissionsQuery = value; }
		}
		
		protected string LikesQuery 
		{ 
			get { return m_likesQuery; } 
			private set { m_likesQuery = value; }
		}
		
		protected string InvitableFriendsQuery 
		{ 
			get { return m_invitableFriendsQuery; } 
			private set { m_invitableFriendsQuery = value; }
		}
		
		protected string PlayingFriendsQuery 
		{ 
			get { return m_playingFriendsQuery; } 
			private set { m_playingFriendsQuery = value; }
		}
		
		/// <summary>
		/// Form-data key under which the friends limits are sent. For example, a keyword "limit"
		/// with PlayingFriendsLimit 50 adds limit=50 to the playing-friends request.
		/// </summary>
		[JsonProperty("apiLimitKeyword")]
		protected string APILimitKeyword { get; private set; }
		
		[JsonProperty("invitableFriendsLimit")]
		protected int InvitableFriendsLimit { get; private set; }
		
		[JsonProperty("playingFriendsLimit")]
		protected int PlayingFriendsLimit { get; private set; }
		
		[JsonProperty("giftTitle")]
		protected string GiftTitle { get; private set; }
		
		[JsonProperty("giftMessage")]
		protected string GiftMessage { get; private set; }
		
		[JsonProperty("inviteTitle")]
		protected string InviteTitle { get; private set; }
		
		[JsonProperty("inviteMessage")]
		protected string InviteMessage { get; private set; }
		
		[JsonProperty("askTitle")]
		protected string AskTitle { get; private set; }
		
		[JsonProperty("askMessage")]
		protected string AskMessage { get; private set; }
		
		/// <summary>
		/// AppUserSpecifier is put into the filters passed to the gift and ask-for dialogs;
		/// InviteFriends builds its filter list from NonAppUserSpecifier.
		/// </summary>
		[JsonProperty("appUserSpecifier")]
		protected string AppUserSpecifier { get; private set; }
		
		[JsonProperty("nonAppUserSpecifier")]
		protected string NonAppUserSpecifier { get; private set; }
		
		[JsonProperty("achievementFeedUrl")]
		protected string AchievementFeedUrl { get; private set; }
		
		[JsonProperty("feedAchievementIdPrefix")]
		protected string FeedAchievementIdPrefix { get; private set; }
		
		[JsonProperty("bigWinFeedUrl")]
		protected string BigWinFeedUrl { get; private set; }
		
		[JsonProperty("levelUpFeedUrl")]
		protected string LevelUpFeedUrl { get; private set; }
		
		[JsonProperty("slotUnlockFeedUrl")]
		protected string SlotUnlockFeedUrl { get; private set; }
		
		[JsonProperty("achievementFeedReferenceName")]
		protected string AchievementFeedReferenceName { get; private set; }
		
		[JsonProperty("bigWinFeedReferenceName")]
		protected string BigWinFeedReferenceName { get; private set; }
		
		[JsonProperty("levelUpFeedReferenceName")]
		protected string LevelUpFeedReferenceName { get; private set; }
		
		[JsonProperty("slotUnlockFeedReferenceName")]
		protected string SlotUnlockFeedReferenceName { get; private set; }
		
		[JsonProperty("feedUrlExtension")]
		protected string FeedUrlExtension { get; private set; }
		
		/// <summary>
		/// Width and height requested in the picture URL query string built by
		/// DoDownloadFacebookPicture.
		/// </summary>
		[JsonProperty("pictureWidth")]
		protected int PictureWidth { get; private set; }
		
		[JsonProperty("pictureHeight")]
		protected int PictureHeight { get; private set; }
		
		/// <summary>
		/// FlushAllFacebookPicturesIfOverLimit clears the whole cache once the count rises strictly
		/// above this value.
		/// </summary>
		[JsonProperty("cachedPictureLimit")]
		protected int CachedPictureLimit { get; private set; }
		
		/// <summary>
		/// Assigned in Initialize by casting the provider. It is null if the provider does not
		/// implement IHSClient, and nearly every method dereferences it.
		/// </summary>
		protected IHSClient Client { get; private set; }
		#endregion
		
		#region Gift Property
		
		/// <summary>
		/// Gift list and the three already-sent id lists. FriendsDataModel events replace each one
		/// wholesale, and the dialog callbacks append to them without duplicates.
		/// </summary>
		private List<HSGiftModel> giftModel { get; set; }
		private List<string> alreadyGiftedIdsModel { get; set; }
		private List<string> alreadyInvitedIdsModel { get; set; }
		private List<string> alreadyRequestedIdsModel { get; set; }
		
		#endregion
		
		
		#region Unity Methods
		/// <summary>
		/// Client is cast before base initialization runs, and all collections are created here.
		/// Any method that reads the caches or lists throws if it is called before this has run.
		/// </summary>
		public override void Initialize(ISGClient provider)
		{
			Client = provider as IHSClient;
			base.Initialize(provider);
			pictureSprites = new Dictionary<string, Sprite>();
			activePictureDownloads = new List<string>( );
			giftModel = new List<HSGiftModel>( );
			alreadyGiftedIdsModel = new List<string>( );
			alreadyInvitedIdsModel = new List<string>( );
			alreadyRequestedIdsModel = new List<string>( );
		}
		
		/// <summary>
		/// Registers a handler for HSGiftInfoServerRequest; the data-model listeners are attached
		/// only when that request first arrives.
		/// </summary>
		public override void StartService()
		{
			Add<HSGiftInfoServerRequest>( HandleGiftInfoRequest, uint.MaxValue );
		}
		
		/// <summary>
		/// Unregisters itself first, so the four FriendsDataModel listeners are attached exactly
		/// once even if more gift-info requests follow.
		/// </summary>
		protected void HandleGiftInfoRequest( HSGiftInfoServerRequest request )
		{
			Remove<HSGiftInfoServerRequest>( HandleGiftInfoRequest );
			Client.FriendsDataModel.GiftsUpdated.AddListener( HandleGiftsUpdated );
			Client.FriendsDataModel.AlreadyGiftedIdsUpdated.AddListener( HandleAlreadyGiftedIdsUpdated );
			Client.FriendsDataModel.AlreadyInvitedIdsUpdated.AddListener( HandleAlreadyInvitedIdsUpdated );
			Client.FriendsDataModel.AlreadyAskedIdsUpdated.AddListener( HandleAlreadyRequestedIdsUpdated );
		}
		
		/// <summary>
		/// Detaches the same four listeners; the null checks cover a service destroyed before
		/// Initialize or before the data model existed.
		/// </summary>
		protected override void OnDestroy()
		{
			if( Client != null && Client.FriendsDataModel != null )
			{
				Client.FriendsDataModel.GiftsUpdated.RemoveListener( HandleGiftsUpdated );
				Client.FriendsDataModel.AlreadyGiftedIdsUpdated.RemoveListener( HandleAlreadyGiftedIdsUpdated );
				Client.FriendsDataModel.AlreadyInvitedIdsUpdated.RemoveListener( HandleAlreadyInvitedIdsUpdated );
				Client.FriendsDataModel.AlreadyAskedIdsUpdated.RemoveListener( HandleAlreadyRequestedIdsUpdated );
			}
		}
		#endregion
		
		#region Facebook Permissions Functionality
		
		/// <summary>
		/// True only when the model is loaded, the name is non-null, the key is present and its
		/// value is true. A missing key, a false value or an unloaded model all give false.
		/// </summary>
		public bool HasPermission( string permissionName )
		{
			bool hasPermission = false;
			
			if ( permissionsModel != null && permissionsModel.permissionData != null )
			{
				if ( permissionName != null && permissionsModel.permissionData.ContainsKey(permissionName) )
				{
					if ( permissionsModel.permissionData[ permissionName ] == true)
					{
						hasPermission = true;
					}
				}
			}
			return hasPermission;
		}
		
		public void CheckPermissions(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			StartCoroutine(DoCheckPermissions(onSuccess, onError));
		}
		
		/// <summary>
		/// Runs the permissions query through DoAPICall and replaces permissionsModel only on a
		/// successful response. On error, permissionsModel keeps its previous value and onError (or
		/// the client's logger) receives the exception.
		/// </summary>
		public IEnumerator DoCheckPermissions(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			yield return StartCoroutine( DoAPICall( APIVersion + PermissionsQuery, result=> {	
				permissionsModel = Serializer.Deserialize<FacebookPermissionsModel> (result.Text);
				if(onSuccess != null)
				{
					onSuccess();
				}
			}, onError ));
		}
		#endregion
		
		#region Invite/Request Facebook Friends Functionality
		public void GetPlayingFriends(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			StartCoroutine( DoGetPlayingFriends( onSuccess, onError ));
		}
		
		/// <summary>
		/// Without the user-friends permission no request is made. The error goes to onError, or to
		/// breadcrumb and handled-exception logging on the client when no handler is given.
		/// </summary>
		public IEnumerator DoGetPlayingFriends(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			if ( HasPermission( UserFriendsPermissionName ) )
			{
				Dictionary<string,string> formData = new Dictionary<string, string>();
				// Asks only for name and id, plus the configured limit under APILimitKeyword.
				formData.Add("fields", "name,id" );
				formData.Add( APILimitKeyword, PlayingFriendsLimit.ToString() );
				yield return StartCoroutine( DoAPICall( APIVersion + PlayingFriendsQuery, result=> {	
					// The response is parsed with Json.NET, while the permissions response uses
					// Serializer; a parse failure here throws inside the API callback.
					playingFriendsModel = JsonConvert.DeserializeObject<FacebookPlayingFriendsModel> (result.Text);
					Log( "FacebookService friendsModel Friends received: " + playingFriendsModel.friendData.Count );
					if( onSuccess != null )
					{
						onSuccess();
					}
				}, onError, formData ));
			}
			else
			{
				Exception error = new SGFacebookException( this, "Requested to get playing friends without the facebook permission to do so.");
				if ( onError != null )
				{
					onError( error );
				}
				else
				{
					Client.CrittercismService.LeaveBreadcrumb( error.Message + "GetPlayingFriends Error" );
					Client.CrittercismService.LogHandledException( error );
				}
			}
		}
		
		public void GetInvitableFriends(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			StartCoroutine( DoGetInvitableFriends( onSuccess, onError ));
		}
		
		/// <summary>
		/// Works the same way as DoGetPlayingFriends, but also requests the picture field and uses
		/// InvitableFriendsLimit.
		/// </summary>
		public IEnumerator DoGetInvitableFriends(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			if ( HasPermission( UserFriendsPermissionName ) )
			{
				Dictionary<string,string> formData = new Dictionary<string, string>();
				formData.Add("fields", "name,id,picture" );
				formData.Add( APILimitKeyword, InvitableFriendsLimit.ToString() );
				yield return StartCoroutine( DoAPICall( APIVersion + InvitableFriendsQuery, result=> {	
					invitableFriendsModel = JsonConvert.DeserializeObject<FacebookGetInvitableFriendsModel> (result.Text);
					Log( "FacebookService invitableFriendsModel Friends received: " + invitableFriendsModel.friendData.Count );
					if( onSuccess != null )
					{
						onSuccess();
					}
				}, onError, formData ));
			}
			else
			{
				Exception error = new SGFacebookException( this, "Requested to get invitable friends without the facebook permission to do so.");
				if ( onError != null )
				{
					onError( error );
				}
				else
				{
					Client.CrittercismService.LeaveBreadcrumb( error.Message + "GetInvitableFriends Error" );
					Client.CrittercismService.LogHandledException( error );
				}
			}
		}
		
		//A more customized call that would actually modify how Facebook sends the data would modify this method.
		public void InviteFriends(string[] idsToSendTo = null, string[] idsToExclude = null, UnityAction<List<string>, string> inviteCallback = null, UnityAction inviteErrorCallback = null )
		{
			// Without the user-friends permission the call only logs; no dialog opens and neither
			// callback runs.
			if ( HasPermission( UserFriendsPermissionName ) )
			{
				sendToIds = null;
				string[] excludeIds = null;
				// Empty arrays are turned into null, so an empty list is passed to AppRequest as
				// no list rather than as zero recipients.
				if( idsToSendTo != null && idsToSendTo.Length > 0 )
				{
					sendToIds = idsToSendTo;
				}
				if( idsToExclude != null && idsToExclude.Length > 0 )
				{
					excludeIds = idsToExclude;
				}
				
				// Easiest way to unfocus all elements (using null doesn't always seems to work).
				EventSystem eventSystem = EventSystem.current;
				// The EventSystem is disabled while the dialog is open and re-enabled by the
				// callback from GetInviteFriendsCallback; if that callback never runs, UI input
				// stays off.
				if( eventSystem != null )
				{
					eventSystem.enabled = false;
				}
				
				Log( "FacebookService InviteFriends called." );
				
				List<object> filters = new List<object>();
				filters.Add( NonAppUserSpecifier );
				
				// A fresh tracking tag is generated for each dialog and passed through to the
				// success callback.
				string trackingTag = HSAnalyticsEvent.GenerateTrackingTag();
				AppRequest( InviteMessage, sendToIds, null, excludeIds, null, string.Empty, InviteTitle, GetInviteFriendsCallback( eventSystem, trackingTag, inviteCallback, inviteErrorCallback ) );
			}
			else
			{
				Log( "FacebookService InviteFriends called, but the user friends permissions has not been granted." );
			}
		}
		
		/// <summary>
		/// The returned delegate re-enables the EventSystem first, whatever the result.
		/// </summary>
		protected FacebookDelegate GetInviteFriendsCallback( EventSystem eventSystem, string trackingTag, UnityAction<List<string>, string> inviteCallback = null, UnityAction inviteErrorCallback = null )
		{
			return delegate( FBResult result )
			{
				if( eventSystem != null )
				{
					eventSystem.enabled = true;
				}
				
				// An SDK error or an empty response is only logged; neither inviteCallback nor
				// inviteErrorCallback is called in those cases.
				if( string.IsNullOrEmpty( result.Error ) == false )
				{
					Log( "FacebookService InviteFriends Error Response: " + result.Error );
				}
				else if( string.IsNullOrEmpty( result.Text ) == false )
				{
					Log( "FacebookService InviteFriends Success Response: " + result.Text );
					
					FacebookAppRequestModel appRequestModel = null;
					
					// A response that cannot be parsed leaves appRequestModel null, which the next
					// check treats as a cancelled dialog.
					try
					{
						appRequestModel = JsonConvert.DeserializeObject<FacebookAppRequestModel>( result.Text );
					}
					catch( Exception ex )
					{
						Debug.Log(ex);
					}
					
					// A null model, a cancelled flag, or a null or empty id list all count as
					// cancellation and trigger inviteErrorCallback.
					if( appRequestModel == null || appRequestModel.cancelled == true || appRequestModel.ids == null || appRequestModel.ids.Count == 0)
					{
						Log ("FacebookService InviteFriends cancelled.");
						Client.CrittercismService.LeaveBreadcrumb( "Player canceled send invites dialog" );
						
						if( inviteErrorCallback != null )
						{
							inviteErrorCallback();
						}
						return;
					}
					else if( appRequestModel.ids != null )
					{
						Log( "FacebookService InviteFriends invited count: " + appRequestModel.ids.Count );
						Client.CrittercismService.LeaveBreadcrumb( "FacebookService InviteFriends invited count: " + appRequestModel.ids.Count );
						
						// New ids are merged into alreadyInvitedIdsModel without duplicates, so
						// GetUsersToBeInvited leaves them out straight away, before the server
						// lists are refreshed.
						foreach( string id in appRequestModel.ids )
						{
							if( alreadyInvitedIdsModel.Contains( id ) == false )
							{
								alreadyInvitedIdsModel.Add( id );
							}
						}
						
						if( inviteCallback != null )
						{
							// The callback receives a copy of the ids, so changing that list does
							// not affect the parsed model.
							List<string> invitedIds = new List<string>( );
							invitedIds.AddRange( appRequestModel.ids );
							inviteCallback( invitedIds, trackingTag );
						} 
						return;
					}
					else
					{
						Log( "FacebookService InviteFriends list is null" );
					}
				}
				else
				{
					Log( "FacebookService InviteFriends empty Response" );
				}
			};
		}
		
		/// <summary>
		/// Linear search by id that returns string.Empty when nothing matches. playingFriendsModel
		/// must already be loaded.
		/// </summary>
		public string GetPlayingFriendName( string facebookID )
		{
			List<FacebookFriendData> friendData = playingFriendsModel.friendData;
			
			foreach( FacebookFriendData data in friendData )
			{
				if( data.id == facebookID )
				{
					return data.name;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// Same lookup over invitableFriendsModel, which must already be loaded.
		/// </summary>
		public string GetInvitableFriendName( string facebookID )
		{
			List<FacebookInvitableFriendData> friendData = invitableFriendsModel.friendData;
			
			foreach( FacebookInvitableFriendData data in friendData )
			{
				if( data.id == facebookID )
				{
					return data.name;
				}
			}
			return string.Empty;
		}
		
		/// <summary>
		/// The first count invitable friends not yet invited; empty before the friends are loaded.
		/// </summary>
		public List<FacebookInvitableFriendData> GetUsersToBeInvited( int count )
		{
			List<FacebookInvitableFriendData> users = new List<FacebookInvitableFriendData>( );
			if( invitableFriendsModel == null || invitableFriendsModel.friendData == null )
			{
				return users;
			}
			foreach( FacebookInvitableFriendData data in invitableFriendsModel.friendData )
			{
				// The count is checked before each add, so count 0 or less returns an empty list.
				// With count 3 and the first two friends already invited, friends three to five
				// are returned.
				if( users.Count >= count )
				{
					break;
				}
				if( alreadyInvitedIdsModel.Contains( data.id ) == false )
				{
					users.Add( data );
				}
			}
			return users;
		}
		#endregion
		
		#region Gifting Facebook Friends Functionality
		//A more customized call that would actually modify how Facebook sends the data would modify this method.
		public void GiftFriends(string[] idsToSendTo = null, string[] idsToExclude = null, string location = "", bool giftback = false, UnityAction<List<string>, string> friendsGiftedCallback = null, UnityAction giftingFailedCallback = null)
		{
			// Follows the same flow as InviteFriends, but attaches gift data built by
			// GetGiftDataString and passes the AppUserSpecifier filter to the dialog.
			if ( HasPermission( UserFriendsPermissionName ) )
			{
				// This local hides the sendToIds field, so a gift dialog leaves the last invite
				// recipients untouched.
				string[] sendToIds = null;
				string[] excludeIds = null;
				if( idsToSendTo != null && idsToSendTo.Length > 0 )
				{
					sendToIds = idsToSendTo;
				}
				if( idsToExclude != null && idsToExclude.Length > 0 )
				{
					excludeIds = idsToExclude;
				}
				
				// Easiest way to unfocus all elements (using null doesn't always seems to work).
				EventSystem eventSystem = EventSystem.current;
				if( eventSystem != null )
				{
					eventSystem.enabled = false;
				}
				
				Log( "FacebookService GiftFriends called." );
				List<object> filters = new List<object>();
				filters.Add( AppUserSpecifier );
				
				string trackingTag = HSAnalyticsEvent.GenerateTrackingTag();
				AppRequest( GiftMessage, sendToIds, filters, excludeIds, null, GetGiftDataString( SocialRequestType.gift, location, giftback, trackingTag ), GiftTitle, GetGiftFriendsCallback( eventSystem, trackingTag, friendsGiftedCallback, giftingFailedCallback ) );
			}
			else
			{
				Log( "FacebookService GiftFriends called, but the user friends permissions has not been granted." );
			}
		}
		
		/// <summary>
		/// successCallbackUsed is captured by the closure and shared by every call of the returned
		/// delegate. Once a success has reached friendsGiftedCallback, later failures delivered to
		/// the same delegate no longer call giftingFailedCallback.
		/// </summary>
		protected FacebookDelegate GetGiftFriendsCallback( EventSystem eventSystem, string trackingTag, UnityAction<List<string>, string> friendsGiftedCallback = null, UnityAction giftingFailedCallback = null )
		{
			bool successCallbackUsed = false;
			return delegate( FBResult result )
			{
				// A null result returns before the EventSystem is re-enabled, so input stays
				// disabled in that case.
				if(result == null)
				{
					return;
				}

				if( eventSystem != null )
				{
					eventSystem.enabled = true;
				}
				
				if( string.IsNullOrEmpty( result.Error ) == false )
				{
					Log( "FacebookService GiftFriends Error Response: " + result.Error );
				}
				else if( string.IsNullOrEmpty( result.Text ) == false )
				{
					Log( "FacebookService GiftFriends Success Response: " + result.Text );
					
					FacebookAppRequestModel appRequestModel = null;
					
					try
					{
						appRequestModel = JsonConvert.DeserializeObject<FacebookAppRequestModel>( result.Text );
					}
					catch( Exception ex )
					{
						Client.CrittercismService.LogHandledException (ex);
					}
					
					// Cancellation falls through to the failure callback at the end instead of
					// returning here; error and empty responses reach the same place.
					if( appRequestModel == null || appRequestModel.cancelled == true || appRequestModel.ids == null || appRequestModel.ids.Count == 0)
					{
						Log ("FacebookService GiftFriends cancelled.");
						Client.CrittercismService.LeaveBreadcrumb( "Player canceled send gifts dialog" );
					}
					else if( appRequestModel.ids != null )
					{
						Log( "FacebookService GiftFriends gifted count: " + appRequestModel.ids.Count );
						Client.CrittercismService.LeaveBreadcrumb( "FacebookService GiftFriends gifted count: " + appRequestModel.ids.Count );
					
						HSAnalyticsEvent giftSentEvent = new HSAnalyticsEvent( "FacebookGiftSent" );
						giftSentEvent.SetProperty( "gift_method", "lobby_dialog" );
						giftSentEvent.SetProperty( "gifts_sent", appRequestModel.ids.Count );
						giftSentEvent.SetProperty( "sent_to", string.Join( ",", appRequestModel.ids.ToArray() ) );
						giftSentEvent.SetProperty( "unique_tag", trackingTag );
						// The player's gift amount is divided by 100 for the event; for example,
						// 2500 is reported as 25.
						giftSentEvent.SetProperty("gift_coins", Client.HSPlayer.GiftAmount / 100);
						Client.Broadcast( giftSentEvent );
						
						// Recorded ids are added to alreadyGiftedIdsModel, which FriendsDataModel
						// events can later replace wholesale.
						foreach( string id in appRequestModel.ids )
						{
							if( alreadyGiftedIdsModel.Contains( id ) == false )
							{
								alreadyGiftedIdsModel.Add( id );
							}
						}
						
						if( friendsGiftedCallback != null )
						{
							successCallbackUsed = true;
							friendsGiftedCallback( appRequestModel.ids, trackingTag );
						}
						return;
					}
					else
					{
						Log( "FacebookService GiftFriends list is null" );
					}
				}
				else
				{
					Log( "FacebookService GiftFriends empty Response" );
				}
				
				if( giftingFailedCallback != null && successCallbackUsed == false )
				{
					giftingFailedCallback();
				} 
			};
		}
		
		/// <summary>
		/// Builds an ampersand-separated key=value string with no escaping. For gift, location
		/// "lobby", giftback false and tag t, it gives
		/// "type=gift&amp;tracking=t&amp;st1=gift&amp;st2=standard&amp;st3=lobby&amp;giftback=False".
		/// A location that contains '&amp;' or '=' would add extra fields.
		/// </summary>
		protected string GetGiftDataString( SocialRequestType type, string location, bool giftback, string trackingTag )
		{
			string data = string.Empty;
			data += "type=" + type.ToString();
			data += "&tracking=" + trackingTag;
			data += "&st1=" + type.ToString();
			data += "&st2=standard";
			data += "&st3=" + location;
			data += "&giftback=" + giftback.ToString();
			return data;
		}
		#endregion
		
		#region Request Friends Functionality
		//A more customized call that would actually modify how Facebook sends the data would modify this method.
		public void RequestFriends(string[] idsToSendTo = null, string[] idsToExclude = null, string location = "", UnityAction<List<string>, string> requestCallback = null, UnityAction requestErrorCallback = null )
		{
			// Same flow as GiftFriends, using the ask-for request type with giftback always false,
			// and AskMessage and AskTitle for the dialog.
			if ( HasPermission( UserFriendsPermissionName ) )
			{
				string[] sendToIds = null;
				string[] excludeIds = null;
				if( idsToSendTo != null && idsToSendTo.Length > 0 )
				{
					sendToIds = idsToSendTo;
				}
				if( idsToExclude != null && idsToExclude.Length > 0 )
				{
					excludeIds = idsToExclude;
				}
				
				// Easiest way to unfocus all elements (using null doesn't always seems to work).
				EventSystem eventSystem = EventSystem.current;
				if( eventSystem != null )
				{
					eventSystem.enabled = false;
				}
				
				Log( "FacebookService RequestFriends called." );
 
				List<object> filters = new List<object>();
				filters.Add( AppUserSpecifier );
				
				string trackingTag = HSAnalyticsEvent.GenerateTrackingTag();
				AppRequest( AskMessage, sendToIds, filters, excludeIds, null, GetGiftDataString( SocialRequestType.askfor, location, false, trackingTag ), AskTitle, GetRequestFriendsCallback( eventSystem, trackingTag, requestCallback, requestErrorCallback ) );
			}
			else
			{
				Log( "FacebookService RequestFriends called, but the user friends permissions has not been granted." );
			}
		}
		
		/// <summary>
		/// Works like the invite callback, except that success also broadcasts a
		/// FacebookGiftRequest analytics event and the ids go to alreadyRequestedIdsModel.
		/// </summary>
		protected FacebookDelegate GetRequestFriendsCallback( EventSystem eventSystem, string trackingTag, UnityAction<List<string>, string> requestCallback = null, UnityAction requestErrorCallback = null )
		{
			return delegate( FBResult result ) {
				if( eventSystem != null )
				{
					eventSystem.enabled = true;
				}
				
				if( string.IsNullOrEmpty( result.Error ) == false )
				{
					Log( "FacebookService RequestFriends Error Response: " + result.Error );
				}
				else if( string.IsNullOrEmpty( result.Text ) == false )
				{
					Log( "FacebookService RequestFriends Success Response: " + result.Text );
					
					FacebookAppRequestModel appRequestModel = null;
					
					try
					{
						appRequestModel = JsonConvert.DeserializeObject<FacebookAppRequestModel>( result.Text );
					}
					catch( Exception ex )
					{
						Debug.Log(ex);
					}
					
					if( appRequestModel == null || appRequestModel.cancelled == true || appRequestModel.ids == null || appRequestModel.ids.Count == 0)
					{
						Log ("FacebookService RequestFriends cancelled.");
						Client.CrittercismService.LeaveBreadcrumb( "Player canceled send help requests dialog" );
						
						if( requestErrorCallback != null )
						{
							requestErrorCallback();
						}
						return;
					}
					else if( appRequestModel.ids != null )
					{
						Log( "FacebookService Request Help count: " + appRequestModel.ids.Count );
						Client.CrittercismService.LeaveBreadcrumb( "FacebookService Request Help count: " + appRequestModel.ids.Count );
					
						HSAnalyticsEvent giftRequestEvent = new HSAnalyticsEvent( "FacebookGiftRequest" );
						giftRequestEvent.SetProperty( "askfor_method", "lobby_dialog" );
						giftRequestEvent.SetProperty( "askfor_sent", appRequestModel.ids.Count );
						giftRequestEvent.SetProperty( "sent_to", string.Join( ",", appRequestModel.ids.ToArray() ) );
						giftRequestEvent.SetProperty( "unique_tag", trackingTag );
						Client.Broadcast( giftRequestEvent );
						
						foreach( string id in appRequestModel.ids )
						{
							if( alreadyRequestedIdsModel.Contains( id ) == false )
							{
								alreadyRequestedIdsModel.Add( id );
							}
						}
						
						if( requestCallback != null )
						{
							// The parsed id list itself is passed on, not a copy.
							requestCallback( appRequestModel.ids, trackingTag );
						} 
						return;
					}
					else
					{
						Log( "FacebookService RequestFriends list is null" );
					}
				}
				else
				{
					Log( "FacebookService RequestFriends empty Response" );
				}
			};
		}
		#endregion
		
		#region Gift Getters/Setters
		/// <summary>
		/// These getters return the live lists. Callers that change them change the service's
		/// state, and an update event can later swap in a different list object.
		/// </summary>
		public List<string> GetAlreadyGiftedIds ()
		{
			return alreadyGiftedIdsModel;
		}
		
		public List<string> GetAlreadyInvitedIds ()
		{
			return alreadyInvitedIdsModel;
		}
		
		public List<string> GetAlreadyRequestedIds ()
		{
			return alreadyRequestedIdsModel;
		}
		
		/// <summary>
		/// Adds the id to alreadyRequestedIdsModel, and only when it is not already present.
		/// </summary>
		public void AddAlreadyInvitedId(string id)
		{
			if( alreadyRequestedIdsModel.Contains( id ) == false )
			{
				alreadyRequestedIdsModel.Add( id );
			}
		}
		
		/// <summary>
		/// With includeCollectedGifts true, the live list is returned; otherwise a new list of the
		/// uncollected gifts is built.
		/// </summary>
		public List<HSGiftModel> GetGifts( bool includeCollectedGifts = false )
		{
			if( includeCollectedGifts == true )
			{
				return giftModel;
			}
			
			List<HSGiftModel> giftModelAvailable = new List<HSGiftModel>( );
			foreach( HSGiftModel gift in giftModel )
			{
				if( gift.Collected == false )
				{
					giftModelAvailable.Add( gift );
				}
			}
			return giftModelAvailable;
		}
		
		public List<HSGiftModel> GetCollectedGifts( )
		{
			List<HSGiftModel> collectedGiftModel = new List<HSGiftModel>( );
			foreach( HSGiftModel gift in giftModel )
			{
				if( gift.Collected == true )
				{
					collectedGiftModel.Add( gift );
				}
			}
			return collectedGiftModel;
		}
		
		public int GetGiftsToCollectCount( )
		{
			int uncollectedGiftCount = 0;
			foreach( HSGiftModel gift in giftModel )
			{
				if( gift.Collected == false )
				{
					uncollectedGiftCount++;
				}
			}
			return uncollectedGiftCount;
		}
		
		/// <summary>
		/// Marks every gift whose GiftIndex matches, not only the first one; an unknown id changes
		/// nothing.
		/// </summary>
		public void MarkGiftCollected( int giftId )
		{
			foreach( HSGiftModel gift in giftModel )
			{
				if( gift.GiftIndex == giftId )
				{
					gift.Collected = true;
				}
			}
		}
		
		/// <summary>
		/// Reads the daily allowance straight from FriendsDataModel; it is not cached here.
		/// </summary>
		public int GetGiftCollectLimit()
		{
			return Client.FriendsDataModel.GiftsAvailableToday;
		}
		#endregion

		#region Gift Update Methods
		/// <summary>
		/// The JSON round trip builds a fresh list of new HSGiftModel objects, so MarkGiftCollected
		/// changes these copies and not the array passed in.
		/// </summary>
		private void HandleGiftsUpdated(HSGiftModel[] gifts)
		{
			string giftsUpdatedJson = JsonConvert.SerializeObject(gifts);
			giftModel = JsonConvert.DeserializeObject<List<HSGiftModel>>(giftsUpdatedJson);
		}
		
		/// <summary>
		/// The same round trip turns each incoming array into a new List&lt;string&gt;, replacing
		/// any ids the dialog callbacks had appended.
		/// </summary>
		private void HandleAlreadyGiftedIdsUpdated(string[] alreadyGiftedIds)
		{
			string json = JsonConvert.SerializeObject(alreadyGiftedIds);
			alreadyGiftedIdsModel = JsonConvert.DeserializeObject<List<string>>(json);
		}
		
		private void HandleAlreadyInvitedIdsUpdated(string[] alreadyInvitedIds)
		{
			string json = JsonConvert.SerializeObject(alreadyInvitedIds);
			alreadyInvitedIdsModel = JsonConvert.DeserializeObject<List<string>>(json);
		}
		
		private void HandleAlreadyRequestedIdsUpdated(string[] alreadyRequestedIds)
		{
			string json = JsonConvert.SerializeObject(alreadyRequestedIds);
			alreadyRequestedIdsModel = JsonConvert.DeserializeObject<List<string>>(json);
		}
		#endregion
		
		#region Facebook Picture Functionality
		/// <summary>
		/// Returns null for a null id or an id not yet cached; it never starts a download.
		/// </summary>
		public Sprite GetFacebookPicture( string facebookId )
		{
			Sprite picture = null;
			
			if( facebookId != null && pictureSprites.ContainsKey( facebookId ) == true )
			{
				picture =  pictureSprites[ facebookId ];
			}
			return picture;
		}
		
		/// <summary>
		/// Waits for the download (or for a download already in flight for the same URL), then
		/// assigns the sprite only if one was cached. A failed download leaves the image unchanged.
		/// </summary>
		public IEnumerator AssignFacebookIcon(Image image, string userId)
		{
			yield return StartCoroutine( DoDownloadFacebookPicture( userId ) );
			Sprite pictureSprite = GetFacebookPicture( userId );
			if( image != null && pictureSprite != null )
			{
				image.sprite = pictureSprite;
			}
		}
		
		public IEnumerator DoDownloadFacebookPicture( string facebookId )
		{
			if( facebookId == null )
			{
				yield break;
			}
			// For example, with width 100 and height 100 and id 123, the URL is APIVersion +
			// "/123/picture?width=100&height=100".
			string url = APIVersion + '/' + facebookId + "/picture" + "?width=" + PictureWidth + "&height=" + PictureHeight;
			
			// The cache is keyed by id and the in-flight list by URL; an id that is already cached
			// ends the coroutine without any request.
			if( pictureSprites.ContainsKey( facebookId ) == true )
			{
				yield break;
			}
			
			if( activePictureDownloads.Contains( url ) == true )
			{
				// Polls each frame until the first download's success or error delegate removes
				// the URL. The coroutine then ends without checking whether that download
				// succeeded.
				while( activePictureDownloads.Contains( url ) == true )
				{
					yield return null;
				}
			}
			else
			{
				// The URL is recorded before the call starts, so concurrent callers for the same
				// id wait instead of making a duplicate request that would collide on
				// pictureSprites.Add.
				activePictureDownloads.Add( url );
				yield return StartCoroutine( DoAPICall( url, GetPictureSuccessDelegate(facebookId, url), GetPictureErrorDelegate(facebookId, url) ) );
			}
		}
		
		private UnityAction<FBResult> GetPictureSuccessDelegate(string facebookId, string url)
		{
			return delegate(FBResult result) {
				// The URL is removed first, which releases any waiting coroutines even when the
				// result has no texture.
				activePictureDownloads.Remove( url );
				
				if( result.Error == null && result.Texture != null )
				{
					// The sprite covers the whole texture with its pivot at the centre.
					Sprite sprite = Sprite.Create( result.Texture, new Rect( 0, 0, result.Texture.width, result.Texture.height ), new Vector2( 0.5f, 0.5f ) );
					sprite.name = "FacebookSprite" + facebookId;
					pictureSprites.Add( facebookId, sprite );
				}
			};
		}

		private UnityAction<Exception> GetPictureErrorDelegate(string facebookId, string url)
		{
			// Releases the in-flight URL and reports the error; nothing is cached, so a later
			// request for the same id tries again.
			return delegate(Exception ex) {
					activePictureDownloads.Remove( url );
					
					Client.CrittercismService.LeaveBreadcrumb( ex.Message + "Error loading facebook picture" );
					Client.CrittercismService.LogHandledException( ex );
			};
		}
		
		/// <summary>
		/// Destroys the cached sprite's texture before dropping the entry; unknown ids are ignored.
		/// </summary>
		public void FlushFacebookPicture( string facebookId )
		{
			if( pictureSprites.ContainsKey( facebookId ) == true )
			{
				UnityEngine.Object.Destroy( pictureSprites[ facebookId ].texture);
				pictureSprites.Remove( facebookId );
			}
		}
		
		/// <summary>
		/// Destroys every cached texture, then clears the map. Any Image still showing one of these
		/// sprites loses its texture.
		/// </summary>
		public void FlushAllFacebookPictures()
		{
			foreach( KeyValuePair< string,  Sprite> pictureSprite in pictureSprites )
			{
				UnityEngine.Object.Destroy( pictureSprite.Value.texture );
			}
			pictureSprites.Clear();
		}
		
		/// <summary>
		/// Clears everything rather than trimming the excess: with a limit of 50 and 51 entries,
		/// all 51 are flushed.
		/// </summary>
		public void FlushAllFacebookPicturesIfOverLimit()
		{
			if( pictureSprites.Count > CachedPictureLimit ) 
			{
				FlushAllFacebookPictures();
			}			
		}
		#endregion
		
		#region Facebook Likes Functionality
		public void GetLikesApp(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			StartCoroutine(DoGetLikesApp(onSuccess, onError));
		}
		
		/// <summary>
		/// Without the likes permission the call makes no request but still calls onSuccess, so
		/// callers continue as if it had succeeded.
		/// </summary>
		public IEnumerator DoGetLikesApp(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			if ( HasPermission( UserLikesPermissionName ) )
			{
				// The likes path is followed by '/' and the app id taken from the SDK.
				yield return StartCoroutine( DoAPICall( APIVersion + LikesQuery + '/' + FB.AppId, result => {	
					Log ( "FacebookService likes app response: " + result.Text );
					if( onSuccess != null )
					{
						onSuccess();
					}
				}, onError ));
			}
			else
			{
				Log( "FacebookService requested to get likes without the facebook permission to do so." );
				if( onSuccess != null )
				{
					onSuccess();
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Maps the client environment to a prefix string; Development and any unlisted value share
		/// the default branch.
		/// </summary>
		protected string GetS3Prefix( )
		{
			string prefix = "hscdev";
			switch( Client.Environment )
			{
			
			case SGEnvironment.Development:
			default:
				{
					prefix = "hscdev";
					break;
				}
			
			case SGEnvironment.Staging:
				{
					prefix = "hscqa";
					break;
				}
			
			case SGEnvironment.Production:
				{
					prefix = "hscprod";
					break;
				}
			}
			return prefix;
		}
		
		/// <summary>
		/// Each replacement is applied in order to the caption, description and picture path, so
		/// later pairs see the text produced by earlier ones.
		/// </summary>
		public void PostFeed( List<HSFacebookShareData> shareReplacements, string caption, string description, string pictureURL, string analyticsLocation = "", string analyticsType = "timeline_post" )
		{
			for( int i = 0; i < shareReplacements.Count; i++ )
			{
				caption = caption.Replace( shareReplacements[ i ].stringToRemove, shareReplacements[ i ].stringToInsert );
				description = description.Replace( shareReplacements[ i ].stringToRemove, shareReplacements[ i ].stringToInsert );
				pictureURL = pictureURL.Replace( shareReplacements[ i ].stringToRemove, shareReplacements[ i ].stringToInsert );
			}

			// The analytics event is sent only when a location is given; the default empty
			// location skips it.
			if( analyticsLocation != string.Empty )
			{
				string trackingTag = HSAnalyticsEvent.GenerateTrackingTag();
				HSAnalyticsEvent postEvent = new HSAnalyticsEvent( "FacebookStreamPost" );
				postEvent.SetProperty( "post_type", analyticsType );
				postEvent.SetProperty( "post_location", analyticsLocation );
				postEvent.SetProperty( "unique_tag", trackingTag );
				Client.Broadcast( postEvent );
			}
			// The picture path is appended, after a '/', to the client asset domain, so pictureURL
			// is expected to be relative.
			Feed(Client.HSPlayer.FacebookId, Client.GetAppStoreLink(), "Hot Shot Casino", caption , description, Client.AssetBundles.GetClientUrlDomain() + "/" + pictureURL, 
				string.Empty, string.Empty, string.Empty, string.Empty, null, GetPostFeedCallback( string.Empty ));
			// The loading spinner is shown after Feed is called and is hidden by the delegate from
			// GetPostFeedCallback.
			Broadcast( new HSLoadingSpinnerShowEvent( string.Empty, string.Empty ) );
		}
		
		/// <summary>
		/// Posts a bare link with an optional reference. The spinner is shown here, but hiding it
		/// is left to the callback the caller passes.
		/// </summary>
		protected void PostFeed( string link, string reference, FacebookDelegate callback )
		{
			Log( "FacebookService PostFeed link: " + link );
			
			Feed(string.Empty, link, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, string.Empty, reference, null, callback);
			Broadcast( new HSLoadingSpinnerShowEvent( string.Empty, string.Empty ) );
		}
		
		/// <summary>
		/// The delegate hides the spinner first and then only logs; the payload argument is not
		/// read by it.
		/// </summary>
		protected FacebookDelegate GetPostFeedCallback( string payload )
		{
			return delegate(FBResult result)
			{
				Broadcast( new HSLoadingSpinnerHideEvent() );
				if (result.Error != null)
                {
                    Log( "FacebookService PostFeed callback error response: " + result.Error );
                }
                else
                {
                    Log( "FacebookService PostFeed callback response: " + result.Text );
                }
			};
		}
		
		
		#region SGService Overrides

		/// <summary>
		/// Waits for SDK initialization, then sends a GET with the optional form data. The
		/// coroutine then polls each frame until the response handler sets callSuccessful or error,
		/// so callers that yield on it resume only after onSuccess or onError has run.
		/// </summary>
		protected IEnumerator DoAPICall(string query, UnityAction<FBResult> onSuccess = null, UnityAction<Exception> onError = null, Dictionary<string,string> formData = null)
		{
			bool callSuccessful = false;
			Exception error = null;
			
			while( IsInitialized == false )
			{
				yield return null;
			}
			
			API(query, Facebook.HttpMethod.GET, result =>
			{
				if(result.Error != null)
				{
					// A failure is wrapped in SGFacebookException and passed to onError, or logged
					// as a breadcrumb and handled exception when no handler is given.
					error = new SGFacebookException(this, result.Error);
					if(onError != null)
					{
						onError( error );
					}
					else
					{
						Client.CrittercismService.LeaveBreadcrumb( error.Message + "Error making API call" );
						Client.CrittercismService.LogHandledException( error );
					}
				}
				else
				{
					string payload = "FacebookService API query: " + query + " response: " + result.Text;
					Log ( payload );
					// onSuccess is called without a null check, so every caller must supply it;
					// callSuccessful is set only after it returns.
					onSuccess(result);
					callSuccessful = true;
				}
			}, formData);
			
			// If onSuccess throws, neither flag is set and this loop keeps waiting.
			while( callSuccessful == false && error == null )
			{
				yield return null;
			}
		}
		#endregion
	}
}
