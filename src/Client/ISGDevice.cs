/*
 * Contract for device facts: UUID, DPI, physical screen size, max texture size, manufacturer, and
 * a legacy platform chosen by an HD flag.
 */
using UnityEngine;
using RENNOTIA.Core;

namespace RENNOTIA.Client
{
	public interface ISGDevice
	{
		string UUID { get; set; }
		float DPI { get; }
		float ScreenPhysicalSize { get; }
		int MaxTextureSize { get; }
		string Manufacturer { get; }

		SGLegacyPlatform GetLegacyPlatform (bool isHD);
		void DeleteUUID();
	}
}
