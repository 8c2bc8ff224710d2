/*
 * Resolves a value of type T for a given SGEnvironment.
 */
namespace RENNOTIA.Client
{
	public interface ISGEnvironmentLookup<T>
	{
		T LookupValue(SGEnvironment env);
	}
}
