/*
 * Contract for the top-level client: it holds the current player, reports product and build
 * metadata such as version, target, environment, platform, repository, fork and branch, and
 * exposes the shared serialization, compression, slot game, server, logging, device, asset and
 * asset bundle services, while also broadcasting and running coroutines.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using RENNOTIA.Core;
using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
	public interface ISGClient : IDisposable, ISGServiceProvider, ISGBroadcaster, ISGMonoBehaviour
	{
		ISGPlayer Player { get; set; }

		string ProductName { get; }
		string BundleIdentifier { get; }
		string Version { get; }
		int VersionCode { get; }
		int BuildNumber { get; }
		SGClientBuildTarget BuildTarget { get; }
		SGEnvironment Environment { get; }
		SGClientPlatform Platform { get; }
		string Repository { get; }
		string Fork { get; }
		string Branch { get; }
		string BranchBuildID { get; }
		/// <summary>
		/// Write-only: callers can set it but never read it back.
		/// </summary>
		bool SuspendDeviceSleepTimer { set; }

		ISGSerializationService Serializer { get; }
		ISGCompressionService Compression { get; }
		ISGSlotGameService Slots { get; }
		ISGServerService Server { get; }
		ISGLoggingService Logger { get; }
		ISGDeviceService Device { get; }
		ISGAssetService Assets { get; }
		ISGAssetBundleService AssetBundles { get; }
	}
}
