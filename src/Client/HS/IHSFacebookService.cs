/*
 * Declares the client's Facebook service contract, combining the foundation logging, service,
 * social network and JSON interfaces with permission, friend, request, gift, feed and profile
 * picture operations. Most fetch operations come in pairs: a void method and an IEnumerator Do
 * method that take the same optional success and error callbacks. The success callbacks carry no
 * data, and the permission and friend models are exposed alongside them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA.Client.HS;
using RENNOTIA.Foundation;
using UnityEngine;
using UnityEngine.Events;
using Facebook;

namespace RENNOTIA.Client.HS
{
	public interface IHSFacebookService : IDisposable, ISGLogging, ISGService, ISGFacebookService, ISGSocialNetworkService, ISGJsonReference
	{
		/// <summary>
		/// Exposes permission names as strings, the same type as the permissionName argument that
		/// HasPermission takes.
		/// </summary>
		string InstalledPermissionName { get; }
		string BasicInfoPermissionName { get; }
		string PublicProfilePermissionName { get; }
		string UserFriendsPermissionName { get; }
		string BookmarkedPermissionName { get; }
		string PublishActionsPermissionName { get; }
		string UserLikesPermissionName { get; }
		string EmailPermissionName { get; }
		
		FacebookPermissionsModel permissionsModel { get; }
		bool HasPermission (string permissionName);

		FacebookPlayingFriendsModel playingFriendsModel { get; }
		FacebookGetInvitableFriendsModel invitableFriendsModel { get; }

		/// <summary>
		/// Both callbacks default to null, so callers of either the void method or its Do twin may
		/// omit them.
		/// </summary>
		void CheckPermissions (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		IEnumerator DoCheckPermissions (UnityAction onSuccess = null, UnityAction<Exception> onError = null);

		void GetLikesApp (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		IEnumerator DoGetLikesApp (UnityAction onSuccess = null, UnityAction<Exception> onError = null);

		void GetPlayingFriends (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		IEnumerator DoGetPlayingFriends (UnityAction onSuccess = null, UnityAction<Exception> onError = null);

		void GetInvitableFriends (UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		IEnumerator DoGetInvitableFriends (UnityAction onSuccess = null, UnityAction<Exception> onError = null);

		/// <summary>
		/// Optional arrays choose recipients to send to or leave out; the success callback receives
		/// a list of strings and a string, while the error callback takes no arguments.
		/// </summary>
		void RequestFriends (string[] idsToSendTo = null, string[] idsToExclude = null, string location = "", UnityAction<List<string>, string> requestCallback = null, UnityAction requestErrorCallback = null);
		List<string> GetAlreadyRequestedIds ();

		void InviteFriends (string[] idsToSendTo = null, string[] idsToExclude = null, UnityAction<List<string>, string> inviteCallback = null, UnityAction inviteErrorCallback = null);
		List<string> GetAlreadyInvitedIds ();
		string GetPlayingFriendName (string facebookID);
		string GetInvitableFriendName (string facebookID);
		List<FacebookInvitableFriendData> GetUsersToBeInvited (int count);
		void AddAlreadyInvitedId (string id);

		/// <summary>
		/// giftback defaults to false; like RequestFriends and InviteFriends, success reports a
		/// list of strings plus a string.
		/// </summary>
		void GiftFriends (string[] idsToSendTo = null, string[] idsToExclude = null, string location = "", bool giftback = false, UnityAction<List<string>, string> friendsGiftedCallback = null, UnityAction giftingFailedCallback = null);
		List<string> GetAlreadyGiftedIds ();
		List<HSGiftModel> GetGifts (bool includeCollectedGifts = false);
		int GetGiftCollectLimit ();
		int GetGiftsToCollectCount ();

		/// <summary>
		/// The share data list goes along with caption, description and picture URL, and the
		/// analytics type defaults to "timeline_post".
		/// </summary>
		void PostFeed (List<HSFacebookShareData> shareReplacements, string caption, string description, string pictureURL, string analyticsLocation = "", string analyticsType = "timeline_post");
		void MarkGiftCollected (int giftId);
		List<HSGiftModel> GetCollectedGifts ();

		/// <summary>
		/// Pictures are keyed by Facebook id: this returns a Sprite directly,
		/// DoDownloadFacebookPicture is an IEnumerator, and the Flush methods drop one picture, all
		/// pictures, or all pictures when over a limit.
		/// </summary>
		Sprite GetFacebookPicture (string facebookId);
		IEnumerator DoDownloadFacebookPicture (string facebookId);
		void FlushAllFacebookPictures ();
		void FlushFacebookPicture (string facebookId);
		void FlushAllFacebookPicturesIfOverLimit ();
		/// <summary>
		/// Takes a UI Image and a user id and returns an IEnumerator, so it has to be driven as a
		/// coroutine.
		/// </summary>
		IEnumerator AssignFacebookIcon (UnityEngine.UI.Image image, string userId);
	}
}
