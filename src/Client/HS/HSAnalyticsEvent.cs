using UnityEngine;
using System;
using System.Linq;
using System.Collections.Generic;
using RENNOTIA;

namespace RENNOTIA.Client.HS
{	
	/// <summary>
	/// 	Base class for HS analytics events.
	/// 	Provides a wrapper for sending custom analytics events 
	/// </summary>
	public class HSAnalyticsEvent : IHSAnalyticsEvent
	{
		#region Properties
		/// <summary>
		/// Name given to the event sent to the service.
		/// </summary>
		private string m_eventName;
		public string EventName
		{
			get { return m_eventName; }
			set { this.m_eventName = value; }
		}
		
		/// <summary>
		///  Key-value data available to be sent off with the event.
		///  This is what you should set before broadcasting the event.
		/// </summary>
		private Dictionary<string,object> m_eventData;
		public Dictionary<string,object> EventData
		{ 
			// A null backing field returns a new empty dictionary each time, so adding to the
			// returned value is lost; use SetProperty, which creates the field first.
			get { return m_eventData == null ? new Dictionary<string, object>() : m_eventData; }
			set { m_eventData = value; }
		}
		
		/// <summary>
		///  Does this event send once when requested.
		///  Subsequent broadcasts of these events are suppressed.
		/// </summary>
		public bool BroadcastOnce { get; set; }

		/// <summary>
		///  Does this event check persistent storage to determine if it has sent before.
		///  Events that send only once and trigger this they may have already sent will be suppressed.
		///  Useful for "install" events or other lifetime firsts.
		/// </summary>
		public bool TrackFirstEvent { get; set; }

		/// <summary>
		///  When true the event data will not be set with all default values.
		///  You can use this is you want to send data back for another event type 
		///  and you want all the data set by a subsequent event.
		/// </summary>
		public bool SuppressData { get; set; }
		
		/// <summary>
		/// Main access object handling player specific analytics data.
		/// Resolved from the singleton <see cref="HSClient"/> on first access.
		/// </summary>
		protected HSClient Client
		{
			get 
			{
				if ( m_client == null )
				{
					m_client = SGMonoBehaviourSingleton<HSClient>.Instance;
				}
				return m_client;
			}
		}
		private HSClient m_client;
		
		/// <summary>
		/// Private storage for quicker access to the player model.
		/// Storing this access path provides for cleaner code.
		/// Singleton <see cref="HSPlayerModel"/> - by default this is the HS player model.
		/// </summary>
		protected HSPlayerModel Player
		{
			get 
			{
				if ( m_player == null )
				{
					m_player = Client.Player as HSPlayerModel;
				}
				return m_player; 
			}
		}
		private HSPlayerModel m_player;
		
		protected HSSlotGameService Slot
		{
			get 
			{
				if ( m_slot == null )
				{
					m_slot = Client.Slots as HSSlotGameService;;
				}
				return m_slot; 
			}
		}
		private HSSlotGameService m_slot;
		
		protected HSUnibillPurchaseController Purchasing
		{
			get { return Client.Purchasing; }
		}
		#endregion
		
		#region Functions
		#region Base Class Implementation
		public HSAnalyticsEvent( string eventName = "" )
		{
			EventName = eventName;
		}
		#endregion

		/// <summary>
		/// Setter for the EventData dictionary.
		/// Removes the need to first test for existence or if the dictionary is null first.
		/// Overwrites existing keys.
		/// </summary>
		public void SetProperty( string key, object value )
		{
			// Creating the dictionary here makes the EventData calls below work on the stored
			// instance instead of a throwaway.
			if ( this.m_eventData == null )
			{
				this.m_eventData = new Dictionary<string, object>();
			}
			if ( EventData.ContainsKey( key ) )
			{
				EventData[ key ] = value;
			}
			else
			{
				EventData.Add( key, value );
			}
		}
		
