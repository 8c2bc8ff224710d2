/*
 * Describes a popup request: a priority, GameObject callbacks for state change and close, and a
 * comparison.
 */
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	public interface IHSPopupRequestController
	{
		HSPopupPriority Priority { get; }
		UnityAction<GameObject> OnStateChange { get; }
		UnityAction<GameObject> OnClose { get; }
		int CompareTo (object obj);
	}
}
