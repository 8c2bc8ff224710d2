/*
 * Lobby background controller that adds nothing to LobbyBackgroundController's inherited
 * behaviour.
 */
using RENNOTIA.Support.Logger;
using UnityEngine;

namespace RENNOTIA.Client.HS
{
    public class HSLobbyBackgroundController : LobbyBackgroundController
    {

    }

}
