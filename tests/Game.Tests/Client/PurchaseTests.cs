using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RENNOTIA.Client;
using Game.Tests.Lobby;
using RENNOTIA.Client.HS;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
	public class PurchaseTests : LobbyHost
	{
		private readonly List<HSPurchaseEventType> m_purchaseEvents = new List<HSPurchaseEventType>();
		private readonly List<string> m_analytics = new List<string>();

		/// <summary>The game server's log lines (one per request) that contain the text.</summary>
		private string[] ServerLines(string text)
		{
			lock (ServerLog) return ServerLog.Where(line => line.Contains(text)).ToArray();
		}

		/// <summary>
		/// Logs in as a guest and ticks until the biller is ready: the lobby manager (loaded at the start)
		/// holds the store's purchasing object, the purchase controller with its store-data, verification
		/// and pending-verification request controllers, whose items' results are bound to the
		/// controller's handlers; the lobby's login asks for the store data. The lobby's age gate is answered.
		/// </summary>
		private HSUnibillPurchaseController Store()
		{
			StartServer();
			LogIn();
			Client.Add<HSPurchaseEvent>(e => m_purchaseEvents.Add(e.Type));
			Client.Add<HSAnalyticsEvent>(e => m_analytics.Add(e.EventName));
			PassAgeGate();
			TickUntil(() => m_purchaseEvents.Contains(HSPurchaseEventType.Initialized));
			Assert.Contains(HSPurchaseEventType.Initialized, m_purchaseEvents);
			m_purchaseEvents.Clear();
			return Client.Purchasing;
		}

		/// <summary>Taps a package of the lobby's store (opening it first) and ticks until the purchase ends.</summary>
		private void Buy(int package, Action whileWaiting = null)
		{
			if (Live("BuyCoinsStore") == null) Tap("BaseLobby/BotBar/BuyCoins");
			TickUntil(() => Live("BuyCoinsStore") != null);
			PlayerLoop.Tick(1f / 60f);
			m_purchaseEvents.Clear();
			Tap("BuyCoinsStore/Item" + package);
			if (whileWaiting != null) whileWaiting();
			TickUntil(() => m_purchaseEvents.Contains(HSPurchaseEventType.Failed) || m_purchaseEvents.Contains(HSPurchaseEventType.Completed));
		}

		private static List<string> PendingTokens()
		{
			string stored = PlayerPrefs.GetString("purchase_pending_items", string.Empty);
			return stored == string.Empty ? new List<string>() : Client.Serializer.Deserialize<List<HSPurchaseReceipt>>(stored).Select(r => r.Token).ToList();
		}

		/// <summary>Enters the lobby as the lobby scene does and ticks until the kept receipts were checked again.</summary>
		private void EnterLobby()
		{
			// The store data is fetched again once every kept receipt was checked.
			int before = ServerLines("/store").Length;
			Client.Broadcast(ScriptableObject.CreateInstance<HSPlayerEnteredLobbyEvent>());
			TickUntil(() => ServerLines("/store").Length > before);
		}

		[Fact]
		public void Purchase_TheUnpaidBillerRefusesIt_NoCreditsAndNothingSentForVerification()
		{
			HSUnibillPurchaseController purchasing = Store();
			long credits = Client.HSPlayer.Credits;

			Buy(2);

			Assert.Equal("coins_3", Unibiller.PurchaseRequests.Last());
			Assert.Equal(new[] { HSPurchaseEventType.Initialized, HSPurchaseEventType.Failed }, m_purchaseEvents);
			Assert.Contains("StorePurchaseFailed", m_analytics);
			Assert.Equal(credits, Client.HSPlayer.Credits);
			Assert.Empty(PendingTokens());
			Assert.Empty(ServerLines("/purchase/verify"));
			Assert.Null(purchasing.PurchaseData);
		}

		[Fact]
		public void Verification_AFinalRefusalDropsTheReceipt_AnyOtherKeepsItForTheNextLobbyEntry()
		{
			HSUnibillPurchaseController purchasing = Store();
			long credits = Client.HSPlayer.Credits;
			string token1 = purchasing.GetItem("coins_1", purchasing.GetStore("coins")).Token;
			const string receipt = "{\"json\":\"{\\\"orderId\\\":\\\"GPA.0001\\\"}\",\"signature\":\"c2lnbmF0dXJl\"}";

			// Paid in the store, refused by the stand-in server (billing unavailable): not final, so kept,
			// and kept again when the lobby checks it once more.
			Buy(0, () => Unibiller.TestCompletePurchase("coins_1", receipt));
			Assert.Equal(HSPurchaseEventType.Failed, m_purchaseEvents.Last());
			Assert.Contains(ServerLines("/purchase/verify"), line => line.Contains("billing_unavailable"));
			Assert.Equal(new[] { token1 }, PendingTokens());
			EnterLobby();
			Assert.Equal(2, ServerLines("/purchase/verify").Length);
			Assert.Equal(new[] { token1 }, PendingTokens());

			// From now on the server answers the verification as final ("duplicate receipt").
			using (HttpListener final = new HttpListener())
			{
				int verifications = 0;
				final.Prefixes.Add("http://127.0.0.1:" + Port + "/player/" + Client.HSPlayer.ID + "/purchase/verify/");
				final.Start();
				Task.Run(async () =>
				{
					while (final.IsListening)
					{
						HttpListenerContext context;
						try { context = await final.GetContextAsync(); } catch (Exception) { return; }
						Interlocked.Increment(ref verifications);
						byte[] body = Encoding.UTF8.GetBytes("{\"status\":\"error\",\"message\":\"duplicate receipt\"}");
						context.Response.OutputStream.Write(body, 0, body.Length);
						context.Response.Close();
					}
				});

				// A new purchase refused as final: its receipt is dropped, the earlier one stays.
				Buy(1, () => Unibiller.TestCompletePurchase("coins_2", receipt));
				Assert.Equal(1, verifications);
				Assert.Equal(HSPurchaseEventType.Failed, m_purchaseEvents.Last());
				Assert.Equal(new[] { token1 }, PendingTokens());

				// The kept receipt checked again from the lobby, now refused as final: dropped too.
				EnterLobby();
				Assert.Equal(2, verifications);
				Assert.Empty(PendingTokens());
			}
			Assert.Contains("StorePurchasePendingVerificationFailed", m_analytics);
			Assert.Equal(credits, Client.HSPlayer.Credits);
		}
	}
}
