/*
 * Exposes the array of store models held by a store data source.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSStoreData
	{
		HSStoreModel[] Stores { get; }
	}
}
