/*
 * These tests drive a client from StartClient against a local HTTP listener. Each test first sets
 * Reply, which maps a received request to a status and body, or to null for no answer. It then
 * broadcasts a request and ticks the player loop until the request reports IsDone. Afterwards it
 * checks the Received queue of raw requests, the broadcast events and the request's Response or
 * Exception. xUnit builds a new instance for each test, so m_client is never shared between tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Newtonsoft.Json.Linq;
using RENNOTIA.Client;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	public class ServerServiceTests : CoreHost
	{
		private readonly SGClient m_client;

		public ServerServiceTests()
		{
			m_client = StartClient();
		}

		/// <summary>The request asset as a resource would describe it: endpoint, timeout and attempts.</summary>
		private static SGSlotGameServerRequest NewRequest(int game, float timeout = 10f, int retries = 3)
		{
			// The endpoint template's {player} and {game} are filled from the client's player ID
			// and from Game. The timeout is written with the invariant culture so 0.5 stays "0.5"
			// in the JSON under a comma-decimal culture.
			SGSlotGameServerRequest request = (SGSlotGameServerRequest)SerializedData.CreateAsset("{\"type\":\"RENNOTIA.Client.SGSlotGameServerRequest\",\"fields\":{"
				+ "\"m_endpoint\":\"/slots/{player}/spin/{game}\",\"m_timeout\":" + timeout.ToString(CultureInfo.InvariantCulture) + ",\"m_retries\":" + retries + "}}");
			request.Game = game;
			return request;
		}

		[Fact]
		public void Request_IsSentToTheBuiltUrl_AndItsResponseThenFeaturesAreBroadcast()
		{
			m_client.Player = new SGPlayer { ID = 7 };
			// The "cheatable" key under features is what produces the SGCanCheatFeature event
			// checked below.
			Reply = r => (200, "{\"status\":\"ok\",\"features\":{\"cheatable\":{}}}");
			List<object> events = new List<object>();
			m_client.Add<SGServerResponse>(r => events.Add(r));
			m_client.Add<SGCanCheatFeature>(f => events.Add(f));
			SGSlotGameServerRequest request = NewRequest(12);
			request.OnComplete.AddListener(() => events.Add("complete"));

			Assert.True(m_client.Broadcast(request));
			TickUntil(() => request.IsDone);

			Assert.True(Received.TryDequeue(out HttpListenerRequest sent));
			Assert.Equal("GET", sent.HttpMethod);
			// Player 7 and game 12 give path /slots/7/spin/12, and the same values are repeated as
			// query arguments. cache_defeat must be a 36-character hyphenated GUID, so every URL
			// differs.
			Assert.Matches("^/slots/7/spin/12\\?player=7&game=12&platform=" + (int)m_client.Device.LegacyPlatform + "&cache_defeat=[0-9a-f-]{36}$", sent.RawUrl);
			Assert.Equal("core-test", sent.Headers["X-Client"]);
			Assert.Null(request.Exception);
			// The order matters: the response is broadcast first, then each feature it carries,
			// and OnComplete fires last.
			Assert.Equal(3, events.Count);
			Assert.Same(request.Response, events[0]);
			Assert.IsType<SGCanCheatFeature>(events[1]);
			Assert.Equal("complete", events[2]);
		}

		[Fact]
		public void Response_PopulatesRegisteredRecords_AndRaisesOnUpdatedOnceFilled()
		{
			SGServerService server = (SGServerService)m_client.Server;
			SGPlayer player = server.AddRecord(new SGPlayer { ID = 7 });
			SGCanCheatFeature cheat = server.AddRecord<SGCanCheatFeature>();
			m_client.Player = player;
			List<long> creditsSeen = new List<long>();
			int cheatUpdates = 0;
			player.OnUpdated.AddListener(() => creditsSeen.Add(player.Credits));
			cheat.OnUpdated.AddListener(() => cheatUpdates++);
			// The response fills records registered on the server in place rather than creating
			// new ones. That is why the player and the feature below are the same objects.
			Reply = r => (200, "{\"status\":\"ok\",\"player\":{\"id\":7,\"uuid\":\"u-1\",\"credits\":1500},\"features\":{\"cheatable\":{}}}");
			// No request class outside HS replies with a "player" object, so the project's slot request
			// is closed over the project's UUID response, which has one.
			SGSlotGameServerRequest<SGUUIDConfigServerResponse> request = ScriptableObject.CreateInstance<SGSlotGameServerRequest<SGUUIDConfigServerResponse>>();

			m_client.Broadcast(request);
			TickUntil(() => request.IsDone);

			SGUUIDConfigServerResponse response = Assert.IsType<SGUUIDConfigServerResponse>(request.Response);
			Assert.Same(player, response.Player);
			Assert.Same(cheat, response.Feature.Get<SGCanCheatFeature>());
			Assert.Equal("u-1", player.UUID);
			// A single entry of 1500 shows OnUpdated fired once, and only after credits were
			// written.
			Assert.Equal(new long[] { 1500 }, creditsSeen);
			Assert.Equal(1, cheatUpdates);
		}

		/// <summary>
		/// Each failure gets its own code: HTTP status 500 gives 1000, a JSON null body 1001, a
		/// body that is not JSON 1002, and status "error" 1003.
		/// </summary>
		[Theory]
		[InlineData(500, "{\"status\":\"ok\"}", "1000")]
		[InlineData(200, "null", "1001")]
		[InlineData(200, "<html>busy</html>", "1002")]
		[InlineData(200, "{\"status\":\"error\",\"reason\":\"maintenance\"}", "1003")]
		public void FailedReply_RaisesServerErrorWithItsCode_WithoutRetryOrBroadcast(int status, string body, string code)
		{
			m_client.Player = new SGPlayer { ID = 7 };
			Reply = r => (status, body);
			bool broadcast = false;
			m_client.Add<ISGServerResponse>(r => broadcast = true);
			SGSlotGameServerRequest request = NewRequest(12);

			m_client.Broadcast(request);
			TickUntil(() => request.IsDone);

			SGServerErrorException error = Assert.IsType<SGServerErrorException>(request.Exception);
			Assert.Equal(code, error.Error.Error);
			Assert.StartsWith("http://127.0.0.1:" + Port + "/slots/7/spin/12?", error.Url);
			Assert.Null(request.Response);
			Assert.False(broadcast);
			// Exactly one request reached the server although the request allows 3 attempts, so a
			// server error is never retried.
			Assert.Single(Received);
		}

		[Fact]
		public void SilentServer_TimesOutAfterEveryAttempt()
		{
			m_client.Player = new SGPlayer { ID = 7 };
			// A null reply leaves the connection unanswered, so only the client timeout can end
			// the request.
			Reply = r => null;
			SGSlotGameServerRequest request = NewRequest(12, 0.5f, 2);

			m_client.Broadcast(request);
			TickUntil(() => request.IsDone, 0.05f);

			Assert.IsType<SGServerTimeoutException>(request.Exception);
			// Two attempts of 0.5 s each end near 1 s of game time. The upper bound leaves room
			// for the 0.05 s ticks.
			Assert.InRange(Time.time, 1f, 1.2f);
		}
	}
}
