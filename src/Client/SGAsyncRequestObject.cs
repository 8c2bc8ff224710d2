/*
 * Holds the same progress, exception, done and cancelled state and events as the scriptable
 * request, in a plain object that sets them up once in its constructor. Listeners attached there
 * keep the state in step with event calls. Starting sets progress to 0 and clears done. A progress
 * event stores its value. An exception records itself and marks the request done. Completion sets
 * progress to 1 and marks it done. The class is abstract, so a subclass supplies the rest of the
 * request.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Client
{
    /// <summary>
    /// Base asyncronous request object
    /// </summary>
    public abstract class SGAsyncRequestObject : SGClientObject<ISGClient>, ISGAsyncRequest
    {
        #region Constructor

        /// <summary>
        /// A default weight of 0 gives this request no share of the controller's progress; if every
        /// request weighs 0, the controller only logs a warning.
        /// </summary>
        protected SGAsyncRequestObject()
            : this(0)
        {
        }

        protected SGAsyncRequestObject(int weight) 
            : base()
        {
            this.Weight = weight;
            this.WeightScale = 1.0f;
            this.Progress = 0.0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;

            this.OnStarted = new UnityEngine.Events.UnityEvent();
            this.OnProgress = new ProgressEvent();
            this.OnComplete = new UnityEngine.Events.UnityEvent();
            this.OnException = new ErrorEvent();

            // Starting resets Progress to 0 but, unlike the scriptable request, leaves
            // HasBeenCancelled as it was.
            this.OnStarted.AddListener(() =>
            {
                this.Progress = 0.0f;
                this.IsDone = false;
            });

            this.OnProgress.AddListener((progress) =>
            {
                this.Progress = progress;
            });

            this.OnException.AddListener((e) =>
            {
                this.Exception = e;
                this.IsDone = true;
            });

            this.OnComplete.AddListener(() =>
            {
                this.Progress = 1.0f;
                this.IsDone = true;
            });
        }

        #endregion

        #region ISGAsyncRequest Implementation

        public virtual float Progress { get; protected set; }
        public virtual Exception Exception { get; protected set; }
        public virtual bool IsDone { get; protected set; }
        public virtual bool HasBeenCancelled { get; protected set; }
        public virtual int Weight { get; set; }
        /// <summary>
        /// The controller totals Weight alone but advances by Weight times WeightScale: with
        /// weights 2 and 2 and a scale of 1.5 on the first, progress reads 3/4 after the first
        /// request.
        /// </summary>
        public virtual float WeightScale { get; set; }

        #region Events

        public UnityEngine.Events.UnityEvent OnStarted { get; private set; }
        public UnityEngine.Events.UnityEvent<float> OnProgress { get; private set; }
        public UnityEngine.Events.UnityEvent OnComplete { get; private set; }
        public UnityEngine.Events.UnityEvent<Exception> OnException { get; private set; }

        #endregion
        #endregion

        #region Methods

        /// <summary>
        /// Resets the async request
        /// </summary>
        public virtual void Reset()
        {
            this.Progress = 0.0f;
            this.Exception = null;
            this.IsDone = false;
            this.HasBeenCancelled = false;
        }

		/// <summary>
		/// This should be overriden to properly clean-up your request async requests
		/// </summary>
        public virtual void Cancel()
		{
			// IsDone stays false, and the controller stops running later requests once it sees
			// this flag.
			this.HasBeenCancelled = true;
			this.IsDone = false;
        }
        #endregion
    }
}
