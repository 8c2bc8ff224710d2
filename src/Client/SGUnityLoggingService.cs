/*
 * Routes each logging call to UnityEngine.Debug, picking Log, LogWarning, LogError or LogException
 * by the method called. The overloads that take a level put the level in square brackets in front
 * of the text.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Logging service that writes through UnityEngine.Debug. It needs no client, so it also serves
	/// as the fallback logger before one exists. A level is shown in front of the message.
	/// </summary>
	public class SGUnityLoggingService : SGService, ISGLoggingService, ISGProvidableService
	{
		public SGUnityLoggingService()
		{
			// Each instance gets a fresh Guid, so separately created logging services carry
			// distinct Ids.
			this.Id = Guid.NewGuid();
		}
		public override void Log(string message)
		{
			Debug.Log(message);
		}
		public override void Log(object obj)
		{
			Debug.Log(obj);
		}
		public override void Log(LogLevel level, string message)
		{
			// Concatenation turns the level into its enum name, so the output reads as that name
			// in brackets, a space, then the message.
			Debug.Log("[" + level + "] " + message);
		}
		public override void Log(LogLevel level, object obj)
		{
			Debug.Log("[" + level + "] " + obj);
		}
		public override void LogWarning(string message)
		{
			Debug.LogWarning(message);
		}
		public override void LogWarning(object obj)
		{
			Debug.LogWarning(obj);
		}
		public override void LogWarning(LogLevel level, string message)
		{
			Debug.LogWarning("[" + level + "] " + message);
		}
		public override void LogWarning(LogLevel level, object obj)
		{
			Debug.LogWarning("[" + level + "] " + obj);
		}
		public override void LogError(string message)
		{
			Debug.LogError(message);
		}
		public override void LogError(object obj)
		{
			Debug.LogError(obj);
		}
		public override void LogError(LogLevel level, string message)
		{
			Debug.LogError("[" + level + "] " + message);
		}
		public override void LogError(LogLevel level, object obj)
		{
			Debug.LogError("[" + level + "] " + obj);
		}
		public override void LogException(Exception ex)
		{
			Debug.LogException(ex);
		}
		public override void LogException(LogLevel level, Exception ex)
		{
			// Unlike the overload without a level, this goes through LogError, so the exception's
			// ToString text (type, message and stack trace) becomes part of a plain error message.
			Debug.LogError("[" + level + "] " + ex);
		}
	}
}
