// Stand-in for UnityEngine.Behaviour and UnityEngine.MonoBehaviour: the enabled flag (OnEnable /
// OnDisable), coroutines and Invoke timers. Messages (Awake, Start, Update, ...) are sent by
// PlayerLoop through reflection, private and inherited methods included.
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		internal bool m_EnabledFlag = true;

		public bool enabled
		{
			get { return m_EnabledFlag; }
			set
			{
				if (m_EnabledFlag == value) return;
				m_EnabledFlag = value;
				PlayerLoop.Refresh(this);
			}
		}

		public bool isActiveAndEnabled { get { return m_EnabledFlag && m_GameObject is not null && m_GameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		/// <summary>Runs the routine's first step now, the rest from the player loop.</summary>
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine is null) { Debug.LogError("StartCoroutine: routine is null"); return null; }
			if (m_GameObject is null || m_GameObject.m_IsAsset || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			Coroutine co = new Coroutine(this, routine, null);
			PlayerLoop.s_Coroutines.Add(co);
			PlayerLoop.Step(co);
			return co;
		}

		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.FindMethod(GetType(), methodName, value is null ? 0 : 1);
			if (m is null) m = PlayerLoop.FindMethod(GetType(), methodName, value is null ? 1 : 0);
			if (m is null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			object[] args = m.GetParameters().Length == 0 ? null : new object[] { value };
			IEnumerator routine = m.Invoke(this, args) as IEnumerator;
			Coroutine co = StartCoroutine(routine);
			if (co is not null) co.m_MethodName = methodName;
			return co;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine is not null && ReferenceEquals(routine.m_Owner, this)) routine.Stop();
		}

		public void StopCoroutine(IEnumerator routine)
		{
			foreach (Coroutine co in PlayerLoop.s_Coroutines.ToArray())
				if (ReferenceEquals(co.m_Owner, this) && co.m_Root == routine) co.Stop();
		}

		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine co in PlayerLoop.s_Coroutines.ToArray())
				if (ReferenceEquals(co.m_Owner, this) && co.m_MethodName == methodName) co.Stop();
		}

		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(this); }

		/// <summary>
		/// Unity rejects a repeat rate that is not positive; here a rate of zero or less runs the
		/// method once after the delay and then drops the timer.
		/// </summary>
		public void InvokeRepeating(string methodName, float time, float repeatRate) { PlayerLoop.AddInvoke(this, methodName, time, repeatRate); }

		public void CancelInvoke() { PlayerLoop.CancelInvokes(this, null); }

		public bool IsInvoking() { return PlayerLoop.IsInvoking(this, null); }

		public static void print(object message) { Debug.Log(message); }
	}
}
