/*
 * Holds heat meter state read from JSON: the tier, the progress within it, the list of tier
 * values, a show-dialog flag and a countdown. Each time SecondsRemaining is set, timeStamp is set
 * to the local DateTime.Now, so the countdown carries the moment it arrived.
 */
using System;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace RENNOTIA.Client.HS
{
	[JsonObject("hot_slots", MemberSerialization = MemberSerialization.OptIn)]
	public class HSHeatMeterModel : SGRecordKeyObject
	{
		private int m_secondsRemaining;
		public DateTime timeStamp;

		public HSHeatMeterModel()
		{
		}

		[JsonProperty("tier")]
		public int Tier { get; set; }

		[JsonProperty("tier_percentage")]
		public float TierPercentage { get; set; }

		[JsonProperty("seconds_remaining")]
		public int SecondsRemaining { 
			get{ return m_secondsRemaining;}
			set
			{
				m_secondsRemaining = value;
				timeStamp = DateTime.Now;
			}
		}

		[JsonProperty("tiers")]
		public List<float> Tiers { get; set; }

		[JsonProperty("show_dialog")]
		public bool ShowDialog { get; set; }
	}
}
