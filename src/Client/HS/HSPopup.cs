/*
 * Base behaviour for popup windows: it exposes start, close and state-change events that each pass
 * the popup's GameObject, runs a two-step close, and turns off input through the GraphicRaycaster
 * while the state is Blocked. Start fires the start event. OnClose fires the close-start event at
 * once and the close event after OnCloseDelay. Setting State calls OnStateChange only when the
 * value actually differs.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace RENNOTIA.Client.HS
{
	public class HSPopup : SGClientMonoBehaviour<IHSClient>, IHSPopup
	{
		[SerializeField]
		protected Camera PopupCamera;

		[SerializeField]
		protected Animator PopupAnimator;

		[SerializeField]
		protected UnityEvent OnCloseStartEvent = new UnityEngine.Events.UnityEvent();

		[SerializeField]
		protected HSPopupOnStartEvent m_onStartEvent;

		[SerializeField]
		protected HSPopupOnCloseEvent m_onCloseEvent;

		[SerializeField]
		protected HSPopupOnStateChangeEvent m_onStateChangeEvent;

		protected bool isClosing;

		public HSPopupOnStartEvent OnStartEvent
		{
			get
			{
				// Returns a new empty event when the serialized field is null, so invoking it
				// never throws; that new instance is not stored.
				return (m_onStartEvent == null) ? new HSPopupOnStartEvent() : m_onStartEvent;
			}
		}

		public HSPopupOnCloseEvent OnCloseEvent
		{
			get
			{
				return (m_onCloseEvent == null) ? new HSPopupOnCloseEvent() : m_onCloseEvent;
			}
		}

		public HSPopupOnStateChangeEvent OnStateChangeEvent
		{
			get
			{
				return (m_onStateChangeEvent == null) ? new HSPopupOnStateChangeEvent() : m_onStateChangeEvent;
			}
		}

		public int Order
		{
			get;
			set;
		}

		public float OnCloseDelay;

		protected HSPopupState m_State;

		public HSPopupState State
		{
			get
			{
				return m_State;
			}
			set
			{
				if (m_State != value)
				{
					m_State = value;
					OnStateChange();
				}
			}
		}

		[HideInInspector]
		public IHSPopupRequestController Request
		{
			get;
			set;
		}

		protected virtual void Start()
		{
			OnStartEvent.Invoke(base.gameObject);
		}

		public virtual void OnClose()
		{
			if (OnCloseEvent != null)
			{
				OnCloseStartEvent.Invoke();
				isClosing = true;
				StartCoroutine(WaitToClose());
			}
		}

		/// <summary>
		/// When OnCloseDelay is zero or below there is no yield, and StartCoroutine runs up to the
		/// first yield at once, so OnCloseEvent fires before OnClose returns.
		/// </summary>
		protected IEnumerator WaitToClose()
		{
			if (OnCloseDelay > 0f)
			{
				yield return new WaitForSeconds(OnCloseDelay);
			}
			OnCloseEvent.Invoke(base.gameObject);
		}

		public virtual void OnStateChange()
		{
			if (OnStateChangeEvent != null)
			{
				OnStateChangeEvent.Invoke(base.gameObject);
			}
			switch (m_State)
			{
			case HSPopupState.Blocked:
				SetGraphicRaycaster(false);
				break;
			default:
				SetGraphicRaycaster(true);
				break;
			}
		}

		private void SetGraphicRaycaster(bool enabled)
		{
			GraphicRaycaster component = GetComponent<GraphicRaycaster>();
			if ((bool)component)
			{
				component.enabled = enabled;
			}
		}
	}
}
