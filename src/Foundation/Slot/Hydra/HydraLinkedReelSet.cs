namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set whose reels are linked: they spin together and all land on the one stop the
	/// math model gives for the first reel, stopping at the same time. Cheats move every reel
	/// with the one cheated.
	/// </summary>
	public class HydraLinkedReelSet : HydraReelSet
	{
		public HydraLinkedReelSet()
		{
		}

		public override void SpinAllReels(float fFirstNorvaTixDuration, PhantomMathModel mathModel)
		{
			ClearWinningLines();
			if (GetNumberOfReels() == 0)
			{
				return;
			}
			int iStop = mathModel != null ? mathModel.GetNextReelStop(iReelSetID, 0) : GetReel(0).GetRandomReelStop();
			for (int i = 0; i < GetNumberOfReels(); i++)
			{
				GetReel(i).Spin(iStop, m_bInstaSpinsEnabled);
			}
			for (int i = 0; i < GetNumberOfReels(); i++)
			{
				GetReel(i).Stop(m_bInstaSpinsEnabled ? 0f : fFirstNorvaTixDuration);
			}
		}

		/// <summary>
		/// The reels stop together, so a stop asked for one reel is already under way.
		/// </summary>
		public override void StopReel(int iReel, float delay)
		{
		}

		public override void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
		{
			for (int i = 0; i < GetNumberOfReels(); i++)
			{
				base.CheatShiftReel(i, symbolsToShift, fLastYPosition);
			}
		}

		/// <summary>
		/// Every reel takes the first reel's cheat stop.
		/// </summary>
		public override void SetReelsToCheat()
		{
			if (iCheatReelStops == null || iCheatReelStops.Length == 0 || iCheatReelStops[0] == null || iCheatReelStops[0].Length == 0)
			{
				return;
			}
			for (int i = 0; i < GetNumberOfReels(); i++)
			{
				GetReel(i).SetReelToCheat(iCheatReelStops[0][0]);
			}
		}

		public override void SetReelsToCheatCurrentReelPositions()
		{
			for (int i = 0; i < GetNumberOfReels(); i++)
			{
				SetCheatReelStopToCurrentReelPosition(i);
			}
		}

		/// <summary>
		/// Every reel takes the first reel's position.
		/// </summary>
		protected override void SetCheatReelStopToCurrentReelPosition(int reel)
		{
			GetReel(reel).SetReelToCheat(GetReel(0).GetReelPosition());
		}
	}
}
