// Stand-in for UnityEngine.Debug: log lines go to the console (Log to standard output,
// warnings, errors and exceptions to standard error).
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>False, as in a release player; the host may set it.</summary>
		public static bool isDebugBuild { get; set; }

		public static void Log(object message) { Console.Out.WriteLine(message); }

		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }

		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }

		public static void LogException(Exception exception) { Console.Error.WriteLine("Exception: " + exception); }
	}
}
