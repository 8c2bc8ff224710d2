using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// One reel: a strip of symbol IDs, the rows it shows and the spin that moves it over time.
	///
	/// Rows: slotSymbols has iVisibleRowCount + 2 entries. Rows 1..iVisibleRowCount are visible
	/// (1 at the top); row 0 is the hidden row above the window and the last row the hidden row
	/// below it. Position: the reel position p is the strip index shown on row 1, so row r shows
	/// strip[(p + r - 1) mod length]. A math model's reel stop is such a position.
	///
	/// Spin (times in ms, from PhantomUtil.PhantomGetTimeMS): Spin(stop) starts the reel moving
	/// down (symbols come in at the top, the position counts down); Stop(delay) lets it stop once
	/// the delay has passed: the strip is then spliced so that the next iVisibleRowCount + 2
	/// symbols coming in are the final window, the reel scrolls them in, snaps, bounces
	/// (unless bBounceDisabled) and comes to rest on the stop. At rest it calls its landed
	/// delegate with its ID. A skill stop or an insta-spin lands at the stop time without
	/// scrolling. A locked reel does not move: it lands where it is, its symbols kept, when
	/// stopped.
	/// </summary>
	public class HydraSlotReel
	{
		public delegate void DelegateHandleReelLandedEvent(int iReelID);
		public delegate void DelegateOnSymbolsChanged(int iReel, HydraSymbol newSymbol, HydraSymbol oldSymbol);

		protected const float WIND_UP_DURATION = 120f;
		protected const float BOUNCE_DURATION = 150f;

		protected int iSlotReelID;
		public DelegateHandleReelLandedEvent handleReelLandedEvent;

		/// <summary>
		/// The prototypes, indexed by symbol ID; rows show cheap clones of them.
		/// </summary>
		protected HydraSymbol[] pListSymbols;
		protected int[] iReelProbs;
		public HydraSymbol[] slotSymbols;
		protected int[] slotSymbolTypes;
		public int iVisibleRowCount;

		protected PhantomRect pClipRect;
		protected PhantomRect pSecondaryClipRect;
		public float fSlotSymbolHeight;

		/// <summary>
		/// Spin speed in screen units per ms.
		/// </summary>
		public float fStandardNorvaTixSpeed = 0.0035f;
		public bool bBounceDisabled;
		protected bool bWindsUpBeforeSpinning = true;

		protected ReelStates iState = ReelStates.STOPPED;
		protected int iReelPosition;
		/// <summary>
		/// The strip index of the next symbol to come in at row 0.
		/// </summary>
		protected int iNextReelStop;
		protected int iFinalReelStop;
		protected float fCurrentYOffset;
		protected float fAmountMoved;
		protected bool bDoingSkillStop;
		protected bool bOKToStopSpinning;
		/// <summary>
		/// Set once the strip has been spliced for the landing.
		/// </summary>
		protected bool bHasMadeReelAdjustment;
		protected bool bInstaSpin;
		protected bool bReelLocked;
		protected int iShiftsUntilLanding;
		protected float fStateStartTime;
		protected float fStopTime;
		protected float fLastUpdateTime;
		protected int iCheatReelStop = -1;

		protected PhantomSample pSample_ReelStop;
		protected PhantomSprite pSprite_CheatStop = new PhantomSprite();
		protected RenderTransform pRenderTransform;
		protected PhantomPoint pMinimumScalePosition;
		protected DelegateOnSymbolsChanged onSymbolsChanged;

		public HydraSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		{
			Init(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn);
		}

		/// <summary>
		/// (Re)builds the reel at position 0 of the strip.
		/// </summary>
		public void Init(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn)
		{
			iSlotReelID = id;
			pListSymbols = pListSymbolsIn;
			iVisibleRowCount = visibleRowCount;
			slotSymbols = new HydraSymbol[visibleRowCount + 2];
			slotSymbolTypes = new int[visibleRowCount + 2];
			SetClipRect(clipRectIn != null ? clipRectIn : new PhantomRect());
			iState = ReelStates.STOPPED;
			InitReelStrip(reelProbs, reelProbs.Length);
		}

		/// <summary>
		/// Uses the first length entries of reelProbs as the strip (the array is kept, so the math
		/// model's per-spin rewrites show) at the same position. A reel already built keeps the
		/// symbols it shows; the next spin brings in the new strip's.
		/// </summary>
		public void InitReelStrip(int[] reelProbs, int length)
		{
			iReelProbs = length == reelProbs.Length ? reelProbs : CopyStrip(reelProbs, length);
			if (slotSymbols[0] == null)
			{
				SetReelPosition(iReelPosition);
				return;
			}
			iReelPosition = Wrap(iReelPosition);
			iNextReelStop = Wrap(iReelPosition - 2);
		}

		private static int[] CopyStrip(int[] reelProbs, int length)
		{
			int[] strip = new int[length];
			System.Array.Copy(reelProbs, strip, length);
			return strip;
		}

		#region Strip and rows
		public int GetNumberOfStops()
		{
			return iReelProbs.Length;
		}

		protected int Wrap(int iStripIndex)
		{
			int n = iReelProbs.Length;
			return ((iStripIndex % n) + n) % n;
		}

		public int GetSymbolIDAtReelStop(int iStripIndex)
		{
			return iReelProbs[Wrap(iStripIndex)];
		}

		public int GetReelPosition()
		{
			return iReelPosition;
		}

		/// <summary>
		/// Puts the reel at rest on a position at once, all rows rebuilt.
		/// </summary>
		public void SetReelPosition(int iPosition)
		{
			iReelPosition = Wrap(iPosition);
			for (int row = 0; row < slotSymbols.Length; row++)
			{
				CloneSymbolAtPoint(row, iReelPosition + row - 1);
			}
			iNextReelStop = Wrap(iReelPosition - 2);
			fCurrentYOffset = 0f;
			UpdateSymbolPositions();
			if (pSprite_CheatStop != null)
			{
				pSprite_CheatStop.SetText(iReelPosition.ToString());
			}
		}

		/// <summary>
		/// Puts a clone of the prototype of strip[stripIndex] on a row.
		/// </summary>
		public virtual void CloneSymbolAtPoint(int row, int stripIndex)
		{
			SetRowSymbol(row, GetSymbolIDAtReelStop(stripIndex));
		}

		/// <summary>
		/// Replaces the symbol on a row with a clone of the prototype of iSymbolID.
		/// </summary>
		public virtual void SetSymbolType(int row, int iSymbolID)
		{
			SetRowSymbol(row, iSymbolID);
		}

		protected void SetRowSymbol(int row, int iSymbolID)
		{
			HydraSymbol oldSymbol = slotSymbols[row];
			slotSymbolTypes[row] = iSymbolID;
			slotSymbols[row] = pListSymbols[iSymbolID].Clone(false);
			slotSymbols[row].SetMidPosition(GetSymbolMidPosition(row));
			if (pRenderTransform != null)
			{
				slotSymbols[row].SetRenderTransform(pRenderTransform);
			}
			if (onSymbolsChanged != null)
			{
				onSymbolsChanged(iSlotReelID, slotSymbols[row], oldSymbol);
			}
		}

		/// <summary>
		/// Moves every row one place: forward (down) brings strip[iNextReelStop] in at row 0,
		/// backward (up) brings the next strip symbol in at the bottom row.
		/// </summary>
		public virtual void ShiftSlotSymbols(bool forward)
		{
			int last = slotSymbols.Length - 1;
			if (forward)
			{
				for (int row = last; row > 0; row--)
				{
					slotSymbols[row] = slotSymbols[row - 1];
					slotSymbolTypes[row] = slotSymbolTypes[row - 1];
				}
				CloneSymbolAtPoint(0, iNextReelStop);
				iReelPosition = Wrap(iNextReelStop + 1);
				iNextReelStop = Wrap(iNextReelStop - 1);
			}
			else
			{
				for (int row = 0; row < last; row++)
				{
					slotSymbols[row] = slotSymbols[row + 1];
					slotSymbolTypes[row] = slotSymbolTypes[row + 1];
				}
				iReelPosition = Wrap(iReelPosition + 1);
				CloneSymbolAtPoint(last, iReelPosition + last - 1);
				iNextReelStop = Wrap(iReelPosition - 2);
			}
		}

		public HydraSymbol GetReelSymbol(int row)
		{
			return slotSymbols[row];
		}

		public int GetSymbolImageIndex(int row)
		{
			return slotSymbolTypes[row];
		}

		public int GetNumberOfVisibleRows()
		{
			return iVisibleRowCount;
		}

		/// <summary>
		/// The first visible row showing the symbol, or -1.
		/// </summary>
		public int GetSymbolRowOnReel(int iSymbolID)
		{
			for (int row = 1; row <= iVisibleRowCount; row++)
			{
				if (slotSymbolTypes[row] == iSymbolID)
				{
					return row;
				}
			}
			return -1;
		}

		/// <summary>
		/// How many visible rows show the symbol, wilds included if asked.
		/// </summary>
		public int GetSymbolCountOnReel(int iSymbolID, bool bIncludeWilds)
		{
			int count = 0;
			for (int row = 1; row <= iVisibleRowCount; row++)
			{
				if (slotSymbolTypes[row] == iSymbolID || (bIncludeWilds && slotSymbols[row].SymbolIsWild()))
				{
					count++;
				}
			}
			return count;
		}

		public int GetRandomReelStop()
		{
			return Random.Range(0, iReelProbs.Length);
		}

		/// <summary>
		/// Every position that shows the symbol on the given visible row.
		/// </summary>
		public PhantomArrayList<int> GetPossibleReelStopsForDesiredLandingSymbolInPosition(int iSymbolID, int row)
		{
			PhantomArrayList<int> stops = new PhantomArrayList<int>();
			for (int p = 0; p < iReelProbs.Length; p++)
			{
				if (GetSymbolIDAtReelStop(p + row - 1) == iSymbolID)
				{
					stops.Add(p);
				}
			}
			return stops;
		}

		/// <summary>
		/// A random position showing the symbol on the given row; any random position if the strip
		/// cannot.
		/// </summary>
		public int GetRandomReelStopForDesiredLandingSymbolInPosition(int iSymbolID, int row)
		{
			PhantomArrayList<int> stops = GetPossibleReelStopsForDesiredLandingSymbolInPosition(iSymbolID, row);
			return stops.Size() > 0 ? stops[Random.Range(0, stops.Size())] : GetRandomReelStop();
		}

		/// <summary>
		/// A random position showing the symbol on some visible row; any random position if the
		/// strip cannot.
		/// </summary>
		public int GetRandomReelStopForDesiredLandingSymbol(int iSymbolID)
		{
			PhantomArrayList<int> stops = new PhantomArrayList<int>();
			for (int row = 1; row <= iVisibleRowCount; row++)
			{
				foreach (int p in GetPossibleReelStopsForDesiredLandingSymbolInPosition(iSymbolID, row))
				{
					if (!stops.Contains(p))
					{
						stops.Add(p);
					}
				}
			}
			return stops.Size() > 0 ? stops[Random.Range(0, stops.Size())] : GetRandomReelStop();
		}

		public void AddOnSymbolsChangedNotify(DelegateOnSymbolsChanged notify)
		{
			onSymbolsChanged += notify;
		}
		#endregion

		#region Layout
		public void SetClipRect(PhantomRect rect)
		{
			pClipRect = rect;
			fSlotSymbolHeight = iVisibleRowCount > 0 ? rect.h / iVisibleRowCount : rect.h;
			if (slotSymbols != null && slotSymbols[0] != null)
			{
				UpdateSymbolPositions();
			}
		}

		public PhantomRect GetClipRect()
		{
			return pClipRect;
		}

		/// <summary>
		/// A second, wider clip the reel may draw into (symbols that overhang their cell).
		/// </summary>
		public void SetSecondaryClipRect(PhantomRect rect)
		{
			pSecondaryClipRect = rect;
		}

		/// <summary>
		/// The centre of a row's cell, moved down by the current spin offset.
		/// </summary>
		public PhantomPoint GetSymbolMidPosition(int row)
		{
			return new PhantomPoint(pClipRect.x + pClipRect.w * 0.5f, pClipRect.y + (row - 0.5f) * fSlotSymbolHeight + fCurrentYOffset);
		}

		protected void UpdateSymbolPositions()
		{
			for (int row = 0; row < slotSymbols.Length; row++)
			{
				if (slotSymbols[row] != null)
				{
					slotSymbols[row].SetMidPosition(GetSymbolMidPosition(row));
				}
			}
		}

		public void SetRenderTransform(RenderTransform trans)
		{
			pRenderTransform = trans;
			foreach (HydraSymbol symbol in slotSymbols)
			{
				if (symbol != null)
				{
					symbol.SetRenderTransform(trans);
				}
			}
		}

		/// <summary>
		/// The point symbols scale towards when the render transform shrinks them.
		/// </summary>
		public void SetMinimumScalePosition(PhantomPoint point)
		{
			pMinimumScalePosition = point;
		}
		#endregion

		#region Sound and cheat display
		public void SetReelStopSound(PhantomSample sample)
		{
			pSample_ReelStop = sample;
		}

		/// <summary>
		/// Shows the reel position in this font on the last visible row (a cheat aid).
		/// </summary>
		public virtual void SetReelStopFont(PhantomFont stopFont)
		{
			pSprite_CheatStop.CreateFromText(iReelPosition.ToString(), stopFont);
			pSprite_CheatStop.SetMidPosition(GetSymbolMidPosition(iVisibleRowCount));
		}

		/// <summary>
		/// The next spin lands on this position instead of the math model's stop.
		/// </summary>
		public virtual void SetReelToCheat(int cheatedReelStop)
		{
			iCheatReelStop = cheatedReelStop;
		}

		/// <summary>
		/// The cheat stop waiting for the next spin, or -1.
		/// </summary>
		public int GetCheatReelStop()
		{
			return iCheatReelStop;
		}
		#endregion

		#region Spinning
		public void SetReelLocked(bool bLocked)
		{
			bReelLocked = bLocked;
		}

		public bool GetIsReelLocked()
		{
			return bReelLocked;
		}

		public void SetDoesReelWindUpBeforeSpinning(bool bWindsUp)
		{
			bWindsUpBeforeSpinning = bWindsUp;
		}

		public void SetStandardNorvaTixSpeed(float fSpeed)
		{
			fStandardNorvaTixSpeed = fSpeed;
		}

		/// <summary>
		/// Starts spinning towards iStop (a waiting cheat stop wins over it). bInsta makes the
		/// reel land without scrolling when it is stopped.
		/// </summary>
		public virtual void Spin(int iStop, bool bInsta)
		{
			if (iCheatReelStop >= 0)
			{
				iStop = iCheatReelStop;
				iCheatReelStop = -1;
			}
			iFinalReelStop = bReelLocked ? iReelPosition : Wrap(iStop);
			bInstaSpin = bInsta;
			bDoingSkillStop = false;
			bOKToStopSpinning = false;
			bHasMadeReelAdjustment = false;
			iShiftsUntilLanding = 0;
			fAmountMoved = 0f;
			fLastUpdateTime = PhantomUtil.PhantomGetTimeMS();
			SetState(bWindsUpBeforeSpinning && !bInsta && !bReelLocked ? ReelStates.WINDING_UP : ReelStates.SPINNING);
		}

		/// <summary>
		/// Lets the reel stop once delay ms have passed.
		/// </summary>
		public virtual void Stop(float delay)
		{
			fStopTime = PhantomUtil.PhantomGetTimeMS() + delay;
			bOKToStopSpinning = true;
		}

		/// <summary>
		/// Stops after delay ms, landing on the stop without scrolling to it.
		/// </summary>
		public virtual void DoSkillStop(float delay)
		{
			if (IsDoneSpinning())
			{
				return;
			}
			bDoingSkillStop = true;
			if (!bOKToStopSpinning || fStopTime > PhantomUtil.PhantomGetTimeMS() + delay)
			{
				Stop(delay);
			}
		}

		public bool IsDoneSpinning()
		{
			return iState == ReelStates.STOPPED;
		}

		/// <summary>
		/// True between the splice for the landing and rest.
		/// </summary>
		public bool IsLanding()
		{
			return bHasMadeReelAdjustment || iState == ReelStates.BOUNCING;
		}

		public int GetFinalReelStop()
		{
			return iFinalReelStop;
		}

		protected void SetState(ReelStates state)
		{
			iState = state;
			fStateStartTime = PhantomUtil.PhantomGetTimeMS();
		}

		public virtual void Update()
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			float dt = Mathf.Max(0f, now - fLastUpdateTime);
			fLastUpdateTime = now;
			switch (iState)
			{
				case ReelStates.WINDING_UP:
					fCurrentYOffset = -0.25f * fSlotSymbolHeight * Mathf.Sin(Mathf.PI * Mathf.Clamp01((now - fStateStartTime) / WIND_UP_DURATION));
					if (bDoingSkillStop || now - fStateStartTime >= WIND_UP_DURATION)
					{
						fCurrentYOffset = 0f;
						SetState(ReelStates.SPINNING);
						UpdateSpinning(now, 0f);
					}
					break;
				case ReelStates.SPINNING:
					UpdateSpinning(now, dt);
					break;
				case ReelStates.BOUNCING:
					float t = Mathf.Clamp01((now - fStateStartTime) / BOUNCE_DURATION);
					fCurrentYOffset = 0.2f * fSlotSymbolHeight * Mathf.Sin(Mathf.PI * t);
					if (t >= 1f)
					{
						FinishLanding();
					}
					break;
			}
			if (iState != ReelStates.STOPPED)
			{
				UpdateSymbolPositions();
			}
			foreach (HydraSymbol symbol in slotSymbols)
			{
				if (symbol != null)
				{
					symbol.Update();
				}
			}
			pSprite_CheatStop.Update();
		}

		protected virtual void UpdateSpinning(float now, float dt)
		{
			bool bStopDue = bOKToStopSpinning && now >= fStopTime;
			if (bStopDue && (bReelLocked || bDoingSkillStop || bInstaSpin))
			{
				if (!bReelLocked)
				{
					SetReelPosition(iFinalReelStop);
				}
				StartLanding();
				return;
			}
			if (bStopDue && !bHasMadeReelAdjustment)
			{
				// Splice: the next rows coming in are strip[final + rows] down to strip[final - 1].
				bHasMadeReelAdjustment = true;
				iNextReelStop = Wrap(iFinalReelStop + slotSymbols.Length - 2);
				iShiftsUntilLanding = slotSymbols.Length;
			}
			if (bReelLocked)
			{
				return;
			}
			float fHeight = Mathf.Max(fSlotSymbolHeight, 0.001f);
			float move = fStandardNorvaTixSpeed * dt;
			fAmountMoved += move;
			fCurrentYOffset += move;
			while (fCurrentYOffset >= fHeight)
			{
				fCurrentYOffset -= fHeight;
				ShiftSlotSymbols(true);
				if (iShiftsUntilLanding > 0 && --iShiftsUntilLanding == 0)
				{
					fCurrentYOffset = 0f;
					iReelPosition = iFinalReelStop;
					StartLanding();
					return;
				}
			}
		}

		protected void StartLanding()
		{
			fCurrentYOffset = 0f;
			if (pSample_ReelStop != null && !bReelLocked)
			{
				pSample_ReelStop.Play();
			}
			if (bBounceDisabled || bDoingSkillStop || bInstaSpin || bReelLocked)
			{
				FinishLanding();
			}
			else
			{
				SetState(ReelStates.BOUNCING);
			}
		}

		protected void FinishLanding()
		{
			fCurrentYOffset = 0f;
			iReelPosition = iFinalReelStop;
			bOKToStopSpinning = false;
			bHasMadeReelAdjustment = false;
			SetState(ReelStates.STOPPED);
			UpdateSymbolPositions();
			pSprite_CheatStop.SetText(iReelPosition.ToString());
			HandleReelLandedEvent(iSlotReelID);
		}

		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent handler)
		{
			handleReelLandedEvent = handler;
		}

		/// <summary>
		/// Called once when the reel comes to rest.
		/// </summary>
		protected virtual void HandleReelLandedEvent(int iReelID)
		{
			if (handleReelLandedEvent != null)
			{
				handleReelLandedEvent(iReelID);
			}
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Draws the rows (the hidden ones too, for the spin), non-overlay symbols or overlay ones.
		/// </summary>
		public virtual void Draw(bool bOverlays)
		{
			DrawUtils.SetClipRect(pSecondaryClipRect != null ? pSecondaryClipRect : pClipRect);
			foreach (HydraSymbol symbol in slotSymbols)
			{
				if (symbol != null && symbol.IsOverlay() == bOverlays)
				{
					symbol.Draw(pRenderTransform);
				}
			}
			DrawUtils.UnSetClipRect();
		}

		public void DrawCheatStop()
		{
			pSprite_CheatStop.Draw();
		}
		#endregion
	}
}
