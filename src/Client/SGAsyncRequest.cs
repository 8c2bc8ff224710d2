/*
 * Holds an asynchronous request's state in a scriptable asset: progress, exception, done and
 * cancelled flags, a serialized weight, and four events. OnEnable rebuilds the events and attaches
 * listeners, so invoking an event is what updates the matching state. Reset and Cancel set the
 * flags directly and leave the events and their listeners untouched.
 */
using UnityEngine;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Base asyncronous request object
    /// </summary>
    public class SGAsyncRequest : SGClientScriptableObject<ISGClient>, ISGAsyncRequest
    {
        #region Service Members

        [SerializeField]
        int m_weight;

        #endregion

        #region Service Implementation

        public virtual float Progress { get; protected set; }
        public virtual System.Exception Exception { get; protected set; }
        public virtual bool IsDone { get; protected set; }
        public virtual bool HasBeenCancelled { get; protected set; }
        public virtual int Weight
        {
            get { return m_weight; }
            set { m_weight = value; }
        }
        /// <summary>
        /// Fixed at 1, so the controller's share for this request, Weight times WeightScale, is
        /// just Weight.
        /// </summary>
        public virtual float WeightScale { get { return 1.0f; } }

        public UnityEngine.Events.UnityEvent OnStarted { get; private set; }
        public UnityEngine.Events.UnityEvent<float> OnProgress { get; private set; }
        public UnityEngine.Events.UnityEvent OnComplete { get; private set; }
        public UnityEngine.Events.UnityEvent<System.Exception> OnException { get; private set; }

        protected virtual void OnEnable()
        {
            this.Progress = 0.0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;

            this.OnStarted = new UnityEngine.Events.UnityEvent();
            this.OnProgress = new ProgressEvent();
            this.OnComplete = new UnityEngine.Events.UnityEvent();
            this.OnException = new ErrorEvent();

            // Starting clears the done and cancelled flags but keeps Progress at whatever it last
            // was.
            this.OnStarted.AddListener(()=> { this.IsDone = false; this.HasBeenCancelled = false; });
            this.OnProgress.AddListener((progress)=> { this.Progress = progress; });
            // An exception also marks the request done, so IsDone alone does not mean success;
            // Exception must be checked too.
            this.OnException.AddListener((e)=> { this.Exception = e; this.IsDone = true; });
            this.OnComplete.AddListener(()=> { this.Progress = 1.0f; this.IsDone = true; });
        }

        public virtual void Reset()
        {
            this.Progress = 0.0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;
        }

        // This should be overriden to properly clean-up your request async requests
        public virtual void Cancel()
        {
            // IsDone stays false here, so cancellation has to be detected through
            // HasBeenCancelled, as the controller does after each request.
            this.HasBeenCancelled = true;
            this.IsDone = false;
        }
        #endregion
    }
}
