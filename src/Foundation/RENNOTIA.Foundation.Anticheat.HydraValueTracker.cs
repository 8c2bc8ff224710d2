namespace RENNOTIA.Foundation.Anticheat
{
	/// <summary>
	/// Anti-cheat tracker that every SlotGame creates in its constructor. Nothing in this code
	/// reads or feeds it, so it holds no values.
	/// </summary>
	public class HydraValueTracker
	{
		public HydraValueTracker()
		{
		}
	}
}