		/// <summary>
		/// Explicit EventData entries take precedence over the computed helpers below. Returns
		/// false for a null key, when there is no client, or when no case produces a value.
		/// </summary>
		public bool TryGetProperty( string property, out object value )
		{
			value = null;

			// Every helper reads through Client, so nothing can be resolved without it.
			if ( property == null || Client == null )
			{
				return false;
			}

			// Any exception thrown by a helper is logged and swallowed, leaving value as whatever
			// was assigned before the throw (usually null), so the method returns false rather
			// than throwing.
			try
			{
				if ( EventData.ContainsKey( property ) )
				{
					value = EventData[ property ];
					return true;
				}

				#region Helpers
				switch ( property )
				{
					#region Player
					case "uuid":
						// The guid for the user today's user. This allows a given user to be uniquely identified across the game. Do not set this value, it will be automatically set to the current session’s player unique identifier.
						value = Client.Device.UUID;
						break;
					case "player_id":
						// The player’s unique player identifier.
						value = Player.ID;
						break;
					case "gender":
						// The player’s gender: female, male, or unknown.
						value = Player.Gender != null ? Player.Gender : "unknown";
						break;
					case "login_type":
						// The login mechanism the user is currently logged in with are different login mechanisms throughout the game. Do not set this value, it will be automatically set to the current session’s player's login service the session initially logged in for.
						value = Client.PreferredLoginMethod().ToString();
						break;
					case "bankroll":
						// The player’s total available credits where 1 coin = 100 credits.
						value = Player.Credits / 100;
						break;
					case "ip_address":
						// The IPv4 address of the client device that was last used to log into the service.
						value = Network.player.ipAddress;
						break;
					case "revenue": // deprecated
						// 		Revenue earned by rewarding impressions (user initiated opt-ins)? do not send with purchase events (both would count as double).
						// Revenue from in-app purchases should only be sent with purchase events.
						value = string.Empty; 
						break;
					case "level":
					case "level_slot":
						// 		player’s ‘level’ a zero-indexed integer value representing the user’s level.
						value = Player.Level != null ? Player.Level.SlotLevel.Value : -1;
						break;
					case "level_table":
						// 		player’s ‘level’ a zero-indexed integer value representing the user’s level.
						value = Player.Level != null ? Player.Level.TableLevel.Value : -1;
						break;
					case "level_track_slot":
						// Track slot level 
						value = Player.LevelTrack != null ? Player.LevelTrack.Slot : -1;
						break;
					case "level_track_table":
						// Track table level 
						value = Player.LevelTrack != null ? Player.LevelTrack.Table : -1;
						break;
					case "level_track_rank":
						// Casino Profile Level 
						value = Player.LevelTrack != null ? Player.LevelTrack.Rank : -1;
						break;
					case "lifetime_spins":
						// 		lifetime total spins played by the user.
						value = Player.LifetimeSpins;
						break;
					case "lifetime_hands":
						// 		lifetime total card games played by the user.
						value = Player.LifetimeHands;
						break;
					case "lifetime_sessions":
						// 		lifetime total number of sessions the user has played.
						value = Player.LifetimeSessions;
						break;
					case "lifetime_purchases":
						// lifetime total number of purchases the user has made.
						value = Player.LifetimePurchases;
						break;
					case "session_spins":
						// total spins played by the user this session.
						value = Player.SessionSpins;
						break;
					case "consecutive_days_played":
						// consecutive days played by the player (1-indexed min of 1 for current day.count)
						value = Player.ConsecutiveDaysPlayed;
						break;
					case "last_purchase_amount":
						// amount of money spent on the user's last purchase from credits 100 to 1 USD
						value = Mathf.CeilToInt( ( Player.LastPurchaseAmount / 100 ) );
						break;
					case "last_purchase_time":
						// The time from client when user made last purchase
						value = Player.LastPurchaseDate;
						break;
					case "current_weekly_spend":
						// Current weekly total amount of money the player has spent in dollars.
						value = Player.CurrentWeeklySpend;
						break;
					case "max_weekly_spend":
						// The highest weekly amount of money the player has spent in dollars.
						value = Player.MaxWeeklySpend;
						break;
					case "most_frequent_price_point":
						// The most frequent price point a user has spent on in dollars.
						value = Player.MostFrequentPricePoint;
						break;
					case "weekly_products_played":
						// 		the number of game types played in the last seven days
						value = Player.WeeklyProductsPlayed;
						break;
					case "products_played":
						// 		games played by the user, strings are either slot names or table names, do not send both
						value = Player.ProductsPlayed;
						break;
					case "is_spender":
						// Set as a segment for players that have recently spent money
						value = Player.IsSpender;
						break;
					case "is_tester":
						// Set as a segment for player that have the ability to cheat while social.?
						value = Client.VisibleConfigModel.canCheat;
						break;
					case "is_cheater":
						// 		Set as a segment for players that are want to invade the algorithms of the machine's random number generator and ignore the laws of physics by skipping spins
						value = Player.IsCheater;
						break;
					case "sound_muted_sfx":
						// has the user flipped off the game's sound effects, silencing them off for their current play session?
						value = !Client.SettingsModel.SoundEffects;
						break;
					case "sound_muted_music":
						/// has the user flipped off the game's music, silencing them off for their current play session?
						value = !Client.SettingsModel.Music;
						break;
					case "facebook_id":
						/// the user’s facebook account’s unique identifier (hashed before sent over).
						value = Player.FacebookId != null ? Player.FacebookId : "none";
						break;
					case "facebook_friends":
						// 		the number of facebook friends a user currently has in-game, set to -1 if user is not logged in with facebook
						var friendCount = -1;
						// The cast selects the IsLoggedIn from ISGSocialNetworkService. Without
						// both a login and the friends permission the value stays -1.
						if ( ( ( ISGSocialNetworkService ) Client.FacebookService ).IsLoggedIn && Client.FacebookService.HasPermission( Client.FacebookService.UserFriendsPermissionName ) )
						{
							friendCount = Client.FacebookService.invitableFriendsModel.friendData.Count + Client.FacebookService.playingFriendsModel.friendData.Count;
						}
						value = friendCount;
						break;
					case "playing_friends":
						/// facebook friends in the game
						var playingFriendsCount = -1;
						if ( ( ( ISGSocialNetworkService ) Client.FacebookService ).IsLoggedIn && Client.FacebookService.HasPermission( Client.FacebookService.UserFriendsPermissionName ) )
						{
							playingFriendsCount = Client.FacebookService.playingFriendsModel.friendData.Count;
						}
						value = playingFriendsCount;
						break;
					case "install_date":
						/// UTC time of original install time/first play time
						value = Player.CreateDate;
						break;
					case "install_source":
						/// The place where the app was downloaded from. ios, android, portal, toons safari?
						value = Player.InstallSource != null ? Player.InstallSource : "app_store";
						break;
					case "install_type":
						/// production or development
						value = Player.InstallType != null ? Player.InstallType : "development";
						break;
					case "install_params":
						/// application version.
						value = Player.InstallParams != null ? Player.InstallParams : "v" + Client.Version.Replace( ".", string.Empty );
						break;
					case "xp_multiplier":
						// 		whether the user has any XP multipliers from in-app purchases
						value = Player.ExperienceMultiplier;
						break;
					case "xp_percent_slot":
						// 		current percent of XP needed towards your next level.
						value = Player.Experience != null && Player.NextLevelXP != null ? Player.Experience.SlotExperience.Value > 0 ? Mathf.CeilToInt( ( ( float ) Player.Experience.SlotExperience.Value / Player.NextLevelXP.SlotExperience.Value ) * 100 ) : 0 : -1;
						break;
					case "xp_percent_table":
						// 		current percent of XP needed towards your next level.
						value = Player.Experience != null && Player.NextLevelXP != null ? Player.Experience.TableExperience.Value > 0 ? Mathf.CeilToInt( ( ( float ) Player.Experience.TableExperience.Value / Player.NextLevelXP.TableExperience.Value ) * 100 ) : 0 : -1;
						break;
					case "xp_time_remaining":
						// 		how much time the user has in seconds left on their current XP multiplier
						value = Player.ExperienceMultiplierSecondsRemaining;
						break;
					#endregion
					#region Slot
					case "slot_name":
						// 		the title of the slot being played
						value = Player.slotToLoadData != null ? Player.slotToLoadData.ShortName : "empty";
						break;
					case "slot_type":
						// 		the network/brand of the slot (velranex, wms, igt)
						value = Player.slotToLoadData != null ? Player.slotToLoadData.GameBrand : "empty";
						break;
					case "slot_unlocked":
						// 		a boolean for if they’ve unlocked this slot, if they’re not 50 combined levels this will be false, could also be false if they have not made a purchase recently. If they are has, but only if they were 50 combined on first play or after an in app purchase.
						value = false;
						break;
					case "time_to_load_slot":
						// 		time in seconds it takes to load the slot
						value = Slot.SlotLoadTime;
						break;
					case "time_to_download_slot":
						// 		time in seconds it takes to download the slot from the network, mostly around app open times.
						value = Slot.SlotDownloadTime;
						break;
					case "time_since_last_spin":
						// time in seconds between spins
						value = Slot.TimeSinceLastSpin;
						break;
					case "spin_type":
						// type of spin, either spin, freespin or autospin - do not set these values, they will be deduced
						value = Slot.IsAutoSpin ? "autospin" : Slot.IsFreeSpin ? "freespin" : "spin";
						break;
						case "spin_length":
						// 		how much time it takes the user to complete a spin, select the bonus wheel, or pick a number - do not set this value, it will be deduced. Time in seconds
						value = Slot.SpinTime;
						break;
					case "spin_latency":
						// 		how long it takes the server to build, calculate, and send a spin result - do not set this value, it will be deduced. Time in seconds
						value = Slot.SpinLatencyTime;
						break;
					case "free_spins":
						// 		a boolean for if this set of spins were free bonus spins awarded. Do not set this value yourself, it will be counted and sent as a number from the number of free spins remaining.
						value = Slot.IsFreeSpin;
						break;
					case "max_bet":
						// 		a boolean for if the player is playing max bet or not, do not send this when actually playing a slot, this is only sent when they select max bet and start a spin.
						value = Slot.Interface.IsMaxBet;
						break;
					case "min_bet":
						// 		the minimum possible total bet from the player, this is the minimum bet for the given slot they’re playing.
						value = Slot.Interface.Slot.GetTotalBetAmountGivenLineBet( Slot.Interface.BetAmounts[0] / 100 );
						break;
					case "min_bet_changed":
						// 		opposite of max_bet, if the player is not playing min bet, return true to flag for dropoff analysts.
						value = !Slot.Interface.IsMinBet;
						break;
					case "bet_amount":
						// 		the amount of coins the player currently has bet in credits 100 go to 1
						value = Slot.Interface.TotalBet / 100;
						break;
					case "lines":
					case "bet_lines":
						// 			how many lines the player is betting on a given spin
						value = Slot.Interface.TotalPaylines;
						break;
					case "bet_per_line":
						// 		how much the player is betting per pay line in credits 100 to 1.
						value = Slot.Interface.BetPerLine / 100;
						break;
					case "bonus_round":
						// 		boolean for if the game entered/awarded a bonus round, deduced by the presence or lack there of in application
						value = Slot.IsBonusRound;
						break;
					case "bonus_coins_awarded":
						// 		if in a bonus round (bonus_round == true), how many coins the user was awarded for the bonus, 0 if there is no award (you don’t have to send at all in both cases just make sure you flag the round start as a bonus)
						value = Slot.IsBonusRound ? Slot.BonusCoinsAwarded / 100 : 0;
						break;
					case "win_amount":
						// 		how much the user has won after a bonus,spin,hand, whatnot all in credits format 100 to 1
						value = Slot.Interface.WinAmount / 100;
						break;
					#endregion
					#region Tournament
					case "tournament_id":
						// a unique identifier for a given tournament, all users in the tournament would have this value sent with analytic events
						value = TournamentData != null ? TournamentData.Id : -1;
						break;
					case "tournament_status":
						// a boolean of awaiting_results, waiting_to_start, active, or interrupted depending on the state of the tournament when the event is fired.
						value = TournamentData != null ? TournamentData.Time > 0 ? "active" : !TournamentData.Completed ? "awaiting_results" : "waiting_to_start" : "interupted";
						break;
					case "tournament_seconds": 
						// if tournament_status = active, the amount of time in integer seconds remaining in the tournament.
						value = TournamentData != null ? TournamentData.Time : -1;
						break;
					case "tournament_place":
						//  if tournament_status = active, the user’s current rank in the tournament, available the lower the number the higher the player is ranked. (optional, not available if the player is eliminated)
						value = TournamentData != null ? TournamentData.Position : -1;
						break;
					case "tournament_highest_place":
						//  if tournament_status = active, the user’s highest rank this tournament, always available the lower the number the higher the player is ranked. (optional)
						value = TournamentData != null ? TournamentData.High : -1;
						break;
					#endregion
					#region Shop
					case "store_id":
						/// Version of the particular Store, is set in the db not as a configurable value.
						value = Purchasing.PurchaseData != null ? "store_version_" + Purchasing.PurchaseData.Store.StoreId.ToString() : "store_version_unknown";
						break;
					case "shop_event_id":
						//  The event id for the given shop event, 0 if the shop is not an event based one.
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Store.EventId : -1;
						break;
					case "shop_logic_id":
						/// The logic grouping id for the given shop event, 0 if the shop is not an event based one.
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Store.LogicId : -1;
						break;
					case "total_multiplier":
						/// 		the multiplier value to the user's in-app purchase on credits, for example 250% becomes 2.50.
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Store.Multiplier : -1;
						break;
					case "coins":
						/// 		the number of chips offered in the bundle before multipliers are applied.
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Item.Credits / 100 : -1;
						break;
					case "theme":
						/// 		the theme associated with the given shop's visuals
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Store.Theme : "unknown";
						break;
					case "store_type":
						/// 		what type of shop this is, normal, catfish? card?
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Store.Type : "unknown";
						break;
					case "purchase_item_id":
						/// 		a unique identifier for the purchase item. Unibill prefixes itunes items with _itunes, we should prefix our items with _safe . Internal ids need to be kept, so _itunes_8.99_bank4 is a clear example of what the item id should look like. 
						value = Purchasing.PurchaseData != null ? "item_" + Purchasing.PurchaseData.Item.Id.ToString() : "item_unknown";
						break;
					case "purchase_item_cost":
						/// 		the price in dollars of the purchase (8.99->8, 9.99->9, 19.99->19) this value should always be the cost of the purchase pre-tax 
						value = Purchasing.PurchaseData != null ? Mathf.CeilToInt( Purchasing.PurchaseData.Item.Cost ) : -1;
						break;
					case "purchase_item_credits":
						/// 		the number of credits the user actually received in the bundle after multipliers are applied. Should match the standard bundles, so a $19.99 purchase would still send 1 million credits, even if more were awarded by promotional events or VIP levels.
						value = Purchasing.PurchaseData != null ? Purchasing.PurchaseData.Item.Credits / 100 : -1;
						break;
					#endregion
					#region Loyalty
					case "rewards_multiplier":
						/// 		the current rewards multiplication factor of the clubs
						string bonusTax = null;
						// Only key "0" of benefitsDisplay is read. The parse throws on a
						// non-numeric string, which sends control to the catch; on success the
						// string itself, with its "%" sign, is sent.
						if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null && Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.actualStatusModel.benefitsDisplay.TryGetValue( "0", out bonusTax ) )
						{
							int.Parse( bonusTax.Replace( "%", string.Empty ) );
							value = bonusTax;
						}
						else
						{
							value = -1;
						}
						break;
					case "current_tier":
						/// 		the current tier the player has achieved
						if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null )
						{
							// The zero-based statusId becomes a one-based string with a leading
							// "0": statusId 2 gives "03".
							value = "0" + ( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId + 1 ).ToString();
						}
						else
						{
							value = -1;
						}
						break;
					case "rewards_tier":
						/// 		the current rewards tier the player can redeem from
						if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null )
						{
							// The higher of the current and last-cycle status is used, so a tier
							// reached last cycle stays redeemable.
							value = "0" + ( Mathf.Max( Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.statusId, Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.lastCycleStatusId ) + 1 ).ToString();
						}
						else
						{
							value = -1;
						}
						break;
					case "rewards_club_points":
						/// 		current rewards balance of the player
						if ( Client.LoyaltyPlayerInfoModel.Value.loyaltyConfigModel != null )
						{
							value = Client.LoyaltyPlayerInfoModel.Value.loyaltyPlayerStatusModel.rewardPoints;
						}
						else
						{
							value = -1;
						}
						break;
					#endregion
					#region For General description
					case "newly_gained":
						/// 		Boolean for game lobbies in general, so list of available minigames to play, if this is the first time the user has seen them (populated by HS).
						value = false; 
						break;
					case "advertiser_id":
						/// int 		the advertiser who drove the user to this application if applicable
						value = -1;
						break;
					case "platform":
						/// 		iOS,or android, set only if you are not sending over via http post as a parameter
						value = Client.Platform.ToString();
						break;
					case "connection_type":
						///		wifi or cellular, best available guess. Don’t set if you can’t know.
						value = Client.Device.IsWiFiConnected ? "wifi" : "cellular";
						break;
					case "average_fps":
						///		Where we want to capture the general health of the user’s device to partition bad analytics based on headroom ( we have some excess event queues in the client that are in dire need of review ).
						value = Mathf.RoundToInt( 1 / Time.smoothDeltaTime );
						break;
					#endregion
					case "challenge_progress":
						/// Progress in the perspective challenges game
						if ( Client.ChallengesMinigameModel != null || Client.DateChallengesMinigameModel != null )
						{
							HSChallengesMinigameModel model = Client.ChallengesMinigameModel;
							if ( Client.DateChallengesMinigameModel != null )
							{
								model = Client.DateChallengesMinigameModel;
							}

							var checkpint = model.PlayerData.Checkpoint;
							HSChallengesCheckpointInfoModel checkpointModel = null;
							if ( model.Boards.Checkpoints.TryGetValue( checkpint.ToString(), out checkpointModel ) && checkpointModel.Objective != null )
							{
								var percent = 0f;
								switch ( model.GetTypeEnum(checkpointModel.Objective.Type) )
								{
									case ChallengObjectiveTypes.ContributionAmount:
										percent = (float) model.PlayerData.CheckpointContribution / (float) checkpointModel.Objective.ContributionAmount;
										break;
									case ChallengObjectiveTypes.WinContribution:
										percent = (float) model.PlayerData.CheckpointWinContribution / (float) checkpointModel.Objective.ContributionAmount;
										break;
									default:
										percent = (float) model.PlayerData.Progress / (float) checkpointModel.Objective.Complete;
										break;
								}
								
								// Progress is capped at 100, so contributions beyond the target
								// still report 100.
								value = ( Mathf.Min( percent, 1 ) * 100 );
							} 
						}
						else
						{
							value = 0f;
						}
						break;
					case "challenge_id":
						/// Challenge they are currentl on
						HSChallengesMinigameModel challengeModel = Client.ChallengesMinigameModel;
						if ( Client.DateChallengesMinigameModel != null )
						{
							challengeModel = Client.DateChallengesMinigameModel;
						}

