using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Prizes in the order they are revealed.
	/// </summary>
	public class PhantomPrizeList<T>
	{
		public List<T> prizes = new List<T>();

		public PhantomPrizeList()
		{
		}

		public void Add(T prize)
		{
			prizes.Add(prize);
		}
	}
}
