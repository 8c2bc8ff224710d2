namespace RENNOTIA.Client
{
	/// <summary>
	/// The client's logger, a service that takes every ISGLogging call.
	/// </summary>
	public interface ISGLoggingService : ISGService, ISGLogging
	{
	}
}
