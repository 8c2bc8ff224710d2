/*
 * Holds level-up data from the server: a credit amount, auto-spin tiers and bet denominations,
 * exposed as HSBetAmounts. An array stays null when its key is absent.
 */
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client.HS
{
    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSLevelUpModel : SGRecord
    {
        public HSLevelUpModel() : base()
        { }


        [JsonProperty("credits")]
        public long Credits { get; private set;} 

        [JsonProperty("auto_spin_tiers")]
        public int[] AutoSpinTiers { get; private set;} 

        [JsonProperty("denominations")]
        public long[] HSBetAmounts { get; private set;} 
    }
}
