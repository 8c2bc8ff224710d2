namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Marks the event raised when a purchase fails (HSPurchaseFailed).
	/// </summary>
	public interface IHSPurchaseFailed
	{
	}
}
