/*
 * Player record read from JSON, layered on SGPlayer. Only members marked JsonProperty take part in
 * serialization, so the public fields at the top are client-side flags that JSON never fills. Most
 * JSON properties have private setters that Json.NET can still assign, which leaves them read-only
 * to other code. LastBetAmount and HSBetAmounts store nothing themselves and forward to the base
 * DefaultBet and BetAmounts. LifetimeSpins only grows unless it is reset.
 */
using RENNOTIA.Client;
using RENNOTIA.Client.Display;
using RENNOTIA.Client.Gui;
using RENNOTIA.Common.Data;
using RENNOTIA.Common.Game;
using RENNOTIA.Common.Net;
using RENNOTIA.Leaderboard.Entity;
using Newtonsoft.Json;
using System.Timers;
using UnityEngine;
using RENNOTIA.Client.IO;

namespace RENNOTIA.Client.HS
{
	[JsonObject("player", MemberSerialization=MemberSerialization.OptIn)]
	public class HSPlayerModel : SGPlayer, IHSPlayerModel
	{
		/// <summary>
		/// The slot being loaded; the pick-a-prize bet dialog reads its Id to find its instance and
		/// its ShortName for analytics.
		/// </summary>
		public HSSlotData slotToLoadData;
		public HSSlotData lastUnlockedSlotData;
		public bool PlayerHitLoginScreen = false;
		public bool PlayerRecentlyCanceledSlotGame = false;
		public bool PlayerLoadedLobbyBefore = false;
		public bool PlayerIsLoggedIn = false;
		public bool PlayerIsInSlotGame = false;
		public bool PlayerReloadingLobby = false;
		public bool PlayerHitIdleReload = false;
		public bool playLobbyIntro = true;
		public bool playerLoadingSlotGame = false;
		public bool playerCanceledSlotLoad = false;
		public bool hasSeenMessageOfTheDay = false;
		public bool alreadyShownRateMe = false;
		public int cachedBundleRetryCount = 1;
		public bool hasSeenHotOffer = false;
		public bool firstTimeUser = false;
		public bool allIconsPreloaded = false;
		public HSLobbyTypes currentLobbyType = HSLobbyTypes.Base;

		public LoyaltyDialogTypes lastDialogueTypeClosed = LoyaltyDialogTypes.Info;

		/// <summary>
		/// FacebookId and the purchase and spend counters below keep public setters, so other code
		/// may change them; the rest are set only by deserialization or by this class.
		/// </summary>
		[JsonProperty ("facebook_id")]
		public string FacebookId { get; set; }

		[JsonProperty ("first_name")]
		public string FirstName { get; private set; }

		[JsonProperty ("gender")]
		public string Gender { get; private set; }

		[JsonProperty ("lobby")]
		public string LobbyType { get; private set; }

		[JsonProperty ("cheater")]
		public bool IsCheater { get; private set; }

		[JsonProperty ("paying_player")]
		public bool IsSpender { get; private set; }

		[JsonProperty ("create_date")]
		public string CreateDate { get; private set; }

		[JsonProperty ("days_since_creation")]
		public int DaysSinceCreation { get; private set; }

		[JsonProperty ("last_login_date")]
		public string LastLoginDate { get; private set; }

		[JsonProperty ("consecutive_days_played")]
		public int ConsecutiveDaysPlayed { get; private set; }

		[JsonProperty ("install_source")]
		public string InstallSource { get; private set; }

		[JsonProperty ("install_type")]
		public string InstallType { get; private set; }

		[JsonProperty ("install_params")]
		public string InstallParams { get; private set; }

		/// <summary>
		/// Date and amount arrive as ints, not as strings like CreateDate.
		/// </summary>
		[JsonProperty ("last_purchase_date")]
		public int LastPurchaseDate { get; private set; }

		[JsonProperty ("last_purchase_amount")]
		public int LastPurchaseAmount { get; private set; }

		[JsonProperty ("purchase_count")]
		public int PlatformPurchases { get; set; }

		[JsonProperty ("lifetime_purchase_count")]
		public int LifetimePurchases { get; set; }

		[JsonProperty ("current_weekly_spend")]
		public int CurrentWeeklySpend { get; set; }

		[JsonProperty ("max_weekly_spend")]
		public int MaxWeeklySpend { get; set; }

		[JsonProperty ("most_frequent_price_point")]
		public int MostFrequentPricePoint { get; set; }

		/// <summary>
		/// Level and the three experience properties are nested objects split into slot and table
		/// values; see the two models at the end of the file.
		/// </summary>
		[JsonProperty ("level")]
		public PlayerLevelModel Level { get; private set; }

		[JsonProperty ("level_track")]
		public HSPlayerLevelTrackModel LevelTrack { get; private set; }

