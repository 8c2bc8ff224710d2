/*
 * Holds track minigame data under the container id "mini_game": a string-keyed dictionary of
 * instances. Each instance carries a countdown, grand prize balance, current checkpoint and its
 * percentage, completion count, reward values, an updated flag, a version and a short name.
 * Setting SecondsRemaining also records DateTime.Now in timeStamp.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;


namespace RENNOTIA.Client.HS
{
    [JsonObject("mini_game", MemberSerialization = MemberSerialization.OptIn)]
    public class HSTrackMinigameModel : SGRecordKeyObject
    {
		/// <summary>
		/// A public field rather than a property, which is still serialized under opt-in because it
		/// carries JsonProperty. It is null until deserialized, since the class declares no
		/// constructor.
		/// </summary>
		[JsonProperty("instances")]
		public Dictionary<string, HSTrackMinigameInstanceModel> Minigames;
    }

    [JsonObject(MemberSerialization = MemberSerialization.OptIn)]
    public class HSTrackMinigameInstanceModel : SGRecord
    {
        public HSTrackMinigameInstanceModel()
        { }

        /// <summary>
        /// Copies the values from the source and gives the copy its own RewardData list.
        /// </summary>
        public HSTrackMinigameInstanceModel(HSTrackMinigameInstanceModel cpy)
        {
            // Assigning the backing field bypasses the SecondsRemaining setter, so this line does
            // not stamp timeStamp.
            m_secondsRemaining = cpy.m_secondsRemaining;
            GrandPrizeBalance = cpy.GrandPrizeBalance;
            CurrentCheckpoint = cpy.CurrentCheckpoint;
            CurrentCheckpointPct = cpy.CurrentCheckpointPct;
            MiniGamesCompleted = cpy.MiniGamesCompleted;
            Version = cpy.Version;
            ShortName = cpy.ShortName;
            // RewardData stays null when the source has none.
            RewardData = cpy.RewardData != null ? new List<long>(cpy.RewardData) : null;
        }

        /// <summary>
        /// Stores the local time of the last SecondsRemaining assignment. It has no JsonProperty,
        /// so it is not serialized.
        /// </summary>
        public DateTime timeStamp;
        private int m_secondsRemaining;
        [JsonProperty("seconds_remaining")]
        public int SecondsRemaining
        {
            get { return m_secondsRemaining; }
            set { m_secondsRemaining = value; timeStamp = DateTime.Now; }
        }

        [JsonProperty("grand_prize_balance")]
        public long GrandPrizeBalance { get; set; }

		[JsonProperty("current_checkpoint")]
		public int CurrentCheckpoint { get; set; }

		[JsonProperty("current_checkpoint_pct")]
		public int CurrentCheckpointPct { get; set; }

		[JsonProperty("mini_games_completed")]
        public int MiniGamesCompleted { get; set; }

        [JsonProperty("reward_data")]
        public List<long> RewardData { get; set; }

        [JsonProperty("updated")]
        public bool Updated { get; set; }

		[JsonProperty("version")]
		public int Version { get; set; }

		[JsonProperty("short_name")]
		public string ShortName { get; set; }
	}
}
