/*
 * Lets a type expose a game data model that can be read or replaced.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSGameDataModel
	{
		HSGameDataModel GameDataModel { get; set; }
	}
}
