// Stand-in for the Reel Boost HD win celebrations: the count-up is HydraSlotCelebrations'; the
// bonus end's sound is delayed as set and drawn nothing.
namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// The celebrations of the Reel Boost HD games: as the Hydra ones, plus the delay before the
	/// bonus end sound plays after the free spins end.
	/// </summary>
	public class HydraReelBoostCelebrationsHD : HydraSlotCelebrations
	{
		protected float fBonusEndPlayDelay;

		public HydraReelBoostCelebrationsHD(bool showingCash) : base(showingCash)
		{
		}

		public void SetBonusEndPlayDelay(float fDelay)
		{
			fBonusEndPlayDelay = fDelay;
		}

		public float GetBonusEndPlayDelay()
		{
			return fBonusEndPlayDelay;
		}
	}
}
