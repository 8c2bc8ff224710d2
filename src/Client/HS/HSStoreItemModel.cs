/*
 * Store item as parsed from JSON: price, credit amounts, bonus percentages and loyalty reward
 * figures for one product. Only JsonProperty members are read or written.
 */
using System;
using Newtonsoft.Json;
using RENNOTIA.Client.IO;
using RENNOTIA.Common.Data;

namespace RENNOTIA.Client.HS
{
	[JsonObject(Id = "HSStoreItemModel", MemberSerialization = MemberSerialization.OptIn)]
	public class HSStoreItemModel
	{
		/// <summary>
		/// Json.NET runs this before filling properties, so any key missing from the JSON keeps
		/// these values: Id and Type -1, strings empty, amounts zero. The loyalty fields,
		/// ShopCredits and TotalCredits are not set here and keep their type defaults.
		/// </summary>
		public HSStoreItemModel ()
		{
			this.Id = -1;
			this.Type = -1;
			this.ProductId = string.Empty;
			this.Token = string.Empty;
			this.Cost = 0f;
			this.Credits = 0L;
			this.BaseCredits = 0L;
			this.PercentBonus = 0;
			this.StruckCost = 0f;
			this.StruckCredits = 0L;
		}

		[JsonProperty("id")]
		public int Id { get; set; }

		/// <summary>
		/// Cost and StruckCost are floats, while the credit amounts are longs.
		/// </summary>
		[JsonProperty("cost")]
		public float Cost { get; set; }
		[JsonProperty("type")]
		public int Type { get; set; }
		[JsonProperty("base_credits")]
		public long BaseCredits { get; set; }
		[JsonProperty("shop_credits")]
		public long ShopCredits { get; set; }
		[JsonProperty("credits")]
		public long Credits { get; set; }
		[JsonProperty("product_id")]
		public string ProductId { get; set; }
		[JsonProperty("percent_bonus")]
		public int PercentBonus { get; set; }
		[JsonProperty("loyalty_v2_rewards_percent_bonus")]
		public float LoyaltyRewardsPercentBonus { get; set; }
		[JsonProperty("struck_cost")]
		public float StruckCost { get; set; }
		[JsonProperty("token")]
		public string Token { get; set; }
		[JsonProperty("struck_credits")]
		public long StruckCredits { get; set; }
		[JsonProperty("loyalty_v2_status_reward_point_multiplier")]
		public float LoyaltyRewardPointMultiplier { get; set; }
		[JsonProperty("loyalty_v2_credits_multiplier")]
		public float LoyaltyCreditsMultiplier { get; set; }
		[JsonProperty("loyalty_v2_base_reward_points")]
		public int LoyaltyBaseRewardPoints { get; set; }
		[JsonProperty("loyalty_v2_shop_reward_points")]
		public int LoyaltyShopRewardPoints { get; set; }
		[JsonProperty("loyalty_v2_status_reward_points")]
		public int LoyaltyStatusRewardPoints { get; set; }
		[JsonProperty("loyalty_v2_total_reward_points")]
		public int LoyaltyTotalRewardPoints { get; set; }
		[JsonProperty("loyalty_v2_status_credits")]
		public long LoyaltyStatusCredits { get; set; }
		[JsonProperty("total_credits")]
		public long TotalCredits { get; set; }
		/// <summary>
		/// Prints nine core fields for logging; ShopCredits, StruckCredits, TotalCredits and all
		/// loyalty values are left out.
		/// </summary>
		public override string ToString()
		{
			return string.Format (
				"ITEM MODEL: Id={0}, ProductId={1}, Type={2}, Cost={3}, Credits={4}, BaseCredits={5}, PercentBonus={6}, StruckCost={7}, Token={8}",
				this.Id,
				this.ProductId,
				this.Type,
				this.Cost,
				this.Credits,
				this.BaseCredits,
				this.PercentBonus,
				this.StruckCost,
				this.Token
			);
		}
	}
}
