// Stands in for the Upsight analytics/push SDK for Unity (static class Upsight, global namespace).
// Nothing is sent; every call is recorded in Upsight.Calls.
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;

public static class Upsight
{
	/// <summary>Every call made to the SDK, in order, e.g. "recordCustomEvent(path, {json})".</summary>
	public static readonly List<string> Calls = new List<string>();

	public static void init() { Calls.Add("init()"); }

	public static void registerForPushNotifications() { Calls.Add("registerForPushNotifications()"); }

	/// <summary>The device class the SDK reports: "phone" here.</summary>
	public static string getDeviceType() { return "phone"; }

	public static void setLocation(double lat, double lon, string name)
	{
		Calls.Add(string.Format(CultureInfo.InvariantCulture, "setLocation({0}, {1}, {2})", lat, lon, name));
	}

	public static void setUserAttributeString(string key, string value)
	{
		Calls.Add("setUserAttributeString(" + key + ", " + value + ")");
	}

	public static void recordCustomEvent(string eventName, Dictionary<string, object> properties = null)
	{
		Calls.Add("recordCustomEvent(" + eventName + ", " + JsonConvert.SerializeObject(properties) + ")");
	}
}
