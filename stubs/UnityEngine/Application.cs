// Stand-in for UnityEngine.Application: data paths set by the host (defaults under the temp folder),
// a settable platform, and OpenURL/Quit recorded instead of acted on.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		private static readonly string s_root = Path.Combine(Path.GetTempPath(), "UnityStandIn");
		private static string s_persistentDataPath = Path.Combine(s_root, "persistent");
		private static string s_dataPath = Path.Combine(s_root, "Data");

		/// <summary>Writable per-user folder; created on first read.</summary>
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(s_persistentDataPath); return s_persistentDataPath; }
			set { s_persistentDataPath = value; }
		}

		public static string dataPath
		{
			get { return s_dataPath; }
			set { s_dataPath = value; }
		}

		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;

		/// <summary>The last URL passed to OpenURL, or null.</summary>
		public static string lastOpenedURL { get; private set; }

		public static void OpenURL(string url)
		{
			lastOpenedURL = url;
		}

		/// <summary>Set by Quit; the host decides what to do with it.</summary>
		public static bool quitRequested { get; set; }

		public static void Quit() { quitRequested = true; }
	}
}
