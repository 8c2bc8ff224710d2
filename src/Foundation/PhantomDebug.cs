using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Levelled logging for the framework. Messages below MinimumLevel are dropped; MAJOR ones go
	/// out as warnings.
	/// </summary>
	public static class PhantomDebug
	{
		public enum DebugLevelEnum
		{
			TRIVIAL,
			MINOR,
			MAJOR
		}

		public static DebugLevelEnum MinimumLevel = DebugLevelEnum.TRIVIAL;

		public static void Log(DebugLevelEnum level, string message)
		{
			if (level < MinimumLevel)
				return;
			if (level == DebugLevelEnum.MAJOR)
				Debug.LogWarning(message);
			else
				Debug.Log(message);
		}
	}
}
