using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client
{
	/// <summary>
	/// Root of the project's components. Subclasses declare their own Awake and OnDestroy.
	/// </summary>
	public class SGMonoBehaviour : MonoBehaviour, ISGMonoBehaviour
	{
		/// <summary>
		/// Starts every coroutine at once on this component and finishes when the last one does.
		/// </summary>
		public IEnumerator ParallelCoroutine(IEnumerable<IEnumerator> coroutines)
		{
			int running = 0;
			foreach (IEnumerator coroutine in coroutines)
			{
				running++;
				StartCoroutine(RunCounted(coroutine, () => running--));
			}
			while (running > 0)
			{
				yield return null;
			}
		}

		private IEnumerator RunCounted(IEnumerator coroutine, System.Action onDone)
		{
			yield return coroutine;
			onDone();
		}
	}
}
