using System.Collections;
using System.Collections.Generic;

namespace ValviRex.Core.Collections
{
	/// <summary>
	/// Keeps the newest items up to the given size; an Add past the size drops the oldest.
	/// </summary>
	public class RollingList<T> : IEnumerable<T>
	{
		private readonly LinkedList<T> items = new LinkedList<T>();
		private readonly int size;
		private readonly RollingOrder order;

		public RollingList(int size, RollingOrder order)
		{
			this.size = size;
			this.order = order;
		}

		public void Add(T item)
		{
			if (order == RollingOrder.NewestFirst)
			{
				items.AddFirst(item);
				if (items.Count > size)
				{
					items.RemoveLast();
				}
			}
			else
			{
				items.AddLast(item);
				if (items.Count > size)
				{
					items.RemoveFirst();
				}
			}
		}

		public void Clear()
		{
			items.Clear();
		}

		public IEnumerator<T> GetEnumerator()
		{
			return items.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
