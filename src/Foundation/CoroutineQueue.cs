/*
 * Runs IEnumerator coroutines one after another on this MonoBehaviour. Only the head is started,
 * and each queued coroutine must call EndInitCoroutine when it finishes, which drops it and starts
 * the next.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
    public class CoroutineQueue : MonoBehaviour
    {
        protected PhantomArrayList<IEnumerator> coroutineQueue = new PhantomArrayList<IEnumerator>();
        /// <summary>
        /// Guards against starting the head twice, whether the call comes from Unity's own Start or
        /// from Add.
        /// </summary>
        private bool headStarted = false;

        public CoroutineQueue() { }

        public void Start()
        {
            if (headStarted) return;
            if (coroutineQueue.Size() > 0)
            {
                headStarted = true;
                StartCoroutine(coroutineQueue.First());
            }
        }
        /// <summary>
        /// must be put at the end of your coroutines that are being added to this queue
        /// </summary>
        public void EndInitCoroutine()
        {
            headStarted = false;
            coroutineQueue.PopFront();
            Start();
        }

        public void Add(IEnumerator coroutineToAdd)
        {
            coroutineQueue.Add(coroutineToAdd);
            // Only the first item added to an empty queue starts work; later items wait for
            // EndInitCoroutine.
            if (coroutineQueue.Size() == 1)
            {
                Start();
            }
        }

        public void Clear()
        {
            // Replaces the list and resets the flag, so the next Add starts its coroutine at once.
            coroutineQueue = new PhantomArrayList<IEnumerator>();
            headStarted = false;
        }
    }
}
