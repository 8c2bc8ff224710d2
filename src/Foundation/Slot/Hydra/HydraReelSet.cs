using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// The reels a game spins together, with the paylines they pay on and the wins of the last
	/// spin.
	///
	/// Building (the game's InitReelSet): SetNumberOfReels, the delegates (reel landed, payout
	/// multiplier), SetReelSetID, AttachPaylineShapes/Colors, SetBetPerLine, SetPaylinesBetCount,
	/// Add each reel, AttachPaylineRenderer, Init.
	///
	/// A spin: SpinAllReels takes each reel's stop from the math model (GetNextReelStop with this
	/// set's ID and the reel index) and lets reel 0 stop after the first spin duration; each reel
	/// that comes to rest calls the game's landed delegate (set ID, reel ID), which stops the next
	/// reel (StopReel). Update, once a frame, moves the reels and the payline cycle.
	///
	/// Wins, once the reels are at rest: DoPaylinePayouts, SetScatterPayout and (ways games)
	/// DoAnywayPayPayouts add WinningLineInfo entries to pCurrentWinningLines and broadcast a
	/// LINE_PAY / SCATTER_PAY event for each. A payline pays pay(symbol, count) x bet per line x
	/// multiplier: count is the run from the leftmost reel of the line's first non-wild symbol
	/// (the pieces of its tall symbol counting as it),
	/// wilds standing in for symbols that allow it; a leading run of wilds pays as the wild
	/// symbol instead when that pays more; scatters never pay on lines. The multiplier is the
	/// game's payout multiplier (where the payline-uses-multiplier delegate, if attached, allows
	/// it) times GetMultiplierForPayline. A scatter pays pay(symbol, count on all visible rows) x
	/// total bet x the game's payout multiplier. SetPaylinesToCycle then shows the lines one
	/// after another.
	/// </summary>
	public class HydraReelSet
	{
		public delegate void DelegateHandleReelLandedEvent(int iReelSetID, int iReelID);
		public delegate int DelegateGetMultiplierForPayout();
		public delegate bool DelegatePaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex);
		public delegate void DelegateRenderLayer();

		protected PhantomArrayList<HydraSlotReel> pList_Reels = new PhantomArrayList<HydraSlotReel>();
		protected int m_iNumberOfReels;
		protected int iReelSetID;
		protected bool bIsActive = true;
		protected bool bIsVisible = true;
		protected bool bBroadcastLineInfo = true;
		public bool m_bInstaSpinsEnabled;

		protected long m_iBetPerLine = 1;
		/// <summary>
		/// How many paylines (from the first) are bet; -1 until set, meaning all.
		/// </summary>
		protected int m_iPaylinesBetCount = -1;
		protected int[][] paylineShapes = new int[0][];
		protected PhantomColor[] paylineColors = new PhantomColor[0];

		protected HydraPaylineRenderer paylineRenderer;
		protected PhantomSprite pSprite_ReelFrame;
		protected RenderTransform pRenderTransformForSymbols;

		protected DelegateHandleReelLandedEvent handleReelLandedEvent;
		protected DelegateGetMultiplierForPayout getMultiplierForPayout;
		protected DelegatePaylineUsesMultiplierForPayout paylineUsesMultiplierForPayout;
		protected DelegateRenderLayer renderAfterFirstSymbolsLayer;

		/// <summary>
		/// The wins of the last spin, in the order they were found.
		/// </summary>
		public PhantomArrayList<WinningLineInfo> pCurrentWinningLines = new PhantomArrayList<WinningLineInfo>();
		/// <summary>
		/// Where AddWinningLine puts lines while bCalculatingFreeSpinWinOffset is set.
		/// </summary>
		protected PhantomArrayList<WinningLineInfo> pListDummyPaylines = new PhantomArrayList<WinningLineInfo>();
		/// <summary>
		/// The symbols a ways evaluation pays for; empty means those on the first reel.
		/// </summary>
		protected PhantomArrayList<HydraSymbol> pList_PayingHydraSymbols = new PhantomArrayList<HydraSymbol>();
		/// <summary>
		/// While set, wins go to pListDummyPaylines and no pay events are broadcast.
		/// </summary>
		protected bool bCalculatingFreeSpinWinOffset;

		protected bool bCyclePaylines;
		protected float fPaylineCycleDelay = 2000f;
		protected int iCurrentWinningLineIndex;
		protected bool bShownAllWinningPaylines;
		protected PhantomSprite pSprite_PaylineCycleTimer = new PhantomSprite();
		protected bool bStopAnimationsWhenCyclingPaylines;
		protected bool bUseConstantPaylineCycleRate = true;

		protected string sMessageText;
		protected PhantomColor pMessageTextColor;
		/// <summary>
		/// Shows the current line's text where the game has set a message font (an in-game
		/// dashboard).
		/// </summary>
		protected PhantomSprite pSprite_Message;

		protected int[][] iCheatReelStops;

		public HydraReelSet()
		{
		}

		#region Building
		/// <summary>
		/// The number of reels the set is built for; GetNumberOfReels counts the reels added.
		/// </summary>
		public void SetNumberOfReels(int iNumberOfReels)
		{
			m_iNumberOfReels = iNumberOfReels;
			pList_Reels.Capacity = System.Math.Max(pList_Reels.Capacity, iNumberOfReels);
		}

		/// <summary>
		/// Adds a reel (its index in the set should be its ID); the set takes its landed calls.
		/// </summary>
		public void Add(HydraSlotReel reel)
		{
			reel.AttachHandleReelLandedEventDelegate(HandleReelLanded);
			if (pRenderTransformForSymbols != null)
			{
				reel.SetRenderTransform(pRenderTransformForSymbols);
			}
			pList_Reels.Add(reel);
		}

		/// <summary>
		/// Called once the reels and the renderer are attached: no wins, no cycle.
		/// </summary>
		public virtual void Init()
		{
			pCurrentWinningLines.Clear();
			pListDummyPaylines.Clear();
			bCyclePaylines = false;
			iCurrentWinningLineIndex = 0;
			pSprite_PaylineCycleTimer.ClearActionsQueue();
		}

		public void SetReelSetID(int iSetID)
		{
			iReelSetID = iSetID;
		}

		public int GetReelSetID()
		{
			return iReelSetID;
		}

		public void SetIsActive(bool bActive)
		{
			bIsActive = bActive;
		}

		public bool GetIsActive()
		{
			return bIsActive;
		}

		public void SetIsVisible(bool bVisible)
		{
			bIsVisible = bVisible;
		}

		public bool GetIsVisible()
		{
			return bIsVisible;
		}

		/// <summary>
		/// Whether the payline cycle broadcasts SHOW_WINNING_LINE (and ClearWinningLines
		/// CLEAR_WINNING_LINES).
		/// </summary>
		public void SetDoBroadcastLineInfo(bool bBroadcast)
		{
			bBroadcastLineInfo = bBroadcast;
		}

		public void AttachHandleReelLandedEventDelegate(DelegateHandleReelLandedEvent handler)
		{
			handleReelLandedEvent = handler;
		}

		public void AttachGetMultiplierForPayoutDelegate(DelegateGetMultiplierForPayout handler)
		{
			getMultiplierForPayout = handler;
		}

		public void AttachPaylineUsesMultiplierForPayoutDelegate(DelegatePaylineUsesMultiplierForPayout handler)
		{
			paylineUsesMultiplierForPayout = handler;
		}

		public void AttachRenderAfterFirstSymbolsLayerDelegate(DelegateRenderLayer handler)
		{
			renderAfterFirstSymbolsLayer = handler;
		}

		public void AttachReelFrameSprite(PhantomSprite sprite)
		{
			pSprite_ReelFrame = sprite;
		}

		public void AttachPaylineShapes(int[][] shapes)
		{
			paylineShapes = shapes ?? new int[0][];
		}

		public void AttachPaylineColors(PhantomColor[] colors)
		{
			paylineColors = colors ?? new PhantomColor[0];
		}

		public void AttachPaylineRenderer(HydraPaylineRenderer renderer)
		{
			paylineRenderer = renderer;
		}

		public void SetBetPerLine(long lBetPerLine)
		{
			m_iBetPerLine = lBetPerLine;
		}

		public void SetPaylinesBetCount(long lCount)
		{
			m_iPaylinesBetCount = (int)System.Math.Min(lCount, int.MaxValue);
		}

		public int[] GetPaylineShape(int iPaylineIndex)
		{
			return paylineShapes[iPaylineIndex];
		}

		public void SetRenderTransformForSymbols(RenderTransform trans)
		{
			pRenderTransformForSymbols = trans;
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.SetRenderTransform(trans);
			}
		}

		public void SetMinimumScalePositionForAllReels(PhantomPoint point)
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.SetMinimumScalePosition(point);
			}
		}
		#endregion

		#region Reels and symbols
		public int GetNumberOfReels()
		{
			return pList_Reels.Size();
		}

		public HydraSlotReel GetReel(int iReel)
		{
			return pList_Reels[iReel];
		}

		public HydraSlotReel GetHydraSlotReel(int iReel)
		{
			return pList_Reels[iReel];
		}

		public int GetNumberOfVisibleRowsForReel(int iReel)
		{
			return pList_Reels[iReel].GetNumberOfVisibleRows();
		}

		/// <summary>
		/// The symbol on a reel's row (visible rows from 1).
		/// </summary>
		public HydraSymbol GetHydraSymbolImage(int iReel, int iRow)
		{
			return pList_Reels[iReel].GetReelSymbol(iRow);
		}

		public int GetSymbolImageIndex(int iReel, int iRow)
		{
			return pList_Reels[iReel].GetSymbolImageIndex(iRow);
		}

		public PhantomPoint GetSymbolMidPosition(int iReel, int iRow)
		{
			return pList_Reels[iReel].GetSymbolMidPosition(iRow);
		}

		public void SetSymbolType(int iReel, int iRow, int iSymbolID)
		{
			pList_Reels[iReel].SetSymbolType(iRow, iSymbolID);
		}

		public bool IsSymbolWild(int iReel, int iRow)
		{
			return GetHydraSymbolImage(iReel, iRow).SymbolIsWild();
		}

		/// <summary>
		/// How many visible rows of the reel show the symbol ID (wilds not counted).
		/// </summary>
		public int GetNumberOfSymbolsOnReel(int iReel, int iSymbolID)
		{
			return pList_Reels[iReel].GetSymbolCountOnReel(iSymbolID, false);
		}

		protected virtual int GetNumberOfWildsOnReel(int iReelID)
		{
			int count = 0;
			for (int row = 1; row <= GetNumberOfVisibleRowsForReel(iReelID); row++)
			{
				if (IsSymbolWild(iReelID, row))
				{
					count++;
				}
			}
			return count;
		}

		protected virtual bool AreTherePaylineContributingWildsOnReel(int iReelID)
		{
			return GetNumberOfWildsOnReel(iReelID) > 0;
		}

		public PhantomRect GetClipRectForReel(int iReel)
		{
			return pList_Reels[iReel].GetClipRect();
		}

		/// <summary>
		/// The rectangle round all the reels.
		/// </summary>
		public PhantomRect GetClipRect()
		{
			if (pList_Reels.Size() == 0)
			{
				return new PhantomRect();
			}
			PhantomRect first = pList_Reels[0].GetClipRect();
			float x0 = first.x, y0 = first.y, x1 = first.x + first.w, y1 = first.y + first.h;
			foreach (HydraSlotReel reel in pList_Reels)
			{
				PhantomRect r = reel.GetClipRect();
				x0 = System.Math.Min(x0, r.x);
				y0 = System.Math.Min(y0, r.y);
				x1 = System.Math.Max(x1, r.x + r.w);
				y1 = System.Math.Max(y1, r.y + r.h);
			}
			return new PhantomRect(x0, y0, x1 - x0, y1 - y0);
		}

		/// <summary>
		/// Puts every reel on a random position at once.
		/// </summary>
		public void RandomizeReels()
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.SetReelPosition(reel.GetRandomReelStop());
			}
		}
		#endregion

		#region Spinning
		/// <summary>
		/// Starts every reel towards the math model's stop for it (a random stop without a model)
		/// and lets reel 0 stop after fFirstNorvaTixDuration ms (at once with insta-spins). The
		/// last spin's wins are cleared.
		/// </summary>
		public virtual void SpinAllReels(float fFirstNorvaTixDuration, PhantomMathModel mathModel)
		{
			ClearWinningLines();
			for (int i = 0; i < pList_Reels.Size(); i++)
			{
				HydraSlotReel reel = pList_Reels[i];
				int iStop = mathModel != null ? mathModel.GetNextReelStop(iReelSetID, i) : reel.GetRandomReelStop();
				reel.Spin(iStop, m_bInstaSpinsEnabled);
			}
			if (pList_Reels.Size() > 0)
			{
				StopReel(0, m_bInstaSpinsEnabled ? 0f : fFirstNorvaTixDuration);
			}
		}

		/// <summary>
		/// Lets a reel stop after delay ms.
		/// </summary>
		public virtual void StopReel(int iReel, float delay)
		{
			if (iReel >= 0 && iReel < pList_Reels.Size())
			{
				pList_Reels[iReel].Stop(delay);
			}
		}

		/// <summary>
		/// Stops every reel still spinning after delay ms, landing without scrolling.
		/// </summary>
		public virtual void DoSkillStop(float delay)
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.DoSkillStop(delay);
			}
		}

		public bool OkayToDoSkillStop()
		{
			return bIsActive && !AllReelsAreDoneSpinning();
		}

		public bool IsReelDoneSpinning(int iReel)
		{
			return pList_Reels[iReel].IsDoneSpinning();
		}

		public bool AllReelsAreDoneSpinning()
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				if (!reel.IsDoneSpinning())
				{
					return false;
				}
			}
			return true;
		}

		protected virtual void HandleReelLanded(int iReelID)
		{
			if (handleReelLandedEvent != null)
			{
				handleReelLandedEvent(iReelSetID, iReelID);
			}
		}
		#endregion

		#region Cheats
		/// <summary>
		/// Keeps stops[reel][0] as the cheat stop of each reel; SetReelsToCheat applies them.
		/// </summary>
		public void CheatAllReels(int[][] stops)
		{
			iCheatReelStops = stops;
		}

		public void CheatReel(int iReel, int iStop)
		{
			if (iCheatReelStops == null || iCheatReelStops.Length < pList_Reels.Size())
			{
				int[][] stops = new int[pList_Reels.Size()][];
				if (iCheatReelStops != null)
				{
					Array.Copy(iCheatReelStops, stops, iCheatReelStops.Length);
				}
				iCheatReelStops = stops;
			}
			iCheatReelStops[iReel] = new int[] { iStop };
		}

		/// <summary>
		/// The next spin lands each reel on its kept cheat stop.
		/// </summary>
		public virtual void SetReelsToCheat()
		{
			for (int i = 0; iCheatReelStops != null && i < iCheatReelStops.Length && i < pList_Reels.Size(); i++)
			{
				if (iCheatReelStops[i] != null && iCheatReelStops[i].Length > 0)
				{
					pList_Reels[i].SetReelToCheat(iCheatReelStops[i][0]);
				}
			}
		}

		/// <summary>
		/// The next spin lands each reel where it is now.
		/// </summary>
		public virtual void SetReelsToCheatCurrentReelPositions()
		{
			for (int i = 0; i < pList_Reels.Size(); i++)
			{
				SetCheatReelStopToCurrentReelPosition(i);
			}
		}

		protected virtual void SetCheatReelStopToCurrentReelPosition(int reel)
		{
			pList_Reels[reel].SetReelToCheat(pList_Reels[reel].GetReelPosition());
		}

		/// <summary>
		/// Moves a reel at rest by symbolsToShift positions (negative moves its symbols down), as
		/// dragging it does.
		/// </summary>
		public virtual void CheatShiftReel(int reel, int symbolsToShift, float fLastYPosition)
		{
			HydraSlotReel pReel = pList_Reels[reel];
			pReel.SetReelPosition(pReel.GetReelPosition() + symbolsToShift);
			CheatReel(reel, pReel.GetReelPosition());
		}
		#endregion

		#region Wins
		/// <summary>
		/// The game's payout multiplier, 1 without the delegate.
		/// </summary>
		public int GetMultiplierForPayout()
		{
			return getMultiplierForPayout != null ? getMultiplierForPayout() : 1;
		}

		/// <summary>
		/// The multiplier the winning symbols of a line give it: the product of their payline
		/// multipliers, or their sum (of those above 1) when one of them is additive.
		/// </summary>
		public virtual int GetMultiplierForPayline(PhantomArrayList<HydraSymbol> paylineSymbols, int winningSymbolCount)
		{
			int product = 1;
			int sum = 0;
			bool bAdditive = false;
			for (int i = 0; i < winningSymbolCount && i < paylineSymbols.Size(); i++)
			{
				int mult = paylineSymbols[i].GetPaylineMultiplier();
				if (mult > 1)
				{
					product *= mult;
					sum += mult;
					bAdditive |= paylineSymbols[i].IsMultiplierAdditive();
				}
			}
			return bAdditive ? System.Math.Max(sum, 1) : product;
		}

		/// <summary>
		/// The text shown for a win: "Line n pays c" (paylineIndex from 0; -1 for a win that is
		/// not on a line), with the multiplier when above 1.
		/// </summary>
		public string GetLinePayTextForPayline(int paylineIndex, long creditsWon, int multiplier)
		{
			string text = (paylineIndex >= 0 ? "Line " + (paylineIndex + 1) + " pays " : "Pays ") + creditsWon;
			return multiplier > 1 ? text + " (x" + multiplier + ")" : text;
		}

		/// <summary>
		/// Adds a win to this spin's lines (to pListDummyPaylines while
		/// bCalculatingFreeSpinWinOffset is set).
		/// </summary>
		public void AddWinningLine(WinningLineInfo line)
		{
			line.iReelSet = iReelSetID;
			if (bCalculatingFreeSpinWinOffset)
			{
				pListDummyPaylines.Add(line);
			}
			else
			{
				pCurrentWinningLines.Add(line);
			}
		}

		/// <summary>
		/// Drops this spin's wins and ends the payline cycle.
		/// </summary>
		public void ClearWinningLines()
		{
			EndPaylineCycle(true);
			bool bHadLines = pCurrentWinningLines.Size() > 0;
			pCurrentWinningLines.Clear();
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			if (bHadLines && bBroadcastLineInfo)
			{
				SlotEventDispatcher.Broadcast(new SlotEvent(SlotEventTypes.CLEAR_WINNING_LINES));
			}
		}

		/// <summary>
		/// The credits of all this spin's wins.
		/// </summary>
		public long GetWinningLinesTotal()
		{
			long total = 0;
			foreach (WinningLineInfo line in pCurrentWinningLines)
			{
				total += line.creditsWon;
			}
			return total;
		}

		/// <summary>
		/// Lines sorted by credits won, highest first (equal ones keep their order).
		/// </summary>
		public PhantomArrayList<WinningLineInfo> ReSortWinningLines(PhantomArrayList<WinningLineInfo> lines)
		{
			List<WinningLineInfo> sorted = new List<WinningLineInfo>(lines);
			PhantomArrayList<WinningLineInfo> result = new PhantomArrayList<WinningLineInfo>();
			while (sorted.Count > 0)
			{
				int best = 0;
				for (int i = 1; i < sorted.Count; i++)
				{
					if (sorted[i].creditsWon > sorted[best].creditsWon)
					{
						best = i;
					}
				}
				result.Add(sorted[best]);
				sorted.RemoveAt(best);
			}
			return result;
		}

		/// <summary>
		/// The wins the reels show now, worked out without broadcasting or touching this spin's
		/// lines: paylines (or ways) and scatters, highest first.
		/// </summary>
		public virtual PhantomArrayList<WinningLineInfo> GetDummyPaylines(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			pListDummyPaylines.Clear();
			long lSavedBet = m_iBetPerLine;
			m_iBetPerLine = betPerLine;
			bCalculatingFreeSpinWinOffset = true;
			DoPaylinePayouts();
			SetScatterPayout(totalBet, betPerLine, doingFreeSpins);
			bCalculatingFreeSpinWinOffset = false;
			m_iBetPerLine = lSavedBet;
			pListDummyPaylines = ReSortWinningLines(pListDummyPaylines);
			return pListDummyPaylines;
		}

		public virtual void SetPayingSymbols(PhantomArrayList<HydraSymbol> payingSymbols)
		{
			pList_PayingHydraSymbols = payingSymbols;
		}

		/// <summary>
		/// Pays every bet payline (see the class summary).
		/// </summary>
		public virtual void DoPaylinePayouts()
		{
			int nLines = m_iPaylinesBetCount < 0 ? paylineShapes.Length : System.Math.Min(m_iPaylinesBetCount, paylineShapes.Length);
			for (int i = 0; i < nLines; i++)
			{
				DoPaylinePayout(i);
			}
		}

		protected virtual void DoPaylinePayout(int iPayline)
		{
			int[] shape = paylineShapes[iPayline];
			int nReels = System.Math.Min(shape.Length, GetNumberOfReels());
			PhantomArrayList<HydraSymbol> lineSymbols = new PhantomArrayList<HydraSymbol>();
			for (int i = 0; i < nReels; i++)
			{
				lineSymbols.Add(GetHydraSymbolImage(i, shape[i]));
			}
			if (nReels == 0)
			{
				return;
			}

			HydraSymbol paySymbol = null;
			foreach (HydraSymbol symbol in lineSymbols)
			{
				if (!symbol.SymbolIsWild())
				{
					paySymbol = symbol;
					break;
				}
			}
			int symbolCount = 0;
			long symbolPay = 0;
			if (paySymbol != null && !paySymbol.IsScatterSymbol())
			{
				while (symbolCount < nReels && (paySymbol.IsSameTallSymbol(lineSymbols[symbolCount].GetIndex()) || (lineSymbols[symbolCount].SymbolIsWild() && paySymbol.WildsCountAsThis())))
				{
					symbolCount++;
				}
				symbolPay = paySymbol.GetSymbolPay(symbolCount);
			}
			int wildCount = 0;
			while (wildCount < nReels && lineSymbols[wildCount].SymbolIsWild() && lineSymbols[wildCount].GetIndex() == lineSymbols[0].GetIndex())
			{
				wildCount++;
			}
			long wildPay = wildCount > 0 ? lineSymbols[0].GetSymbolPay(wildCount) : 0;

			HydraSymbol winningSymbol = paySymbol;
			int winningCount = symbolCount;
			long pay = symbolPay;
			if (wildPay > symbolPay)
			{
				winningSymbol = lineSymbols[0];
				winningCount = wildCount;
				pay = wildPay;
			}
			if (pay <= 0)
			{
				return;
			}

			PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
			for (int i = 0; i < winningCount; i++)
			{
				winningSymbols.Add(lineSymbols[i]);
			}
			int multiplier = GetMultiplierForPayline(winningSymbols, winningCount);
			if (paylineUsesMultiplierForPayout == null || paylineUsesMultiplierForPayout(winningSymbols, iPayline))
			{
				multiplier *= GetMultiplierForPayout();
			}
			long credits = pay * m_iBetPerLine * multiplier;
			if (credits <= 0)
			{
				return;
			}

			WinningLineInfo line = new WinningLineInfo();
			line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
			line.paylineIndex = iPayline;
			line.winningSymbolCount = winningCount;
			line.creditsWon = credits;
			line.iPaylineMultiplier = multiplier;
			line.payboxColor = iPayline < paylineColors.Length && paylineColors[iPayline] != null ? paylineColors[iPayline] : new PhantomColor(1f, 1f, 1f, 1f);
			line.text = GetLinePayTextForPayline(iPayline, credits, multiplier);
			for (int i = 0; i < winningCount; i++)
			{
				line.AddSymbolOfInterest(i, shape[i]);
			}
			line.SetSymbolsInPayline(lineSymbols);
			line.SetWinningHydraSymbol(winningSymbol);
			line.AddWinningSymbol(winningSymbol.GetIndex());
			AddWinningLine(line);
			if (!bCalculatingFreeSpinWinOffset)
			{
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(winningSymbol.GetSymbolRank(), winningCount, false));
			}
		}

		/// <summary>
		/// Ways pays: for each paying symbol, the run of reels from the first that show it (or a
		/// wild standing in for it) pays pay(symbol, run) x ways x bet per line x the game's
		/// multiplier, ways being the product of the matching rows on each reel of the run (a
		/// wild with a wild-only multiplier m counts m ways).
		/// </summary>
		public virtual void DoAnywayPayPayouts()
		{
			PhantomArrayList<HydraSymbol> paying = pList_PayingHydraSymbols;
			if (paying == null || paying.Size() == 0)
			{
				paying = new PhantomArrayList<HydraSymbol>();
				for (int row = 1; GetNumberOfReels() > 0 && row <= GetNumberOfVisibleRowsForReel(0); row++)
				{
					HydraSymbol symbol = GetHydraSymbolImage(0, row);
					bool bSeen = false;
					foreach (HydraSymbol s in paying)
					{
						bSeen |= s.GetIndex() == symbol.GetIndex();
					}
					if (!bSeen && !symbol.IsScatterSymbol())
					{
						paying.Add(symbol);
					}
				}
			}
			foreach (HydraSymbol payingSymbol in paying)
			{
				DoAnywayPayPayout(payingSymbol);
			}
		}

		protected void DoAnywayPayPayout(HydraSymbol payingSymbol)
		{
			PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
			WinningLineInfo line = new WinningLineInfo();
			long ways = 1;
			int run = 0;
			for (int reel = 0; reel < GetNumberOfReels(); reel++)
			{
				long reelWays = 0;
				for (int row = 1; row <= GetNumberOfVisibleRowsForReel(reel); row++)
				{
					HydraSymbol symbol = GetHydraSymbolImage(reel, row);
					bool bWild = symbol.SymbolIsWild() && payingSymbol.WildsCountAsThis();
					if (symbol.GetIndex() == payingSymbol.GetIndex() || bWild)
					{
						reelWays += bWild ? System.Math.Max(1, symbol.GetWildOnlyMultiplier()) : 1;
						symbols.Add(symbol);
						line.AddSymbolOfInterest(reel, row);
					}
				}
				if (reelWays == 0)
				{
					break;
				}
				ways *= reelWays;
				run++;
			}
			long pay = run > 0 ? payingSymbol.GetSymbolPay(run) : 0;
			int multiplier = GetMultiplierForPayout();
			long credits = pay * ways * m_iBetPerLine * multiplier;
			if (credits <= 0)
			{
				return;
			}
			line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			line.paylineIndex = payingSymbol.GetIndex();
			line.winningSymbolCount = symbols.Size();
			line.creditsWon = credits;
			line.iPaylineMultiplier = (int)(multiplier * ways);
			line.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1f);
			line.text = GetLinePayTextForPayline(-1, credits, line.iPaylineMultiplier);
			line.SetSymbolsInPayline(symbols);
			line.SetWinningHydraSymbol(payingSymbol);
			line.AddWinningSymbol(payingSymbol.GetIndex());
			AddWinningLine(line);
			if (!bCalculatingFreeSpinWinOffset)
			{
				SlotEventDispatcher.Broadcast(new SlotEventLinePay(payingSymbol.GetSymbolRank(), run, true));
			}
		}

		/// <summary>
		/// Scatter pays: each scatter symbol ID pays pay(symbol, count on all visible rows) x
		/// totalBet x the game's multiplier. doingFreeSpins does not change the amount.
		/// </summary>
		public void SetScatterPayout(long totalBet, long betPerLine, bool doingFreeSpins)
		{
			Dictionary<int, WinningLineInfo> lines = new Dictionary<int, WinningLineInfo>();
			Dictionary<int, PhantomArrayList<HydraSymbol>> symbols = new Dictionary<int, PhantomArrayList<HydraSymbol>>();
			List<int> order = new List<int>();
			for (int reel = 0; reel < GetNumberOfReels(); reel++)
			{
				for (int row = 1; row <= GetNumberOfVisibleRowsForReel(reel); row++)
				{
					HydraSymbol symbol = GetHydraSymbolImage(reel, row);
					if (!symbol.IsScatterSymbol())
					{
						continue;
					}
					int id = symbol.GetIndex();
					if (!lines.ContainsKey(id))
					{
						lines[id] = new WinningLineInfo();
						symbols[id] = new PhantomArrayList<HydraSymbol>();
						order.Add(id);
					}
					lines[id].AddSymbolOfInterest(reel, row);
					symbols[id].Add(symbol);
				}
			}
			foreach (int id in order)
			{
				HydraSymbol symbol = symbols[id][0];
				int count = symbols[id].Size();
				int multiplier = GetMultiplierForPayout();
				long credits = symbol.GetSymbolPay(count) * totalBet * multiplier;
				if (credits <= 0)
				{
					continue;
				}
				WinningLineInfo line = lines[id];
				line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
				line.paylineIndex = -1;
				line.winningSymbolCount = count;
				line.creditsWon = credits;
				line.iPaylineMultiplier = multiplier;
				line.payboxColor = new PhantomColor(0.99f, 0.55f, 0f, 1f);
				line.text = GetLinePayTextForPayline(-1, credits, multiplier);
				line.SetSymbolsInPayline(symbols[id]);
				line.SetWinningHydraSymbol(symbol);
				line.AddWinningSymbol(id);
				AddWinningLine(line);
				if (!bCalculatingFreeSpinWinOffset)
				{
					SlotEventDispatcher.Broadcast(new SlotEventScatterPay(symbol.GetSymbolRank(), count));
				}
			}
		}
		#endregion

		#region Payline cycle
		public void SetShouldStopAnimationsWhenCyclingPaylines(bool bStop)
		{
			bStopAnimationsWhenCyclingPaylines = bStop;
		}

		/// <summary>
		/// Kept for the renderer; every line is shown for fPaylineCycleDelay.
		/// </summary>
		public void SetUseConstantPaylineCycleRate(bool bConstant)
		{
			bUseConstantPaylineCycleRate = bConstant;
		}

		/// <summary>
		/// Shows this spin's lines one after another, each for delay ms, round and round until
		/// EndPaylineCycle. The first line shows at once.
		/// </summary>
		public virtual void SetPaylinesToCycle(float delay)
		{
			bCyclePaylines = true;
			fPaylineCycleDelay = delay;
			iCurrentWinningLineIndex = 0;
			bShownAllWinningPaylines = false;
			pSprite_PaylineCycleTimer.ClearActionsQueue();
			pSprite_PaylineCycleTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fPaylineCycleDelay);
			ShowWinningLine(false);
		}

		public virtual void UpdatePaylineCycle()
		{
			if (!bCyclePaylines || !pSprite_PaylineCycleTimer.ActionsComplete() || pCurrentWinningLines.Size() == 0)
			{
				return;
			}
			iCurrentWinningLineIndex++;
			if (iCurrentWinningLineIndex >= pCurrentWinningLines.Size())
			{
				bShownAllWinningPaylines = true;
				iCurrentWinningLineIndex = 0;
			}
			pSprite_PaylineCycleTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fPaylineCycleDelay);
			ShowWinningLine(bShownAllWinningPaylines);
		}

		protected void ShowWinningLine(bool bCycling)
		{
			if (iCurrentWinningLineIndex >= pCurrentWinningLines.Size())
			{
				return;
			}
			WinningLineInfo line = pCurrentWinningLines[iCurrentWinningLineIndex];
			if (bStopAnimationsWhenCyclingPaylines)
			{
				StopAllSymbolAnimations();
			}
			line.SetAllWinningSymbolsToAnimate();
			if (paylineRenderer != null)
			{
				paylineRenderer.Reset();
				paylineRenderer.CreatePayline(line);
			}
			SetMessageText(line.text, line.payboxColor);
			if (bBroadcastLineInfo)
			{
				SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pCurrentWinningLines, iCurrentWinningLineIndex, bCycling));
			}
		}

		/// <summary>
		/// Stops the cycle and the symbol animations; bClearRenderer also clears the drawn line and
		/// the message.
		/// </summary>
		public void EndPaylineCycle(bool bClearRenderer = true)
		{
			bCyclePaylines = false;
			pSprite_PaylineCycleTimer.ClearActionsQueue();
			StopAllSymbolAnimations();
			if (bClearRenderer)
			{
				if (paylineRenderer != null)
				{
					paylineRenderer.Reset();
				}
				DisableMessageText();
			}
		}

		/// <summary>
		/// True once every line has been shown (or there are none).
		/// </summary>
		public bool HasShownAllWinningPaylines()
		{
			return bShownAllWinningPaylines || pCurrentWinningLines.Size() == 0;
		}

		public PhantomArrayList<WinningLineInfo> GetCurrentWinningLines()
		{
			return pCurrentWinningLines;
		}

		public int GetCurrentWinningLineIndex()
		{
			return iCurrentWinningLineIndex;
		}

		protected void StopAllSymbolAnimations()
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				foreach (HydraSymbol symbol in reel.slotSymbols)
				{
					if (symbol != null)
					{
						symbol.StopAnimation();
					}
				}
			}
		}

		/// <summary>
		/// The text shown with the current line.
		/// </summary>
		public void SetMessageText(string text, PhantomColor color)
		{
			sMessageText = text;
			pMessageTextColor = color;
			if (pSprite_Message != null)
			{
				pSprite_Message.SetText(text);
				if (color != null)
				{
					pSprite_Message.SetColor(color.Clone());
				}
			}
		}

		public void DisableMessageText()
		{
			sMessageText = null;
			if (pSprite_Message != null)
			{
				pSprite_Message.SetText("");
			}
		}

		public void SetMessageFont(PhantomFont font)
		{
			pSprite_Message = new PhantomSprite(sMessageText ?? "", font);
		}

		/// <summary>
		/// Centres the message in this rectangle (after SetMessageFont).
		/// </summary>
		public void SetDashboardMessageRect(PhantomRect rect)
		{
			if (pSprite_Message != null)
			{
				pSprite_Message.SetMidPosition(rect.Center());
			}
		}

		public void SetMessageDrawWithinWidth(float fWidth)
		{
			if (pSprite_Message != null)
			{
				pSprite_Message.SetDrawWithinWidth(fWidth);
			}
		}

		/// <summary>
		/// The current line's text, or null when none is shown.
		/// </summary>
		public string GetMessageText()
		{
			return sMessageText;
		}
		#endregion

		#region Frame
		/// <summary>
		/// Once a frame: the reels, the payline cycle and the renderer.
		/// </summary>
		public virtual void Update()
		{
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.Update();
			}
			pSprite_PaylineCycleTimer.Update();
			UpdatePaylineCycle();
			if (pSprite_ReelFrame != null)
			{
				pSprite_ReelFrame.Update();
			}
			if (paylineRenderer != null)
			{
				paylineRenderer.Update();
			}
		}

		/// <summary>
		/// The symbols (overlay symbols last, the render-after-first-symbols delegate between) and
		/// the reel frame; nothing while hidden.
		/// </summary>
		public virtual void Draw()
		{
			if (!bIsVisible)
			{
				return;
			}
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.Draw(false);
			}
			if (renderAfterFirstSymbolsLayer != null)
			{
				renderAfterFirstSymbolsLayer();
			}
			foreach (HydraSlotReel reel in pList_Reels)
			{
				reel.Draw(true);
			}
			if (pSprite_ReelFrame != null)
			{
				pSprite_ReelFrame.Draw();
			}
		}

		/// <summary>
		/// The current winning line's drawing and message; nothing while hidden.
		/// </summary>
		public virtual void DrawPaylines()
		{
			if (bIsVisible && paylineRenderer != null)
			{
				paylineRenderer.Draw();
			}
			if (bIsVisible && pSprite_Message != null && sMessageText != null)
			{
				pSprite_Message.Draw();
			}
		}
		#endregion
	}
}
