using Newtonsoft.Json;

namespace RENNOTIA.Client
{
	/// <summary>
	/// One value per environment, read from a JSON object keyed by environment name:
	/// {"Development": {...}, "Staging": {...}, "Production": {...}}.
	/// </summary>
	[JsonObject(MemberSerialization.OptIn)]
	public class SGEnvironmentLookup<T> : ISGEnvironmentLookup<T>
	{
		[JsonProperty("Development")]
		private T m_development;
		[JsonProperty("Staging")]
		private T m_staging;
		[JsonProperty("Production")]
		private T m_production;

		/// <summary>
		/// Throws SGKeyNotFoundException when the environment has no value.
		/// </summary>
		public virtual T LookupValue(SGEnvironment env)
		{
			T value = env == SGEnvironment.Production ? m_production : env == SGEnvironment.Staging ? m_staging : m_development;
			if (value == null)
			{
				throw new SGKeyNotFoundException(env.ToString());
			}
			return value;
		}
	}
}