						if ( challengeModel != null )
						{
							if ( challengeModel is HSDateChallengesMinigameModel )
							{
								value = ( challengeModel.PlayerData.Checkpoint + 1 );
							}
							else
							{
								// While a payout popup is showing, the checkpoint is reported
								// without the +1. Outside the popup, and always for the dated
								// model, it is reported one-based.
								if ( challengeModel.m_showPayoutPopup || challengeModel.m_showGrandPayoutPopup )
								{
									value = ( challengeModel.PlayerData.Checkpoint );
								}
								else
								{
									value = ( challengeModel.PlayerData.Checkpoint + 1 );
								}
							}
						}
						else
						{
							value = -1;
						}
						break;
					case "board_id":
						/// Board they are currently on
						HSChallengesMinigameModel boardModel = Client.ChallengesMinigameModel;
						if ( Client.DateChallengesMinigameModel != null )
						{
							boardModel = Client.DateChallengesMinigameModel;
						}
						
						if ( boardModel != null )
						{
							if ( boardModel is HSDateChallengesMinigameModel )
							{
								value = ( boardModel.PlayerData.Board + 1 );
							}
							else
							{
								if ( boardModel.m_showPayoutPopup || boardModel.m_showGrandPayoutPopup )
								{
									value = ( boardModel.PlayerData.Board );
								}
								else
								{
									value = ( boardModel.PlayerData.Board + 1 );
								}
							}
						}
						else
						{
							value = -1;
						}
						break;
					case "boards_completed":
						/// if they’re on board 2 for 20 sections and the 1st completion, boards_completed is 22. Index 1 while still representing the 2nd checkpoint, is enumerated as the 22nd board.
						HSChallengesMinigameModel completedModel = Client.ChallengesMinigameModel;
						if ( Client.DateChallengesMinigameModel != null )
						{
							completedModel = Client.DateChallengesMinigameModel;
						}
						
