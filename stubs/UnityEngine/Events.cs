// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners and
// persistent (serialized) ones. Invoke calls the persistent listeners, then a snapshot of the runtime
// listeners, so adding or removing one during Invoke takes effect from the next Invoke (as in Unity).
// Listeners whose target is a destroyed Object are skipped.
// A persistent listener is what a scene or prefab binds in the editor; in a description (see
// SerializedData) an event field is written
//   { "m_PersistentCalls": { "m_Calls": [ { "m_Target": "#Path/To/Object", "m_MethodName": "Method",
//       "m_Mode": "EventDefined|Void|Object|Int|Float|String|Bool",
//       "m_Arguments": { "m_IntArgument": 1 } } ] } }
// m_Target is a GameObject ("#path", its own methods and then its components' are searched, public ones first)
// or an asset ("@path"). EventDefined passes the event's arguments; the other modes pass m_Arguments'
// value of that kind (Void: none). Without m_Mode, EventDefined is used when the method takes the
// event's arguments, else Void.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	[Serializable]
	public abstract class UnityEventBase
	{
		[NonSerialized] private readonly List<Delegate> m_Calls = new List<Delegate>();
		[NonSerialized] private Delegate[] m_Executing;
		[SerializeField] private PersistentCallGroup m_PersistentCalls;

		protected void AddCall(Delegate call)
		{
			if (call == null) return;
			lock (m_Calls) { m_Calls.Add(call); m_Executing = null; }
		}

		/// <summary>Removes every listener with the same target and method, as Unity does.</summary>
		protected void RemoveCall(Delegate call)
		{
			if (call == null) return;
			lock (m_Calls)
			{
				m_Calls.RemoveAll(c => ReferenceEquals(c.Target, call.Target) && c.Method.Equals(call.Method));
				m_Executing = null;
			}
		}

		public void RemoveAllListeners()
		{
			lock (m_Calls) { m_Calls.Clear(); m_Executing = null; }
		}

		/// <summary>The listeners as of now; the array is never changed afterwards.</summary>
		protected Delegate[] PrepareInvoke()
		{
			lock (m_Calls)
			{
				if (m_Executing == null) m_Executing = m_Calls.ToArray();
				return m_Executing;
			}
		}

		/// <summary>Calls the listeners bound in the scene or prefab, with the event's arguments.</summary>
		protected void InvokePersistent(params object[] args)
		{
			if (m_PersistentCalls is null || m_PersistentCalls.m_Calls is null) return;
			foreach (PersistentCall call in m_PersistentCalls.m_Calls.ToArray())
				if (call is not null) call.Invoke(args);
		}

		protected static bool AllowInvoke(Delegate call)
		{
			Object target = call.Target as Object;
			return ReferenceEquals(target, null) || target != null;
		}

		public override string ToString() { return base.ToString() + " " + GetType().FullName; }
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public UnityEvent() { }
		public void AddListener(UnityAction call) { AddCall(call); }
		public void RemoveListener(UnityAction call) { RemoveCall(call); }
		public void Invoke()
		{
			InvokePersistent();
			foreach (Delegate d in PrepareInvoke()) if (AllowInvoke(d)) ((UnityAction)d)();
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0> call) { RemoveCall(call); }
		public void Invoke(T0 arg0)
		{
			InvokePersistent(arg0);
			foreach (Delegate d in PrepareInvoke()) if (AllowInvoke(d)) ((UnityAction<T0>)d)(arg0);
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { RemoveCall(call); }
		public void Invoke(T0 arg0, T1 arg1)
		{
			InvokePersistent(arg0, arg1);
			foreach (Delegate d in PrepareInvoke()) if (AllowInvoke(d)) ((UnityAction<T0, T1>)d)(arg0, arg1);
		}
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1, T2> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1, T2> call) { AddCall(call); }
		public void RemoveListener(UnityAction<T0, T1, T2> call) { RemoveCall(call); }
		public void Invoke(T0 arg0, T1 arg1, T2 arg2)
		{
			InvokePersistent(arg0, arg1, arg2);
			foreach (Delegate d in PrepareInvoke()) if (AllowInvoke(d)) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}

	public enum PersistentListenerMode { EventDefined, Void, Object, Int, Float, String, Bool }

	[Serializable]
	internal sealed class PersistentCallGroup
	{
		public List<PersistentCall> m_Calls;
	}

	[Serializable]
	internal sealed class ArgumentCache
	{
		public Object m_ObjectArgument;
		public int m_IntArgument;
		public float m_FloatArgument;
		public string m_StringArgument;
		public bool m_BoolArgument;
	}

	/// <summary>One listener bound in the editor: a method of the target, found when first called.</summary>
	[Serializable]
	internal sealed class PersistentCall
	{
		public Object m_Target;
		public string m_MethodName;
		public PersistentListenerMode? m_Mode;
		public ArgumentCache m_Arguments;

		internal void Invoke(object[] eventArgs)
		{
			if (m_Target == null || string.IsNullOrEmpty(m_MethodName)) return;
			List<object> candidates = new List<object> { m_Target };
			GameObject go = m_Target as GameObject;
			if (go is not null) candidates.AddRange(go.GetComponents<Component>());
			// Public methods first; as in Unity, a bound non-public method is called too.
			foreach (BindingFlags access in new[] { BindingFlags.Public, BindingFlags.NonPublic })
				foreach (object target in candidates)
					foreach (MethodInfo m in target.GetType().GetMethods(BindingFlags.Instance | access))
					{
						object[] args;
						if (m.Name != m_MethodName || !Arguments(m.GetParameters(), eventArgs, out args)) continue;
						try { m.Invoke(target, args); }
						catch (TargetInvocationException e) { ExceptionDispatchInfo.Capture(e.InnerException ?? e).Throw(); }
						return;
					}
			Debug.LogError("UnityEvent: no method " + m_MethodName + " for mode " + (m_Mode?.ToString() ?? "EventDefined/Void") + " on '" + m_Target.name + "'");
		}

		bool Arguments(ParameterInfo[] ps, object[] eventArgs, out object[] args)
		{
			args = null;
			PersistentListenerMode mode = m_Mode ?? (Takes(ps, eventArgs) ? PersistentListenerMode.EventDefined : PersistentListenerMode.Void);
			ArgumentCache a = m_Arguments ?? new ArgumentCache();
			switch (mode)
			{
				case PersistentListenerMode.EventDefined: if (!Takes(ps, eventArgs)) return false; args = eventArgs; return true;
				case PersistentListenerMode.Void: args = new object[0]; return ps.Length == 0;
				case PersistentListenerMode.Object: args = new object[] { a.m_ObjectArgument }; return Takes(ps, args) || (ps.Length == 1 && a.m_ObjectArgument == null && !ps[0].ParameterType.IsValueType);
				case PersistentListenerMode.Int: args = new object[] { a.m_IntArgument }; break;
				case PersistentListenerMode.Float: args = new object[] { a.m_FloatArgument }; break;
				case PersistentListenerMode.String: args = new object[] { a.m_StringArgument }; break;
				default: args = new object[] { a.m_BoolArgument }; break;
			}
			return ps.Length == 1 && ps[0].ParameterType == args[0].GetType();
		}

		static bool Takes(ParameterInfo[] ps, object[] args)
		{
			if (ps.Length != args.Length) return false;
			for (int i = 0; i < ps.Length; i++)
				if (args[i] is null ? ps[i].ParameterType.IsValueType : !ps[i].ParameterType.IsInstanceOfType(args[i])) return false;
			return true;
		}
	}
}
