/*
 * Contract for analytics event data that exposes itself as string key-value pairs.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGAnalyticsEventData
	{
		Dictionary<string, string> EventDictionary();
	}
}
