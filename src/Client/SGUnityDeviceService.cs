using System;
using System.Net.NetworkInformation;
using Newtonsoft.Json;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// The device as the engine reports it. The UUID the server gave this device is kept in
	/// PlayerPrefs; it is empty until the first UUID response (any ISGUUIDEvent) arrives, which
	/// makes the client ask the new-user endpoint. A screen of 6.5 inches or more counts as HD.
	/// The engine stand-in reports no pixel density or texture limit, so those are the common
	/// phone values (BASE_DPI, MAX_TEXTURE_SIZE), and the network state comes from the host's
	/// interfaces.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGUnityDeviceService : SGService, ISGDeviceService
	{
		protected const string UUID_KEY = "device_uuid";
		/// <summary>
		/// Screens with this diagonal, in inches, or more are tablets ("HD", "large").
		/// </summary>
		protected const float LARGE_SCREEN_INCHES = 6.5f;
		/// <summary>
		/// The density GUI sizes are designed for (Unity's Screen.dpi is 0 when the device does not
		/// say).
		/// </summary>
		protected const float BASE_DPI = 160f;
		protected const int MAX_TEXTURE_SIZE = 4096;

		public SGUnityDeviceService()
		{
		}

		public override void StartService()
		{
			base.StartService();
			this.Add<ISGUUIDEvent>(this.HandleUUID, uint.MaxValue);
		}

		/// <summary>
		/// Empty, never null, when no UUID is stored. Setting null or empty deletes it.
		/// </summary>
		public string UUID
		{
			get
			{
				return PlayerPrefs.GetString(UUID_KEY, string.Empty);
			}
			set
			{
				if (string.IsNullOrEmpty(value))
				{
					this.DeleteDeviceUUID();
					return;
				}
				PlayerPrefs.SetString(UUID_KEY, value);
				PlayerPrefs.Save();
			}
		}

		/// <summary>
		/// True when a wireless or wired (not carrier) interface other than loopback is up, the
		/// case Unity calls ReachableViaLocalAreaNetwork.
		/// </summary>
		public bool IsWiFiConnected
		{
			get
			{
				try
				{
					foreach (NetworkInterface network in NetworkInterface.GetAllNetworkInterfaces())
					{
						if (network.OperationalStatus == OperationalStatus.Up &&
							(network.NetworkInterfaceType == NetworkInterfaceType.Wireless80211 || network.NetworkInterfaceType == NetworkInterfaceType.Ethernet))
						{
							return true;
						}
					}
				}
				catch (NetworkInformationException)
				{
				}
				return false;
			}
		}

		public float DPI
		{
			get
			{
				return BASE_DPI;
			}
		}

		/// <summary>
		/// The screen diagonal in inches.
		/// </summary>
		public float ScreenPhysicalSize
		{
			get
			{
				float width = Screen.width;
				float height = Screen.height;
				return Mathf.Sqrt(width * width + height * height) / this.DPI;
			}
		}

		public int MaxTextureSize
		{
			get
			{
				return MAX_TEXTURE_SIZE;
			}
		}

		/// <summary>
		/// The first word of the device model, which is where the engine puts the maker.
		/// </summary>
		public string Manufacturer
		{
			get
			{
				string model = SystemInfo.deviceModel;
				if (string.IsNullOrEmpty(model))
				{
					return string.Empty;
				}
				int space = model.IndexOf(' ');
				return (space > 0) ? model.Substring(0, space) : model;
			}
		}

		protected bool IsLargeScreen
		{
			get
			{
				return this.ScreenPhysicalSize >= LARGE_SCREEN_INCHES;
			}
		}

		/// <summary>
		/// The client's platform, with android and iOS split by screen size.
		/// </summary>
		public SGLegacyPlatform LegacyPlatform
		{
			get
			{
				switch (this.Client.Platform)
				{
					case SGClientPlatform.kindle:
						return SGLegacyPlatform.kindle;
					case SGClientPlatform.iOS:
						return this.IsLargeScreen ? SGLegacyPlatform.iOSHD : SGLegacyPlatform.iOS;
					default:
						return this.IsLargeScreen ? SGLegacyPlatform.androidHD : SGLegacyPlatform.android;
				}
			}
		}

		/// <summary>
		/// The screen in GUI units of one point at BASE_DPI. The GUI stand-in draws nothing and has
		/// no matrix, so only the returned area is scaled. Pairs with EndDPIScaledGUI.
		/// </summary>
		public Rect BeginDPIScaledGUI()
		{
			float scale = this.DPI / BASE_DPI;
			return new Rect(0f, 0f, Screen.width / scale, Screen.height / scale);
		}

		/// <summary>
		/// Nothing to restore, since BeginDPIScaledGUI changes no GUI state here.
		/// </summary>
		public void EndDPIScaledGUI()
		{
		}

		/// <summary>
		/// Small or large by screen size; standard, high or ultra by density (under 200, under 300,
		/// 300 and more dpi).
		/// </summary>
		public SGAssetPlatform AssetPlatform()
		{
			float dpi = this.DPI;
			int density = (dpi < 200f) ? 0 : ((dpi < 300f) ? 1 : 2);
			return (SGAssetPlatform)((this.IsLargeScreen ? 3 : 0) + density);
		}

		public void DeleteDeviceUUID()
		{
			PlayerPrefs.DeleteKey(UUID_KEY);
			PlayerPrefs.Save();
		}

		/// <summary>
		/// Keeps the UUID a server response assigned to this device.
		/// </summary>
		protected virtual void HandleUUID(ISGUUIDEvent e)
		{
			string uuid = e.UUID;
			if (!string.IsNullOrEmpty(uuid))
			{
				this.UUID = uuid;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (!this.Disposed && this.Client != null)
			{
				this.Remove<ISGUUIDEvent>(this.HandleUUID);
			}
			base.Dispose(disposing);
		}
	}
}
