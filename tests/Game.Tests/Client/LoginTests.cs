using System;
using System.Linq;
using RENNOTIA.Client.HS;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
	public class LoginTests : ClientHost
	{
		/// <summary>Taps the date button with the label under the picker's panel, as a finger would.</summary>
		private static void Pick(GameObject ageGate, string panel, string label)
		{
			HSAgeGateButtonController button = ageGate.transform.Find(panel).GetComponentsInChildren<HSAgeGateButtonController>().First(b => b.GetButtonText() == label);
			button.OnDateButtonClick();
			PlayerLoop.Tick(1f / 60f);
		}

		[Fact]
		public void AgeGate_AnAdultPassesToLogin_AMinorIsHeldBack()
		{
			// The Android build shows the age gate before the first login.
			EditResource("Bundles/login/LoginScreen.prefab.json", "\"type\": \"RENNOTIA.Client.HS.HSLoginScreenController\",\n\t\t\t\"fields\": {", "\"type\": \"RENNOTIA.Client.HS.HSLoginScreenController\",\n\t\t\t\"fields\": { \"ShowAgeGateAndroid\": true,");
			WriteResource("AgeGate/DateButton.prefab.json", @"{ ""name"": ""DateButton"", ""components"": [ { ""type"": ""RENNOTIA.Client.HS.HSAgeGateButtonController"" } ] }");
			Begin(HSOnboardLoader.States.AgeGate);
			GameObject ageGate = Place(@"{ ""name"": ""AgeGate"",
				""components"": [ { ""type"": ""RENNOTIA.Client.HS.HSAgeGateController"", ""fields"": {
					""selectedMonth"": ""#Month"", ""selectedDay"": ""#Day"", ""selectedYear"": ""#Year"",
					""monthPanel"": ""#Months"", ""dayPanel"": ""#Days"", ""yearPanel"": ""#Years"", ""youngBox"": ""#YoungBox"",
					""ageGateButtonController"": ""@AgeGate/DateButton"" } } ],
				""children"": [
					{ ""name"": ""Month"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"", ""fields"": { ""text"": ""-"" } } ] },
					{ ""name"": ""Day"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"", ""fields"": { ""text"": ""-"" } } ] },
					{ ""name"": ""Year"", ""components"": [ { ""type"": ""UnityEngine.UI.Text"", ""fields"": { ""text"": ""-"" } } ] },
					{ ""name"": ""Months"" }, { ""name"": ""Days"" }, { ""name"": ""Years"" },
					{ ""name"": ""YoungBox"", ""active"": false } ] }");
			HSAgeGateController controller = ageGate.GetComponent<HSAgeGateController>();
			DateTime today = DateTime.Now;

			// Turning 18 tomorrow: held back, nothing stored, the login screen keeps waiting.
			DateTime minor = today.AddYears(-18).AddDays(1);
			Pick(ageGate, "Years", minor.Year.ToString());
			Pick(ageGate, "Months", minor.Month.ToString("00"));
			Pick(ageGate, "Days", minor.Day.ToString("00"));
			controller.VerifyDate();
			Assert.True(ageGate.transform.Find("YoungBox").gameObject.activeSelf);
			Assert.Equal(0, PlayerPrefs.GetInt("age_gate", 0));
			Assert.Equal(HSOnboardLoader.States.AgeGate, HSOnboardLoader.Instance.State);

			// 18 today: the gate is passed, stored for later starts, and the login screen asks for a login.
			controller.DismissYoungBox();
			DateTime adult = today.AddYears(-18);
			Pick(ageGate, "Years", adult.Year.ToString());
			Pick(ageGate, "Months", adult.Month.ToString("00"));
			Pick(ageGate, "Days", adult.Day.ToString("00"));
			controller.VerifyDate();
			Assert.False(ageGate.transform.Find("YoungBox").gameObject.activeSelf);
			Assert.Equal(1, PlayerPrefs.GetInt("age_gate", 0));
			Assert.Equal(adult.Month + "/" + adult.Day + "/" + adult.Year, PlayerPrefs.GetString("player_age"));
			Assert.Equal(HSOnboardLoader.States.Login, HSOnboardLoader.Instance.State);
		}

		[Fact]
		public void FacebookLogin_LogsTheStandInUserIn_AndTheServerLinksTheirFacebookId()
		{
			Begin();

			HSOnboardLoader.Instance.FacebookButtonClicked();
			TickUntil(() => Client.PreferredLoginMethod() == LoginMethod.Facebook);

			Assert.Equal(LoginMethod.Facebook, Client.PreferredLoginMethod());
			Assert.True(FB.IsLoggedIn);
			Assert.Equal(FB.TestUserId, Client.FacebookService.UserId);
			Assert.True(Client.FacebookService.HasPermission(Client.FacebookService.UserFriendsPermissionName));
			Assert.NotEqual(0, Client.HSPlayer.ID);
			Assert.False(string.IsNullOrEmpty(Client.HSPlayer.FacebookId));
			Assert.Contains("Player logged in with Facebook", ((HSCrittercismService)Client.CrittercismService).Breadcrumbs);
		}
	}
}
