using System;
using System.Collections;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
	/// <summary>
	/// How the request controllers run an ISGAsyncRequest.
	/// </summary>
	public static class SGAsyncRequestExtensions
	{
		/// <summary>
		/// Runs the request: broadcasts it through the current client, whose services handle it,
		/// and waits until it is done or cancelled. A request that is already done is reset first,
		/// so it runs again.
		/// </summary>
		public static IEnumerator Process(this ISGAsyncRequest request)
		{
			if (request.IsDone)
			{
				request.Reset();
			}
			SGSingleton<SGGlobals>.Instance.Client.Broadcast(request);
			while (!request.IsDone && !request.HasBeenCancelled)
			{
				yield return null;
			}
		}

		/// <summary>
		/// Process with the three listeners added for this run only. A failure does not end it: the
		/// error listener resets the request, and it waits until the caller stops the run (ReTrigger,
		/// or its object destroyed) or the request is cancelled.
		/// </summary>
		public static IEnumerator Send(this ISGAsyncRequest request, UnityAction<float> progress, UnityAction<Exception> error, UnityAction complete)
		{
			request.OnProgress.AddListener(progress);
			request.OnException.AddListener(error);
			request.OnComplete.AddListener(complete);
			try
			{
				IEnumerator run = request.Process();
				while (run.MoveNext())
				{
					yield return run.Current;
				}
			}
			finally
			{
				request.OnProgress.RemoveListener(progress);
				request.OnException.RemoveListener(error);
				request.OnComplete.RemoveListener(complete);
			}
		}
	}
}
