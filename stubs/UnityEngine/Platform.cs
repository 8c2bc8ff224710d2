// Stand-in for Unity's device-facing statics: Screen, SleepTimeout, Input, SystemInfo,
// TouchScreenKeyboard, Network/NetworkPlayer. There is no device: values are defaults that the
// host may change through the public setters; by default nothing is pressed or touched.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		/// <summary>A SleepTimeout constant or seconds.</summary>
		public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
	}

	public static class SleepTimeout
	{
		public const int SystemSetting = -2;
	}

	public static class Input
	{
		private static readonly object s_lock = new object();
		private static readonly HashSet<int> s_buttonsHeld = new HashSet<int>(), s_buttonsDown = new HashSet<int>(), s_buttonsUp = new HashSet<int>();

		public static Vector3 mousePosition { get; set; }
		public static int touchCount { get; set; }
		public static bool multiTouchEnabled { get; set; } = true;

		public static bool GetMouseButton(int button) { lock (s_lock) return s_buttonsHeld.Contains(button); }
		public static bool GetMouseButtonDown(int button) { lock (s_lock) return s_buttonsDown.Contains(button); }
		public static bool GetMouseButtonUp(int button) { lock (s_lock) return s_buttonsUp.Contains(button); }

		/// <summary>There is no keyboard: no key is ever held, pressed or released.</summary>
		public static bool GetKey(KeyCode key) { return false; }
		public static bool GetKeyUp(KeyCode key) { return false; }

		/// <summary>Host: sets a mouse button's state: held now, went down this frame, went up this frame.</summary>
		public static void SetMouseButton(int button, bool held, bool down = false, bool up = false)
		{
			lock (s_lock) { Put(s_buttonsHeld, button, held); Put(s_buttonsDown, button, down); Put(s_buttonsUp, button, up); }
		}

		/// <summary>Host: releases everything (no buttons or touches).</summary>
		public static void ResetInputState()
		{
			lock (s_lock)
			{
				s_buttonsHeld.Clear(); s_buttonsDown.Clear(); s_buttonsUp.Clear();
				touchCount = 0;
			}
		}

		private static void Put<T>(HashSet<T> set, T item, bool on) { if (on) set.Add(item); else set.Remove(item); }
	}

	public static class SystemInfo
	{
		public static string deviceModel { get; set; } = "Stand-in Device";
		public static int processorCount { get; set; } = Environment.ProcessorCount;
	}

	public static class TouchScreenKeyboard
	{
		/// <summary>The on-screen keyboard is never shown here unless the host says so.</summary>
		public static bool visible { get; set; }
	}

	public struct NetworkPlayer
	{
		public string ipAddress { get { return "127.0.0.1"; } }
	}

	public static class Network
	{
		public static NetworkPlayer player { get { return new NetworkPlayer(); } }
	}
}