		[JsonProperty ("max_slot_level")]
		public int MaxSlotLevel { get; private set; }

		[JsonProperty ("max_table_level")]
		public int MaxTableLevel { get; private set; }

		[JsonProperty ("experience")]
		public PlayerExperienceModel Experience { get; private set; }

		[JsonProperty ("next_level_xp")]
		public PlayerExperienceModel NextLevelXP { get; private set; }

		[JsonProperty ("total_xp")]
		public PlayerExperienceModel TotalXP { get; private set; }

		[JsonProperty ("experience_multiplier")]
		public float ExperienceMultiplier { get; private set; }

		[JsonProperty ("experience_multiplier_seconds_remaining")]
		public int ExperienceMultiplierSecondsRemaining { get; private set; }

		[JsonProperty ("rank")]
		public int Rank { get; private set; }

		[JsonProperty ("max_rank")]
		public int RankMax { get; private set; }

		[JsonProperty ("rank_title")]
		public string RankTitle { get; private set; }

		[JsonProperty ("next_rank_title")]
		public string NextRankTitle { get; private set; }

		[JsonProperty ("next_rank_percentage")]
		public int NextRankPercentage { get; private set; }

		private int m_lifetime_spins = 0;

		/// <summary>
		/// The private setter ignores any value that is not above the stored count. With 50 stored,
		/// 40 is dropped and 60 is kept, so a later deserialization cannot lower it.
		/// </summary>
		[JsonProperty ("total_lifetime_spins")]
		public int LifetimeSpins
		{
			get 
			{
				return m_lifetime_spins;
			}
			private set
			{
				if(value > m_lifetime_spins)
				{
					m_lifetime_spins = value;
				}
			}
		}

		/// <summary>
		/// Nothing else in this class lowers LifetimeSpins; after a reset, the next deserialized
		/// value of 1 or more is accepted again.
		/// </summary>
		public void ResetLifetimeSpins()
		{
			m_lifetime_spins = 0;
		}

		[JsonProperty ("total_lifetime_hands")]
		public int LifetimeHands { get; private set; }

		[JsonProperty ("total_lifetime_payouts")]
		public int TotalLifetimePayouts { get; private set; }

		[JsonProperty ("lifetime_sessions")]
		public int LifetimeSessions { get; private set; }

		[JsonProperty ("client_sessions")]
		public int ClientSessions { get; private set; }

		[JsonProperty ("session_spins")]
		public int SessionSpins { get; private set; }

		/// <summary>
		/// Has no backing field: reads and writes go straight to the base DefaultBet, so
		/// last_bet_amount in JSON and DefaultBet hold the same value.
		/// </summary>
		[JsonProperty ("last_bet_amount")]
		public long LastBetAmount 
		{ 
			get
			{
				return this.DefaultBet;
			}
			set
			{
				this.DefaultBet = value;
			}
		}

		/// <summary>
		/// Forwards to the base BetAmounts in both directions, so a deserialized denominations
		/// array replaces it.
		/// </summary>
		[JsonProperty ("denominations")]
		public long[] HSBetAmounts
		{
			get
			{
				return this.BetAmounts;
			}

			set
			{
				this.BetAmounts = value;
			}
		}

		[JsonProperty ("auto_spin_tiers")]
		public int[] AutoSpinTiers { get; set; }

		[JsonProperty ("gift_amount")]
		public int GiftAmount { get; private set; }

		[JsonProperty ("gift_recieved")]
		public int GiftsRecieved { get; private set; }

		[JsonProperty ("gift_given")]
		public int GiftsGiven { get; private set; }

		[JsonProperty ("weekly_products_played")]
		public string WeeklyProductsPlayed { get; private set; }

		[JsonProperty ("products_played")]
		public string ProductsPlayed { get; private set; }
	}

	/// <summary>
	/// Used for current, next-level and total XP on the player; each holds a slot figure and a
	/// table figure.
	/// </summary>
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class PlayerExperienceModel : SGRecord
	{

		[JsonProperty ("slot")]
		public SGLongPropertyChangedEvent SlotExperience
		{
			get; 
			set;
		}

		[JsonProperty ("table")]
		public SGLongPropertyChangedEvent TableExperience
		{
			get; 
			set;
		}

	}

	/// <summary>
	/// Level pair for the player's Level property; the slot and table values are int change events,
	/// where the experience model uses longs.
	/// </summary>
	[JsonObject(MemberSerialization = MemberSerialization.OptIn)]
	public class PlayerLevelModel : SGRecord
	{
		
		[JsonProperty ("slot")]
		public SGIntPropertyChangedEvent SlotLevel
		{
			get; 
			set;
		}

		[JsonProperty ("table")]
		public SGIntPropertyChangedEvent TableLevel
		{
			get; 
			set;
		}

	}
}
