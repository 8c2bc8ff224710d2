/*
 * Service-level device contract: device facts plus Wi-Fi state and the legacy platform as a
 * property, a Begin and End pair for DPI-scaled GUI drawing, an asset platform lookup and UUID
 * deletion.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;
using Object = UnityEngine.Object;
using RENNOTIA.Core;

namespace RENNOTIA.Client
{
	public interface ISGDeviceService : IDisposable, ISGLogging, ISGService, ISGJsonReference
	{
		string UUID { get; set; }
		bool IsWiFiConnected { get; }
		float DPI { get; }
		float ScreenPhysicalSize { get; }
		int MaxTextureSize { get; }
		string Manufacturer { get; }
		SGLegacyPlatform LegacyPlatform { get; }

		Rect BeginDPIScaledGUI();
		void EndDPIScaledGUI();
		SGAssetPlatform AssetPlatform();
		void DeleteDeviceUUID();
	}
}
