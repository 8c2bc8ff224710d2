// Stand-in for an Original IP celebration sound set: keeps which sample and stinger were chosen; makes no sound.
namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The sounds of one Original IP celebration level: samples of which one is chosen at random
	/// per win, optional stingers (the one at the chosen index, or the last), and whether the
	/// sample loops as a counter loop while the win counts up.
	/// </summary>
	public class OriginalIPSlotCelebrationsSample
	{
		PhantomSample[] pSamples;
		PhantomSample[] pStingers;
		bool bIsCounterLoop;
		int iChosen = 0;

		public OriginalIPSlotCelebrationsSample(PhantomSample[] samples, PhantomSample[] stingers, bool bCounterLoop)
		{
			pSamples = samples;
			pStingers = stingers;
			bIsCounterLoop = bCounterLoop;
		}

		public void ChooseSample()
		{
			iChosen = (pSamples != null && pSamples.Length > 1) ? UnityEngine.Random.Range(0, pSamples.Length) : 0;
		}

		public PhantomSample GetSample()
		{
			return (pSamples != null && pSamples.Length > 0) ? pSamples[iChosen] : null;
		}

		public PhantomSample GetStinger()
		{
			if (pStingers == null || pStingers.Length == 0)
				return null;
			return pStingers[System.Math.Min(iChosen, pStingers.Length - 1)];
		}

		public bool IsCounterLoop()
		{
			return bIsCounterLoop;
		}
	}
}
