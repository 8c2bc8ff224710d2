/*
 * Describes a popup with a settable order, state and request, plus close and state-change events
 * and their handler methods.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public interface IHSPopup
	{
		int Order { get; set; }
		HSPopupState State { get; set; }
		IHSPopupRequestController Request { get; set; }
		HSPopupOnCloseEvent OnCloseEvent { get; }
		HSPopupOnStateChangeEvent OnStateChangeEvent { get; }
		void OnClose ();
		void OnStateChange ();
	}
}
