/*
 * Maps the daily bonus wheel JSON record onto two classes: a wheel model and the list of wedges it
 * owns. Json.NET fills only the members marked with JsonProperty, and WheelBonus combines two of
 * them by using the winning wedge number as an index into the wedge list. The friend and
 * consecutive-day tables come across as integer-to-integer dictionaries exactly as they appear in
 * the record.
 */
using Newtonsoft.Json;
using System.Collections.Generic;
using System;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// With OptIn serialization only JsonProperty members are read or written, so the computed
	/// WheelBonus and the ToString output never reach the JSON.
	/// </summary>
	[JsonObject("daily_bonus_wheel", MemberSerialization = MemberSerialization.OptIn)]
	public class HSBonusWheelModel : SGRecordKeyObject
	{
		// List of wheel objects
		[JsonProperty("wheel")]
		public List<HSBonusWheelWedgeModel> WedgeList{ get; set; }

		[JsonProperty("winning_wedge")]
		public int WinningWedge{ get; set; }

		/// <summary>
		/// The JSON keys are turned into int keys on deserialization, so a record whose keys are
		/// not integer strings fails to load.
		/// </summary>
		[JsonProperty("friend_tiers")]
		public Dictionary<int, int> FiendTier{ get; set; }

		[JsonProperty("last_friend_count")]
		public int FriendCount{ get; set; }

		[JsonProperty("consecutive_days")]
		public Dictionary<int, int> DayTier{ get; set; }

		[JsonProperty("current_consecutive_days")]
		public int CurrentConsecutiveDays{ get; set; }

		// Last bonus collect date
		[JsonProperty("last_bonus_collect_date")]
		public long LastBonusCollectDate{ get; set; }


		/// <summary>
		/// Reads the Value of the wedge at position WinningWedge, so WinningWedge must be a valid
		/// zero-based index into WedgeList; for example, winning_wedge 2 with a wheel of 8 wedges
		/// returns the third wedge's value.
		/// </summary>
		public long WheelBonus
		{
			get
			{
				return WedgeList[WinningWedge].Value;
			}
		}
		
		public override string ToString()
		{
			return string.Format ("[HSBonusWheelModel winning:{0}, friend:{1} days:{2}]",WinningWedge.ToString(),FriendCount.ToString(),CurrentConsecutiveDays.ToString());
		}
	}

	/// <summary>
	/// A single wheel segment; Value is the amount WheelBonus returns when this wedge is the
	/// winning one.
	/// </summary>
	[JsonObject("wheel", MemberSerialization = MemberSerialization.OptIn)]
	public class HSBonusWheelWedgeModel : SGRecord {
		[JsonProperty("hex_color")]
		public string HexColor{ get; set; }

		[JsonProperty("type")]
		public string Type{ get; set; }

		[JsonProperty("style")]
		public string Style{ get; set; }

		[JsonProperty("value")]
		public long Value{ get; set; }  
	}
}
