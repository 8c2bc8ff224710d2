namespace RENNOTIA.Client
{
	/// <summary>
	/// A service that is also a component, so it can run coroutines.
	/// </summary>
	public interface ISGMonoBehaviourService : ISGService, ISGMonoBehaviour
	{
	}
}
