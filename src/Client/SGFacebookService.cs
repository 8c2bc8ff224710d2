/*
 * Wraps the Facebook Unity SDK's static FB class as a client service. Initialize registers a
 * friend-models handler and starts FB.Init, whose callback sets m_initialized. DoLogin polls
 * IsInitialized each frame, calls FB.Login with Scope, then polls again until the SDK's callback
 * has stored a result. The other SDK calls are passed on unchanged, and their results reach
 * callers only through their callbacks. Friend models from ISGFacebookFriendModelsEvent are merged
 * into m_friends by Id, read back by GetFriend and GetFriends, and dropped by Logout; Dispose
 * removes the handler that Initialize added.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Facebook over the SDK's static FB: it initializes the SDK when the service is initialized,
	/// logs in with the configured scope, and passes requests, feed posts and graph calls through.
	/// Friends broadcast in an ISGFacebookFriendModelsEvent are kept for GetFriend/GetFriends.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public abstract class SGFacebookService : SGMonoBehaviourService, ISGFacebookService
	{
		/// <summary>
		/// Comma-separated permissions asked for at login.
		/// </summary>
		[JsonProperty("scope")]
		private string m_scope = string.Empty;

		[JsonProperty("serializer")]
		private ISGSerializationService m_serializer;

		/// <summary>
		/// Set only by the FB.Init completion callback and never cleared in this class;
		/// IsInitialized needs both this flag and the SDK's own flag.
		/// </summary>
		private bool m_initialized;
		/// <summary>
		/// A concrete subclass is needed because UnityEvent&lt;T&gt; is abstract and cannot be
		/// created directly.
		/// </summary>
		private readonly UnityEvent<bool> m_onHideUnity = new BoolEvent();
		/// <summary>
		/// Keyed by friend Id, so a later model with the same Id replaces the earlier one.
		/// </summary>
		private readonly Dictionary<string, ISGFacebookFriendModel> m_friends = new Dictionary<string, ISGFacebookFriendModel>();

		private class BoolEvent : UnityEvent<bool> { }

		/// <summary>
		/// The configured serializer, or the client's.
		/// </summary>
		protected ISGSerializationService Serializer
		{
			get { return m_serializer != null ? m_serializer : Client.Serializer; }
		}

		public bool IsInitialized { get { return m_initialized && FB.IsInitialized; } }
		public bool IsLoggedIn { get { return FB.IsLoggedIn; } }
		public string AppId { get { return FB.AppId; } }
		public string UserId { get { return FB.UserId; } }
		public string AccessToken { get { return FB.AccessToken; } }
		public string KeyHash { get { return FB.Android.KeyHash; } }
		public DateTime AccessTokenExpiresAt { get { return FB.AccessTokenExpiresAt; } }
		public string Scope { get { return m_scope; } }

		/// <summary>
		/// Raised when a Facebook dialog hides the game (false) and when it shows it again (true).
		/// </summary>
		public UnityEvent<bool> OnHideUnity { get { return m_onHideUnity; } }

		public override void Initialize(ISGClient provider)
		{
			base.Initialize(provider);
			Add<ISGFacebookFriendModelsEvent>(HandleFriendModels);
			// The first callback marks this service ready; the second passes the SDK's shown flag
			// straight to OnHideUnity listeners.
			FB.Init(delegate { m_initialized = true; }, delegate(bool isUnityShown) { OnHideUnity.Invoke(isUnityShown); });
		}

		protected override void Dispose(bool disposing)
		{
			Remove<ISGFacebookFriendModelsEvent>(HandleFriendModels);
			base.Dispose(disposing);
		}

		#region Login
		public void Login(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			// StartCoroutine runs DoLogin up to its first yield at once, so when the SDK is ready
			// and a user is already logged in, onSuccess is called before Login returns.
			StartCoroutine(DoLogin(onSuccess, onError));
		}

		/// <summary>
		/// Waits for the SDK, then logs in with Scope. A player who closes the dialog gets an
		/// SGFacebookLoginCancelledException, any other failure an SGFacebookException.
		/// </summary>
		public IEnumerator DoLogin(UnityAction onSuccess = null, UnityAction<Exception> onError = null)
		{
			// Polls once per frame; until FB.Init's callback has run, neither onSuccess nor
			// onError is called.
			while (!IsInitialized)
			{
				yield return null;
			}
			if (!FB.IsLoggedIn)
			{
				FBResult answer = null;
				// The result arrives through a callback, so it is kept in a local and the loop
				// below waits for it across frames.
				FB.Login(Scope, delegate(FBResult result) { answer = result; });
				while (answer == null)
				{
					yield return null;
				}
				// Success is judged by the SDK's login state after the callback, not by the
				// contents of the result.
				if (!FB.IsLoggedIn)
				{
					Exception error = IsCancelled(answer)
						? new SGFacebookLoginCancelledException(this)
						: new SGFacebookException(this, string.IsNullOrEmpty(answer.Error) ? "Facebook login failed." : answer.Error);
					LogWarning(error.Message);
					if (onError != null)
					{
						onError(error);
					}
					// Ends the coroutine so the success log and onSuccess never follow a failure.
					yield break;
				}
			}
			Log("FacebookService logged in user " + UserId);
			if (onSuccess != null)
			{
				onSuccess();
			}
		}

		public void Logout()
		{
			FB.Logout();
			// Clearing the cache keeps one user's friends from being returned after the next
			// login.
			m_friends.Clear();
		}

		private static bool IsCancelled(FBResult result)
		{
			try
			{
				// Counts as cancelled only when Text is a JSON object whose "cancelled" value is
				// true: {"cancelled":true} gives true, while {"cancelled":false}, a missing key or
				// empty text give false.
				JObject answer = string.IsNullOrEmpty(result.Text) ? null : JObject.Parse(result.Text);
				return answer != null && answer.Value<bool?>("cancelled") == true;
			}
			catch (JsonException)
			{
				// Unparseable text counts as not cancelled, so DoLogin reports a general login
				// failure and no exception escapes the coroutine.
				return false;
			}
		}
		#endregion

		#region SDK calls
		public void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
		{
			FB.AppRequest(message, actionType, objectId, to, data, title, callback);
		}

		public void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
		{
			FB.AppRequest(message, actionType, objectId, filters, excludeIds, maxRecipients, data, title, callback);
		}

		public void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
		{
			FB.AppRequest(message, to, filters, excludeIds, maxRecipients, data, title, callback);
		}

		public void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
		{
			FB.Feed(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, actionName, actionLink, reference, properties, callback);
		}

		public void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
		{
			FB.API(query, method, callback, formData);
		}

		public void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
		{
			FB.API(query, method, callback, formData);
		}

		public void ActivateApp()
		{
			FB.ActivateApp();
		}

		public void GetDeepLink(FacebookDelegate callback)
		{
			FB.GetDeepLink(callback);
		}

		public void GameGroupCreate(string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null)
		{
			FB.GameGroupCreate(name, description, privacy, callback);
		}

		public void GameGroupJoin(string id, FacebookDelegate callback = null)
		{
			FB.GameGroupJoin(id, callback);
		}
		#endregion

		#region Friends
		public T GetFriend<T>(string id) where T : class, ISGFacebookFriendModel
		{
			ISGFacebookFriendModel friend;
			// The null check matters because Dictionary.TryGetValue throws on a null key; an
			// unknown id or a model that is not a T also yields null.
			return id != null && m_friends.TryGetValue(id, out friend) ? friend as T : null;
		}

		public IEnumerable<T> GetFriends<T>() where T : class, ISGFacebookFriendModel
		{
			// ToList returns a snapshot, so later friend events do not change what the caller is
			// enumerating; models that are not T are skipped.
			return m_friends.Values.OfType<T>().ToList();
		}

		private void HandleFriendModels(ISGFacebookFriendModelsEvent e)
		{
			foreach (ISGFacebookFriendModel friend in e.Friends)
			{
				// Merges rather than replaces, so friends missing from this event stay cached.
				m_friends[friend.Id] = friend;
			}
		}
		#endregion
	}
}
