namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A pick'em bonus's prizes, revealed from the front: GetNext takes the first prize off the
	/// list (null once the list is empty, which ends a pick'em round) and CheckNext looks at it
	/// without taking it (it throws on an empty list).
	/// </summary>
	public class PhantomPickemPrizeList : PhantomPrizeList<PhantomPickemPrize>
	{
		public PhantomPickemPrizeList()
		{
		}

		public void AddPrize(long iValue, int iType)
		{
			Add(new PhantomPickemPrize(iValue, iType));
		}

		public PhantomPickemPrize GetNext()
		{
			if (prizes.Count == 0)
			{
				return null;
			}
			PhantomPickemPrize prize = prizes[0];
			prizes.RemoveAt(0);
			return prize;
		}

		public PhantomPickemPrize CheckNext()
		{
			return prizes[0];
		}

		public void Clear()
		{
			prizes.Clear();
		}

		/// <summary>
		/// Fisher-Yates shuffle with UnityEngine.Random.
		/// </summary>
		public void Shuffle()
		{
			for (int i = prizes.Count - 1; i > 0; i--)
			{
				int j = UnityEngine.Random.Range(0, i + 1);
				PhantomPickemPrize temp = prizes[i];
				prizes[i] = prizes[j];
				prizes[j] = temp;
			}
		}

		/// <summary>
		/// A list of copies of the remaining prizes, so taking from it leaves this one unchanged.
		/// </summary>
		public PhantomPickemPrizeList Clone()
		{
			PhantomPickemPrizeList copy = new PhantomPickemPrizeList();
			foreach (PhantomPickemPrize prize in prizes)
			{
				copy.Add(prize.Clone());
			}
			return copy;
		}
	}
}
