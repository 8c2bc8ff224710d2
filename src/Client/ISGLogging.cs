/*
 * Defines log levels and a logging contract with info, warning, error and exception overloads,
 * each with an optional level.
 */
using System;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Flags: each level is a distinct power of two, so levels combine with bitwise OR. All is -1,
	/// which sets every bit and therefore matches every level.
	/// </summary>
	[Flags]
	public enum LogLevel
	{
		Critical = 1,
		Major = 2,
		Minor = 4,
		Trivial = 8,
		Testing = 16,
		All = -1,
	}

	public interface ISGLogging
	{
		void Log(string message);
		void Log(object obj);
		void Log(LogLevel level, string message);
		void Log(LogLevel level, object obj);

		void LogWarning(string message);
		void LogWarning(object obj);
		void LogWarning(LogLevel level, string message);
		void LogWarning(LogLevel level, object obj);

		void LogError(string message);
		void LogError(object obj);
		void LogError(LogLevel level, string message);
		void LogError(LogLevel level, object obj);
		void LogException(Exception ex);
		void LogException(LogLevel level, Exception ex);
	}
}
