using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS {
	/// <summary>
	/// HS popup request controller.
	/// </summary>
	public class HSPopupRequestController : HSAsyncRequestController, IComparable<IHSPopupRequestController>, IComparable, IHSPopupRequestController {
		
		[SerializeField] public PopupClosedEvent OnPopupClosedEvent;

		[HideInInspector] public string PopupName = String.Empty;
		public bool PauseAutospin;

		[SerializeField] private HSPopupPriority m_priority;
		[SerializeField] private UnityAction<GameObject> m_onStateChange;
		[SerializeField] private UnityAction<GameObject> m_onClose;
		
		protected SGAssetServiceLoadRequest.Item PopupItem;

		protected float LoadStartTime;

		protected List<GameObject> PopupInstances = new List<GameObject>();

		#region IHSPopupRequestController implementation

		int IComparable<IHSPopupRequestController>.CompareTo(IHSPopupRequestController other) {
			// Subtracting from 4 reverses the order, so List.Sort puts higher priority values
			// first. For example, priorities 3 and 1 become 1 and 3, so 3 sorts ahead.
			return (4 - (int)Priority).CompareTo(4 - (int)other.Priority);
		}

		/// <summary>
		/// Gets or sets a value indicating whether the broadcast has already occurred.
		/// </summary>
		/// <value><c>true</c> if already broadcast; otherwise, <c>false</c>.</value>
		public bool alreadyBroadcast {
			get;
			set;
		}
		
		/// <summary>
		/// Gets or sets the priority.
		/// </summary>
		/// <value>The priority.</value>
		public HSPopupPriority Priority {
			get {
				return m_priority;
			}
			set {
				m_priority = value;
			}
		}
		
		/// <summary>
		/// Gets or sets the on state change.
		/// </summary>
		/// <value>The on state change.</value>
		public UnityAction<GameObject> OnStateChange {
			get {
				// Returns an empty delegate instead of null so callers can invoke it without a
				// null check.
				return m_onStateChange ?? delegate (GameObject obj) {
				};
			}
			set {
				m_onStateChange = value;
			}
		}

		/// <summary>
		/// Gets or sets the on close.
		/// </summary>
		/// <value>The on close.</value>
		public UnityAction<GameObject> OnClose {
			get {
				return m_onClose ?? delegate (GameObject obj) {
				};
			}
			set {
				m_onClose = value;
			}
		}

		#endregion

		/// <summary>
		/// Registers the event handlers on start.
		/// </summary>
		protected override void Start() {
			Add<HSPopupRequestControllerClickEvent>(HandleOnClickEvent, UInt32.MaxValue);
			OnError.AddListener(OnPopupError);
			// Clears the auto-trigger flag before base.Start runs so the request only loads when
			// the manager calls ShowPopup.
			TrigerOnStart = false;
			base.Start();
		}

		/// <summary>
		/// Compare to the specified obj.
		/// </summary>
		/// <param name="obj">Object.</param>
		public int CompareTo(object obj) {
			if (obj is IHSPopupRequestController) {
				return (this as IComparable<IHSPopupRequestController>).CompareTo(obj as IHSPopupRequestController);
			}
			// Non-popup objects compare as greater, so they sort after every popup.
			return Int32.MaxValue;
		}

		[ContextMenu("HandleOnClick")]
		public void HandleOnClick() {
			// Broadcasts this request to the manager once; the flag is reset on close or destroy
			// so a click cannot queue it twice.
			if(!alreadyBroadcast) {
				Broadcast(this);
				alreadyBroadcast = true;
			}
		}

		/// <summary>
		/// Handles the on click event.
		/// </summary>
		/// <param name="evnt">Evnt.</param>
		public void HandleOnClickEvent(HSPopupRequestControllerClickEvent evnt) {
			// The request object name match is case-insensitive.
			if(String.Compare(evnt.RequestObjectName, this.name, true) == 0) {
				HandleOnClick();
			}
		}

		/// <summary>
		/// Shows the popup.
		/// </summary>
		public virtual void ShowPopup() {
			Trigger();
		}
		
		/// <summary>
		/// Trigger this request
		/// </summary>
		public override void Trigger() {
			if(Processing) {
				return;
			}

			LoadStartTime = Time.time;

			PopupItem = null;
			HSPopupAssetRequest popupRequest = null;
			// Keeps the last HSPopupAssetRequest and removes every other request, changing
			// AllRequests for good; a second Trigger then finds the same single item.
			for(int i = AllRequests.Count - 1; i >= 0; i--) {
				SGAsyncRequestItem item = AllRequests[i];
				if(typeof(HSPopupAssetRequest).IsAssignableFrom(item.Request.GetType()) && PopupItem == null) {
					popupRequest = (item.Request as HSPopupAssetRequest);
					PopupItem = popupRequest.popupItem;
					PopupItem.OnInstantiated.AddListener(OnInstantiated);
				}
				else {
					AllRequests.Remove(item);
				}
			}

			if (PopupItem != null && popupRequest != null) {				
				PopupInstances.Clear();
		
				PopupName = PopupItem.AssetName;

				// Assets already in memory are created at once, without the base async load.
				if(Client.Assets.IsLoaded(PopupItem.AssetName)) {
					GameObject instance = Client.Assets.CreateInstance<GameObject>(PopupItem.AssetName);

					// Invoke Request Complete
					OnComplete.Invoke();
					// Invoke the popup item's instantiated events
					PopupItem.OnInstantiated.Invoke(instance, 0);
					// Remove the Instantiated event listeners
					PopupItem.OnInstantiated.RemoveAllListeners();
				} else {
					base.Trigger();
				}
			}
		}

		/// <summary>
		/// Raises the instantiated event.
		/// </summary>
		/// <param name="popupInstance">Popup instance.</param>
		/// <param name="index">Index.</param>
		protected void OnInstantiated(GameObject popupInstance, int index) {
			// The listener is removed so a later load cannot attach the popup to this request
			// twice.
			PopupItem.OnInstantiated.RemoveListener(OnInstantiated);
			
			IHSPopup popup = popupInstance.GetComponent<HSPopup>();
			popup.Request = this;
			
			popup.OnCloseEvent.AddListener(OnPopupClose);
			
			popup.OnStateChangeEvent.AddListener(OnStateChange);
			
			PopupInstances.Add(popupInstance);
			popup.State = HSPopupState.Opened;

			// Every opened popup is reported under this event name, and time_to_load is seconds
			// since Trigger.
			HSAnalyticsEvent anaEvent = new HSAnalyticsEvent("ErrorPopupSlow");
			anaEvent.SetProperty ("popup_type", popupInstance.name);
			anaEvent.SetProperty ("time_to_load", Time.time - LoadStartTime);
			Client.Broadcast (anaEvent);

		}

		/// <summary>
		/// Closes the popup.
		/// </summary>
		public void ClosePopup() {
			if (PopupInstances.Count > 0)
			{
				HSPopup popup = PopupInstances[0].GetComponent<HSPopup> ();
				if (popup != null)
				{
					popup.OnClose ();
				}
			}
		}

		/// <summary>
		/// Raises the popup error event.
		/// </summary>
		/// <param name="ex">Exception</param>
		protected void OnPopupError(Exception ex) {
			// On a load error OnClose gets null rather than a popup object.
			OnClose(null);
		}

		/// <summary>
		/// Raises the popup close event.
		/// </summary>
		/// <param name="popup">Popup object</param>
		protected virtual void OnPopupClose(GameObject popup) {
			IHSPopup popupScript = popup.GetComponent<HSPopup>();
			popupScript.State = HSPopupState.Closed;
			
			PopupInstances.Remove(popup);
		
			// The manager's listener pops its stack here, before the instance is destroyed.
			OnPopupClosedEvent.Invoke(this);
			alreadyBroadcast = false;
			OnClose(popup);

			popupScript.OnCloseEvent.RemoveListener(OnPopupClose);
			popupScript.OnStateChangeEvent.RemoveListener(OnStateChange);

			Destroy(popup);
		}

		/// <summary>
		/// Sets the popup blocked.
		/// </summary>
		public void SetPopupBlocked() {
			foreach (var popupInstance in PopupInstances) {
				IHSPopup script = popupInstance.GetComponent<HSPopup>();
				if (script != null)
				{
					script.State = HSPopupState.Blocked;
				}
			}
		}

		/// <summary>
		/// Sets the popup idle.
		/// </summary>
		public void SetPopupIdle() {
			foreach (var popupInstance in PopupInstances) {
				IHSPopup script = popupInstance.GetComponent<HSPopup>();
				if (script != null) {
					script.State = HSPopupState.Idle;
				}
			}
		}

		public int GetPopupInstanceCount() {
			return PopupInstances.Count;
		}

		/// <summary>
		/// Destroys the popup instances.
		/// </summary>
		public void DestroyPopupInstances() {
			StopAllCoroutines();
			// Coroutines are stopped first so no running load adds instances while they are
			// destroyed.
			for (int i = 0; i < PopupInstances.Count; ++i) {
				Destroy(PopupInstances[i].gameObject);
			}
			PopupInstances.Clear();
			alreadyBroadcast = false;
			// Processing is reset so the request can be triggered again.
			Processing = false;
		}

		/// <summary>
		/// Raises the destroy event.
		/// </summary>
		protected override void OnDestroy() {
			Remove<HSPopupRequestControllerClickEvent>(HandleOnClickEvent);
			OnError.RemoveListener(OnPopupError);
			OnPopupClosedEvent.RemoveAllListeners();
			for (int i = 0; i < PopupInstances.Count; ++i) {
				Destroy(PopupInstances[i].gameObject);
			}
			PopupInstances.Clear();
			base.OnDestroy();
		}
	}

	[Serializable]
	public class PopupClosedEvent : UnityEvent<HSPopupRequestController>
	{}
}
