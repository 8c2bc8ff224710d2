/*
 * Sends gifts, invites or ask-for requests to a list of IDs. The request kind is sent as the enum
 * member's name and the IDs as one comma-joined string.
 */
using UnityEngine;
using System.Collections.Generic;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSSendRequestRequest : HSServerRequest<HSSendRequestResponse> {
        public enum SendRequestType {
            gift = 0,
            invite = 1,
            askfor = 2
        }

        public List<string> RequestIDList;
		public SendRequestType RequestType;
        
        [JsonProperty("player_id")]
        protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }

		/// <summary>
		/// Enum ToString gives the member name, so askfor sends "askfor" and renaming a member
		/// changes the value sent.
		/// </summary>
		[JsonProperty("type")]
		protected string SendType { get { return RequestType.ToString(); } }
		
		/// <summary>
		/// Comma-joins RequestIDList, so ["7","8","9"] gives "7,8,9". An empty list gives an empty
		/// string, and a null list throws when serialized.
		/// </summary>
		[JsonProperty("ids")]
        protected string IDs {
            get {
                string requestURI = string.Empty;
                for (int var = 0; var < RequestIDList.Count; var++)
                {
                    if (var > 0)
                    {
                        requestURI += ",";
                    }
                    requestURI += RequestIDList[var].ToString();
                }
                return requestURI;
            }
        }
    }
}
