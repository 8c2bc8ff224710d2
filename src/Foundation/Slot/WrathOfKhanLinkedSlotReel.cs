/*
 * Slot reel that can act as a master driving linked child reels. After SetSlotReelsAsChildren, the
 * master first lets the base reel handle each Update, symbol shift, symbol clone and landed event,
 * then pushes it to every child. A reel that is not a master does no motion work in its own Update
 * and ignores its landed override, so it moves only through the state the master copies into it.
 */
using UnityEngine;
using UnityEngine.Events;
namespace RENNOTIA.Foundation.Slot
{
	public class WrathOfKhanLinkedSlotReel : HydraSlotReel
	{
		public WrathOfKhanLinkedSlotReel(int id, HydraSymbol[] pListSymbolsIn, int[] reelProbs, int visibleRowCount, PhantomRect clipRectIn) : base(id, pListSymbolsIn, reelProbs, visibleRowCount, clipRectIn)
		{
		}

		public override void Update()
		{
			int num = 0;
			// Only the master runs the base motion step; children get the master's values below
			// instead of advancing on their own.
			if (this.bMasterReel)
			{
				base.Update();
				num = 0;
				while (num < this.slotReelChildren.Length)
				{
					// Copying offset, skill-stop flag, state, next and final stops and distance
					// moved keeps each child at the master's scroll position and spin phase.
					this.slotReelChildren[num].fCurrentYOffset = this.fCurrentYOffset;
					this.slotReelChildren[num].bDoingSkillStop = this.bDoingSkillStop;
					this.slotReelChildren[num].iState = this.iState;
					this.slotReelChildren[num].iNextReelStop = this.iNextReelStop;
					this.slotReelChildren[num].iFinalReelStop = this.iFinalReelStop;
					this.slotReelChildren[num].fAmountMoved = this.fAmountMoved;
					num++;
				}
			}
		}

		/// <summary>
		/// The array is stored by reference. It must be set before the master paths run, because
		/// their loops read its Length.
		/// </summary>
		public void SetSlotReelsAsChildren(WrathOfKhanLinkedSlotReel[] slotReelNewChildren)
		{
			this.slotReelChildren = slotReelNewChildren;
			this.bMasterReel = true;
		}

		public override void ShiftSlotSymbols(bool forward)
		{
			int num = 0;
			if (this.bMasterReel)
			{
				base.ShiftSlotSymbols(forward);
				num = 0;
				while (num < this.slotReelChildren.Length)
				{
					this.slotReelChildren[num].ShiftSlotSymbols(forward);
					num++;
				}
			}
			else
			{
				base.ShiftSlotSymbols(forward);
			}
		}

		public override void CloneSymbolAtPoint(int row, int stripIndex)
		{
			int num = 0;
			if (this.bMasterReel)
			{
				base.CloneSymbolAtPoint(row, stripIndex);
				num = 0;
				while (num < this.slotReelChildren.Length)
				{
					this.slotReelChildren[num].CloneSymbolAtPoint(row, stripIndex);
					num++;
				}
			}
			else
			{
				base.CloneSymbolAtPoint(row, stripIndex);
			}
		}

		protected override void HandleReelLandedEvent(int iReelID)
		{
			int num = 0;
			if (this.bMasterReel)
			{
				base.HandleReelLandedEvent(iReelID);
				num = 0;
				while (num < this.slotReelChildren.Length)
				{
					// Each child's event carries that child's own reel id, so listeners see every
					// linked reel land.
					this.slotReelChildren[num].handleReelLandedEvent.Invoke(this.slotReelChildren[num].iSlotReelID);
					num++;
				}
			}
		}

		public override void SetReelToCheat(int cheatedReelStop)
		{
		}

		public bool bMasterReel;

		public WrathOfKhanLinkedSlotReel[] slotReelChildren;
	}
}
