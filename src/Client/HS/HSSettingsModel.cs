/*
 * Player settings read by Json.NET as four flags. The special effects setter can override the
 * incoming value. It forces effects off on devices with two or fewer processors unless a stored
 * preference shows the check was done.
 */
using Newtonsoft.Json;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSSettingsModel : SGRecord
    {
        private const string CHECKED_PROCESSOR_COUNT = "checked_processor_count";
        private const int PROCESSOR_CUT_OFF = 2;
        private bool _specialFX;

        [JsonProperty("music")]
        public bool Music { get; set; }

        [JsonProperty("soundEffects")]
        public bool SoundEffects { get; set; }

        [JsonProperty("notifications")]
        public bool Notifications { get; set; }

        [JsonProperty("specialeffects")]
        public bool SpecialFX
        {
            get
            {
                return _specialFX;
            }
            set
            {
                // PlayerPrefs.GetInt returns 0 when the key is missing. For example, a dual-core
                // device with no stored key gets false even when the JSON sends true.
                if (PlayerPrefs.GetInt(CHECKED_PROCESSOR_COUNT) == 0 &&
                    SystemInfo.processorCount <= PROCESSOR_CUT_OFF)
                {
                    _specialFX = false;
                }
                else
                {
                    _specialFX = value;
                }
            }
        }
    }
}
