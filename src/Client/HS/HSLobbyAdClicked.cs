/*
 * Event message carrying the header ad element a player clicked.
 */
namespace RENNOTIA.Client.HS
{
    public class HSLobbyAdClicked
    {
        public HSHeaderElementModel Element;
    }
}
