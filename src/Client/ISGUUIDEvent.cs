/*
 * An event that carries a UUID string.
 */
namespace RENNOTIA.Client
{
	public interface ISGUUIDEvent
	{
		string UUID {get;}
	}
}
