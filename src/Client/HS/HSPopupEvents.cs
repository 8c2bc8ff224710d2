/*
 * Concrete UnityEvent<GameObject> subclasses marked Serializable, so HSPopup can expose them as
 * Inspector fields.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSPopupOnStartEvent : UnityEvent<GameObject>
	{
	}
	[Serializable]
	public class HSPopupOnCloseEvent : UnityEvent<GameObject>
	{
	}
	[Serializable]
	public class HSPopupOnStateChangeEvent : UnityEvent<GameObject>
	{
	}
}
