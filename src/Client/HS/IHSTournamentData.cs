/*
 * Exposes a read-only tournament model for types carrying tournament data.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSTournamentData
	{
		HSTournamentModel Tournament { get; }
	}
}
