/*
 * Maps a JSON response listing invitable friends. The top-level data array holds entries with a
 * name, an id and a nested picture object, and that picture's own data object carries the
 * isSolhouette flag and an image URL. Because every class opts in, only the attributed fields are
 * read or written.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class FacebookGetInvitableFriendsModel
    {
        [JsonProperty("data")]
        public List<FacebookInvitableFriendData> friendData;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class FacebookInvitableFriendData
    {
        [JsonProperty("name")]
        public string name;
        [JsonProperty("id")]
        public string id;
        [JsonProperty("picture")]
        public FacebookPicture friendPicture;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class FacebookPicture
    {
        [JsonProperty("data")]
        public FacebookPictureData friendPictureData;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class FacebookPictureData
    {
        /// <summary>
        /// Bound to the is_silhouette key; the field name is used as it stands.
        /// </summary>
        [JsonProperty("is_silhouette")]
        public bool isSolhouette;
        [JsonProperty("url")]
        public string pictureUrl;
    }
}
