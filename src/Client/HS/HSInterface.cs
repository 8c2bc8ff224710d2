/*
 * Declares the HS client contract. IHSClient extends ISGClient with one access point for the
 * game's feature models, its jackpot and purchase controllers, and its service handles. It also
 * adds helpers for slot lookup, error-code mapping, number and colour formatting, texture download
 * and preferred-login storage. The smaller interfaces above it describe shapes that several models
 * share.
 */
using UnityEngine;

using Newtonsoft.Json;

using Facebook;

using System;
using System.Collections.Generic;
using System.Collections;


namespace RENNOTIA.Client.HS
{
	#region Shared Model Interfaces
	/// <summary>
	/// Carries a credit amount as a long, so large balances do not overflow an int.
	/// </summary>
	public interface IHSAwardCreditsServerRequest
	{
		long Award {get; set;}
	}
	public interface IHSBonusWheelWedgeModel
	{
		HSBonusWheelWedgeModel Player {get;}
	}

	/// <summary>
	/// The event's name is read-only, while its data dictionary can be replaced as a whole.
	/// </summary>
	public interface IHSAnalyticsEvent
	{
		string EventName { get;	}
		Dictionary<string, object> EventData { get; set; }
		
		void SetProperty(string key, object value);
		/// <summary>
		/// Follows the Try pattern: the result says whether the property exists and the value comes
		/// back through the out parameter.
		/// </summary>
		bool TryGetProperty(string property, out object value);
	}
	#endregion

	public interface IHSClient : ISGClient
	{
		HSPlayerModel HSPlayer { get; }
		HSLobbyContainersModel LobbyContainers { get;}
		HSJackpotModel Jackpots { get; }
		HSCashWheelModel CashWheel { get; set; }
		HSPickAPrizeModel PickAPrize { get; set; }
		HSTrackMinigameModel TrackMinigamesModel {get;set;}
		HSChallengesMinigameModel ChallengesMinigameModel {get;set;}
		HSDateChallengesMinigameModel DateChallengesMinigameModel {get;set;}
		HSFriendsDataModel FriendsDataModel { get; }
		HSSessionBonusModel SessionBonusModel { get; }
		HSFTUEModel FirstTimeUserModel { get; }
		HSHeatMeterModel HeatMeterModel { get; }
		HSWelcomeModel WelcomeModel { get; }
		HSShopFeaturesModel ShopFeaturesModel { get; }
		HSSettingsModel SettingsModel { get; }
		HSDebugModel DebugModel { get; } 
		HSLevelUpModel LevelUp { get; } 
		HSAppRateModel AppRate { get; }
		HSGameLockingModel GameLockingModel {get;set;}
		HSGameHubDataModel GameHubModel {get;set;}					
		HSGamePreviewModel GamePreview {get;set;}
		HSBonusWheelModel BonusWheel {get;set;}					
		HSShareModel ShareData {get;set;}				
		HSFacebookIncentiveModel FBIncentive {get;set;}				
		HSVisibleConfigModel VisibleConfigModel {get;set;}					
		HSTournamentModel Tournament {get; set;}
		HSIdleTimerDataModel IdleTimerModel {get; set;}
		HSTournamentsVictoryData WinningTournament {get; set;}
		/// <summary>
		/// Wrapped in a property-changed event type rather than exposed as a bare model, unlike the
		/// properties above it.
		/// </summary>
		SGPropertyChangedEvent<HSLoyaltyPlayerInfoModel> LoyaltyPlayerInfoModel {get;set;}
		HSMessageOfTheDayModel MessageOfTheDayModel {get;set;}
		HSOneTimeFlagsModel OneTimeFlagsModel {get; set;}
		HSJPSCMichaelJacksonModel JPSCMichaelJacksonModel {get; set;}
		HSGFSCMichaelJacksonModel GFSCMichaelJacksonModel {get; set;}
		HSMichaelJacksonBeatItModel MichaelJacksonBeatItModel {get; set;}
		HSMichaelJacksonGFSSModel MichaelJacksonGFSSModel {get; set;}
		HSCurrentVersionModel CurrentVersionModel {get; set;}

		/// <summary>
		/// Slot data is keyed by an int, the same kind of id that GameIsInSlotTrack and
		/// GetSlotDataFromID take.
		/// </summary>
		Dictionary<int, HSSlotData> gameListClient {get; set;}
		List<string> loadingTextList {get;}

		/*** CONTROLLER ***/
		HSJackpotController JackpotController { get; }
		HSUnibillPurchaseController Purchasing { get; }
		bool ShowSoftUpdate {get;set;}

		/// <summary>
		/// Returns an int and also passes the matching slot data out, so callers get both from one
		/// call.
		/// </summary>
		int GetNextSlotToUnlockData(out HSSlotData slotData);
		bool GameIsInSlotTrack(int gameId);
		HSSlotData GetSlotDataFromID(int gameId);
		
		/// <summary>
		/// This method and the next form a pair: one maps an exception to a numeric code, the other
		/// maps a code back to an exception type name.
		/// </summary>
		int GetErrorCodeForType(Exception ex);
		string GetExceptionTypeForErrorCode(int code);
		
		string GetAppStoreLink();
		
		int GetCurrentBetIndex();
		
		/// <summary>
		/// Returns an IEnumerator so it can be run as a coroutine; the callback receives the
		/// texture together with a string.
		/// </summary>
		IEnumerator DownloadTexture(string url, UnityEngine.Events.UnityAction<Texture2D, string> callback);
		
		GameBrand GetGameBrand(HSSlotData slotData);

		Color ConvertColor(string aHexColor);

		/// <summary>
		/// Same as the one-argument overload, but the alpha is given separately as an int.
		/// </summary>
		Color ConvertColor(string aHexColor, int alpha);

		/// <summary>
		/// isCredits defaults to false, so callers must pass true to get the credits form.
		/// </summary>
		string FormatNumberString(long amt, bool isCredits = false);

		/*** SERVICES ***/
		IHSFacebookService FacebookService {get;}
		ISGCrittercismService CrittercismService {get;}
		ISGTapjoyService TapjoyService {get;}

		/// <summary>
		/// This method and the next two read, store and clear the saved login choice.
		/// </summary>
		LoginMethod PreferredLoginMethod();

		void RecordPreferredLogin(LoginMethod method);

		void WipePreferredLogin();
	}
}
