/*
 * Exposes a read-only jackpot model for types that carry jackpot data.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSJackpotData
	{
		HSJackpotModel Jackpot { get; }
	}
}
