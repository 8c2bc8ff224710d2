using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using RENNOTIA.Client;
using UnityEngine;

namespace Game.Tests.Core
{
	/// <summary>
	/// Per-test setup for the core tests: a fresh player loop and data folder, a small HTTP server on
	/// 127.0.0.1 that answers with Reply (null: never answers), and the client started from its
	/// configuration through SGClient&lt;C&gt;.Initialize.
	/// </summary>
	public abstract class CoreHost : IDisposable
	{
		protected readonly HttpListener Listener = new HttpListener();
		protected readonly ConcurrentQueue<HttpListenerRequest> Received = new ConcurrentQueue<HttpListenerRequest>();
		protected Func<HttpListenerRequest, (int status, string body)?> Reply = r => (200, "{\"status\":\"ok\"}");
		protected readonly int Port;

		protected CoreHost()
		{
			PlayerLoop.Reset();
			Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "core-tests-" + Guid.NewGuid().ToString("N"));
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			Port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
			Listener.Start();
			Task.Run(Serve);
		}

		private async Task Serve()
		{
			while (Listener.IsListening)
			{
				HttpListenerContext context;
				try { context = await Listener.GetContextAsync(); }
				catch (Exception) { return; }
				Received.Enqueue(context.Request);
				(int status, string body)? reply = Reply(context.Request);
				if (reply == null) continue;
				byte[] bytes = Encoding.UTF8.GetBytes(reply.Value.body);
				context.Response.StatusCode = reply.Value.status;
				context.Response.OutputStream.Write(bytes, 0, bytes.Length);
				context.Response.Close();
			}
		}

		/// <summary>
		/// The client configuration as the start scene holds it: "$type" on the third line, services
		/// with Guid "$id"s, the client's members and the server's www/serializer by "$ref".
		/// </summary>
		protected string Configuration()
		{
			return @"{
	""$id"": ""6f0c0000-0000-0000-0000-000000000000"",
	""$type"": ""RENNOTIA.Client.SGClient"",
	""services"": [
		{ ""$id"": ""6f0c0000-0000-0000-0000-000000000001"", ""$type"": ""RENNOTIA.Client.SGUnityLoggingService"" },
		{ ""$id"": ""6f0c0000-0000-0000-0000-000000000002"", ""$type"": ""RENNOTIA.Client.SGUnityDeviceService"" },
		{ ""$id"": ""6f0c0000-0000-0000-0000-000000000003"", ""$type"": ""RENNOTIA.Client.SGJsonSerializationService"" },
		{ ""$id"": ""6f0c0000-0000-0000-0000-000000000004"", ""$type"": ""RENNOTIA.Client.SGUnityWWWService"" },
		{ ""$id"": ""6f0c0000-0000-0000-0000-000000000005"", ""$type"": ""RENNOTIA.Client.SGServerService"",
			""Domains"": { ""Development"": { ""Protocol"": ""http"", ""Domain"": ""127.0.0.1:" + Port + @""" } },
			""encoder"": ""utf-8"",
			""header"": { ""X-Client"": ""core-test"" },
			""www"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000004"" },
			""serializer"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000003"" },
			""Mode"": ""Syncronous"" }
	],
	""Device"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000002"" },
	""Logger"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000001"" },
	""Serializer"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000003"" },
	""Server"": { ""$ref"": ""6f0c0000-0000-0000-0000-000000000005"" },
	""product_name"": ""Core Test"",
	""version"": ""1.2.3"",
	""env"": ""Development"",
	""platform"": ""android""
}";
		}

		protected SGClient StartClient()
		{
			return SGClient.Initialize(new TextAsset(Configuration()));
		}

		/// <summary>Ticks frames (10 ms of game time by default), giving the network 5 ms each, until done or 800 frames.</summary>
		protected static void TickUntil(Func<bool> done, float dt = 0.01f)
		{
			for (int i = 0; i < 800 && !done(); i++)
			{
				PlayerLoop.Tick(dt);
				Thread.Sleep(5);
			}
		}

		public void Dispose()
		{
			SGClient.Release();
			Listener.Close();
		}
	}
}
