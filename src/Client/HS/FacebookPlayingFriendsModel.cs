/*
 * Maps a friends list whose data array holds only each friend's name and id. Opt-in serialization
 * maps just these two attributed fields.
 */
using UnityEngine;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization.OptIn)]
    public class FacebookPlayingFriendsModel
    {
        [JsonProperty("data")]
        public List<FacebookFriendData> friendData;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class FacebookFriendData
    {
        [JsonProperty("name")]
        public string name;
        [JsonProperty("id")]
        public string id;
    }
}
