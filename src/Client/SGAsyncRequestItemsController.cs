/*
 * Runs a list of asynchronous requests one after another inside a coroutine and reports a
 * combined, weight-scaled progress, errors and completion through Unity events. Awake copies the
 * inspector items, and code can add more; each item wraps an object that may implement
 * ISGAsyncRequest and carries its own per-item events. Trigger starts ProcessRequests, which sends
 * each request and waits on what Send returns. The request's callbacks advance a shared running
 * weight that drives Progress. ReTrigger resets state a frame later and starts again, optionally
 * skipping requests that already report IsDone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;


namespace RENNOTIA.Client
{
	public class SGAsyncRequestItemsController : SGClientMonoBehaviour<ISGClient>
	{
		[SerializeField]
		protected bool KeepDeviceAwake = true;
		
		[SerializeField]
		protected bool TrigerOnStart = false;
		
		[SerializeField]
		public bool DestroyOnComplete = false;
		
		[SerializeField]
		public List<SGAsyncRequestItem> RequestItems;
		
		[SerializeField]
		public UnityEvent ResetExceptionControllerEvent;
		
		[SerializeField]
		public UnityEvent OnStarted;
		
		[SerializeField]
		public ProgressEvent OnProgress;
		
		[SerializeField]
		public ErrorEvent OnError;
		
		[SerializeField]
		public UnityEvent OnComplete;
		
		protected bool RetryingFromLastSuccessfulItem = false;

		protected List<SGAsyncRequestItem> AllRequests = new List<SGAsyncRequestItem>();
		
		private float m_progress = 0f;
		
		private Exception m_exception = null;
		
		public bool IsDone { get; protected set; }

		public bool Processing { get; protected set; }

		public virtual float Progress 
		{
			get 
			{
				return m_progress;
			}

			protected set
			{
				// Setting the same value again raises no event, so OnProgress fires once per
				// distinct value.
				if (value != Progress)
				{
					m_progress = value;
					OnProgress.Invoke(value);
				}
			}
		}

		public virtual Exception Exception { 
			get 
			{
				return m_exception;
			}

			protected set
			{
				// OnError fires only for a new non-null exception; clearing to null, as
				// RetriggerAfterWait does, raises nothing.
				if (value != Exception)
				{
					m_exception = value;
					if (value != null)
					{
						OnError.Invoke(value);
					}
				}
			}
		}

		protected ISGAsyncRequest CurrentRequest { get; set; }

		protected override void Awake()
		{
			base.Awake();
			
			// Copies the inspector list once, so later edits to RequestItems do not reach
			// AllRequests, while AddRequest and ClearAllRequests change only AllRequests.
			AllRequests.AddRange(RequestItems.ToArray());
		}
		
		protected virtual void Start ()
		{
			if (TrigerOnStart && !Processing)
			{
				Trigger();
			}
		}
		
		public void ReTrigger()
		{
			// Stops every coroutine on this behaviour, including a running ProcessRequests, so the
			// reset that follows cannot overlap a live run.
			StopAllCoroutines();
			StartCoroutine(RetriggerAfterWait());
		}
		
		public IEnumerator RetriggerAfterWait()
		{
			yield return null;
			
			Processing = false;
			Progress = 0f;
			Exception = null;
			Trigger();
		}
		
		public virtual void Trigger()
		{
			// StartCoroutine runs ProcessRequests synchronously up to its first yield, so
			// Processing is already true when this returns and a second call in the same frame
			// starts nothing.
			if (!Processing)
			{
				StartCoroutine(ProcessRequests());
			}
		}

		public void ReTriggerFromLastSuccessfulItem()
		{
			// This flag is never cleared, so every later run also skips requests that already
			// report IsDone.
			RetryingFromLastSuccessfulItem = true;
			ReTrigger();
		}
		
		public void AddRequest(SGAsyncRequestItem item)
		{
			AllRequests.Add(item);
		}
		
		public void AddRequestRange(SGAsyncRequestItem[] requests)
		{
			AllRequests.AddRange(requests);
		}
		
		public void ClearAllRequests()
		{
			AllRequests.Clear();
		}

		public virtual void HandleHandledException(Exception ex)
		{
			LogException(ex);
		}

		public virtual void HandleUnhandledException(Exception ex)
		{
			LogException(ex);
			// Unlike the handled case, the exception is also sent through the client's broadcaster
			// to its registered receivers.
			Broadcast(ex);
		}
		
		protected virtual IEnumerator ProcessRequests()
		{
			Processing = true;
			
			OnStarted.Invoke();
			
			// Started events fire for every item, including items whose Request is not an
			// ISGAsyncRequest and that the loop below skips.
			foreach (SGAsyncRequestItem item in AllRequests)
			{
				item.OnItemStarted.Invoke();
			}
			
			LogWarning("SGAsyncRequest :: All Requests Starting.");
			
			// Example: requests weighing 30 and 10 give totalWeight 40; halfway through the
			// second, progress is (10*0.5+30)/40 = 0.875.
			int totalWeight = CalcualteTotalWeight();
			// The callbacks below capture currentWeight, and only requestComplete or the IsDone
			// skip advance it, so a request that finishes without calling its complete callback
			// adds nothing to later progress.
			int currentWeight = 0;
			int currentRequestWeight = 0;
			
			foreach (SGAsyncRequestItem item in AllRequests)
			{
				var request = item.Request as ISGAsyncRequest;
				
				currentRequestWeight = request == null ? 0 : item.Weight;
				
				if (request == null)
				{
					continue;
				}
				
				// When retrying, finished requests are not sent again but still count toward
				// progress; with a total weight of zero, progress jumps straight to 1.
				if(RetryingFromLastSuccessfulItem)
				{
					if(request.IsDone)
					{
						currentWeight = currentWeight + currentRequestWeight;
						Progress = totalWeight <= 0 ? 1 : currentWeight/(float)totalWeight;
						continue;
					}
				}

				var requestProgress = new UnityAction<float>((progress) =>
				{
					if(item != null)
					{
						item.OnItemProgress.Invoke(progress);
						Progress = ((currentRequestWeight*progress) + currentWeight)/totalWeight;
					}
				});       

				var requestException = new UnityAction<Exception>((e) =>
				{
					// On error the item's request is reset and Exception raises OnError; the loop
					// itself goes on to the next item once Send's yield finishes.
					item.OnItemError.Invoke(e);
					item.AsyncRequest.Reset();
					Exception = e;
				});

				var requestComplete = new UnityAction(()=>
				{
					currentWeight = currentWeight + currentRequestWeight;

					item.OnItemProgress.Invoke(1);

					if(totalWeight>0)
					{
						Progress = currentWeight/(float)totalWeight;
					}
					else
					{
						Progress = 1;
					}
					
					item.OnItemComplete.Invoke();
					ResetExceptionControllerEvent.Invoke();
				});

				// This stays set after the loop ends, so OnDestroy cancels and resets whichever
				// request was sent last.
				CurrentRequest = request;

				// The coroutine resumes only when whatever Send returns has finished yielding.
				yield return request.Send(requestProgress, requestException, requestComplete);
			}
			
			LogWarning("SGAsyncRequestController :: Complete");
			
			// IsDone stays true across ReTrigger, which clears only Processing, Progress and
			// Exception.
			IsDone = true;
			Processing = false;
			OnComplete.Invoke();
			
			if (DestroyOnComplete)
			{
				DoDestroy();
			}
			
			yield break;
		}

		public virtual void DoDestroy()
		{
			if (gameObject != null)
			{
				Destroy(gameObject);
			}
		}

		protected virtual void OnDestroy()
		{
			if (CurrentRequest != null)
			{
				CurrentRequest.Cancel();
				CurrentRequest.Reset();
			}
		}

		/// <summary>
		/// Counts only items with a usable request, matching the items ProcessRequests sends or
		/// skips as done.
		/// </summary>
		public int CalcualteTotalWeight()
		{
			int weight = 0;

			foreach (var requestWrapper in AllRequests)
			{
				var r = requestWrapper.Request as ISGAsyncRequest;

				if(r!=null)
				{
					weight = weight + requestWrapper.Weight;
				}
			}

			return weight;
		}
	}

	[System.Serializable]
	public class ProgressEvent : UnityEvent<float> {}

	[System.Serializable]
	public class ErrorEvent : UnityEvent<Exception> {}

	[System.Serializable]
	public class SGAsyncRequestItem {
		
		[SerializeField]
		private UnityEvent m_OnItemStarted = null;

		[SerializeField]
		private ProgressEvent m_OnItemProgress = null;

		[SerializeField]
		private UnityEvent m_OnItemComplete = null;

		[SerializeField]
		private ErrorEvent m_OnItemError = null;

		public UnityEngine.Object Request;

		public SGAsyncRequestItem(UnityEngine.Object request)
		{
			Request = request;
		}

		/// <summary>
		/// Each event getter creates an empty event on first use, so items with unset serialized
		/// events or built in code can be invoked without null checks.
		/// </summary>
		public UnityEvent OnItemStarted
		{
			get
			{
				if (m_OnItemStarted == null)
					m_OnItemStarted = new UnityEvent();
				return m_OnItemStarted;
			}

			private set
			{
				m_OnItemStarted = value;
			}
		}

		public ProgressEvent OnItemProgress
		{
			get
			{
				if (m_OnItemProgress == null)
					m_OnItemProgress = new ProgressEvent();
				return m_OnItemProgress;
			}

			private set
			{
				m_OnItemProgress = value;
			}
		}

		public UnityEvent OnItemComplete
		{
			get
			{
				if (m_OnItemComplete == null)
					m_OnItemComplete = new UnityEvent();
				return m_OnItemComplete;
			}

			private set
			{
				m_OnItemComplete = value;
			}
		}

		public ErrorEvent OnItemError
		{
			get
			{
				if (m_OnItemError == null)
					m_OnItemError = new ErrorEvent();
				return m_OnItemError;
			}

			private set
			{
				m_OnItemError = value;
			}
		}

		public int Weight
		{
			get
			{
				// Example: Weight 4 and WeightScale 2.5 give 10; without an async request the
				// value is 10, though such items are left out of totals.
				return AsyncRequest != null ? Mathf.RoundToInt(AsyncRequest.Weight*AsyncRequest.WeightScale) : 10;
			}
		}
		
		public ISGAsyncRequest AsyncRequest
		{
			get
			{
				return Request as ISGAsyncRequest;
			}
		}
	}

}
