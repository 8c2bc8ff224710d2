/*
 * Reports whether a server reply succeeded and exposes its feature data.
 */
namespace RENNOTIA.Client
{
	public interface ISGServerResponse
	{
		bool IsOk { get; }
		SGKeyObjects Feature { get; }
	}
}
