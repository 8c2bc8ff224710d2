/*
 * Generic base for game requests. With opt-in serialization, only members marked JsonProperty in
 * subclasses are serialized.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    [JsonObject(MemberSerialization.OptIn)]
    public abstract class HSServerRequest<T> : SGServerRequest<T> where T : IHSServerResponse { }
}