						if ( completedModel != null )
						{
							// Example: 20 boards per pass, 1 completion and board 2 give 20 * 1 +
							// 2 = 22.
							value = (completedModel.TotalBoards * completedModel.PlayerData.Completions) + (completedModel.PlayerData.Board);
						}
						else
						{
							value = -1;
						}
						break;
					case "daily_challenges_completed":
						// Without the dated model value stays null and the method returns false.
						if ( Client.DateChallengesMinigameModel != null )
						{
							value = Client.DateChallengesMinigameModel.PlayerData.CompletedChallengeCount;
						}
						break;
					case "collectibles_earned":
						if ( Client.DateChallengesMinigameModel != null )
						{
							value = Client.DateChallengesMinigameModel.PlayerData.CollectibleCount;
						}
						break;
					case "challenge_state":
						if ( Client.ChallengesMinigameModel != null || Client.DateChallengesMinigameModel != null )
						{
							value = "active";
						}
						else
						{
							value = "inactive";
						}
						break;
				}
				#endregion
			}
			catch ( Exception e )
			{
				Client.CrittercismService.LeaveBreadcrumb( "TryGetProperty(" + property + ") failed!" );
				Client.CrittercismService.LogHandledException( e );
			}
			return value != null;
		}
		#endregion

		#region Static Helpers
		/// <summary>
		/// Generates the tracking tag used to follow conversions.
		/// </summary>
		/// <returns>The tracking tag.</returns>
		public static string GenerateTrackingTag()
		{
			// A time string plus a random 0-999 is hashed and the first 16 characters are kept, so
			// two calls in the same second can collide.
			return (System.DateTime.Now.ToString() + UnityEngine.Random.Range(0, 1000)).Md5Sum().Substring(0, 16);
		}

		/// <summary>
		/// Static, so it is shared by every event instance and survives between events.
		/// </summary>
		private static HSAnalyticsTournamentData TournamentData { get; set; }
		public static void UpdateTournamentData( HSTournamentModel data )
		{
			if ( data == null )
			{
				TournamentData = null;
			}
			else
			{
				// A new tournament id resets High; the same id keeps it and refreshes the other
				// fields.
				if ( TournamentData == null || TournamentData.Id != data.Id )
				{
					TournamentData = new HSAnalyticsTournamentData();
					TournamentData.Id = data.Id;
				}
				TournamentData.Time = data.SecondRemaining;
				TournamentData.Completed = data.Completed;
				// Position is reset to 0 each update and stays 0 when the player is not found in
				// the list.
				TournamentData.Position = 0;

				if ( data.PlayerList == null )
				{
					return;
				}
				
				foreach ( HSTournamentPlayerModel player in data.PlayerList )
				{
					if ( player.PlayerId == SGMonoBehaviourSingleton<HSClient>.Instance.Player.ID )
					{
						TournamentData.Position = player.Position;
						// High stores the largest Position number seen so far.
						if ( TournamentData.High < player.Position )
						{
							TournamentData.High = player.Position;
						}
						break;
					}
				}
			}
		}
		
		public static bool HasEvent( string name, string type )
		{
			// The key has the form "<type>_event/has_<name>"; an absent key reads as 0, meaning
			// not sent.
			return PlayerPrefs.GetInt( type + "_event/has_" + name, 0 ) != 0;
		}

		public static void RecordEvent( string name, string type )
		{
			PlayerPrefs.SetInt( type + "_event/has_" + name, 1 );
		}

		public static void ResetEvent( string name, string type )
		{
			// This keeps the key with a value of 0, which HasEvent reads the same as a deleted
			// key.
			PlayerPrefs.SetInt( type + "_event/has_" + name, 0 );
		}

		public static void ClearEvent( string name, string type )
		{
			PlayerPrefs.DeleteKey( type + "_event/has_" + name );
		}
		#endregion
	}

	public class HSAnalyticsTournamentData
	{
		public int Id { get; set; }
		public int High { get; set;}
		public int Position { get; set; }
		public int Time { get; set; }
		public bool Completed { get; set; }
	}
}
