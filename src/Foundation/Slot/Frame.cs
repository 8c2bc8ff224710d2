namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The previous results handed to IResult.SetupResult. No caller reads anything from it.
	/// </summary>
	public class Frame
	{
	}
}
