// Stands in for the Facebook SDK for Unity (v6 API: global FB, FBResult, OGActionType; namespace
// Facebook with the delegates and HttpMethod). A sign-in service with no network: it logs
// a test user in, keeps that user's friends, and answers graph queries, request and feed dialogs
// from that state as JSON text. Answers arrive on a later frame (see PluginCallbacks). The environment
// variable FACEBOOK_TEST_USER=<an installed friend's id> signs that friend in instead (a second device),
// whose friends are then the test user and the others. An access token names its user (TryReadToken),
// which the stand-in game server reads as the real one asks Facebook.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using Facebook;
using Newtonsoft.Json;
using Plugins;
using UnityEngine;

namespace Facebook
{
	public delegate void InitDelegate();
	public delegate void FacebookDelegate(FBResult result);
	public delegate void HideUnityDelegate(bool isUnityShown);

	public enum HttpMethod { GET }
}

// The v6 SDK also has these namespaces; the project imports them without using any member.
namespace Facebook.MiniJSON { internal static class NamespaceMarker { } }
namespace Facebook.Unity { internal static class NamespaceMarker { } }
namespace IFacebook { internal static class NamespaceMarker { } }

/// <summary>An SDK answer: the JSON text, or an error message, or a downloaded picture.</summary>
public class FBResult
{
	public FBResult(string text, string error = null, Texture2D texture = null)
	{
		Text = text;
		Error = error;
		Texture = texture;
	}

	public string Text { get; private set; }
	public string Error { get; private set; }
	public Texture2D Texture { get; private set; }
}

public enum OGActionType { Send, AskFor, Turn }

/// <summary>A friend of the test user; Installed friends play the game (me/friends), the others are invitable.</summary>
public class FBTestFriend
{
	public FBTestFriend(string id, string name, bool installed)
	{
		Id = id;
		Name = name;
		Installed = installed;
		PictureUrl = "";
	}

	public string Id { get; set; }
	public string Name { get; set; }
	public bool Installed { get; set; }
	public string PictureUrl { get; set; }
}

public static class FB
{
	#region Test state
	/// <summary>The user a login signs in.</summary>
	public static string TestUserId = "100000000000001";
	public static string TestUserName = "Test User";

	/// <summary>The test user's friends, answered by me/friends (installed) and me/invitable_friends (the rest).</summary>
	public static readonly List<FBTestFriend> TestFriends = new List<FBTestFriend>
	{
		new FBTestFriend("100000000000002", "Ann Marie Lee", true),
		new FBTestFriend("100000000000003", "Bob Stone", true),
		new FBTestFriend("AVkInvitable0001", "Cara Diaz", false),
		new FBTestFriend("AVkInvitable0002", "Dan Fox", false),
	};

	static FB()
	{
		FBTestFriend friend = TestFriends.FirstOrDefault(f => f.Installed && f.Id == Environment.GetEnvironmentVariable("FACEBOOK_TEST_USER"));
		if (friend == null) { return; }
		string id = friend.Id, name = friend.Name;
		friend.Id = TestUserId;
		friend.Name = TestUserName;
		TestUserId = id;
		TestUserName = name;
	}

	/// <summary>An access token of the user: "EAAB", the user id, ".", the name's UTF-8 in hex, "." and a random part.</summary>
	public static string TokenFor(string userId, string name)
	{
		return "EAAB" + userId + "." + Convert.ToHexString(System.Text.Encoding.UTF8.GetBytes(name)) + "." + Guid.NewGuid().ToString("N");
	}

	/// <summary>The user and name a token of TokenFor names; false for any other text.</summary>
	public static bool TryReadToken(string token, out string userId, out string name)
	{
		string[] parts = (token ?? string.Empty).Split('.');
		userId = name = null;
		if (parts.Length != 3 || !parts[0].StartsWith("EAAB", StringComparison.Ordinal) || parts[0].Length == 4) { return false; }
		try { name = System.Text.Encoding.UTF8.GetString(Convert.FromHexString(parts[1])); }
		catch (FormatException) { return false; }
		userId = parts[0].Substring(4);
		return true;
	}

