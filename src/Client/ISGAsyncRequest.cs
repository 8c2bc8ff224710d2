/*
 * Contract shared by async requests: progress, exception, done and cancelled state, a settable
 * weight with a read-only weight scale, lifecycle events, and Reset and Cancel.
 */
using System;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	public interface ISGAsyncRequest
	{
		float Progress { get; }
		Exception Exception { get; }
		bool IsDone { get; }
		bool HasBeenCancelled { get; }
		int Weight { get; set; }
		float WeightScale { get; }

		UnityEvent OnStarted { get; }
		UnityEvent<float> OnProgress { get; }
		UnityEvent OnComplete { get; }
		UnityEvent<Exception> OnException { get; }

		void Reset();
		void Cancel();
	}
}
