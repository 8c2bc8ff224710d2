// Stand-in for the game's symbol drawing: whether a symbol is clipped to its reel cell and the
// tall symbol's upper piece are kept as state; drawing is the HydraSymbol stand-in's.
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.WealthOfTheDragon
{
	/// <summary>
	/// A symbol of the game. It is clipped to its reel cell while the reels spin, and unclipped
	/// once landed so that tall art (the tall A, the bonus, the jackpot) overflows its cell; the
	/// lower piece of the tall symbol knows the piece above it, which it is drawn with.
	/// </summary>
	public class WealthOfTheDragonSymbol : HydraSymbol
	{
		protected bool bClipped = true;
		protected WealthOfTheDragonSymbol pSymbolAbove;

		public WealthOfTheDragonSymbol(int index, AnimatingTileMap animation, float width, float height) : base(index, animation, width, height)
		{
		}

		public void ClipSymbol()
		{
			bClipped = true;
		}

		public void UnclipSymbol()
		{
			bClipped = false;
		}

		public bool IsClipped()
		{
			return bClipped;
		}

		public void SetSymbolAboveThisOne(WealthOfTheDragonSymbol symbolAbove)
		{
			pSymbolAbove = symbolAbove;
		}

		public WealthOfTheDragonSymbol GetSymbolAboveThisOne()
		{
			return pSymbolAbove;
		}

		/// <summary>
		/// The reels hold clones of the game's symbols, so a clone is of this type too.
		/// </summary>
		protected override HydraSymbol GetNewInstaceOfSymbolForCloning()
		{
			return new WealthOfTheDragonSymbol(iSymbolIndex, pAnimation, fSymbolWidth, fSymbolHeight);
		}

		protected override void CopyInto_Cheap(HydraSymbol pNewSymbol)
		{
			base.CopyInto_Cheap(pNewSymbol);
			(pNewSymbol as WealthOfTheDragonSymbol).bClipped = bClipped;
		}
	}
}
