/*
 * Toggles a service on or off, marks it offline, and opens an offer wall.
 */
namespace RENNOTIA.Client
{
	public interface ISGTapjoyService : ISGService
	{
		bool Enabled {get;set;}
		bool Offline {set;}

		void OpenOfferWall();
	}
}
