using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	[Serializable]
	public class HSUpsightEventData : SGClientScriptableObject<IHSClient>
	{
		[SerializeField]
		public HSUpsightEvent[] Events;
		
		[SerializeField]
		public string[] StandardUserProperties;

		[SerializeField]
		public string[] StandardJsonProperties;

		[SerializeField]
		public float PopupLoadThreashold;

		/// <summary>
		/// Searches the current event data for a matching event name.
		/// NOTE: This is an EXPENSIVE search and should not be done in an UPDATE function.
		/// </summary>
		public bool TryGetEvent(HSAnalyticsEvent analyticsEvent, out HSUpsightEvent value)
		{
			// ErrorPopupSlow events load faster than PopupLoadThreashold are dropped; the cast
			// requires "time_to_load" to be stored as a boxed float.
			if(analyticsEvent.EventName == "ErrorPopupSlow" &&
			   (float)analyticsEvent.EventData["time_to_load"] < PopupLoadThreashold)
			{
				value = null;
				return false;
			}

			// The first entry with a matching name wins and is mutated to hold this event, so the
			// returned object is shared across calls.
			foreach(HSUpsightEvent e in Events)
			{
				if(e.EventName == analyticsEvent.EventName)
				{
					e.Event = analyticsEvent;
					e.StandardJsonProperties = StandardJsonProperties.Clone() as string[];
					Log("--- HS UPSIGHT --- TryGetEvent() - FOUND: UpsightEvent data for type:" + e.EventName +
					    "\nPath:" + e.Path + 
					    "\nData:" + HSClient.Instance.Serializer.Serialize(e.Data));
					value = e;
					return true;
				}
			}

			value = null;
			return false;
		}

		/// <summary>
		/// Gets the Upsight-defined user data for a specific Analytics event.
		/// </summary>
		[SerializeField]
		public Dictionary<string, object> GetUserData(HSAnalyticsEvent e)
		{
			var data = new Dictionary<string, object>();
			object value = null;
			
			// Only properties listed in StandardUserProperties and present on the event are
			// returned; an empty list gives an empty dictionary.
			foreach(string Property in StandardUserProperties)
			{
				if(e.TryGetProperty(Property, out value)) { data.Add(Property, value); }
			}

			return data;
		}
	}
}
