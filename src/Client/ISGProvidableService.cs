/*
 * A service a provider can hand out, with a reference count and an initialize-then-start sequence.
 */
namespace RENNOTIA.Client
{
	public interface ISGProvidableService : ISGService
	{
		int ReferenceCount { get; set; }

		void Initialize(ISGClient provider);
		void StartService();
	}
}
