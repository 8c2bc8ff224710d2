/*
 * Declares the social-network service contract built on the Facebook SDK. It inherits logging,
 * service messaging, login state and JSON reference support, and adds app identity and token
 * details. It also wraps SDK calls for requests, feeds, graph API queries, deep links and game
 * groups, and supports login and logout. Friend lookups are generic, so callers choose the
 * concrete friend model.
 */
using System;
using Facebook;
using UnityEngine;
using UnityEngine.Events;

using System.Collections.Generic;
using System.Collections;

namespace RENNOTIA.Client
{
	public interface ISGFacebookService : IDisposable, ISGLogging, ISGService, ISGSocialNetworkService, ISGJsonReference
	{
		/// <summary>
		/// Callers should check this before using the SDK-backed calls below.
		/// </summary>
		bool IsInitialized {get;}

		string AppId { get; }
		string UserId { get; }
		string AccessToken { get; }
		string KeyHash { get;}
		DateTime AccessTokenExpiresAt {get; }
		string Scope { get; }
		
		/// <summary>
		/// Raised with a bool that reports whether the Unity view should hide or show.
		/// </summary>
		UnityEvent<bool> OnHideUnity { get; }
		
		/// <summary>
		/// This first overload targets explicit recipient ids with an action type. The next adds
		/// filters, exclusions and a recipient cap, and the third drops the action type.
		/// </summary>
		void AppRequest (string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null);
		void AppRequest (string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null);
		void AppRequest (string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null);
		void Feed (string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null);
		void API (string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null);
		/// <summary>
		/// Same query call as above, but the form data comes as a WWWForm and the callback has no
		/// default.
		/// </summary>
		void API (string query, HttpMethod method, FacebookDelegate callback, WWWForm formData);
		void ActivateApp ();
		void GetDeepLink (FacebookDelegate callback);
		void GameGroupCreate (string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null);
		void GameGroupJoin (string id, FacebookDelegate callback = null);
		void Login(UnityAction onSuccess = null, UnityAction<Exception> onError = null);
		/// <summary>
		/// Returns an IEnumerator so login can run as a coroutine, with the same success and error
		/// callbacks as Login.
		/// </summary>
		IEnumerator DoLogin(UnityAction onSuccess = null, UnityAction<Exception> onError = null);

		/// <summary>
		/// T must be a reference type that implements ISGFacebookFriendModel.
		/// </summary>
		T GetFriend<T>(string id) where T : class, ISGFacebookFriendModel;
		IEnumerable<T> GetFriends<T>() where T : class, ISGFacebookFriendModel;
		void Logout();
	}
}
