/*
 * Saves settings by sending the client's whole SettingsModel as base64-encoded UTF-8 JSON next to
 * the inherited player ID.
 */
using UnityEngine;

using Newtonsoft.Json;

using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Client.HS {
    public class HSSaveSettingsRequest : HSBaseServerRequest {
        [JsonProperty("values")]
        protected string Values
        {
            get
            {
                JsonSerializerSettings settings = new JsonSerializerSettings();
                // Include writes members that hold default values such as 0, false or null, so
                // cleared settings still appear in the JSON.
                settings.DefaultValueHandling = DefaultValueHandling.Include;
                string json = JsonConvert.SerializeObject(((IHSClient)Client).SettingsModel, settings);
                // Base64 keeps the JSON as one opaque string, so "{}" is sent as "e30=".
                return System.Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(json));
            }
        }
    }
}
