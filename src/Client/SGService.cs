/*
 * A plain-object counterpart of SGMonoBehaviourService for client services. Initialize stores the
 * client, and every logging and messaging call forwards to it. Disposal, explicit or through the
 * finalizer, clears that reference once.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;
using UnityEngine.Events;
namespace RENNOTIA.Client
{
	public abstract class SGService : SGJsonReferenceObject, System.IDisposable, ISGLogging, ISGProvidableService, ISGService, ISGJsonReference
	{
		private ISGClient m_provider;
		/// <summary>
		/// The attribute is on the field, so "refCount" is serialized even though ReferenceCount
		/// itself has no JSON attribute.
		/// </summary>
		[HideInInspector]
		[JsonProperty("refCount")]
		private int m_referenceCount;
		private bool disposed;
		protected SGService()
		{
		}
		protected ISGClient Client
		{
			get;
			private set;
		}
		/// <summary>
		/// The finalizer runs the same cleanup with disposing false; Dispose() suppresses it.
		/// </summary>
		~SGService()
		{
			this.Dispose(false);
		}
		public ISGClient Provider
		{
			get
			{
				return this.m_provider;
			}
			private set
			{
				this.m_provider = value;
			}
		}
		public int ReferenceCount
		{
			get
			{
				return this.m_referenceCount;
			}
			set
			{
				this.m_referenceCount = value;
			}
		}
		/// <summary>
		/// Provider and Client are the same object, and all forwarding members need it set.
		/// </summary>
		public virtual void Initialize(ISGClient provider)
		{
			this.Provider = provider;
			this.Client = provider;
		}
		public virtual void StartService()
		{
		}
		public virtual void Log(string message)
		{
			this.Client.Logger.Log(message);
		}
		public virtual void Log(object obj)
		{
			this.Client.Logger.Log(obj);
		}
		public virtual void Log(LogLevel level, string message)
		{
			this.Client.Logger.Log(level, message);
		}
		public virtual void Log(LogLevel level, object obj)
		{
			this.Client.Logger.Log(level, obj);
		}
		public virtual void LogWarning(string message)
		{
			this.Client.Logger.LogWarning(message);
		}
		public virtual void LogWarning(object obj)
		{
			this.Client.Logger.LogWarning(obj);
		}
		public virtual void LogWarning(LogLevel level, string message)
		{
			this.Client.Logger.LogWarning(level, message);
		}
		public virtual void LogWarning(LogLevel level, object obj)
		{
			this.Client.Logger.LogWarning(level, obj);
		}
		public virtual void LogError(string message)
		{
			this.Client.Logger.LogError(message);
		}
		public virtual void LogError(object obj)
		{
			this.Client.Logger.LogError(obj);
		}
		public virtual void LogError(LogLevel level, string message)
		{
			this.Client.Logger.LogError(level, message);
		}
		public virtual void LogError(LogLevel level, object obj)
		{
			this.Client.Logger.LogError(level, obj);
		}
		public virtual void LogException(Exception ex)
		{
			this.Client.Logger.LogException(ex);
		}
		public virtual void LogException(LogLevel level, Exception ex)
		{
			this.Client.Logger.LogException(level, ex);
		}
		public void Add<U>(UnityAction<U> receiver, uint priority = 4294967295u)
		{
			this.Client.Add<U>(receiver, priority);
		}
		public bool Broadcast(object args)
		{
			return this.Client.Broadcast(args);
		}
		public void Cancel(object args)
		{
			this.Client.Cancel(args);
		}
		/// <summary>
		/// Unlike the MonoBehaviour variant, this has no null check, so it works only between
		/// Initialize and disposal.
		/// </summary>
		public void Remove<U>(UnityAction<U> receiver)
		{
			this.Client.Remove<U>(receiver);
		}
		public bool Disposed
		{
			get
			{
				return this.disposed;
			}
			set
			{
				this.disposed = value;
			}
		}
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
		/// <summary>
		/// The Disposed flag makes repeated calls no-ops; only the client references are cleared.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (this.Disposed)
			{
				return;
			}
			if (disposing)
			{
			}
			if (this.Client != null)
			{
				this.Provider = null;
				this.Client = null;
			}
			this.Disposed = true;
		}
	}
}
