/*
 * Contract that returns an analytics API key for an environment and legacy platform pair.
 */
namespace RENNOTIA.Client
{
	public interface ISGAnalyticsKeystore
	{
		string AnalyticsApiKey(SGEnvironment environment, SGLegacyPlatform platform);
	}
}
