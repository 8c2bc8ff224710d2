/*
 * Describes game locking data: a string-keyed map of lock instances plus a stickers container.
 * Each instance holds a locked flag, a level and an unlock popup object with a single show flag.
 * Only ShowPopup has a public setter, so client code can change that flag while every other value
 * comes from the JSON.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
    [JsonObject("game_locking", MemberSerialization = MemberSerialization.OptIn)]
    public class HSGameLockingModel : SGRecordKeyObject
    {
        public HSGameLockingModel() {}

        [JsonProperty("instances")]
        public Dictionary<string,HSGameLockInstanceModel> GameLockInstances {get; private set;} 

        [JsonProperty("stickers")]
        public HSStickersContainerModel Stickers {get; private set;} 
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSGameLockInstanceModel : SGRecord
    {
        public HSGameLockInstanceModel() {}

        [JsonProperty("locked")]
        public bool Locked {get; private set;}   
        [JsonProperty("level")]
        public int Level {get; private set;}
        [JsonProperty("unlock_popup")]
        public HSGameUnlockInstanceModel UnlockPopup {get; private set;}

    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSGameUnlockInstanceModel : SGRecord
    {
        public HSGameUnlockInstanceModel() {}

        [JsonProperty("show_popup")]
        public bool ShowPopup {get; set;}
    }
}
