namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Base of the Money Burst reel games. Their settings (CONFIG_bDisplayButtonMouseOvers,
	/// CONFIG_UsingInGameDashboard) are the shared HydraReelSlotGame ones.
	/// </summary>
	public abstract class HydraMoneyBurstSlotGame : HydraReelSlotGame
	{
		public HydraMoneyBurstSlotGame() : base()
		{
		}
	}
}
