/*
 * Exposes a lobby containers model that other code can read or replace.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSLobbyContainersModel
	{
		HSLobbyContainersModel LobbyContainers { get; set; }
	}
}
