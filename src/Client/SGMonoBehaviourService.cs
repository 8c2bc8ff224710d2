/*
 * A Unity component base for client services that mirrors SGService. Awake lets an instance in
 * only when the global AllowAddMonoBehaviourService flag is set, and then clears that flag, so
 * each permitted add must set it again. Initialize stores the client. After that, every logging
 * and messaging call forwards to that client until Dispose clears it. Equality and hashing use the
 * Guid Id, so JSON references to a service match the live instance.
 */
using System;
using Newtonsoft.Json;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
namespace RENNOTIA.Client
{
	/// <summary>
	/// With ExecuteInEditMode, Awake also runs in the editor, so components added there by hand hit
	/// the exception below.
	/// </summary>
	[ExecuteInEditMode]
	public abstract class SGMonoBehaviourService : SGMonoBehaviour, System.IDisposable, ISGLogging, ISGProvidableService, ISGService, ISGJsonReference
	{
		private ISGClient m_client;
		private ISGClient m_provider;
		private int m_referenceCount;
		private Guid m_id;
		private bool disposed;
		protected SGMonoBehaviourService()
		{
		}
		protected ISGClient Client
		{
			get
			{
				return this.m_client;
			}
			private set
			{
				this.m_client = value;
			}
		}
		/// <summary>
		/// Consumes the one-shot permission: a second Awake without the flag being set again
		/// throws.
		/// </summary>
		protected virtual void Awake()
		{
			if (!SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService)
			{
				throw new SGException(this.GetType().Name + " is a SGMonoBehaviourService and cannot be added to GameObjects in editor.  Please use  ISGClient.Register<" + this.GetType().Name + ">() in code instead!");
			}
			SGSingleton<SGGlobals>.Instance.AllowAddMonoBehaviourService = false;
		}
		/// <summary>
		/// Destroying the component runs the same cleanup as Dispose, which drops the Client and
		/// Provider references.
		/// </summary>
		protected virtual void OnDestroy()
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
		/// <summary>
		/// Stored as "refCount" in JSON and hidden in the inspector; nothing in this class changes
		/// it.
		/// </summary>
		[JsonProperty("refCount")]
		[HideInInspector]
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
		/// Provider and Client point to the same object. Logging and messaging need this call
		/// first, because they dereference Client.
		/// </summary>
		public virtual void Initialize(ISGClient provider)
		{
			this.Provider = provider;
			this.Client = provider;
		}
		public virtual void StartService()
		{
		}
		/// <summary>
		/// The logging overloads pass straight to Client.Logger, so they work only between
		/// Initialize and disposal.
		/// </summary>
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
		/// <summary>
		/// The default priority 4294967295u is uint.MaxValue.
		/// </summary>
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
		/// Unlike Add, Broadcast and Cancel, this checks for null, so it does nothing once Client
		/// has been cleared.
		/// </summary>
		public void Remove<U>(UnityAction<U> receiver)
		{
			if (this.Client != null)
			{
				this.Client.Remove<U>(receiver);
			}
		}
		public Guid Id
		{
			get
			{
				return this.m_id;
			}
			set
			{
				this.m_id = value;
			}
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
		/// The Disposed flag makes repeated calls no-ops. Only the client references are cleared,
		/// and message subscriptions are not removed here.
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
		/// <summary>
		/// Any ISGJsonReference with the same Id counts as equal, whatever its type, which matches
		/// GetHashCode below.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj == null)
			{
				return false;
			}
			if (typeof(ISGJsonReference).IsAssignableFrom(obj.GetType()))
			{
				ISGJsonReference reference = obj as ISGJsonReference;
				return this.Id.Equals(reference.Id);
			}
			return base.Equals(obj);
		}
		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}
	}
}
