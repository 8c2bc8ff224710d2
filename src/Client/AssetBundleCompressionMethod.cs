/*
 * Enumerates the two compression methods selectable for asset bundles.
 */
using UnityEngine;
using RENNOTIA.Core;
using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	public enum AssetBundleCompressionMethod
	{
		Compress7Zip,
		CompressLZ4
	}
}
