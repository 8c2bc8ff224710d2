/*
 * Contract for an analytics event: a name plus string key-value data from BuildDictionary.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGAnalyticsEvent
	{
		string EventName { get; }

		Dictionary<string, string> BuildDictionary();
	}
}
