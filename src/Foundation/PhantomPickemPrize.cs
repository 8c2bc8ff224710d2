namespace RENNOTIA.Foundation
{
	/// <summary>
	/// One prize behind a pick: its value and its type (what the game shows and awards).
	/// </summary>
	public class PhantomPickemPrize
	{
		public long iPrizeValue;
		public int iPrizeType;

		public PhantomPickemPrize(long iValueIn, int iTypeIn)
		{
			iPrizeValue = iValueIn;
			iPrizeType = iTypeIn;
		}

		/// <summary>
		/// A copy of the same class, with every field copied.
		/// </summary>
		public virtual PhantomPickemPrize Clone()
		{
			return (PhantomPickemPrize)MemberwiseClone();
		}
	}
}
