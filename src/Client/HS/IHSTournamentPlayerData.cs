/*
 * Exposes a read-only tournament player model under the name Player.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSTournamentPlayerData
	{
		HSTournamentPlayerModel Player { get; }
	}
}
