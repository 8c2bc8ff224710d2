/*
 * Exposes a read-only player model for types that hold player data.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSPlayerData
	{
		HSPlayerModel Player { get; }
	}
}
