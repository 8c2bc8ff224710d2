/*
 * Picks an SGServerDomain per SGEnvironment; the override simply defers to the base lookup.
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerDomainLookup : SGEnvironmentLookup<SGServerDomain>
	{
		public SGServerDomainLookup()
		{
		}
		public override SGServerDomain LookupValue(SGEnvironment env)
		{
			return base.LookupValue(env);
		}
	}
}
