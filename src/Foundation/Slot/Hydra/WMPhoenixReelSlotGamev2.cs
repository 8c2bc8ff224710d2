namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The Phoenix reel game base, version 2. Games reach the bonus-task types through it:
	/// WMPhoenixReelSlotGamev2.BonusInformation is the inherited HydraReelSlotGame.BonusInformation,
	/// and WMPhoenixReelSlotGamev2.BonusRoundTasks and .WinningLineTypes name the values of those enums.
	/// </summary>
	public abstract class WMPhoenixReelSlotGamev2 : HydraReelSlotGame
	{
		/// <summary>
		/// The BonusRoundTasks values, so that WMPhoenixReelSlotGamev2.BonusRoundTasks.BONUS is the
		/// enum's BONUS.
		/// </summary>
		public static class BonusRoundTasks
		{
			public const RENNOTIA.Foundation.Slot.BonusRoundTasks NONE = RENNOTIA.Foundation.Slot.BonusRoundTasks.NONE;
			public const RENNOTIA.Foundation.Slot.BonusRoundTasks PAYOUT = RENNOTIA.Foundation.Slot.BonusRoundTasks.PAYOUT;
			public const RENNOTIA.Foundation.Slot.BonusRoundTasks FREE_SPINS = RENNOTIA.Foundation.Slot.BonusRoundTasks.FREE_SPINS;
			public const RENNOTIA.Foundation.Slot.BonusRoundTasks BONUS = RENNOTIA.Foundation.Slot.BonusRoundTasks.BONUS;
		}

		/// <summary>
		/// The WinningLineTypes values, so that WMPhoenixReelSlotGamev2.WinningLineTypes.BONUS is
		/// the enum's BONUS.
		/// </summary>
		public static class WinningLineTypes
		{
			public const RENNOTIA.Foundation.Slot.WinningLineTypes BONUS = RENNOTIA.Foundation.Slot.WinningLineTypes.BONUS;
		}

		public WMPhoenixReelSlotGamev2() : base()
		{
		}
	}
}
