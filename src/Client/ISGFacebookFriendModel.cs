/*
 * Exposes the string id of a social-network friend.
 */
namespace RENNOTIA.Client
{
	public interface ISGFacebookFriendModel
	{
		string Id { get; }
	}
}
