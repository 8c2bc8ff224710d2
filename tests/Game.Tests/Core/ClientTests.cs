using System;
using System.Linq;
using RENNOTIA;
using RENNOTIA.Client;
using UnityEngine;
using Xunit;

namespace Game.Tests.Core
{
	public class ClientTests : CoreHost
	{
		[Fact]
		public void Initialize_CreatesInitializesAndStartsTheConfiguredServices()
		{
			SGClient client = StartClient();

			// Created: the configured instances in order, shared by "$ref", no fallback logger added.
			ISGService[] services = client.Services.ToArray();
			Assert.Equal(new[] { typeof(SGUnityLoggingService), typeof(SGUnityDeviceService), typeof(SGJsonSerializationService), typeof(SGUnityWWWService), typeof(SGServerService) },
				services.Select(s => s.GetType()));
			Assert.Same(services[0], client.Logger);
			Assert.Same(services[1], client.Device);
			Assert.Same(services[2], client.Serializer);
			Assert.Same(services[4], client.Server);
			Assert.Equal(Guid.Parse("6f0c0000-0000-0000-0000-000000000005"), client.Server.Id);
			Assert.Same(GameObject.Find("Services"), ((Component)client.Server).gameObject);
			Assert.Same(client, SGSingleton<SGGlobals>.Instance.Client);
			Assert.Equal(123, client.VersionCode);

			// Initialized: the server reaches the client's environment and took the serializer's record store.
			SGServerService server = (SGServerService)client.Server;
			Assert.Equal("http://127.0.0.1:" + Port, server.GetDomain());
			SGPlayer player = server.AddRecord<SGPlayer>();

			// Started: the device service listens for UUID events; the response fills the registered player.
			client.Broadcast(client.Serializer.Deserialize<SGUUIDConfigServerResponse>("{\"status\":\"ok\",\"player\":{\"uuid\":\"u-42\"}}"));
			Assert.Equal("u-42", client.Device.UUID);
			Assert.Equal("u-42", player.UUID);
		}
	}
}
