using System;
using System.IO;
using System.Linq;
using System.Text;
using RENNOTIA.Client;
using UnityEngine;
using Xunit;

namespace Game.Tests.Client
{
	public class CompressionTests : ClientHost
	{
		/// <summary>Runs one job of the service (compress or decompress) and ticks until it reports its end.</summary>
		private static byte[] Run(Action<Stream, Stream, ISGCompressionCompleteDelegate, ISGCompressionErrorDelegate> job, byte[] input, Action<Exception> failed = null)
		{
			MemoryStream src = new MemoryStream(input), dst = new MemoryStream();
			bool ended = false;
			Exception error = null;
			job(src, dst, (s, d, size) => ended = true, (s, d, e) => { error = e; ended = true; });
			for (int i = 0; i < 600 && !ended; i++)
			{
				PlayerLoop.Tick(1f / 60f);
				System.Threading.Thread.Sleep(2);
			}
			PlayerLoop.Tick(1f / 60f);
			Assert.True(ended, "the job did not end");
			if (failed != null) failed(error);
			else Assert.Null(error);
			return dst.ToArray();
		}

		[Fact]
		public void ConfiguredServices_RoundTripData_AndReportACorruptStream()
		{
			// The configuration's LZ4 service (the bundles') and its LZMA (7-zip) service.
			Begin();
			ISGCompressionService lz4 = Client.Compression;
			ISGCompressionService lzma = Client.Services.OfType<SG7zipCompressionService>().Single();
			Assert.IsType<SGLZ4CompressionService>(lz4);
			StringBuilder text = new StringBuilder();
			System.Random random = new System.Random(7);
			for (int i = 0; i < 20000; i++) text.Append("spin ").Append(random.Next(1000)).Append(i % 7 == 0 ? "\n" : " ");
			byte[] data = Encoding.UTF8.GetBytes(text.ToString());

			foreach (ISGCompressionService service in new[] { lz4, lzma })
			{
				byte[] packed = Run((s, d, done, error) => service.Compress(s, d, null, null, done, error), data);
				Assert.True(packed.Length < data.Length / 2, service.GetType().Name + " did not compress");
				Assert.Equal(data, Run((s, d, done, error) => service.Decompress(s, d, null, null, done, error), packed));
				// A stream that is not the service's format is reported through the error callback.
				Run((s, d, done, error) => service.Decompress(s, d, null, null, done, error), new byte[] { 1, 2, 3 }, e => Assert.NotNull(e));
			}
		}
	}
}
