// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvent with runtime listeners.
// Invoke calls a snapshot of the listeners, so adding or removing one during Invoke takes effect
// from the next Invoke (as in Unity). Listeners whose target is a destroyed Object are skipped.
using System;
using System.Collections.Generic;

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
			foreach (Delegate d in PrepareInvoke()) if (AllowInvoke(d)) ((UnityAction<T0, T1, T2>)d)(arg0, arg1, arg2);
		}
	}
}
