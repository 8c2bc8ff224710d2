/*
 * Lets a ScriptableObject log and exchange messages through the global client of type T held by
 * SGGlobals. The client and the logger are both resolved lazily: whichever property is read first
 * fetches the global client and takes its logger, or a new SGUnityLoggingService when the client
 * or its logger is null. The Log, LogWarning, LogError and LogException overloads only touch the
 * logger, while Add, Broadcast and Remove go through Client and so need a global client of type T
 * to exist.
 */
using System;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client
{
	public class SGClientScriptableObject<T> : ScriptableObject, ISGLogging where T : class, ISGClient
	{
		private T m_client = null;
		private ISGLogging m_logger = null;

		protected T Client
		{
			get
			{
				if (m_client == null)
				{
					// Resolves to null if no client is set or the global client is not a T, so the
					// next line then uses the Unity logging service.
					m_client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
					Logger = (m_client != null && m_client.Logger != null) ? m_client.Logger : new SGUnityLoggingService();
				}

				return m_client;
			}

			// Setting a client here does not change a logger that is already cached.
			set
			{
				m_client = value;
			}
		}
		
		/// <summary>
		/// When no logger is cached, this getter re-reads the global client into m_client,
		/// replacing any value given through the Client setter.
		/// </summary>
		private ISGLogging Logger 
		{
			get
			{
				if (m_logger == null)
				{
					m_client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
					Logger = (m_client != null && m_client.Logger != null) ? m_client.Logger : new SGUnityLoggingService();
				}

				return m_logger;
			}

			set
			{
				m_logger = value;
			}
		}

		public void Log(string message)
		{
			Logger.Log(message);
		}

		public void Log(object obj)
		{
			Logger.Log(obj);		
		}

		public void Log(LogLevel level, string message)
		{
			Logger.Log(level, message);
		}

		public void Log(LogLevel level, object obj)
		{
			Logger.Log(level, obj);
		}
		
		public void LogWarning(string message)
		{
			Logger.LogWarning(message);
		}

		public void LogWarning(object obj)
		{
			Logger.LogWarning(obj);		
		}

		public void LogWarning(LogLevel level, string message)
		{
			Logger.LogWarning(level, message);
		}

		public void LogWarning(LogLevel level, object obj)
		{
			Logger.LogWarning(level, obj);
		}

		public void LogError(string message)
		{
			Logger.LogError(message);
		}

		public void LogError(object obj)
		{
			Logger.LogError(obj);		
		}

		public void LogError(LogLevel level, string message)
		{
			Logger.LogError(level, message);
		}

		public void LogError(LogLevel level, object obj)
		{
			Logger.LogError(level, obj);
		}

		public void LogException(Exception ex)
		{
			Logger.LogException(ex);
		}
		
		public void LogException(LogLevel level, Exception ex)
		{
			Logger.LogException(level, ex);
		}

		public void Add<V>(UnityAction<V> receiver, uint priority = uint.MaxValue)
		{
			Client.Add<V>(receiver, priority);
		}

		public bool Broadcast(object args)
		{
			return Client.Broadcast(args);
		}

		public void Remove<V>(UnityAction<V> receiver)
		{
			Client.Remove<V>(receiver);
		}

	}
}
