/*
 * Turns clumps of locked cells into rope and lock sprites and queues their sounds, all timed on
 * one clock from the start time given. Sprites pile up over calls until ResetRopeSprites empties
 * both lists and drops queued sounds. Queued fades, animations and sounds advance only when Update
 * runs. The sample delegates are read when StartRopeAnimation queues a sound, so they must be
 * attached before it to be heard.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink
{
	/// <summary>
	/// Draws a rope round each clump of the lock-it grid: a piece along every outer side of its
	/// cells (top and bottom pieces, side pieces), a corner piece on every outer corner, and a
	/// lock where the rope closes. StartRopeAnimation lays the pieces one after another and
	/// plays the border sound, then the lock sound (the lock-all sound when the clump fills the
	/// grid). Only clumps of MIN_ROPED_CLUMP_SIZE cells or more are roped. Times are
	/// milliseconds on the PhantomUtil clock.
	/// </summary>
	public class LockItLinkRopeAnimationHandler
	{
		public delegate PhantomSample DelegateGetSample();

		public const int MIN_ROPED_CLUMP_SIZE = 3;
		/// <summary>
		/// Start gap between consecutive rope pieces; PIECE_FADE is both a piece's fade-in length
		/// and the pause after each clump's lock.
		/// </summary>
		private const float PIECE_INTERVAL = 40f;
		private const float PIECE_FADE = 100f;

		private readonly PhantomTexture pTexture_TopBot;
		private readonly PhantomTexture pTexture_Sides;
		private readonly PhantomTexture pTexture_Corners;
		private readonly AnimatingAEComposition ae_RopeLock;
		private readonly int iColumns;
		private readonly int iRows;
		/// <summary>
		/// [column][row from 0] cell rectangles.
		/// </summary>
		private readonly PhantomRect[][] cellRects;

		private readonly List<PhantomSprite> ropeSprites = new List<PhantomSprite>();
		private readonly List<PhantomSprite> lockSprites = new List<PhantomSprite>();
		/// <summary>
		/// Never drawn; it only carries queued sounds so they play at their times during Update.
		/// </summary>
		private readonly PhantomSprite pSprite_Sounds = new PhantomSprite();
		private DelegateGetSample getBorderSample;
		private DelegateGetSample getLockSample;
		private DelegateGetSample getLockAllSample;

		public LockItLinkRopeAnimationHandler(PhantomTexture topBot, PhantomTexture sides, PhantomTexture corners, AnimatingAEComposition ropeLock, int iColumns, int iRows, PhantomRect[][] cellRects)
		{
			pTexture_TopBot = topBot;
			pTexture_Sides = sides;
			pTexture_Corners = corners;
			ae_RopeLock = ropeLock;
			this.iColumns = iColumns;
			this.iRows = iRows;
			this.cellRects = cellRects;
		}

		public void AttachRopeSampleDelegates(DelegateGetSample border, DelegateGetSample lockSample, DelegateGetSample lockAll)
		{
			getBorderSample = border;
			getLockSample = lockSample;
			getLockAllSample = lockAll;
		}

		public void ResetRopeSprites()
		{
			ropeSprites.Clear();
			lockSprites.Clear();
			pSprite_Sounds.ClearActionsQueue();
		}

		/// <summary>
		/// Ropes the clumps from fStartTime on; returns how long the laying takes.
		/// </summary>
		public float StartRopeAnimation(float fStartTime, List<CellContainer> clumps)
		{
			// Example: a lone row of three cells gives 5 pieces on each end cell and 2 on the
			// middle one, so 12 pieces. The lock comes at start + 480 and the method returns 580.
			float fTime = fStartTime;
			foreach (CellContainer clump in clumps)
			{
				if (clump.CellCount < MIN_ROPED_CLUMP_SIZE)
				{
					continue;
				}
				PlaySample(fTime, getBorderSample);
				foreach (Cell cell in clump.Cells)
				{
					// YIndex counts rows from 1 while cellRects rows count from 0. Neighbours off
					// the grid are never in the clump, so grid edges get rope too.
					PhantomRect r = cellRects[cell.XIndex][cell.YIndex - 1];
					bool bTop = !clump.ContainsCell(new Cell(cell.XIndex, cell.YIndex - 1));
					bool bBottom = !clump.ContainsCell(new Cell(cell.XIndex, cell.YIndex + 1));
					bool bLeft = !clump.ContainsCell(new Cell(cell.XIndex - 1, cell.YIndex));
					bool bRight = !clump.ContainsCell(new Cell(cell.XIndex + 1, cell.YIndex));
					float fLeft = r.x, fRight = r.x + r.w, fTop = r.y, fBottom = r.y + r.h;
					float fMidX = r.x + r.w * 0.5f, fMidY = r.y + r.h * 0.5f;
					// Each piece pushes fTime on by PIECE_INTERVAL, so the rope grows cell by cell
					// in clump order. A corner needs both of its sides to be outer, so inner bends
					// of an L-shaped clump get none.
					if (bTop) fTime = AddPiece(pTexture_TopBot, fMidX, fTop, r.w, 0f, fTime);
					if (bRight) fTime = AddPiece(pTexture_Sides, fRight, fMidY, 0f, r.h, fTime);
					if (bBottom) fTime = AddPiece(pTexture_TopBot, fMidX, fBottom, r.w, 0f, fTime);
					if (bLeft) fTime = AddPiece(pTexture_Sides, fLeft, fMidY, 0f, r.h, fTime);
					if (bTop && bLeft) fTime = AddPiece(pTexture_Corners, fLeft, fTop, 0f, 0f, fTime);
					if (bTop && bRight) fTime = AddPiece(pTexture_Corners, fRight, fTop, 0f, 0f, fTime);
					if (bBottom && bRight) fTime = AddPiece(pTexture_Corners, fRight, fBottom, 0f, 0f, fTime);
					if (bBottom && bLeft) fTime = AddPiece(pTexture_Corners, fLeft, fBottom, 0f, 0f, fTime);
				}
				// Safe to index because clumps under MIN_ROPED_CLUMP_SIZE were skipped; the lock
				// sits at the first cell's top-left point.
				Cell first = clump.Cells[0];
				PhantomRect firstRect = cellRects[first.XIndex][first.YIndex - 1];
				if (ae_RopeLock != null)
				{
					PhantomSprite pLock = PhantomSpriteFactory.CreateAnimatingAECompSprite(ae_RopeLock.Clone() as AnimatingAEComposition, new PhantomPoint(firstRect.x, firstRect.y), 0f);
					pLock.QueueFadeFromCurrent(fTime, 1f, 0f);
					pLock.QueueStartAnimation(fTime);
					lockSprites.Add(pLock);
				}
				// A full grid needs iColumns * iRows cells, for example 15 on a 5 x 3 grid.
				PlaySample(fTime, clump.CellCount >= iColumns * iRows ? getLockAllSample : getLockSample);
				fTime += PIECE_FADE;
			}
			return fTime - fStartTime;
		}

		private float AddPiece(PhantomTexture texture, float x, float y, float fWidth, float fHeight, float fTime)
		{
			// A missing texture still yields a sprite, so the timing does not change.
			PhantomSprite piece = texture != null ? new PhantomSprite(texture) : new PhantomSprite();
			piece.SetMidPosition(x, y);
			// Corner pieces pass zero for both and keep their texture's size.
			if (fWidth > 0f || fHeight > 0f)
			{
				piece.SetDesiredDimensions(fWidth, fHeight);
			}
			piece.SetFadeLevel(0f);
			piece.QueueFade(fTime, 0f, 1f, PIECE_FADE);
			ropeSprites.Add(piece);
			return fTime + PIECE_INTERVAL;
		}

		private void PlaySample(float fTime, DelegateGetSample getSample)
		{
			// A missing delegate or a null sample queues nothing and leaves the timing as it is.
			PhantomSample sample = getSample != null ? getSample() : null;
			if (sample != null)
			{
				pSprite_Sounds.QueuePlaySound(fTime, sample);
			}
		}

		public void Update()
		{
			pSprite_Sounds.Update();
			foreach (PhantomSprite sprite in ropeSprites)
			{
				sprite.Update();
			}
			foreach (PhantomSprite sprite in lockSprites)
			{
				sprite.Update();
			}
		}

		public void Draw()
		{
			// Locks are drawn after the rope so they show on top of it.
			foreach (PhantomSprite sprite in ropeSprites)
			{
				sprite.Draw();
			}
			foreach (PhantomSprite sprite in lockSprites)
			{
				sprite.Draw();
			}
		}
	}
}
