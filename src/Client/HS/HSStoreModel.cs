/*
 * Store definition from JSON: identifiers, a multiplier, a type, a theme and its item list.
 */
using System;
using RENNOTIA.Client.IO;
using RENNOTIA.Common.Data;
using Newtonsoft.Json;

namespace RENNOTIA.Client.HS
{
	[JsonObject(Id = "HSStoreModel", MemberSerialization = MemberSerialization.OptIn)]
	public class HSStoreModel : SGRecord
	{
		/// <summary>
		/// Items starts as an empty array, not null, so ToString can loop when the JSON has no
		/// items key; Multiplier defaults to 1.
		/// </summary>
		public HSStoreModel ()
		{
			this.StoreId = -1;
			this.EventId = -1;
			this.LogicId = -1;
			this.Multiplier = 1;
			this.Type = string.Empty;
			this.Theme = string.Empty;
			this.Items = new HSStoreItemModel[0];
		}

		[JsonProperty("id")]
		public int StoreId { get; set; }
		[JsonProperty("event_id")]
		public int EventId { get; set; }
		[JsonProperty("logic_id")]
		public int LogicId { get; set; }
		[JsonProperty("multiplier")]
		public int Multiplier { get; set; }
		[JsonProperty("loyalty_v2_rewards_multiplier")]
		public int LoyaltyRewardMultiplier { get; set; }

		[JsonProperty("type")]
		public string Type { get; set; }
		[JsonProperty("theme")]
		public string Theme { get; set; }
		[JsonProperty("items")]
		public HSStoreItemModel[] Items { get; set; }
		/// <summary>
		/// The placeholder numbers don't follow argument order: {3} is Type, {2} Multiplier and {5}
		/// LogicId, so type prints first. Each item then follows on its own tab-indented line.
		/// </summary>
		public override string ToString()
		{
			string res = string.Format (
				"STORE MODEL: type={3}, id={0}, event_id={1}, logic_id={5}, multiplier={2}, theme={4}\n",
				this.StoreId,
				this.EventId,
				this.Multiplier,
				this.Type,
				this.Theme,
				this.LogicId
			);
			foreach (HSStoreItemModel item in this.Items)
			{
				res += "\t" + item.ToString () + "\n";
			}
			return res;
		}
	}
}
