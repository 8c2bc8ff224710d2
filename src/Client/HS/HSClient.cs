/*
 * Central game client that creates and holds every model record and handles the session messages.
 * Start subscribes handlers for reload, record reset, config, login and lobby-entry messages, and
 * asks Server to create each record, keeping a typed reference to it. OnDestroy removes the same
 * five handlers. When the game-data record updates, a lookup of cloned slot data keyed by id is
 * rebuilt, and the unlock queries read it together with the lock and lobby records. PlayerPrefs
 * keeps the preferred login method, the first-login flag and the last acknowledged version between
 * sessions, and helpers map exceptions to error codes, format credits, parse hex colours and
 * download textures.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using RENNOTIA;
using RENNOTIA.Client;
using RENNOTIA.Client.Tournaments;
using Newtonsoft.Json;
using UnityEngine.Events;
using RENNOTIA.Foundation;
namespace RENNOTIA.Client.HS
{
	public class HSClient : SGClient<HSClient>, IHSClient
	{
		public const string BUNDLE_IDENTIFIER = "com.example.hotshot";
		public const string GOOGLE_PLAY_PUBLIC_KEY = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		public const string APPLE_APP_ID_SD = "YOUR_APPLE_APP_ID_SD";		
		public const string APPLE_APP_ID_HD = "YOUR_APPLE_APP_ID_HD";		
		public const string APPLE_SKU_SD = "SOC009";
		public const string APPLE_SKU_HD = "SOC010";
		public const string SECRET_KEY = "YOUR_SECRET_KEY";

		/// <summary>
		/// PlayerPrefs keys for the last acknowledged server version, the preferred login method
		/// and the first-login flag.
		/// </summary>
		protected const string CURRENT_APP_VERSION = "current_game_version";
		protected const string PREFERRED_LOGIN_KEY = "hs_preferred_login_key";
		protected const string LOGIN_INITIAL_KEY = "login_initial";
		
		/// <summary>
		/// Cached by the Purchasing getter after the first successful scene lookup.
		/// </summary>
		private HSUnibillPurchaseController m_purchasing;
		
		[HideInInspector] public int MinimumVersion;
		[HideInInspector] public string AppStoreUrl;
		[HideInInspector] public int ExlusiveFirstLookGameID;

		private List<string> m_loadingTextList = new List<string>
		{
			"LOADING SLOT GAME"
		};
		
		/// <summary>
		/// Returns the live list rather than a copy, so callers who change it change it for
		/// everyone.
		/// </summary>
		public List<string> loadingTextList
		{
			get { return m_loadingTextList; }
		}

		/// <summary>
		/// Concrete closed types for the two generic property-change wrappers that Start creates.
		/// </summary>
		private class HSLoyaltyPropertyChangeEvent : SGPropertyChangedEvent<HSLoyaltyPlayerInfoModel>{}
		private class HSGameDataPropertyChangeEvent : SGPropertyChangedEvent<HSGameDataModel>{}
		
		public HSPlayerModel HSPlayer
		{
			// Yields null if the base Player holds anything other than an HSPlayerModel.
			get { return Player as HSPlayerModel; }
			private set { Player = value; }
		}
		
		/// <summary>
		/// Filled only by OnGameListChanged with clones of the game-data slots, keyed by slot Id.
		/// </summary>
		public Dictionary<int,HSSlotData> gameListClient {get; set; }
		public HSLobbyContainersModel LobbyContainers {get; set; }
		public HSSessionBonusModel SessionBonusModel {get; set;}
		public HSFTUEModel FirstTimeUserModel {get; set;}
		public HSHeatMeterModel HeatMeterModel {get; set;}
		public HSWelcomeModel WelcomeModel{get; set;}
		public HSShopFeaturesModel ShopFeaturesModel{get; set;}
		public HSJackpotModel Jackpots {get; set;}
		public HSCashWheelModel CashWheel { get; set; }
        public HSPickAPrizeModel PickAPrize { get; set; }
		public HSTrackMinigameModel TrackMinigamesModel { get; set; }
		public HSChallengesMinigameModel ChallengesMinigameModel { get; set; }
        public HSDateChallengesMinigameModel DateChallengesMinigameModel { get; set; }
		public HSFriendsDataModel FriendsDataModel { get; set;}
		public HSSettingsModel SettingsModel{get; set;}
		public HSDebugModel DebugModel {get; set;}
		public HSGameLockingModel GameLockingModel {get; set;}
		public HSGameHubDataModel GameHubModel {get; set;}
		public HSGamePreviewModel GamePreview {get; set;}
        public HSBonusWheelModel BonusWheel {get; set;}
        public HSLevelUpModel LevelUp {get; set;}
        public HSAppRateModel AppRate {get; set;}
        public HSShareModel ShareData {get; set;}
        public HSMobileLinksModel MobileLinks {get; set;}
        public HSFacebookIncentiveModel FBIncentive {get; set;}
        public HSVisibleConfigModel VisibleConfigModel {get; set;}
        public HSTournamentModel Tournament {get; set;}	
        public HSIdleTimerDataModel IdleTimerModel {get; set;}	
        public HSMessageOfTheDayModel MessageOfTheDayModel {get; set;}
        public HSOneTimeFlagsModel OneTimeFlagsModel {get; set;}
		public HSJPSCMichaelJacksonModel JPSCMichaelJacksonModel {get; set;}
		public HSGFSCMichaelJacksonModel GFSCMichaelJacksonModel {get; set;}

		public HSMichaelJacksonBeatItModel MichaelJacksonBeatItModel {get; set;}
		public HSMichaelJacksonGFSSModel MichaelJacksonGFSSModel {get; set;}
        public HSTournamentsVictoryData WinningTournament {get; set;}
        public HSCurrentVersionModel CurrentVersionModel {get; set;}
		public SGPropertyChangedEvent<HSGameDataModel> GameDataModel {get; set;}
		public SGPropertyChangedEvent<HSLoyaltyPlayerInfoModel> LoyaltyPlayerInfoModel {get; set;}

		public HSJackpotController JackpotController{get; set;}

		public HSUnibillPurchaseController Purchasing
		{
			get
			{
				if (m_purchasing == null)
				{
					// GameObject.Find returns null when no object has that name, so this throws
					// until the purchasing object exists in the scene.
					m_purchasing = GameObject.Find ("HSPurchasing").GetComponent<HSUnibillPurchaseController> ();
				}

				return m_purchasing;
			}

		}

		[JsonProperty("FacebookService")]
		public IHSFacebookService FacebookService { get; private set; }

		[JsonProperty("CrittercismService")]
		public ISGCrittercismService CrittercismService { get; private set; }

		[JsonProperty("TapjoyService")]
		public ISGTapjoyService TapjoyService { get; private set; }
		
		[HideInInspector] public bool ShowSoftUpdate {get; set;}
		                
		protected void Start()
		{
			SuspendDeviceSleepTimer = true;
			Input.multiTouchEnabled = false;
			// All five handlers must match the Remove calls in OnDestroy, or they stay registered
			// after this object is destroyed.
			Add<HSReloadGameEvent>(HandleReloadGameEvent, uint.MaxValue);
			Add<HSResetPlayerRecordsEvent>(HandleResetPlayerRecordsEvent, uint.MaxValue);
			Add<HSUUIDConfigServerResponse>(HandleUUIDConfig, uint.MaxValue);
			Add<HSLoginServerResponse>(HandleLoginResponse, uint.MaxValue);

			Add<HSPlayerEnteredLobbyEvent>(HandleGameInstall, uint.MaxValue);

			Input.multiTouchEnabled = false;
			
			// With no Server, none of the records, the slot lookup or the game-list listener are
			// created, so every model property stays null.
			if(Server != null)
			{
				gameListClient = new Dictionary<int, HSSlotData>();

				HSPlayer = Server.AddRecord<HSPlayerModel>();
				// The same player instance is registered again under the base SGPlayer type, so
				// lookups by either type find one object.
				Server.AddRecord<SGPlayer>(HSPlayer);

				LobbyContainers = Server.AddRecord<HSLobbyContainersModel>();
				Jackpots = Server.AddRecord<HSJackpotModel>();
				CashWheel = Server.AddRecord<HSCashWheelModel>();
                PickAPrize = Server.AddRecord<HSPickAPrizeModel>();
                TrackMinigamesModel = Server.AddRecord<HSTrackMinigameModel>();
                ChallengesMinigameModel = Server.AddRecord<HSChallengesMinigameModel>();
				DateChallengesMinigameModel = Server.AddRecord<HSDateChallengesMinigameModel>();
                FriendsDataModel = Server.AddRecord<HSFriendsDataModel>();
				SessionBonusModel = Server.AddRecord<HSSessionBonusModel>();
				FirstTimeUserModel = Server.AddRecord<HSFTUEModel>();
				HeatMeterModel = Server.AddRecord<HSHeatMeterModel>();
				WelcomeModel = Server.AddRecord<HSWelcomeModel>();
				ShopFeaturesModel = Server.AddRecord<HSShopFeaturesModel>();
				
				SettingsModel = Server.AddRecord<HSSettingsModel>();
				DebugModel = Server.AddRecord<HSDebugModel>();
				GameLockingModel = Server.AddRecord<HSGameLockingModel>();
				GameHubModel = Server.AddRecord<HSGameHubDataModel>();
				GamePreview = Server.AddRecord<HSGamePreviewModel>();
                BonusWheel = Server.AddRecord<HSBonusWheelModel>();
                LevelUp = Server.AddRecord<HSLevelUpModel>();
                AppRate = Server.AddRecord<HSAppRateModel>();
                ShareData = Server.AddRecord<HSShareModel>();
                MobileLinks = Server.AddRecord<HSMobileLinksModel>();
				FBIncentive = Server.AddRecord<HSFacebookIncentiveModel>();
				VisibleConfigModel = Server.AddRecord<HSVisibleConfigModel>();
				Tournament = Server.AddRecord<HSTournamentModel>();
				MessageOfTheDayModel = Server.AddRecord<HSMessageOfTheDayModel>();
				OneTimeFlagsModel = Server.AddRecord<HSOneTimeFlagsModel>();
                JPSCMichaelJacksonModel = Server.AddRecord<HSJPSCMichaelJacksonModel>();
				MichaelJacksonBeatItModel = Server.AddRecord<HSMichaelJacksonBeatItModel>();
                MichaelJacksonGFSSModel = Server.AddRecord<HSMichaelJacksonGFSSModel>();
				GFSCMichaelJacksonModel = Server.AddRecord<HSGFSCMichaelJacksonModel>();
				
				IdleTimerModel = Server.AddRecord<HSIdleTimerDataModel>();
				LoyaltyPlayerInfoModel = new HSLoyaltyPropertyChangeEvent();
				LoyaltyPlayerInfoModel.Value = Server.AddRecord<HSLoyaltyPlayerInfoModel>();
				GameDataModel = new HSGameDataPropertyChangeEvent();
				
				// The record must be assigned before the listener is attached, because
				// OnGameListChanged reads GameDataModel.Value.
				GameDataModel.Value = Server.AddRecord<HSGameDataModel>();
				GameDataModel.Value.OnUpdated.AddListener(OnGameListChanged);
				CurrentVersionModel = Server.AddRecord<HSCurrentVersionModel>();
			}
		}

		protected void OnDestroy()
		{
		
			Remove<HSReloadGameEvent>(HandleReloadGameEvent);
			Remove<HSResetPlayerRecordsEvent>(HandleResetPlayerRecordsEvent);
			Remove<HSUUIDConfigServerResponse>(HandleUUIDConfig);
			Remove<HSLoginServerResponse>(HandleLoginResponse);
			Remove<HSPlayerEnteredLobbyEvent>(HandleGameInstall);
		}

		protected void ResetRecords()
		{
			// Each reset is guarded by HasRecord, so record types that were never added are
			// skipped rather than reset.
			if(Server.HasRecord<HSPlayerModel>())
			{
				Server.ResetRecord<HSPlayerModel>();
                // Lifetime spins are reset separately after the record reset.
                HSPlayer.ResetLifetimeSpins();                
			}

			if(Server.HasRecord<SGPlayer>())
			{
				Server.ResetRecord<SGPlayer>();
			}

			if(Server.HasRecord<HSLobbyContainersModel>())
			{
				Server.ResetRecord<HSLobbyContainersModel>();
			}

			if(Server.HasRecord<HSJackpotModel>())
			{
				Server.ResetRecord<HSJackpotModel>();
			}

			if(Server.HasRecord<HSCashWheelModel>())
			{
				Server.ResetRecord<HSCashWheelModel>();
			}

            if (Server.HasRecord<HSPickAPrizeModel>())
            {
                Server.ResetRecord<HSPickAPrizeModel>();
            }

            if (Server.HasRecord<HSTrackMinigameModel>())
			{
                Server.ResetRecord<HSTrackMinigameModel>();
			}

			if(Server.HasRecord<HSChallengesMinigameModel>())
			{
                Server.ResetRecord<HSChallengesMinigameModel>();
			}
			
			if (Server.HasRecord<HSDateChallengesMinigameModel>())
			{
				Server.ResetRecord<HSDateChallengesMinigameModel>();
			}

            if (Server.HasRecord<HSFriendsDataModel>())
            {
                Server.ResetRecord<HSFriendsDataModel>();
            }
			
			if (Server.HasRecord<HSSessionBonusModel>())
			{
				Server.ResetRecord<HSSessionBonusModel>();
			}
			
			if (Server.HasRecord<HSFTUEModel>())
			{
				Server.ResetRecord<HSFTUEModel>();
			}
			if (Server.HasRecord<HSHeatMeterModel>())
			{
				Server.ResetRecord<HSHeatMeterModel>();
			}
			
			if (Server.HasRecord<HSWelcomeModel>())
			{
				Server.ResetRecord<HSWelcomeModel>();
			}

			if (Server.HasRecord<HSShopFeaturesModel>())
			{
				Server.ResetRecord<HSShopFeaturesModel>();
			}

			if(Server.HasRecord<HSSettingsModel>())
			{
				Server.ResetRecord<HSSettingsModel>();
			}
			
			if(Server.HasRecord<HSDebugModel>())
			{
				Server.ResetRecord<HSDebugModel>();
			}

			if(Server.HasRecord<HSGameLockingModel>())
			{
				Server.ResetRecord<HSGameLockingModel>();
			}

			if(Server.HasRecord<HSGameHubDataModel>())
			{
				Server.ResetRecord<HSGameHubDataModel>();
			}

			if(Server.HasRecord<HSGamePreviewModel>())
			{
				Server.ResetRecord<HSGamePreviewModel>();
			}
			
			if(Server.HasRecord<HSAppRateModel>())
			{
				Server.ResetRecord<HSAppRateModel>();
			}

            if (Server.HasRecord<HSMobileLinksModel>())
            {
                Server.ResetRecord<HSMobileLinksModel>();
            }

            if (Server.HasRecord<HSBonusWheelModel>())
            {
                Server.ResetRecord<HSBonusWheelModel>();
            }

            if (Server.HasRecord<HSLevelUpModel>())
            {
                Server.ResetRecord<HSLevelUpModel>();
            }

            if (Server.HasRecord<HSShareModel>())
            {
                Server.ResetRecord<HSShareModel>();
            }

			if (Server.HasRecord<HSVisibleConfigModel>())
			{
				Server.ResetRecord<HSVisibleConfigModel>();
			}

			if (Server.HasRecord<HSTournamentModel>())
			{
				Server.ResetRecord<HSTournamentModel>();
			}
			
			if (Server.HasRecord<HSIdleTimerDataModel>())
			{
				Server.ResetRecord<HSIdleTimerDataModel>();
			}
			
			if (Server.HasRecord<HSGameDataModel>())
			{
				Server.ResetRecord<HSGameDataModel>();
			}
			
			if (Server.HasRecord<HSLoyaltyPlayerInfoModel>())
			{
				Server.ResetRecord<HSLoyaltyPlayerInfoModel>();
			}
			
			if (Server.HasRecord<HSFacebookIncentiveModel>())
			{
				Server.ResetRecord<HSFacebookIncentiveModel>();
			}
		    
		    if (Server.HasRecord<HSMessageOfTheDayModel>())
		    {
		        Server.ResetRecord<HSMessageOfTheDayModel>();
		    }
		    
			if (Server.HasRecord<HSOneTimeFlagsModel>())
			{
				Server.ResetRecord<HSOneTimeFlagsModel>();
			}

            if (Server.HasRecord<HSJPSCMichaelJacksonModel>())
			{
                Server.ResetRecord<HSJPSCMichaelJacksonModel>();
			}

			if(Server.HasRecord<HSMichaelJacksonBeatItModel>())
			{
                Server.ResetRecord<HSMichaelJacksonBeatItModel>();
			}
            
            if(Server.HasRecord<HSMichaelJacksonGFSSModel>())
			{
                Server.ResetRecord<HSMichaelJacksonGFSSModel>();
			}

			if(Server.HasRecord<HSGFSCMichaelJacksonModel>())
			{
				Server.ResetRecord<HSGFSCMichaelJacksonModel>();
			}
			
			if (Server.HasRecord<HSCurrentVersionModel>())
			{
				Server.ResetRecord<HSCurrentVersionModel>();
			}
		}
		/// <summary>
		/// Rebuilds the lookup from scratch on every update: it is cleared, then each slot is
		/// cloned so that edits to client copies never touch the model's array. Add throws
		/// ArgumentException if two slots share an Id.
		/// </summary>
		private void OnGameListChanged()
		{
			HSSlotData[] gameList = GameDataModel.Value.Slots;
			gameListClient.Clear();
			foreach (HSSlotData game in gameList)
			{
				HSSlotData gameToChange = game.Clone();
				gameListClient.Add(gameToChange.Id,gameToChange);
			}
		}
		
		public void HandleReloadGameEvent(HSReloadGameEvent request)
		{
			HSPlayer.PlayerIsLoggedIn = false;
			HSPlayer.FacebookId = null;
            HSPlayer.hasSeenHotOffer = false;
			
			// playLobbyIntro is set after ResetToDefaults, so it stays true whatever that call
			// changes.
			HSPlayer.ResetToDefaults();
			
			if(GameLockingModel.GameLockInstances != null)
			{
				GameLockingModel.GameLockInstances.Clear();
			}
            
            HSPlayer.playLobbyIntro = true;

		}
		
		public void HandleResetPlayerRecordsEvent(HSResetPlayerRecordsEvent request)
		{
			ResetRecords();
		}
	
		/// <summary>
		/// Both this and the login response overwrite MinimumVersion and AppStoreUrl, so the last
		/// response to arrive wins.
		/// </summary>
		public void HandleUUIDConfig(HSUUIDConfigServerResponse response)
		{
			MinimumVersion = response.MinimumVersion;
			AppStoreUrl = response.AppStoreUrl;
		}

		public void HandleLoginResponse(HSLoginServerResponse response)
		{
			MinimumVersion = response.MinimumVersion;
			AppStoreUrl = response.AppStoreUrl;
			Broadcast(new SGAssetBundleConnectionTypeEvent(response.ConnectionType));
		}
		
		/// <summary>
		/// Returns the lowest unlock level among locked games with a level above zero that also
		/// appear in a slot track, with their client slot data in slotData; returns 0 with slotData
		/// null when nothing qualifies. Example: locks {"7": locked, level 3; "12": locked, level
		/// 5; "9": unlocked, level 2} gives 3 for game 7, if 7 is in a track and in gameListClient.
		/// </summary>
		public int GetNextSlotToUnlockData(out HSSlotData slotData)
		{
			slotData = null;
			string nextSlotGameToUnlockId = null;
			int lowestLevel = int.MaxValue;
			
			if (GameLockingModel.GameLockInstances == null)
			{
				return 0;
			}
			
			foreach (KeyValuePair<string, HSGameLockInstanceModel> gameLock in GameLockingModel.GameLockInstances)
			{
				// The strict less-than keeps the first lock found on a tie, and the track check
				// runs only for locks that would lower the minimum.
				if (gameLock.Value.Locked && gameLock.Value.Level < lowestLevel)
				{
					// Lock keys are parsed as ints, so a non-numeric key throws FormatException.
					if (gameLock.Value.Level > 0 && GameIsInSlotTrack(int.Parse(gameLock.Key)))
					{
						nextSlotGameToUnlockId = gameLock.Key;
						lowestLevel = gameLock.Value.Level;
					}
				}
			}
			
			if (nextSlotGameToUnlockId == null)
			{
				return 0;
			}
			
			// A qualifying game that is missing from gameListClient still yields 0, although a
			// level was found.
			if (gameListClient.TryGetValue(int.Parse(nextSlotGameToUnlockId), out slotData))
			{
				return lowestLevel;
			}
			
			return 0;
		}

		/// <summary>
		/// Linear search through every icon on every slot-track page; true on the first icon whose
		/// Id matches.
		/// </summary>
		public bool GameIsInSlotTrack(int gameId)
		{
			foreach (KeyValuePair<string, HSSlotTrackPageModel> slotTracks in LobbyContainers.SlotTrack)
			{
				foreach (KeyValuePair<string, HSSlotIconModel> slotIcons in slotTracks.Value.SlotIcons)
				{
					if (slotIcons.Value.Id == gameId)
					{
						return true;
					}
				}
			}
			
			return false;
		}
											
		/// <summary>
		/// Returns the model's own slot instance rather than the clone in gameListClient, so
		/// changes to it change the model.
		/// </summary>
		public HSSlotData GetSlotDataFromID(int gameId)
		{
			for(int i = 0; i < GameDataModel.Value.Slots.Length; i++)
			{
				if(GameDataModel.Value.Slots[i].Id == gameId)
				{
					return GameDataModel.Value.Slots[i];
				}
			}
			
			return null;
		}

		/// <summary>
		/// Timeouts also broadcast a connection-error analytics event before the shared mapping
		/// runs.
		/// </summary>
		public int GetErrorCodeForType(Exception ex)
		{
			if(ex is SGServerTimeoutException)
			{
				Broadcast(new HSAnalyticsEvent("ErrorConnection"));
			}
			
			return GetErrorCode (ex);
		}

		/// <summary>
		/// Checks run in order and the first matching type wins, which matters if one of these
		/// exception types derives from another. A null ex matches nothing and gives 50.
		/// </summary>
		public static int GetErrorCode(Exception ex)
		{
			var ERROR_SGINITCLIENTEXCEPTION = 666;
			var ERROR_SGKEYNOTFOUNDEXCEPTION = 11;
			var ERROR_SGSERVERTIMEOUTEXCEPTION = 17;
			var ERROR_SGASSETBUNDLEDOWNLOADEXCEPTION = 19;
			var ERROR_SGASSETBUNLDEDOWNLOADTIMEOUTEXCEPTION = 23;
			var ERROR_SGASSETEXCEPTION = 29;
			var ERROR_SGWWWEXCEPTION = 31;
			var ERROR_SGSERVERERROREXCEPTION = 37;
			var ERROR_SGCACHEDASSETBUNDLELOADEXCEPTION = 41;
			var ERROR_SGSLOTCACHEDASSETBUNDLEEXCEPTION = 43;
			var ERROR_OTHER = 50;
			
			if(ex is SGInitClientException) { return ERROR_SGINITCLIENTEXCEPTION; }
			if(ex is SGKeyNotFoundException) { return ERROR_SGKEYNOTFOUNDEXCEPTION; }
			if(ex is SGServerTimeoutException) { return ERROR_SGSERVERTIMEOUTEXCEPTION; }
			if(ex is SGAssetBundleDownloadException) { return ERROR_SGASSETBUNDLEDOWNLOADEXCEPTION; }
			if(ex is SGAssetBundleDownloadTimeoutException) { return ERROR_SGASSETBUNLDEDOWNLOADTIMEOUTEXCEPTION; }
			if(ex is SGAssetException) { return ERROR_SGASSETEXCEPTION; }
			if(ex is SGWWWException) { return ERROR_SGWWWEXCEPTION; }
			if(ex is SGServerErrorException) { return ERROR_SGSERVERERROREXCEPTION; }
			if(ex is SGCachedAssetBundleLoadException) { return ERROR_SGCACHEDASSETBUNDLELOADEXCEPTION; }
			if(ex is SGSlotCachedAssetBundleException) { return ERROR_SGSLOTCACHEDASSETBUNDLEEXCEPTION; }
			return ERROR_OTHER;
		}		
		
		/// <summary>
		/// Reverse of GetErrorCode for the codes listed here; any other code gives "Other".
		/// </summary>
		public string GetExceptionTypeForErrorCode(int code)
		{
			if(code == 11) { return "SGKeyNotFoundException"; }
			if(code == 17) { return "SGServerTimeoutException"; }
			if(code == 19) { return "SGAssetBundleDownloadException"; }
			if(code == 23) { return "SGAssetBundleDownloadTimeoutException"; }
			if(code == 29) { return "SGAssetException"; }
			if(code == 31) { return "SGWWWException"; }
			if(code == 37) { return "SGServerErrorException"; }
			if(code == 41) { return "SGCachedAssetBundleLoadException"; }
			if(code == 43) { return "SGSlotCachedAssetBundleException"; }
			return "Other";			
		}

		public string GetAppStoreLink()
		{
		    // A link from the visible config takes priority over the per-platform links.
		    if (VisibleConfigModel.AppStoreLink != null)
		    {
		        return VisibleConfigModel.AppStoreLink;
		    }
			switch(Platform)
			{
				case SGClientPlatform.android: return MobileLinks.Android;
				case SGClientPlatform.iOS: return MobileLinks.iOS;
				case SGClientPlatform.kindle: return MobileLinks.Kindle;
				// An unrecognised platform is logged and gives an empty string rather than a link.
				default: Logger.Log(string.Format("{0} :: {1}", Platform, "UNKNOWN PLATFORM ASSIGNMENT! Please check your publish settings.")); return string.Empty;
			}
		}

		public string FormatCredits(long credits)
		{
			return FormatNumberString(credits, true);
		}

		/// <summary>
		/// For credits, the amount is divided by 100 first. Any value with more than 10 characters
		/// is divided by a million and suffixed "m". Example: 123456789012345 credits becomes
		/// 1234567890123, then "1,234,567m"; 500000 credits becomes "5,000". The group separator
		/// follows the current culture.
		/// </summary>
		public string FormatNumberString(long amt, bool isCredits = false)
		{
			long amount = isCredits ? amt/100: amt;
			string strAmount = amount.ToString();
			string suffix = string.Empty;

			if(strAmount.Length > 10)
			{
				amount = amount/1000000L;
				suffix ="m";
			}

			return string.Format("{0:#,###0}", amount)+suffix;
		}

		/// <summary>
		/// Maps the brand string to the enum; unknown brands and null go to the default branch and
		/// return Phantom.
		/// </summary>
		public GameBrand GetGameBrand(HSSlotData slotData)
		{
			switch(slotData.GameBrand)
			{
				case "WMS":
					return GameBrand.WMS;
				case "Phantom":
					return GameBrand.Phantom;
				case "Velranex":
					return GameBrand.Velranex;
				case "SHFL":
					return GameBrand.Shuffle;
                case "Barcrest":
                    return GameBrand.Barcrest;
				default:
					return GameBrand.Phantom;
			}
		}
		
		/// <summary>
		/// Gives the index of the first bet amount equal to the current bet per line, or -1 if none
		/// matches.
		/// </summary>
		public int GetCurrentBetIndex()
		{
			long currentBetAmount = Slots.Interface.BetPerLine;
			int betIndex = 0;
			
			for(var i = 0; i < Slots.Interface.BetAmounts.Length; i++)
			{
				if(Slots.Interface.BetAmounts[i] == currentBetAmount)
				{
					betIndex = i;
					return betIndex;
				}
			}
			
			return -1;
		}

		/// <summary>
		/// Strips every '#' and uses full opacity.
		/// </summary>
		public Color ConvertColor(string aHexColor)
		{
			return ConvertColor(aHexColor.Replace("#", string.Empty), 255);
		}
		
		/// <summary>
		/// Needs at least six hex characters in RRGGBB order, and anything after them is ignored.
		/// Example: "FF8000" with alpha 255 gives (255,128,0,255). Convert.ToByte throws
		/// OverflowException for alpha outside 0 to 255.
		/// </summary>
		public Color ConvertColor(string aHexColor, int alpha)
		{
			byte hexRed = byte.Parse(aHexColor.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
			byte hexGreen = byte.Parse(aHexColor.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
			byte hexBlue = byte.Parse(aHexColor.Substring(4, 2), System.Globalization.NumberStyles.HexNumber);
			
			return new Color32(hexRed,hexGreen,hexBlue,Convert.ToByte(alpha));
		}
		
		/// <summary>
		/// Coroutine: it must be started with StartCoroutine. The callback runs only when the
		/// download finishes with no error, and failures only leave a breadcrumb.
		/// </summary>
		public IEnumerator DownloadTexture(string url, UnityAction<Texture2D,string> callback)
		{
			// The name keeps its leading '/'; a url with no '/' makes Substring throw
			// ArgumentOutOfRangeException.
			string name = url.Substring(url.LastIndexOf('/'));
			CrittercismService.LeaveBreadcrumb(string.Format("Started Texture download: {0}", name));
			using(WWW www = new WWW(url))
			{		
				// Yields each frame until the download finishes or reports an error.
				while(!www.isDone && string.IsNullOrEmpty(www.error))
				{
					yield return www;
				}
			
				if(!string.IsNullOrEmpty(www.error))
				{
					CrittercismService.LeaveBreadcrumb(string.Format("Failed: Texture download: {0} - Error: {1}", name, www.error));
				}
				else
				{
					CrittercismService.LeaveBreadcrumb(string.Format("Completed: Texture download: {0}", name));
					callback(www.texture, www.error);
				}
				
				www.Dispose();
			}		
		}
		
		/// <summary>
		/// Defaults to NotSet when nothing is stored; Enum.Parse throws if the stored text is not a
		/// LoginMethod name.
		/// </summary>
		public LoginMethod PreferredLoginMethod() 
		{
			string currentMethod = PlayerPrefs.GetString(PREFERRED_LOGIN_KEY, LoginMethod.NotSet.ToString());
			return (LoginMethod)Enum.Parse(typeof(LoginMethod), currentMethod);
		}
		
		public void RecordPreferredLogin(LoginMethod method)
		{
			// The value stored before this call is read first; it decides both whether to write
			// and the analytics check below.
			LoginMethod lastLogin = PreferredLoginMethod();
			
			if(lastLogin != method)
			{
				PlayerPrefs.SetString(PREFERRED_LOGIN_KEY, method.ToString());
			}
			
			// The check uses the previously stored method, so the one-time event is recorded on a
			// login that follows a Facebook login, and only if it was not recorded before.
			if (lastLogin == LoginMethod.Facebook && !HSAnalyticsEvent.HasEvent("FacebookLogin", "First"))
			{ 
				HSAnalyticsEvent.RecordEvent("FacebookLogin", "First");
			}
		}
		
		public void WipePreferredLogin()
		{
			PlayerPrefs.SetString(PREFERRED_LOGIN_KEY, LoginMethod.NotSet.ToString());
		}

		public bool IsFirstLogin
		{
			get
			{
				// An unset key defaults to 1, so a fresh install counts as a first login.
				return PlayerPrefs.GetInt(LOGIN_INITIAL_KEY, 1) > 0;
			}

			set
			{
				PlayerPrefs.SetInt(LOGIN_INITIAL_KEY, value == true ? 1 : 0);
			}
		}

		/// <summary>
		/// Runs on every lobby entry, so the install analytics event is broadcast each time.
		/// </summary>
		public void HandleGameInstall(HSPlayerEnteredLobbyEvent e)
		{
			Broadcast(new HSAnalyticsEvent("GameInstall"));

			// The soft update is hidden only when the stored version equals the server's version
			// and the update is not forced. Example: stored 3, current 4, not forced: it shows
			// once and stores 4, then it is hidden on the next entry. If forced, it shows every
			// time and the stored value never changes.
			if(PlayerPrefs.GetInt(CURRENT_APP_VERSION, -1) == CurrentVersionModel.CurrentVersion && !CurrentVersionModel.Force)
			{
				ShowSoftUpdate = false;
			}
			else
			{
				ShowSoftUpdate = true;
				if(!CurrentVersionModel.Force)
				{
					PlayerPrefs.SetInt(CURRENT_APP_VERSION, CurrentVersionModel.CurrentVersion);
				}
			}
		}
	}
}
