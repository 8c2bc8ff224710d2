using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client
{
    [System.Serializable]
    public class SGProgressEvent: UnityEvent<float>
    { }
    
    [System.Serializable]
    public class SGErrorEvent: UnityEvent<System.Exception>
    { }
    
	[System.Serializable]
	public class SGIntEvent: UnityEvent<int>
    {}
	
    public class SGAsyncRequestController : SGClientMonoBehaviour<ISGClient>
    {
		/// <summary>
		/// Keeps the device awake while the requests are processing
		/// </summary>
		[SerializeField]
		protected bool KeepDeviceAwake = true;

		/// <summary>
		/// Choose if the Async Request Object will start as soon as they are attach to the scene
		/// </summary>
        [SerializeField]
        protected bool TrigerOnStart;
		
		/// <summary>
		/// Destroy the parent object when all requests are complete, Could lead to destruction of objects, can be turned off from the Unity Inspector
		/// </summary>
        [SerializeField]
		protected bool DestroyOnComplete;

		/// <summary>
		/// Requests are any object that you wish to stream to the scene, and should derive from SGAsyncRequestObject
		/// </summary>
		[SerializeField]
		protected List<Object> Requests;
		
		protected List<object> AllRequests = new List<object>();
		
		protected IEnumerable<ISGAsyncRequest> AsyncRequests
		{
			get
			{
				foreach(object request in AllRequests)
				{
					if(request is ISGAsyncRequest)
					{
						yield return request as ISGAsyncRequest;
					}
				}
			}
		}

        protected ISGAsyncRequest currentRequest;

		/// <summary>
		/// Choose if this object is done or not.
		/// </summary>
		public bool IsDone { get; protected set; }

		/// <summary>
		/// True while the RENNOTIA Async Controller is processing asyncronous operations.
		/// </summary>
		public bool Processing  { get; protected set; }

		/// <summary>
		/// Event is fired when the RENNOTIA Async Controller calculates progress and dispatches the progression via the Progress Bar.
		/// </summary>
        public float Progress
        {
            get
            {
                return this.m_progress;
            }
            protected set
            {
                // OnProgress fires only when the value changes, so repeated equal updates are not
                // sent again.
                if (value != this.Progress)
                {
                    this.m_progress = value;
                    this.OnProgress.Invoke(value);
                }
            }
        }
        float m_progress;

		/// <summary>
		/// Event is fired when the RENNOTIA Async Controller throws an exception.
		/// </summary>

        public System.Exception Exception
        {
            get
            {
                return this.m_exception;
            }
            protected set
            {
                if (value != this.Exception)
                {
                    this.m_exception = value;
                    // Setting null clears the stored error without raising OnError.
                    if (value != null)
                    {
                        this.OnError.Invoke(value);
                    }
                }
            }
        }
        System.Exception m_exception;

		[SerializeField]
		protected UnityEvent OnStarted;

		[SerializeField]
		protected SGProgressEvent OnProgress;

		[SerializeField]
		protected SGErrorEvent OnError;

		[SerializeField]
		protected UnityEvent OnComplete;

		[SerializeField]
		protected UnityEvent OnItemStarted;

		[SerializeField]
		protected SGProgressEvent OnItemProgress;

		[SerializeField]
		protected UnityEvent OnItemComplete;

		protected override void Awake()
		{
			base.Awake();
			// Serialized requests come first in the list, followed by any added through
			// AddRequest.
			AllRequests.AddRange(this.Requests.ToArray());
		}

		protected virtual void Start()
        {
            if (this.TrigerOnStart && this.Processing == false)
            {
                this.StartCoroutine(this.ProcessRequests());
            }
        }
		
		public void Trigger()
		{
            if (this.Processing == false)
            {
                this.StartCoroutine(this.ProcessRequests());
            }
		}

		public void AddRequest(ISGAsyncRequest request)
		{
			AllRequests.Add(request);
		}
		
		public void AddRequestRange(ISGAsyncRequest[] requests)
		{
			AllRequests.AddRange(requests);
		}

        public virtual void HandleHandledException(System.Exception ex)
        {
            LogException(ex);
        }

        public virtual void HandleUnhandledException(System.Exception ex)
        {
            LogException(ex);
            Broadcast(ex);
        }

        /// <summary>
        /// This is the main coroutine that processes all async requests
        /// </summary>
        /// <returns></returns>
        protected virtual IEnumerator ProcessRequests()
        {
            // test using whole progress bar is refreshed when calling this.Trigger()
            this.Progress = 0;
            // The total uses Weight alone, while each item's share below is Weight times
            // WeightScale. A scale other than 1 makes progress end short of 1 or go past it.
            double totalWeight = this.CalcualteTotalWeight();
            double currentWeight = 0;
            double currentRequestWeight = 0;

            // With zero total weight the progress divisions give NaN or infinity, which is why a
            // warning is logged here.
            if (totalWeight <= 0d)
            {
                Debug.LogWarning("SGAsyncRequestController has no weighted loadables ("+totalWeight+"). Progress bar will not update.");
            }

            // Enable sleep timer
            if (this.KeepDeviceAwake)
            {
                this.Client.SuspendDeviceSleepTimer = true;
            }

            //Begin processing the request.
            this.Processing = true;

            UnityAction sBegin = () =>
            {
                this.OnItemStarted.Invoke();
            };
            
            UnityAction<float> sProgress = (progress) =>
            {
                // Progress reports from a cancelled request are ignored, so the bar does not move
                // after a cancel.
                if (this.currentRequest != null && !this.currentRequest.HasBeenCancelled)
                {
                    this.OnItemProgress.Invoke(progress);
                    // Example: finished weight 30, current weight 20 at progress 0.5 and a total
                    // of 100 give 0.4.
                    this.Progress = (float)((currentWeight + currentRequestWeight * progress) / totalWeight);
                }
            };
            
            UnityAction<System.Exception> sError = (e) =>
            {
                this.Exception = e;
            };
            
            UnityAction sEnd = () =>
            {
                currentWeight += currentRequestWeight;
                this.OnItemProgress.Invoke(1f);
                this.Progress = (float)(currentWeight / totalWeight);
                this.OnItemComplete.Invoke();
            };

            //loops through the request filling in the details for the next request
            foreach (object requestObj in AllRequests)
            {
                this.currentRequest = requestObj as ISGAsyncRequest;
                if (this.currentRequest != null)
                {
                    // This is read before the request runs, so a weight changed during Process has
                    // no effect on the bar.
                    currentRequestWeight = this.currentRequest.Weight * this.currentRequest.WeightScale;

                    // sync
                    this.currentRequest.OnStarted.AddListener(sBegin);
                    this.currentRequest.OnProgress.AddListener(sProgress);
                    this.currentRequest.OnException.AddListener(sError);
                    this.currentRequest.OnComplete.AddListener(sEnd);

                    this.OnItemProgress.Invoke(0f);

                    // Requests run one after another through a coroutine on Client, not this component.
                    yield return this.Client.StartCoroutine(this.currentRequest.Process());

                    this.currentRequest.OnStarted.RemoveListener(sBegin);
                    this.currentRequest.OnProgress.RemoveListener(sProgress);
                    this.currentRequest.OnException.RemoveListener(sError);
                    this.currentRequest.OnComplete.RemoveListener(sEnd);

                    // A cancel stops the remaining requests, but OnComplete and IsDone still fire
                    // below.
                    if (this.currentRequest.HasBeenCancelled)
                    {
                        break;
                    }
                }
            }

            //No longer processing.
            this.Processing = false;

            //All async requests have completed.
            this.IsDone = true;

            this.OnComplete.Invoke();

            //Turn off the flag to keep the device awake.
            if (this.KeepDeviceAwake)
            {
                this.Client.SuspendDeviceSleepTimer = false;
            }

            //If we auto-destroy after completing, then do so now.
            if (this.DestroyOnComplete)
            {
                this.DoDestroy();
            }
        }

        protected virtual void DoDestroy()
		{
			Object.Destroy(this.gameObject);
		}

		protected virtual void OnDestroy() 
		{
			// Destroying the controller cancels only the request in progress. After a normal
			// finish this is the last request, which gets Cancel called on it again.
			if ( this.currentRequest != null )
			{
				currentRequest.Cancel();
			}
		}

		/// <summary>
		/// Adds the weight of each async request together
		/// </summary>
		/// <returns></returns>
		protected long CalcualteTotalWeight()
		{
			long ret = 0;

			// calcualte the weight
			foreach ( ISGAsyncRequest request in AsyncRequests) {
				// Non-positive weights lower the total and can make it zero or negative, which the
				// warning in ProcessRequests reports.
				ret += request.Weight;
			}
			
			return ret;
		}
    }
}
