namespace RENNOTIA.Client
{
	/// <summary>
	/// Social network service.
	/// </summary>
	public interface ISGSocialNetworkService : ISGService
	{
		bool IsLoggedIn { get; }
	}
}
