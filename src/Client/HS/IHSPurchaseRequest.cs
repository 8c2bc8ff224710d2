/*
 * Carries a settable product id and store type for one purchase request.
 */
using RENNOTIA.Foundation;

namespace RENNOTIA.Client.HS
{
	public interface IHSPurchaseRequest
	{
		string ProductId { get; set; }
		string StoreType { get; set; }
	}
}
