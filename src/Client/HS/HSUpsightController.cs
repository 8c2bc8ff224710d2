using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Forwards analytics events to Upsight and sends user attributes that have changed.
	/// </summary>
	public class HSUpsightController : HSMonoBehaviour
	{
		[SerializeField]
		private HSUpsightEventData		m_eventData;
		[SerializeField]
		private string					m_gcmSenderId;
		[SerializeField]
		private string					m_apiToken;
		[SerializeField]
		private bool					m_enabled;
		[SerializeField]
		private bool					m_clearNewPlayerData;

		protected bool				m_offline;

		protected Dictionary<string, object> savedUserData;

		/// <summary>
		/// Our local UpsightEventData reference.
		/// </summary>
		protected HSUpsightEventData EventData
		{
			get{ return m_eventData; }
			set{ m_eventData = value; }
		}

		/// <summary>
		/// The project ID given to us by Upsight.
		/// This needs to be filled out in the inspector.
		/// </summary>
		public string GCMSenderID
		{
			get{ return m_gcmSenderId; }
			set{ m_gcmSenderId = value; }
		}
		
		/// <summary>
		/// The API token given to us by Upsight.
		/// This needs to be filled out in the inspector.
		/// </summary>
		public string APIToken
		{
			get { return m_apiToken; }
			set { m_apiToken = value; }
		}
		
		/// <summary>
		/// Whether or not Upsight is Enabled.
		/// This is set in the Inspector.
		/// </summary>
		protected bool Enabled
		{
			get { return m_enabled; }
			set { m_enabled = value; }
		}
		
		/// <summary>
		/// Whether or not to clear the first and second events.
		/// This is set in the Inspector.
		/// </summary>
		protected bool ClearNewPlayerData
		{
			get { return m_clearNewPlayerData; }
			set { m_clearNewPlayerData = value; }
		}
		
		/// <summary>
		/// Whether or not we're trying to connect to Upsight.
		/// </summary>
		[HideInInspector]
		public bool Offline
		{
			get { return m_offline; }
			// Setting it true turns Enabled off; setting it false leaves Enabled as it was.
			set { m_offline = value; Enabled = Enabled && !value; }
		}

		/// <summary>
		/// This is called on load.
		/// </summary>
		protected void Start()
		{
			savedUserData = new Dictionary<string, object>();

			if(Enabled)
			{
				Upsight.init();
				// Push registration is skipped on the kindle platform.
				if (Client.Platform != SGClientPlatform.kindle)
				{
					Upsight.registerForPushNotifications();
				}
			}

			if(ClearNewPlayerData) { ResetNewPlayerData(); }

			this.Add<HSAnalyticsEvent>(TrackEvent, uint.MaxValue);
		}

		/// <summary>
		/// Received by the engine when the game is paused.
		/// </summary>
		protected void OnApplicationPause()
		{
		}

		/// <summary>
		/// Called when this object is destroyed.
		/// </summary>
		protected void OnDestroy()
		{
			Enabled = false;
			Offline = true;

			this.Remove<HSAnalyticsEvent>(TrackEvent);
		}

		/// <summary>
		/// Initializes the Upsight components.
		/// </summary>
		protected void Initialize()
		{
		}

		/// <summary>
		/// Set the user's current geographical location.
		/// </summary>
		protected void SetUserLocation()
		{
			var latitude = 0.0;
			var longitude = 0.0;
			var name = "none";
			
			Upsight.setLocation(latitude, longitude, name);
		}

		protected void SetUserData(Dictionary<string, object> data)
		{
			var wasAdded = false;
			
			foreach(KeyValuePair<string, object> pair in data)
			{
				wasAdded = false;

				if(savedUserData.ContainsKey(pair.Key))
				{
					// Values are compared by reference, so boxed numbers with the same value count
					// as changed and are sent again.
					if(savedUserData[pair.Key] != pair.Value)
					{
						savedUserData[pair.Key] = pair.Value;
						wasAdded = true;
					}
				}
				else
				{
					savedUserData.Add(pair.Key, pair.Value);
					wasAdded = true;
				}

				if(wasAdded)
				{
					// Every attribute is sent as a string; a null value would throw here.
					Upsight.setUserAttributeString(pair.Key.ToString(), pair.Value.ToString());
				}
			}
		}

		/// <summary>
		/// Record a custom Upsight Event with the event manager.
		/// </summary>
		/// <param name="e">The analytics event to record.</param>
		protected void TrackEvent(HSAnalyticsEvent e)
		{
			if(!Enabled)
			{
				Log("--- HS UPSIGHT --- TrackEvent() - Upsight systems are currently disabled");
				return;
			}

			// see if we should send any data for this analytics event
			HSUpsightEvent result;
			if(EventData.TryGetEvent(e, out result))
			{
				if(!result.SuppressData)
				{
					SetUserData(EventData.GetUserData(e));
				}

				if(!result.SuppressBroadcast)
				{
					// BroadcastOnce events are recorded under "Single" the first time and dropped
					// later, skipping the first and second event tracking and additional events as
					// well.
					if(result.BroadcastOnce)
					{
						if(!HSAnalyticsEvent.HasEvent(result.EventName, "Single"))
						{
							HSAnalyticsEvent.RecordEvent(result.EventName, "Single");
						}
						else
						{
							return;
						}
					}

					Upsight.recordCustomEvent(result.Path, result.Data);

					// The first and second events are separate branches, so one call records at
					// most one of them and the second only comes on a later call.
					if(result.TrackFirstEvent && !HSAnalyticsEvent.HasEvent(e.EventName, "First"))
					{
						Log("--- HS UPSIGHT --- TrackEvent() - FOUND FIRST EVENT: UpsightEvent data for type:" + e.EventName +
						    "\nPath:new_player.first_events." + result.FirstEventPath +
						    "\nData:"+Client.Serializer.Serialize(result.Data));

						HSAnalyticsEvent.RecordEvent(e.EventName, "First");
						Upsight.recordCustomEvent("new_player.first_events." + result.FirstEventPath, result.Data);
					}
					else if(result.TrackSecondEvent && !HSAnalyticsEvent.HasEvent(e.EventName, "Second"))
					{
						Log("--- HS UPSIGHT --- TrackEvent() - FOUND SECOND EVENT: UpsightEvent data for type:" + e.EventName +
						    "\nPath:new_player.first_events.second_" + result.FirstEventPath +
						    "\nData:"+Client.Serializer.Serialize(result.Data));

						HSAnalyticsEvent.RecordEvent(e.EventName, "Second");
						Upsight.recordCustomEvent("new_player.first_events.second_" + result.FirstEventPath, result.Data);
					}
				}

				// if there are any events to resend, resend them
				if(result.AdditionalEvents.Length > 0)
				{
					foreach(string additionalEvent in result.AdditionalEvents)
					{
						HSAnalyticsEvent newEvent = new HSAnalyticsEvent(String.Empty);
						newEvent.EventName = additionalEvent;
						newEvent.EventData = e.EventData;

						// Additional events are broadcast again with the same data and come back
						// through TrackEvent, so an event listing itself would loop.
						Broadcast(newEvent);
					}
				}
			}
			else if(e.EventName != "ErrorPopupSlow")
			{
				Log("--- HS UPSIGHT --- TrackEvent() - NO DATA: No UpsightEvent data for type:"+e.EventName);
			}
		}

		/// <summary>
		/// Erases the current contents of the 'first_events' entry for Upsight.
		/// </summary>
		public void ResetNewPlayerData()
		{
			string message = "--- HS UPSIGHT --- ResetNewPlayerData()\n";

			// Clears the stored First, Second and Single markers so new player and once-only
			// events fire again.
			foreach(HSUpsightEvent e in EventData.Events)
			{
				if(e.TrackFirstEvent)
				{
					if(HSAnalyticsEvent.HasEvent(e.EventName, "First"))
					{
						HSAnalyticsEvent.ResetEvent(e.EventName, "First");
						message += "Found: First_event/has_" + e.EventName + "\n";
					}
					
					if(HSAnalyticsEvent.HasEvent(e.EventName, "Second"))
					{
						HSAnalyticsEvent.ResetEvent(e.EventName, "Second");
						message += "Found: Second_event/has_" + e.EventName + "\n";
					}
				}

				if(e.BroadcastOnce && HSAnalyticsEvent.HasEvent(e.EventName, "Single"))
				{
					HSAnalyticsEvent.ResetEvent(e.EventName, "Single");
					message += "Found: Single_event/has_" + e.EventName + "\n";
				}
			}

			Log(message);
		}
	}
}
