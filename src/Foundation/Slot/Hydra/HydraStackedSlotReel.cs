namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A column made of stacked sub-reels, one per visible row: visible row r (from 1) is row 1
	/// of sub-reel r - 1. Each sub-reel spins, stops and can be locked on its own (it calls its
	/// own landed delegate); the column shows their symbols on its rows and comes to rest, calling
	/// its landed delegate, when the last of them does. Stop(delay) stops sub-reel j after
	/// delay + j x the delay between sub-reels.
	/// </summary>
	public class HydraStackedSlotReel : HydraSlotReel
	{
		protected HydraSlotReel[] pSubReels = new HydraSlotReel[0];
		protected float fDelayBetweenSubReels;

		public HydraStackedSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
			: base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn)
		{
		}

		public void SetNumberOfStackedReels(int iCount)
		{
			pSubReels = new HydraSlotReel[iCount];
		}

		public int GetNumberOfStackedReels()
		{
			return pSubReels.Length;
		}

		public void AttachSlotReel(int iSubReel, HydraSlotReel subReel)
		{
			pSubReels[iSubReel] = subReel;
		}

		public HydraSlotReel GetSubReel(int iSubReel)
		{
			return pSubReels[iSubReel];
		}

		/// <summary>
		/// Shows the attached sub-reels' symbols on the column's rows.
		/// </summary>
		public void SetMappingForAttachedReels()
		{
			for (int i = 0; i < pSubReels.Length && i < iVisibleRowCount; i++)
			{
				if (pSubReels[i] != null)
				{
					slotSymbols[i + 1] = pSubReels[i].GetReelSymbol(1);
					slotSymbolTypes[i + 1] = pSubReels[i].GetSymbolImageIndex(1);
				}
			}
		}

		public void SetStackedReelLocked(int iSubReel, bool bLocked)
		{
			pSubReels[iSubReel].SetReelLocked(bLocked);
		}

		public void SetDelayBetweenSubReels(float fDelay)
		{
			fDelayBetweenSubReels = fDelay;
		}

		/// <summary>
		/// Sets the symbol on a visible row (that is, on row 1 of its sub-reel).
		/// </summary>
		public override void SetSymbolType(int row, int iSymbolID)
		{
			if (row >= 1 && row <= pSubReels.Length && pSubReels[row - 1] != null)
			{
				pSubReels[row - 1].SetSymbolType(1, iSymbolID);
				SetMappingForAttachedReels();
			}
			else
			{
				base.SetSymbolType(row, iSymbolID);
			}
		}

		/// <summary>
		/// Spins each sub-reel towards its stop; with insta-spins they are put on their stops at
		/// once, without landed calls.
		/// </summary>
		public void SpinStacked(int[] stops, bool bInsta)
		{
			bInstaSpin = bInsta;
			for (int i = 0; i < pSubReels.Length; i++)
			{
				if (pSubReels[i] == null || pSubReels[i].GetIsReelLocked())
				{
					continue;
				}
				if (bInsta)
				{
					pSubReels[i].SetReelPosition(stops[i]);
				}
				else
				{
					pSubReels[i].Spin(stops[i], false);
				}
			}
			SetState(ReelStates.SPINNING);
		}

		public override void Spin(int iStop, bool bInsta)
		{
			int[] stops = new int[pSubReels.Length];
			for (int i = 0; i < stops.Length; i++)
			{
				stops[i] = pSubReels[i] != null ? pSubReels[i].GetRandomReelStop() : 0;
			}
			SpinStacked(stops, bInsta);
		}

		public override void Stop(float delay)
		{
			bOKToStopSpinning = true;
			fStopTime = PhantomUtil.PhantomGetTimeMS() + delay;
			for (int i = 0; i < pSubReels.Length; i++)
			{
				if (pSubReels[i] != null && !pSubReels[i].IsDoneSpinning())
				{
					pSubReels[i].Stop(delay + i * fDelayBetweenSubReels);
				}
			}
		}

		public override void DoSkillStop(float delay)
		{
			foreach (HydraSlotReel subReel in pSubReels)
			{
				if (subReel != null)
				{
					subReel.DoSkillStop(delay);
				}
			}
		}

		public override void Update()
		{
			bool bAllDone = true;
			foreach (HydraSlotReel subReel in pSubReels)
			{
				if (subReel != null)
				{
					subReel.Update();
					bAllDone &= subReel.IsDoneSpinning();
				}
			}
			SetMappingForAttachedReels();
			if (iState == ReelStates.SPINNING && bAllDone && (!bInstaSpin || (bOKToStopSpinning && PhantomUtil.PhantomGetTimeMS() >= fStopTime)))
			{
				bOKToStopSpinning = false;
				SetState(ReelStates.STOPPED);
				HandleReelLandedEvent(iSlotReelID);
			}
		}

		public override void Draw(bool bOverlays)
		{
			foreach (HydraSlotReel subReel in pSubReels)
			{
				if (subReel != null)
				{
					subReel.Draw(bOverlays);
				}
			}
		}
	}
}
