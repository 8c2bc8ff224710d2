/*
 * Holds one server address as protocol, optional subdomain and domain read from JSON, and joins
 * them into a base URL.
 */
using Newtonsoft.Json;
namespace RENNOTIA.Client
{
	[JsonObject(MemberSerialization.OptIn)]
	public class SGServerDomain
	{
		[JsonProperty("Protocol", Order = 0)]
		private string protocol;
		[JsonProperty("SubDomain", Order = 1)]
		private string subDomain;
		[JsonProperty("Domain", Order = 2)]
		private string domain;
		public SGServerDomain()
		{
		}
		protected string Protocol
		{
			get
			{
				return this.protocol;
			}
			set
			{
				this.protocol = value;
			}
		}
		protected string SubDomain
		{
			get
			{
				return this.subDomain;
			}
			set
			{
				this.subDomain = value;
			}
		}
		protected string Domain
		{
			get
			{
				return this.domain;
			}
			set
			{
				this.domain = value;
			}
		}
		public string Url()
		{
			return this.Protocol + "://" + (!(this.SubDomain != null) ? string.Empty : (this.SubDomain + ".")) + this.Domain;
		}
	}
}
