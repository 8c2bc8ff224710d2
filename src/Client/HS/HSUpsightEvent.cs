using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// How one analytics event is sent to Upsight, as set in HSUpsightEventData.
	/// </summary>
	[Serializable]
	public class HSUpsightEvent
	{
		/// <summary>
		/// The HSAnalyticsEvent name this entry answers to.
		/// </summary>
		[SerializeField]
		public string EventName;

		/// <summary>
		/// The Upsight event path it is recorded under.
		/// </summary>
		[SerializeField]
		public string Path;

		/// <summary>
		/// Recorded under "new_player.first_events." (and "...second_") plus this path.
		/// </summary>
		[SerializeField]
		public string FirstEventPath;

		[SerializeField]
		public bool SuppressData;

		[SerializeField]
		public bool SuppressBroadcast;

		[SerializeField]
		public bool BroadcastOnce;

		[SerializeField]
		public bool TrackFirstEvent;

		[SerializeField]
		public bool TrackSecondEvent;

		/// <summary>
		/// Event names broadcast again with this event's data.
		/// </summary>
		[SerializeField]
		public string[] AdditionalEvents = new string[0];

		/// <summary>
		/// The analytics event last matched to this entry (set by HSUpsightEventData.TryGetEvent).
		/// </summary>
		[NonSerialized]
		public HSAnalyticsEvent Event;

		/// <summary>
		/// Property names sent with every event (set by HSUpsightEventData.TryGetEvent).
		/// </summary>
		[NonSerialized]
		public string[] StandardJsonProperties;

		/// <summary>
		/// The event's own data plus each standard property the event can resolve.
		/// </summary>
		public Dictionary<string, object> Data
		{
			get
			{
				var data = new Dictionary<string, object>();
				if (Event == null)
				{
					return data;
				}
				foreach (KeyValuePair<string, object> pair in Event.EventData)
				{
					data[pair.Key] = pair.Value;
				}
				if (StandardJsonProperties != null)
				{
					object value;
					foreach (string property in StandardJsonProperties)
					{
						if (!data.ContainsKey(property) && Event.TryGetProperty(property, out value))
						{
							data.Add(property, value);
						}
					}
				}
				return data;
			}
		}
	}
}
