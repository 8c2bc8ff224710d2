/*
 * Periodic bonus record: Json.NET fills the amount and the seconds to the next bonus. Every
 * assignment to SecondsRemaining also stamps timeStamp with local time. The getter returns the
 * count unchanged, so elapsed time since the stamp must be subtracted by the caller.
 */
using Newtonsoft.Json;
using System;

namespace RENNOTIA.Client.HS
{
	[JsonObject( "periodic_bonus", MemberSerialization = MemberSerialization.OptIn )]
	public class HSSessionBonusModel : SGRecordKeyObject
	{
		public DateTime timeStamp;

		int m_secondsRemaining;

		[JsonProperty("periodic_bonus_amount")]
		public int BonusAmount { get; set; }

		[JsonProperty( "seconds_to_next_bonus" )]
		public int SecondsRemaining
		{
			get { return m_secondsRemaining; }
			set { m_secondsRemaining = value; timeStamp = DateTime.Now; }
		}
	}
}
