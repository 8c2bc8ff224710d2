/*
 * Request that declines pending gifts and ask-for requests for the current player. It sends each
 * ID array as one comma-separated string built on every serialization.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSDeclineRequestRequest : HSServerRequest<HSDeclineRequestResponse> {
        public enum SendRequestType {
            gift = 0,
            invite = 1,
            askfor = 2
        }

		[JsonProperty("player_id")]
        protected int PlayerId { get { return SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID; } }
		
		/// <summary>
		/// Joins GiftIDList with commas and no trailing separator, so ["3","5"] gives "3,5". An
		/// empty array gives an empty string, and a null array throws when serialized.
		/// </summary>
		[JsonProperty("gifts")]
        protected string GiftIDs {
            get {
                string requestURI = string.Empty;
                for (int var = 0; var < GiftIDList.Length; var++)
                {
                    if (var > 0)
                    {
                        requestURI += ",";
                    }
                    requestURI += GiftIDList[var].ToString();
                }
                return requestURI;
            }
        }
		
		/// <summary>
		/// Built the same way from AskIDList, so both arrays must be set, even if empty, before the
		/// request is serialized.
		/// </summary>
		[JsonProperty("asks")]
        protected string AskIDs {
            get {
                string requestURI = string.Empty;
                for (int var = 0; var < AskIDList.Length; var++)
                {
                    if (var > 0)
                    {
                        requestURI += ",";
                    }
                    requestURI += AskIDList[var].ToString();
                }
                return requestURI;
            }
        }
		
		/// <summary>
		/// Plain public fields without JsonProperty, so opt-in serialization skips them; they only
		/// feed the joined strings above.
		/// </summary>
		public string[] GiftIDList;
		public string[] AskIDList;
    }
}
