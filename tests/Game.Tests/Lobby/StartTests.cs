using System.IO;
using RENNOTIA.Client.HS;
using UnityEngine;
using Xunit;

namespace Game.Tests.Lobby
{
	public class StartTests : LobbyHost
	{
		[Fact]
		public void Start_WithTheServerDownOffersARetry_ThenBootsToTheLoginScreen()
		{
			// The server is not up: the client's own error screen offers a retry.
			LoadStartScene();
			TickUntil(() => HSOnboardLoader.Instance != null && HSOnboardLoader.Instance.State == HSOnboardLoader.States.ErrorRetry);
			Assert.Equal(HSOnboardLoader.States.ErrorRetry, HSOnboardLoader.Instance.State);
			Assert.Equal("<37>", Live("Start/OnboardLoader/ErrorCode").GetComponent<UnityEngine.UI.Text>().text);
			Assert.Null(Object.FindObjectOfType<HSLoginScreenController>());

			// With the server up, a tap on retry boots the client to its login screen.
			StartServer();
			Press(Live("Start/OnboardLoader/RetryButton"));
			TickToLogin();

			// The configured services run, the UUID answer is taken, the login bundle is cached and its screen is live.
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
			Assert.NotNull(Object.FindObjectOfType<HSLoginScreenController>());
			Assert.NotNull(Client.Assets.Manifest);
			Assert.False(string.IsNullOrEmpty(Client.Device.UUID));
			Assert.Equal(Server.Players.MinimumVersion, Client.MinimumVersion);
			Assert.Equal(Server.Url + "store/android", Client.AppStoreUrl);
			Assert.True(File.Exists(Path.Combine(Application.persistentDataPath, "AssetBundles", "client", "android", "login.unity3d")));
			Assert.Equal(1, ServerCalls("HSUUIDConfigServerRequest"));
		}
	}
}
