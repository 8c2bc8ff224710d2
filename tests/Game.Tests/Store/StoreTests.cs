using System.Collections.Generic;
using System.Linq;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

namespace Game.Tests.Store
{
	/// <summary>
	/// The store from the lobby: the server's shops (a level 1 player's "buy_coins" store lists six coin
	/// packages, 1.99 for 1,990 coins up to 99.99), shown by the store popup the buy button opens.
	/// </summary>
	public class StoreTests : LobbyHost
	{
		/// <summary>Logs in as a guest, ticks into the lobby and answers its age gate with an adult's birth date.</summary>
		private void EnterLobby(int hotOffer = -1)
		{
			StartServer();
			Server.Players.HotOffer = hotOffer;
			LogIn();
			PassAgeGate();
			Assert.True(InLobby());
		}

		/// <summary>Another session of the player spends every credit (its level-ups pay some back, spent in turn).</summary>
		private void SpendAllElsewhere()
		{
			while (Server.Players.CreditsOf(Client.HSPlayer.ID) > 0)
				SpinElsewhere(Server.Players.CreditsOf(Client.HSPlayer.ID));
		}

		[Fact]
		public void BuyButton_OpensTheStoreWithTheServersPackages()
		{
			EnterLobby();
			Assert.Equal(1, ServerCalls("HSStoreDataServerRequest"));

			Press(Live("BaseLobby/BotBar/BuyCoins"));
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);

			HSStoreController store = Object.FindObjectOfType<HSStoreController>();
			Assert.Equal("buy_coins", store.Type);
			Assert.Equal(6, store.GetComponentsInChildren<HSStoreItemController>().Length);
			Assert.Contains("1.99", TextOf("BuyCoinsStore/Item0/Cost"));
			Assert.Equal("1,990", TextOf("BuyCoinsStore/Item0/Credits"));
			Assert.Contains("99.99", TextOf("BuyCoinsStore/Item5/Cost"));
			Assert.Equal("149,985", TextOf("BuyCoinsStore/Item5/Credits"));
			// No sale at level 1 and no loyalty status: the bonus, struck and reward panels and the badge are hidden.
			Assert.False(Live("BuyCoinsStore/Item0/Bonus").activeSelf);
			Assert.False(Live("BuyCoinsStore/Item0/Base").activeSelf);
			Assert.False(Live("BuyCoinsStore/Item0/Rewards").activeSelf);
			Assert.False(Live("BuyCoinsStore/LoyaltyBadge").activeSelf);

			Press(Live("BuyCoinsStore/CloseButton"));
			TickUntil(() => Live("BuyCoinsStore") == null);
			Assert.Null(Live("BuyCoinsStore"));

			// The same store from anywhere that asks for it by event (the loyalty popup does).
			Client.Broadcast(new HSShowBuyCoinsStorePopupEvent());
			TickUntil(() => Live("BuyCoinsStore") != null);
			Assert.NotNull(Live("BuyCoinsStore"));
		}

		/// <summary>
		/// With receipts taken as paid (the test's own call), the server pays a package only for a store
		/// receipt that names its product, and that receipt once: the others are refused as final.
		/// </summary>
		[Fact]
		public void AVerifiedPurchase_PaysOnlyAReceiptNamingItsProduct_AndOnlyOnce()
		{
			EnterLobby();
			Server.Players.PurchasesVerified = true;
			long credits = Server.Players.CreditsOf(Client.HSPlayer.ID);
			List<HSPurchaseEventType> purchases = new List<HSPurchaseEventType>();
			Client.Add<HSPurchaseEvent>(e => purchases.Add(e.Type));
			string other = "{\"json\":\"{\\\"orderId\\\":\\\"GPA.0004\\\",\\\"productId\\\":\\\"coins_2\\\"}\",\"signature\":\"c2ln\"}";
			string named = "{\"json\":\"{\\\"orderId\\\":\\\"GPA.0005\\\",\\\"productId\\\":\\\"coins_1\\\"}\",\"signature\":\"c2ln\"}";
			foreach (string receipt in new[] { other, named, named })
			{
				if (Live("BuyCoinsStore") == null) Tap("BaseLobby/BotBar/BuyCoins");
				TickUntil(() => Live("BuyCoinsStore") != null);
				PlayerLoop.Tick(1f / 60f);
				purchases.Clear();
				Tap("BuyCoinsStore/Item0");
				Unibiller.TestCompletePurchase("coins_1", receipt);
				TickUntil(() => purchases.Contains(HSPurchaseEventType.Failed) || purchases.Contains(HSPurchaseEventType.Completed));
			}
			lock (ServerLog) Assert.Equal(new[] { "error unverified", "ok", "error duplicate" }, ServerLog.Where(l => l.Contains("HSPurchaseVerificationRequest")).Select(l => l.Substring(l.IndexOf("Request ") + 8)));
			// 1.99 at level 1: 1,990 coins, paid once.
			Assert.Equal(credits + 199000, Server.Players.CreditsOf(Client.HSPlayer.ID));
		}

