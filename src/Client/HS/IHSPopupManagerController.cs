namespace RENNOTIA.Client.HS
{
	/// <summary>
	/// Marks the popup manager, which queues and shows the popup requests.
	/// </summary>
	public interface IHSPopupManagerController
	{
	}
}
