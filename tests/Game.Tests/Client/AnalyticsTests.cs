using System.Linq;
using com.adjust.sdk;
using RENNOTIA.Client;
using RENNOTIA.Client.HS;
using Xunit;

namespace Game.Tests.Client
{
	public class AnalyticsTests : ClientHost
	{
		[Fact]
		public void GuestLogin_AnalyticsEventReachesUpsightAdjustAndCrittercism()
		{
			Upsight.Calls.Clear();
			AdjustAndroid.Calls.Clear();
			WriteResource("Analytics/UpsightEvents.asset.json", @"{ ""type"": ""RENNOTIA.Client.HS.HSUpsightEventData"", ""fields"": {
				""Events"": [ { ""EventName"": ""GuestLogin"", ""Path"": ""player.login.guest"", ""TrackFirstEvent"": true, ""FirstEventPath"": ""guest_login"" } ],
				""StandardUserProperties"": [ ""player_id"", ""bankroll"" ],
				""StandardJsonProperties"": [ ""level"" ] } }");
			WriteResource("Analytics/AdjustTokens.asset.json", @"{ ""type"": ""RENNOTIA.Client.HS.HSAdjustTokenData"", ""fields"": {
				""EventTokens"": [ { ""m_eventType"": ""GuestLogin"", ""m_android"": ""tok-guest"", ""m_iOS"": ""tok-guest-ios"" } ] } }");
			WriteResource("Analytics/AdjustSettings.asset.json", @"{ ""type"": ""RENNOTIA.Client.HS.HSAdjustSettingsData"", ""fields"": {
				""Environments"": [ { ""Environment"": ""Development"", ""AndroidAppToken"": ""app-android"", ""Sandbox"": ""Sandbox"" } ] } }");
			Begin();
			Place(@"{ ""name"": ""Analytics"", ""components"": [
				{ ""type"": ""RENNOTIA.Client.HS.HSUpsightController"", ""fields"": { ""m_enabled"": true, ""m_eventData"": ""@Analytics/UpsightEvents"" } },
				{ ""type"": ""RENNOTIA.Client.HS.HSAdjustController"", ""fields"": { ""m_enabled"": true, ""m_tokenData"": ""@Analytics/AdjustTokens"", ""m_settingsData"": ""@Analytics/AdjustSettings"" } },
				{ ""type"": ""RENNOTIA.Client.HS.HSCrittercismManagerController"" } ] }");

			GuestLogin();

			// Upsight: started, the user attributes the event names, the event and its first-time copy.
			Assert.Equal(new[] { "init()", "registerForPushNotifications()", "setUserAttributeString(player_id, 1000)", "setUserAttributeString(bankroll, 10000)",
				"recordCustomEvent(player.login.guest, {\"level\":1})", "recordCustomEvent(new_player.first_events.guest_login, {\"level\":1})" }, Upsight.Calls);
			// Adjust: started for the client's environment, the event sent with the platform's token.
			Assert.Equal(new[] { "start(app-android, Sandbox, Info, buffering=False)", "trackEvent(tok-guest)" }, AdjustAndroid.Calls);
			// Crittercism (the configured service): the login flow closed and the player's data passed on by the manager.
			HSCrittercismService crittercism = (HSCrittercismService)Client.CrittercismService;
			SGCrittercismService.TransactionState state;
			Assert.True(crittercism.TryGetTransactionState("Player login", out state));
			Assert.Equal(SGCrittercismService.TransactionState.Ended, state);
			Assert.Contains("Player logged in as Guest", crittercism.Breadcrumbs);
			Assert.Equal("1000", crittercism.Username);
			Assert.Equal("1000000", crittercism.MetaData["Bankroll"]);
		}
	}
}
