/*
 * Relays timer text and timer title strings to two inspector-wired UnityEvents, so listeners such
 * as text fields receive them; an unassigned event is skipped.
 */
using UnityEngine;
using UnityEngine.Events;

public class HSTournamentsEvent : MonoBehaviour
{
	[System.Serializable]
	public class SetTextEvent : UnityEvent<string>
	{
	}

	[System.Serializable]
	public class SetTimerTitleEvent : UnityEvent<string>
	{
	}

	public SetTextEvent OnSetTextEvent;

	public SetTimerTitleEvent OnSetTimerTitleEvent;

	public void SetTimerText(string aString)
	{
		if (OnSetTextEvent != null)
		{
			OnSetTextEvent.Invoke(aString);
		}
	}

	public void SetTimerTitle(string aString)
	{
		if (OnSetTimerTitleEvent != null)
		{
			OnSetTimerTitleEvent.Invoke(aString);
		}
	}
}
