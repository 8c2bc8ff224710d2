using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A List with the deque-style names the slot code uses. At, First and Last throw on an index
	/// out of range, as the indexer does.
	/// </summary>
	public class PhantomArrayList<T> : List<T>
	{
		private static readonly System.Random s_Random = new System.Random();

		public PhantomArrayList()
		{
		}

		public PhantomArrayList(int capacity) : base(capacity)
		{
		}

		public PhantomArrayList(IEnumerable<T> items) : base(items)
		{
		}

		public T At(int index)
		{
			return this[index];
		}

		public int Size()
		{
			return Count;
		}

		public bool IsEmpty()
		{
			return Count == 0;
		}

		public void PushBack(T item)
		{
			Add(item);
		}

		public void PushFront(T item)
		{
			Insert(0, item);
		}

		/// <summary>
		/// Removes and returns the first item.
		/// </summary>
		public T PopFront()
		{
			T item = this[0];
			RemoveAt(0);
			return item;
		}

		public T First()
		{
			return this[0];
		}

		public T Last()
		{
			return this[Count - 1];
		}

		public void ReplaceAt(int index, T item)
		{
			this[index] = item;
		}

		/// <summary>
		/// Fisher-Yates shuffle in place.
		/// </summary>
		public void Shuffle()
		{
			for (int i = Count - 1; i > 0; --i)
			{
				int j = s_Random.Next(i + 1);
				T tmp = this[i];
				this[i] = this[j];
				this[j] = tmp;
			}
		}
	}

	/// <summary>
	/// A list of ints, as the math model's value lists are (HydraPhantomMathModel.GetArrayList).
	/// </summary>
	public class PhantomArrayList : PhantomArrayList<int>
	{
		public PhantomArrayList(IEnumerable<int> items) : base(items)
		{
		}
	}
}
