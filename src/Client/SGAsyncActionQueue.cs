using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

namespace RENNOTIA.Client 
{
    /// <summary>
    /// Create an async queue of objects that correspond to a given action that needs 
    /// to be processed in a coroutine
    /// </summary>
    public class SGAsyncActionQueue<T>
    {
        #region Members

        // Queue of the actions that need to execute
        List<T> mQueue = new List<T>();

        // Executed and globally defined by the class that is using the queue.
        public delegate IEnumerator ActionHandler(T request);

        // Handler variable is defined at instance creation
        private ActionHandler mHandler;

        // the number of actions that can run simultainiously
        private int mParallelCount = 1;

        #endregion

        #region Properties

        /// <summary>
        /// Get the number of actions that can run at once
        /// </summary>
        public int ParallelCount
        {
            get
            {
                return this.mParallelCount;
            }
            set
            {
                // Values below 1 are raised to 1, so the queue always makes progress.
                this.mParallelCount = Mathf.Max(1, value);
            }
        }

        /// <summary>
        /// Returns true when all the queued actions are complete
        /// </summary>
        public bool Complete
        {
            get
            {
                return this.mQueue.Count == 0;
            }
        }

        /// <summary>
        /// Get the number of actions that have yet to complete
        /// </summary>
        public int Count
        {
            get
            {
                return this.mQueue.Count;
            }
        }

        public bool Running
        {
            get;
            private set;
        }

        public UnityEngine.Events.UnityEvent OnQueueEmptied { get; private set; }

        #endregion

        #region Constructor

        /// <summary>
        /// Create a queue of the types defined
        /// </summary>
        /// <param name="handler">The handler function to process the queued object</param>
        public SGAsyncActionQueue(ActionHandler handler)
        {
            this.mHandler = handler;
            OnQueueEmptied = new UnityEngine.Events.UnityEvent();
        }

        /// <summary>
        /// Creates a queue of the type defined and sets the parallel count for the number of actions that can run at once
        /// </summary>
        /// <param name="handler">The handler function to process the queued object</param>
        /// <param name="parallelCount">The number of actions that can run at once</param>
        public SGAsyncActionQueue( ActionHandler handler, int parallelCount ) : this( handler )
        {
            this.ParallelCount = parallelCount;
            // The chained constructor already created this event; this replaces it with a fresh,
            // empty one.
            OnQueueEmptied = new UnityEngine.Events.UnityEvent();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Push a request onto the list within the queue to be processed
        /// </summary>
        /// <param name="request">The object within the queue to be processed</param>
        public void Push(T request)
        {
            // A request already queued is ignored. Removing it from the list is only done by Start
            // or Remove.
            if(!this.mQueue.Contains(request))
            {
                this.mQueue.Add(request);
            }
        }

        /// <summary>
        /// Return the last object in the queue
        /// </summary>
        /// <returns></returns>
        public T Pop()
        {
            // Last() throws on an empty queue.
            T request = this.mQueue.Last();
            this.mQueue.RemoveAt(this.mQueue.Count - 1);
            return request;
        }

        /// <summary>
        /// Remove a request from the queue
        /// </summary>
        /// <param name="request">The request to be removed</param>
        public void Remove(T request)
        {
            this.mQueue.Remove(request);
        }

        /// <summary>
        /// The Coroutine to process the queue
        /// </summary>
        public IEnumerator Start()
        {
            int count = 0;
            List<IEnumerator> coroutines = new List<IEnumerator>();

            Running = true;

            // The list holds both running and waiting requests. Running coroutine i always belongs
            // to entry i, because finished ones are removed at the same index from both lists.
            while(this.mQueue.Count > 0)
            {
                int index = 0;
                while(index < coroutines.Count)
                {
                    if(coroutines[index].MoveNext() == false)
                    {
                        coroutines.RemoveAt(index);

                        // A request pushed while this coroutine runs lands at the end of the list,
                        // so it cannot shift this pairing of indices.
                        this.mQueue.RemoveAt(index);
                        --index;
                    }
                    ++index;
                }

                //Create new Coroutines when removed or if there is more in the queue
                count = Mathf.Min(this.mQueue.Count, this.ParallelCount);
                while(coroutines.Count < count)
                {
                    coroutines.Add(mHandler(this.mQueue[coroutines.Count]));
                }

                // Coroutines are stepped here by hand, once per frame, instead of being started
                // through Unity. A nested yield instruction inside a handler is therefore returned
                // and ignored, not waited on.
                yield return null;
            }

            Running = false;
            if(null != OnQueueEmptied)
            {
                // Fires only when the loop drains the list. A coroutine stopped from outside
                // leaves Running true, and later pushes will never restart it.
                OnQueueEmptied.Invoke();
            }
        }

        #endregion
    }
}
