/*
 * Base behaviour that attaches to the client found in the global registry and gives subclasses
 * logging and broadcast helpers routed through it. Awake picks the logger, so subclasses that
 * override Awake must call base.Awake before logging.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
    public class SGClientMonoBehaviour<T> : SGMonoBehaviour, ISGLogging where T : class, ISGClient
    {
		private T m_client;

		private ISGLogging m_logger;
		
		protected T Client
		{
			get
			{
				return m_client;
			}
			set
			{
				m_client = value;
			}
		}
		
		protected virtual void Awake()
		{
			// If no client of type T is registered, or it has no logger, a new Unity logging
			// service is used so logging still works.
			Client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
			if(Client != null)
			{
				if(Client.Logger != null)
				{
					Logger = Client.Logger;
				}
				else
				{
					Logger = new SGUnityLoggingService();
				}
			}
			else
			{
				Logger = new SGUnityLoggingService();
			}
		}
		
		private ISGLogging Logger
		{
			get
			{
				return m_logger;
			}
			set
			{
				m_logger = value;
			}
		}
		
		public void Log(string message)
		{
			// Logging calls depend on Awake having run; before it the logger field is unset.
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

		public void Add<V>(UnityAction<V> receiver, uint priority = UInt32.MaxValue)
		{
			// Broadcast helpers go straight to the client, so they need a client found in Awake;
			// the fallback covers logging only.
			Client.Add(receiver, priority); 
		}
		
		public bool Broadcast(object args)
		{
			return Client.Broadcast(args);
		}
		
		public void Remove<V>(UnityAction<V> receiver)
		{
			Client.Remove(receiver);
		}
	}
}