	/// <summary>Set by a test: the next login dialog is cancelled by the user (the switch then resets).</summary>
	public static bool CancelNextLogin;

	/// <summary>Set by a test: the next request or feed dialog is cancelled by the user (the switch then resets).</summary>
	public static bool CancelNextDialog;

	/// <summary>Every call made to the SDK, in order, e.g. "Login(public_profile,user_friends)" or "API GET v2.2/me/friends".</summary>
	public static readonly List<string> Calls = new List<string>();
	#endregion

	private static readonly HashSet<string> s_granted = new HashSet<string>();
	private static int s_nextId = 1;

	public static string AppId { get; private set; } = "000000000000000";
	public static bool IsInitialized { get; private set; }
	public static bool IsLoggedIn { get; private set; }
	public static string UserId { get; private set; } = string.Empty;
	public static string AccessToken { get; private set; } = string.Empty;
	public static DateTime AccessTokenExpiresAt { get; private set; }

	public static class Android
	{
		public static string KeyHash { get { return "StandInKeyHash0000000000000="; } }
	}

	#region Init, login
	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Init(onInitComplete, AppId, true, true, true, false, true, onHideUnity, authResponse);
	}

	public static void Init(InitDelegate onInitComplete, string appId, bool cookie = true, bool logging = true, bool status = true, bool xfbml = false, bool frictionlessRequests = true, HideUnityDelegate onHideUnity = null, string authResponse = null)
	{
		Calls.Add("Init(" + appId + ")");
		if (!string.IsNullOrEmpty(appId)) { AppId = appId; }
		IsInitialized = true;
		if (onInitComplete != null) { PluginCallbacks.Post(() => onInitComplete()); }
	}

	/// <summary>Scope is a comma-separated permission list; every permission asked for is granted.</summary>
	public static void Login(string scope = "", FacebookDelegate callback = null)
	{
		Calls.Add("Login(" + scope + ")");
		IEnumerable<string> permissions = (scope ?? string.Empty).Split(',').Select(p => p.Trim()).Where(p => p.Length > 0);
		FBResult result;
		if (CancelNextLogin)
		{
			CancelNextLogin = false;
			result = new FBResult("{\"is_logged_in\":false,\"cancelled\":true}", "User cancelled login");
		}
		else
		{
			IsLoggedIn = true;
			UserId = TestUserId;
			AccessToken = TokenFor(UserId, TestUserName);
			AccessTokenExpiresAt = DateTime.UtcNow.AddDays(60);
			s_granted.Add("public_profile");
			s_granted.UnionWith(permissions);
			result = new FBResult(JsonConvert.SerializeObject(new Dictionary<string, object>
			{
				{ "is_logged_in", true },
				{ "user_id", UserId },
				{ "access_token", AccessToken },
				{ "expiration_timestamp", new DateTimeOffset(AccessTokenExpiresAt).ToUnixTimeSeconds().ToString() },
				{ "granted_permissions", s_granted.ToArray() },
			}));
		}
		Answer(callback, result);
	}

	public static void Logout()
	{
		Calls.Add("Logout()");
		IsLoggedIn = false;
		UserId = string.Empty;
		AccessToken = string.Empty;
		AccessTokenExpiresAt = default(DateTime);
		s_granted.Clear();
	}

	public static void ActivateApp()
	{
		Calls.Add("ActivateApp()");
	}

	/// <summary>The app is never opened from a link here, so the answer is empty.</summary>
	public static void GetDeepLink(FacebookDelegate callback)
	{
		Calls.Add("GetDeepLink()");
		Answer(callback, new FBResult(string.Empty));
	}
	#endregion

	#region Dialogs
	public static void AppRequest(string message, OGActionType actionType, string objectId, string[] to, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Request("AppRequest(" + actionType + "," + objectId + ")", to, null, null, null, callback);
	}

	public static void AppRequest(string message, OGActionType actionType, string objectId, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Request("AppRequest(" + actionType + "," + objectId + ")", null, filters, excludeIds, maxRecipients, callback);
	}

	public static void AppRequest(string message, string[] to = null, List<object> filters = null, string[] excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate callback = null)
	{
		Request("AppRequest(" + message + ")", to, filters, excludeIds, maxRecipients, callback);
	}

	/// <summary>
	/// The request goes to the given ids; with none given, the user picks every friend the filters
	/// allow ("app_users": players, "app_non_users": the others), less the excluded, up to the maximum.
	/// </summary>
	private static void Request(string call, string[] to, List<object> filters, string[] excludeIds, int? maxRecipients, FacebookDelegate callback)
	{
		Calls.Add(call + " to=" + (to == null ? "" : string.Join(",", to)));
		if (!IsLoggedIn) { Answer(callback, NotLoggedIn()); return; }
		if (TakeDialogCancel()) { Answer(callback, new FBResult("{\"cancelled\":true}")); return; }

		List<string> recipients;
		if (to != null && to.Length > 0)
		{
			recipients = to.ToList();
		}
		else
		{
			IEnumerable<FBTestFriend> pick = TestFriends;
			string filter = filters == null ? null : filters.OfType<string>().FirstOrDefault();
			if (filter == "app_users") { pick = pick.Where(f => f.Installed); }
			if (filter == "app_non_users") { pick = pick.Where(f => !f.Installed); }
			recipients = pick.Select(f => f.Id).Where(id => excludeIds == null || !excludeIds.Contains(id)).ToList();
			if (maxRecipients.HasValue) { recipients = recipients.Take(maxRecipients.Value).ToList(); }
		}
		string requestId = (s_nextId++).ToString("D15");
		Answer(callback, new FBResult(JsonConvert.SerializeObject(new Dictionary<string, object> { { "request", requestId }, { "to", recipients } })));
	}

	public static void Feed(string toId = "", string link = "", string linkName = "", string linkCaption = "", string linkDescription = "", string picture = "", string mediaSource = "", string actionName = "", string actionLink = "", string reference = "", Dictionary<string, string[]> properties = null, FacebookDelegate callback = null)
	{
		Calls.Add("Feed(to=" + toId + ",link=" + link + ",caption=" + linkCaption + ",description=" + linkDescription + ",picture=" + picture + ",ref=" + reference + ")");
		if (!IsLoggedIn) { Answer(callback, NotLoggedIn()); return; }
		if (TakeDialogCancel()) { Answer(callback, new FBResult("{\"cancelled\":true}")); return; }
		string target = string.IsNullOrEmpty(toId) ? UserId : toId;
		Answer(callback, new FBResult("{\"id\":\"" + target + "_" + (s_nextId++).ToString("D15") + "\"}"));
	}

	public static void GameGroupCreate(string name, string description, string privacy = "CLOSED", FacebookDelegate callback = null)
	{
		Calls.Add("GameGroupCreate(" + name + "," + privacy + ")");
		if (!IsLoggedIn) { Answer(callback, NotLoggedIn()); return; }
		Answer(callback, new FBResult("{\"id\":\"" + (s_nextId++).ToString("D15") + "\"}"));
	}

	public static void GameGroupJoin(string id, FacebookDelegate callback = null)
	{
		Calls.Add("GameGroupJoin(" + id + ")");
		if (!IsLoggedIn) { Answer(callback, NotLoggedIn()); return; }
		Answer(callback, new FBResult("{\"success\":true}"));
	}
	#endregion

	#region Graph API
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null, Dictionary<string, string> formData = null)
	{
		Calls.Add("API " + method + " " + query);
		Answer(callback, Graph(query, method, formData ?? new Dictionary<string, string>()));
	}

	public static void API(string query, HttpMethod method, FacebookDelegate callback, WWWForm formData)
	{
		API(query, method, callback, (Dictionary<string, string>)null);
	}

	/// <summary>
	/// Answers "[version/]me", "me/permissions", "me/friends", "me/invitable_friends", "me/likes[/id]",
	/// "{id}" of a friend and "{id}/picture?width=&amp;height=" (a blank texture) from the test state.
	/// </summary>
	private static FBResult Graph(string query, HttpMethod method, Dictionary<string, string> form)
	{
		string path = query ?? string.Empty;
		int q = path.IndexOf('?');
		if (q >= 0)
		{
			foreach (string pair in path.Substring(q + 1).Split('&'))
			{
				string[] kv = pair.Split(new[] { '=' }, 2);
				if (kv.Length == 2 && !form.ContainsKey(kv[0])) { form[kv[0]] = Uri.UnescapeDataString(kv[1]); }
			}
			path = path.Substring(0, q);
		}
		List<string> parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).ToList();
		if (parts.Count > 0 && Regex.IsMatch(parts[0], @"^v\d+(\.\d+)?$")) { parts.RemoveAt(0); }

		if (method == HttpMethod.GET && parts.Count == 2 && parts[1] == "picture")
		{
			return new FBResult(string.Empty, null, new Texture2D(FormInt(form, "width", 50), FormInt(form, "height", 50)));
		}
		if (!IsLoggedIn)
		{
			return GraphError("An active access token must be used to query information about the current user.", "OAuthException", 2500);
		}
		if (method != HttpMethod.GET || parts.Count == 0)
		{
			return GraphError("Unsupported " + method.ToString().ToLowerInvariant() + " request.", "GraphMethodException", 100);
		}

		bool self = parts[0] == "me" || parts[0] == UserId;
		string edge = parts.Count > 1 ? parts[1] : null;
		int limit = FormInt(form, "limit", int.MaxValue);
		if (self && edge == null)
		{
			return Json(new Dictionary<string, object> { { "id", UserId }, { "name", TestUserName } });
		}
		if (self && edge == "permissions" && parts.Count == 2)
		{
			return Json(Data(s_granted.Select(p => new Dictionary<string, object> { { "permission", p }, { "status", "granted" } })));
		}
		if (self && edge == "friends" && parts.Count == 2)
		{
			return Json(Data(TestFriends.Where(f => f.Installed).Take(limit).Select(f => new Dictionary<string, object> { { "name", f.Name }, { "id", f.Id } })));
		}
		if (self && edge == "invitable_friends" && parts.Count == 2)
		{
			return Json(Data(TestFriends.Where(f => !f.Installed).Take(limit).Select(f => new Dictionary<string, object>
			{
				{ "name", f.Name },
				{ "id", f.Id },
				{ "picture", new Dictionary<string, object> { { "data", new Dictionary<string, object> { { "is_silhouette", true }, { "url", f.PictureUrl } } } } },
			})));
		}
		if (self && edge == "likes" && parts.Count <= 3)
		{
			return Json(Data(Enumerable.Empty<object>()));
		}
		FBTestFriend friend = TestFriends.FirstOrDefault(f => f.Id == parts[0]);
		if (friend != null && edge == null)
		{
			return Json(new Dictionary<string, object> { { "id", friend.Id }, { "name", friend.Name } });
		}
		return GraphError("Unsupported get request. Object with ID '" + string.Join("/", parts) + "' does not exist.", "GraphMethodException", 100);
	}
	#endregion

	#region Helpers
	private static void Answer(FacebookDelegate callback, FBResult result)
	{
		if (callback != null) { PluginCallbacks.Post(() => callback(result)); }
	}

	private static bool TakeDialogCancel()
	{
		bool cancel = CancelNextDialog;
		CancelNextDialog = false;
		return cancel;
	}

	private static FBResult NotLoggedIn()
	{
		return new FBResult(null, "The user is not logged in.");
	}

	private static FBResult GraphError(string message, string type, int code)
	{
		string text = JsonConvert.SerializeObject(new { error = new { message = message, type = type, code = code } });
		return new FBResult(text, message);
	}

	private static FBResult Json(object value)
	{
		return new FBResult(JsonConvert.SerializeObject(value));
	}

	private static Dictionary<string, object> Data(IEnumerable<object> items)
	{
		return new Dictionary<string, object> { { "data", items.ToList() } };
	}

	private static int FormInt(Dictionary<string, string> form, string key, int fallback)
	{
		string value;
		int parsed;
		return form.TryGetValue(key, out value) && int.TryParse(value, out parsed) ? parsed : fallback;
	}
	#endregion
}