		[Fact]
		public void HotOffer_ShowsItsOnePackageStoreOnTheFirstLobbyEntryOnly()
		{
			// The login asks for the store data before it loads the lobby, so the offer comes with the first entry.
			EnterLobby(hotOffer: 4);
			TickUntil(() => Live("HotOfferStore") != null);
			PlayerLoop.Tick(1f / 60f);

			Assert.Equal("hot_offer", Object.FindObjectOfType<HSStoreController>().Type);
			Assert.Contains("49.99", TextOf("HotOfferStore/Item0/Cost"));
			Press(Live("HotOfferStore/CloseButton"));
			TickUntil(() => Live("HotOfferStore") == null);
			Assert.True(Client.HSPlayer.hasSeenHotOffer);

			// Seen: the next lobby entry does not offer it again.
			HSAsyncRequestController reload = Live("LobbyManager/LobbyReload").GetComponent<HSAsyncRequestController>();
			reload.Trigger();
			TickUntil(() => reload.IsDone && InLobby());
			PlayerLoop.Run(120, 1f / 60f);
			Assert.Null(Live("HotOfferStore"));
			Assert.Null(Object.FindObjectOfType<HSHotOfferPopupRequestManager>());
		}

		[Fact]
		public void SpinWithoutCredits_OpensTheBuyCoinsStoreOverTheSlot()
		{
			EnterLobby();
			SpendAllElsewhere();
			Press(Live("BaseLobby/SlotTrack/SlotTrackPage/Icon0/BillieJeanOne_1x1"));
			TickUntil(() => Client.HSPlayer.PlayerIsInSlotGame && Client.Slots.Interface.IsLoaded && Object.FindObjectOfType<HSSlotLoadController>() == null);

			TapSpin();
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);

			Assert.Equal("buy_coins", Object.FindObjectOfType<HSStoreController>().Type);
			Assert.Equal("1,990", TextOf("BuyCoinsStore/Item0/Credits"));
			Assert.Equal(0, ServerCalls("HSSpinRequest"));
		}

		[Fact]
		public void PackagesGrowWithTheLevel_TheStoreShowsTheBonusPercentAndTheBaseCredits()
		{
			EnterLobby();
			SpendAllElsewhere();
			Dictionary<string, List<string>> args = new Dictionary<string, List<string>> { { "player_id", new List<string> { Client.HSPlayer.ID.ToString() } } };
			int level = (int)Server.Players.Handle("HSBaseServerRequest", new StandIns.Call(args, null))["player"]["level"]["slot"];
			Assert.True(level > 1);

			// The next login fetches the store data again, before the lobby, which shows the sale button.
			Restart();
			TickUntil(() => ServerCalls("HSStoreDataServerRequest") == 2 && InLobby());
			Assert.Equal(2, ServerCalls("HSStoreDataServerRequest"));
			Assert.False(Live("BaseLobby/BotBar/BuyCoins").activeSelf);
			Tap("BaseLobby/BotBar/Sale");
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);

			Assert.Equal((level - 1) * 10 + "%", TextOf("BuyCoinsStore/Item0/Bonus/Text"));
			Assert.Equal("1,990", TextOf("BuyCoinsStore/Item0/Base/Text"));
			Assert.Equal((199000L * (9 + level) / 10 / 100).ToString("#,0"), TextOf("BuyCoinsStore/Item0/Credits"));
			Assert.True(Live("BuyCoinsStore/Item0/Bonus").activeSelf);
		}
	}
}
