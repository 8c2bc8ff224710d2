namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Marks the event raised when a purchase completes (HSPurchaseCompleted).
	/// </summary>
	public interface IHSPurchaseCompleted
	{
	}
}
