// Stands in for the Adjust attribution/analytics SDK for Unity (namespace com.adjust.sdk): the
// configuration, events and attribution types, and the Android bridge behind IAdjust. Nothing is
// sent; every bridge call is recorded in AdjustAndroid.Calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;

namespace com.adjust.sdk
{
	public enum AdjustEnvironment { Sandbox, Production }

	/// <summary>
	/// Only Info is defined here; the Adjust SDK's AdjustLogLevel also has Verbose, Debug, Warn,
	/// Error, Assert and Suppress.
	/// </summary>
	public enum AdjustLogLevel { Info = 3 }

	public class AdjustConfig
	{
		private Action<AdjustAttribution> m_attributionChangedDelegate;

		public AdjustConfig(string appToken, AdjustEnvironment environment)
		{
			AppToken = appToken;
			Environment = environment;
		}

		public string AppToken { get; private set; }
		public AdjustEnvironment Environment { get; private set; }
		public AdjustLogLevel LogLevel { get; private set; } = AdjustLogLevel.Info;
		public bool EventBufferingEnabled { get; private set; }

		public void setLogLevel(AdjustLogLevel logLevel) { LogLevel = logLevel; }
		public void setEventBufferingEnabled(bool eventBufferingEnabled) { EventBufferingEnabled = eventBufferingEnabled; }

		/// <summary>The scene name names the GameObject that receives native attribution messages.</summary>
		public void setAttributionChangedDelegate(Action<AdjustAttribution> attributionChangedDelegate, string sceneName = "Adjust")
		{
			// sceneName is ignored here, whereas the Adjust SDK keeps it so that native
			// attribution callbacks reach the GameObject of that name.
			m_attributionChangedDelegate = attributionChangedDelegate;
		}

		public Action<AdjustAttribution> getAttributionChangedDelegate() { return m_attributionChangedDelegate; }
	}

	public class AdjustEvent
	{
		public AdjustEvent(string eventToken) { EventToken = eventToken; }

		public string EventToken { get; private set; }
		public double? Revenue { get; private set; }
		public string Currency { get; private set; }

		public void setRevenue(double amount, string currency)
		{
			Revenue = amount;
			Currency = currency;
		}
	}

	public class AdjustAttribution
	{
		/// <summary>Parses the JSON the native SDK sends; a key that is absent leaves its field null.</summary>
		public AdjustAttribution(string jsonString)
		{
			JObject json = string.IsNullOrEmpty(jsonString) ? new JObject() : JObject.Parse(jsonString);
			trackerToken = (string)json["trackerToken"];
			trackerName = (string)json["trackerName"];
			network = (string)json["network"];
			campaign = (string)json["campaign"];
			adgroup = (string)json["adgroup"];
			creative = (string)json["creative"];
			clickLabel = (string)json["clickLabel"];
		}

		public string trackerToken { get; set; }
		public string trackerName { get; set; }
		public string network { get; set; }
		public string campaign { get; set; }
		public string adgroup { get; set; }
		public string creative { get; set; }
		public string clickLabel { get; set; }
	}

	public interface IAdjust
	{
		void start(AdjustConfig adjustConfig);
		void trackEvent(AdjustEvent adjustEvent);
		bool isEnabled();
		void setEnabled(bool enabled);
		void setOfflineMode(bool enabled);
		void onPause();
		void onResume();
	}

	public class AdjustAndroid : IAdjust
	{
		/// <summary>Every call made to the bridge, in order, e.g. "trackEvent(abc123, 4.99 USD)".</summary>
		public static readonly List<string> Calls = new List<string>();

		private bool m_enabled = true;

		public void start(AdjustConfig adjustConfig)
		{
			Calls.Add(string.Format("start({0}, {1}, {2}, buffering={3})", adjustConfig.AppToken, adjustConfig.Environment, adjustConfig.LogLevel, adjustConfig.EventBufferingEnabled));
		}

		public void trackEvent(AdjustEvent adjustEvent)
		{
			Calls.Add(adjustEvent.Revenue.HasValue
				? string.Format(CultureInfo.InvariantCulture, "trackEvent({0}, {1} {2})", adjustEvent.EventToken, adjustEvent.Revenue.Value, adjustEvent.Currency)
				: string.Format("trackEvent({0})", adjustEvent.EventToken));
		}

		/// <summary>
		/// Reads a local flag that only setEnabled changes, whereas the SDK asks the native side
		/// whether tracking is enabled.
		/// </summary>
		public bool isEnabled() { return m_enabled; }

		public void setEnabled(bool enabled)
		{
			m_enabled = enabled;
			Calls.Add("setEnabled(" + enabled + ")");
		}

		public void setOfflineMode(bool enabled) { Calls.Add("setOfflineMode(" + enabled + ")"); }
		public void onPause() { Calls.Add("onPause()"); }
		public void onResume() { Calls.Add("onResume()"); }
	}
}
