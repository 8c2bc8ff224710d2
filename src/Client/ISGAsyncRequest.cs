using System;
using System.Collections;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGAsyncRequest
	{
		float Progress { get; }
		Exception Exception { get; }
		bool IsDone { get; }
		bool HasBeenCancelled { get; }
		/// <summary>
		/// Weight has a setter, unlike WeightScale, so callers may reassign it.
		/// </summary>
		int Weight { get; set; }
		float WeightScale { get; }

		UnityEvent OnStarted { get; }
		UnityEvent<float> OnProgress { get; }
		UnityEvent OnComplete { get; }
		UnityEvent<Exception> OnException { get; }

		void Reset();
		void Cancel();

		/// <summary>
		/// Runs the request: broadcasts it through the current client, whose services handle it,
		/// and waits until it is done or cancelled. A request that is already done is reset first,
		/// so it runs again.
		/// </summary>
		IEnumerator Process()
		{
			if (IsDone)
			{
				Reset();
			}
			SGSingleton<SGGlobals>.Instance.Client.Broadcast(this);
			while (!IsDone && !HasBeenCancelled)
			{
				yield return null;
			}
		}

		/// <summary>
		/// Process with the three listeners added for this run only. It also ends when the run
		/// fails, since the error listener may reset the request (IsDone false again).
		/// </summary>
		IEnumerator Send(UnityAction<float> progress, UnityAction<Exception> error, UnityAction complete)
		{
			bool failed = false;
			UnityAction<Exception> failure = (e) => { failed = true; error(e); };
			OnProgress.AddListener(progress);
			OnException.AddListener(failure);
			OnComplete.AddListener(complete);
			try
			{
				IEnumerator run = Process();
				while (!failed && run.MoveNext())
				{
					yield return run.Current;
				}
			}
			finally
			{
				OnProgress.RemoveListener(progress);
				OnException.RemoveListener(failure);
				OnComplete.RemoveListener(complete);
			}
		}
	}
}
