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
			Begin();

			// The start's analytics object is started once the device is known: Upsight and Adjust
			// (for the client's environment) are up, and the launch was recorded.
			Assert.Equal(new[] { "init()", "registerForPushNotifications()" }, Upsight.Calls.Take(2));
			Assert.Contains(Upsight.Calls, c => c.StartsWith("recordCustomEvent(app.launch, "));
			Assert.Equal(new[] { "start(devapp, Sandbox, Info, buffering=False)" }, AdjustAndroid.Calls);
			Upsight.Calls.Clear();

			GuestLogin();

			// Upsight: the user attributes the event names, the event and its first-time copy.
			Assert.Equal(new[] { "setUserAttributeString(player_id, 1000)", "setUserAttributeString(bankroll, 10000)", "setUserAttributeString(level, 1)",
				"recordCustomEvent(player.login.guest, {\"level\":1})", "recordCustomEvent(new_player.first_events.guest_login, {\"level\":1})" }, Upsight.Calls);
			// Adjust: the event sent with the platform's token.
			Assert.Equal(new[] { "start(devapp, Sandbox, Info, buffering=False)", "trackEvent(guestlogin)" }, AdjustAndroid.Calls);
			// Crittercism (the configured service): the player's data passed on by the manager.
			HSCrittercismService crittercism = (HSCrittercismService)Client.CrittercismService;
			Assert.Equal("1000", crittercism.Username);
			Assert.Equal("1000000", crittercism.MetaData["Bankroll"]);
		}
	}
}
