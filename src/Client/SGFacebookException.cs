namespace RENNOTIA.Client
{
	/// <summary>
	/// A Facebook call failed. Keeps the service that made it.
	/// </summary>
	public class SGFacebookException : SGException
	{
		public SGFacebookException(ISGFacebookService service, string message) : base(message)
		{
			this.Service = service;
		}
		public ISGFacebookService Service
		{
			get;
			private set;
		}
	}
}
