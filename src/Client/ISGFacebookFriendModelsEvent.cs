/*
 * Holds the set of friend models carried by an event.
 */
using System.Collections.Generic;

namespace RENNOTIA.Client
{
	public interface ISGFacebookFriendModelsEvent
	{
		IEnumerable<ISGFacebookFriendModel> Friends {get;}
	}
}
