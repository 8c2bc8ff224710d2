/*
 * An empty SGConfig subclass tagged with a JSON object id.
 */
namespace RENNOTIA.Client
{
	[Newtonsoft.Json.JsonObject("cheatable")]
	public class SGCanCheatFeature : SGConfig
	{
		public SGCanCheatFeature()
		{
		}
	}
}
