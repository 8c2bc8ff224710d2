/*
 * Exposes an inspector-assignable UnityEvent that callers fire through TriggerEvent, optionally on
 * enable, plus a second event raised on every disable.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.CLient.HS
{
	public class HSAnimatorEvent : MonoBehaviour
	{
		[System.Serializable]
		public class HSEvent : UnityEvent{}

		public HSEvent OnEvent;
		public HSEvent ImDisabled;
		[SerializeField]private bool triggerOnEnable = false;

		public void TriggerEvent()
		{
			if ( OnEvent != null )
			{
				OnEvent.Invoke();
			}
		}

		protected void OnEnable()
		{
			if ( triggerOnEnable )
			{
				TriggerEvent();
			}
		}

		protected void OnDisable()
		{
			ImDisabled.Invoke();
		}
	}
}
