// Stand-in for the engine's coroutine types: Coroutine, YieldInstruction, CustomYieldInstruction,
// AsyncOperation, WaitForSeconds, WaitForEndOfFrame. PlayerLoop steps the coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class YieldInstruction { }

	/// <summary>A running coroutine: a stack of enumerators (nested IEnumerators run inside it) and what
	/// the top one waits for.</summary>
	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour m_Owner;
		internal readonly IEnumerator m_Root;
		internal string m_MethodName;
		internal readonly Stack<IEnumerator> m_Stack = new Stack<IEnumerator>();
		internal object m_Wait;
		internal int m_ResumeFrame;
		internal float m_ResumeTime;
		internal bool m_Done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
		{
			m_Owner = owner;
			m_Root = routine;
			m_MethodName = methodName;
			m_Stack.Push(routine);
		}

		internal void Stop()
		{
			m_Done = true;
			// Disposing runs the routines' finally blocks, so listeners they added are removed.
			while (m_Stack.Count > 0) (m_Stack.Pop() as System.IDisposable)?.Dispose();
			m_Wait = null;
		}
	}

	/// <summary>Waits while keepWaiting is true (it is an IEnumerator, run like a nested routine).</summary>
	public abstract class CustomYieldInstruction : IEnumerator
	{
		public abstract bool keepWaiting { get; }
		public object Current { get { return null; } }
		public bool MoveNext() { return keepWaiting; }
		public virtual void Reset() { }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }

		internal static AsyncOperation Done()
		{
			AsyncOperation op = new AsyncOperation();
			op.isDone = true;
			op.progress = 1f;
			return op;
		}
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
