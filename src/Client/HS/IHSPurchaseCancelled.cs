namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Marks the event raised when a purchase is cancelled (HSPurchaseCancelled).
	/// </summary>
	public interface IHSPurchaseCancelled
	{
	}
}
