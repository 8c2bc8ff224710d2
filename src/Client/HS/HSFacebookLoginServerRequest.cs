/*
 * Facebook login request. It sends the device UUID and Facebook access token along with the client
 * version, repository, branch, slot asset version and manifest revision, all read from Client when
 * serialized.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
	[JsonObject(MemberSerialization.OptIn)]
    public class HSFacebookLoginServerRequest : HSServerRequest<HSLoginServerResponse> {
		[JsonProperty("uuid")]
		public string UUID { get { return Client.Device.UUID; } }
		
		/// <summary>
		/// Cast to ISGFacebookService to reach AccessToken. It is read at serialization, so the
		/// token must already be available then.
		/// </summary>
		[JsonProperty("accessToken")]
		public string AccessToken { get { return ((ISGFacebookService)SGMonoBehaviourSingleton<HSClient>.Instance.FacebookService).AccessToken; } }
		
		/// <summary>
		/// Dots are stripped, so "1.2.3" is sent as "123".
		/// </summary>
		[JsonProperty("version")]
		protected string Version { get { return Client.Version.Replace(".", string.Empty); } }
		
		[JsonProperty("repository")]
		protected string Fork { get { return Client.Fork; } }
		
		[JsonProperty("branch")]
		protected string Branch { get { return Client.Branch; } }
		
		[JsonProperty("slot_version")]
		protected string SlotVersion { get { return Client.Slots.SlotAssetVersion; } }
		
		[JsonProperty("revision")]
		protected int Revision { get { return Client.Assets.ManifestRevision; } }
    }
}
