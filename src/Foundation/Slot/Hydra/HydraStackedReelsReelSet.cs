namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set where some columns are HydraStackedSlotReels (SetReelIsStacked). Each sub-reel
	/// takes its stop from the math model as reel column + subReel x number of reels (row-major
	/// over the grid); other reels as in HydraReelSet.
	/// </summary>
	public class HydraStackedReelsReelSet : HydraReelSet
	{
		protected PhantomArrayList<int> pList_StackedReels = new PhantomArrayList<int>();
		protected float fDelayBetweenStackedReels;

		public HydraStackedReelsReelSet()
		{
		}

		public void SetReelIsStacked(int iReel)
		{
			if (!pList_StackedReels.Contains(iReel))
			{
				pList_StackedReels.Add(iReel);
			}
		}

		public void SetDelayBetweenStackedReels(float fDelay)
		{
			fDelayBetweenStackedReels = fDelay;
		}

		/// <summary>
		/// Lets one sub-reel of a stacked column stop after delay ms.
		/// </summary>
		public void StopStackedReel(int iReel, int iSubReel, float delay)
		{
			HydraStackedSlotReel reel = GetReel(iReel) as HydraStackedSlotReel;
			if (reel != null)
			{
				reel.GetSubReel(iSubReel).Stop(delay);
			}
		}

		public override void SpinAllReels(float fFirstNorvaTixDuration, PhantomMathModel mathModel)
		{
			ClearWinningLines();
			int nReels = GetNumberOfReels();
			for (int i = 0; i < nReels; i++)
			{
				HydraStackedSlotReel stacked = GetReel(i) as HydraStackedSlotReel;
				if (stacked != null && pList_StackedReels.Contains(i))
				{
					int[] stops = new int[stacked.GetNumberOfStackedReels()];
					for (int j = 0; j < stops.Length; j++)
					{
						stops[j] = mathModel != null ? mathModel.GetNextReelStop(iReelSetID, i + j * nReels) : stacked.GetSubReel(j).GetRandomReelStop();
					}
					stacked.SetDelayBetweenSubReels(fDelayBetweenStackedReels);
					stacked.SpinStacked(stops, m_bInstaSpinsEnabled);
				}
				else
				{
					GetReel(i).Spin(mathModel != null ? mathModel.GetNextReelStop(iReelSetID, i) : GetReel(i).GetRandomReelStop(), m_bInstaSpinsEnabled);
				}
			}
			if (nReels > 0)
			{
				StopReel(0, m_bInstaSpinsEnabled ? 0f : fFirstNorvaTixDuration);
			}
		}
	}
}
