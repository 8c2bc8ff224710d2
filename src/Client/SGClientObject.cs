/*
 * Plain-object counterpart of the client behaviour: it looks up the client once in its
 * constructor, borrows the client's logger, and forwards logging, broadcasting and coroutine calls
 * to the client. Because it is not a MonoBehaviour, every coroutine it starts runs on the client
 * and stops with it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

using Object = UnityEngine.Object;

namespace RENNOTIA.Client
{
    public class SGClientObject<T> : ISGLogging, ISGMonoBehaviour where T : class, ISGClient
    {
        #region Client Accessor

		private T m_client;

		private ISGLogging m_logger;

		protected SGClientObject()
		{
			// The client is resolved once, at construction. An object created before a client of
			// type T is registered keeps a null Client and no logger. Unlike the behaviour
			// version, no fallback logger is created here.
			Client = SGSingleton<SGGlobals>.Instance.GetClient<T>();
			if (Client != null)
			{
				Logger = Client.Logger;
			}
		}

		protected T Client
		{
			get
			{
				return m_client;
			}
			private set
			{
				m_client = value;
			}
		}

        #endregion
        
        #region Logging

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

        #endregion

        #region Broadcast

		/// <summary>
		/// Unlike the behaviour version, priority has no default, so callers must pass one.
		/// </summary>
		public void Add<V>(UnityAction<V> receiver, uint priority)
		{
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
        
        #endregion
        
        #region MonoBehaviour

		public Coroutine StartCoroutine(IEnumerator coroutine)
		{
			return Client.StartCoroutine(coroutine);
		}

		public Coroutine StartCoroutine(string coroutine, object value)
		{
			return Client.StartCoroutine(coroutine, value);
		}

		public IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines)
		{
			// Starts the client's parallel coroutine and waits until it finishes.
			yield return StartCoroutine(Client.ParallelCoroutine(coroutines));
		}

		public void StopAllCoroutines()
		{
			// Stops every coroutine on the client, not only those started through this object.
			Client.StopAllCoroutines();
		}

		public void StopCoroutine(IEnumerator coroutine)
		{
			Client.StopCoroutine(coroutine);
		}

		public void StopCoroutine(string coroutine)
		{
			Client.StopCoroutine(coroutine);
		}
        
        #endregion
    }
}
